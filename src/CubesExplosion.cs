using UnityEngine;

/// <summary>
/// Throws the enemy apart into small cubes that fly outward and are removed after a few seconds.
/// </summary>
public class CubesExplosion : MonoBehaviour
{

    public GameObject Cube;
    public int Amount = 8;
    public float Speed = 5.0f;
    public float AliveTime = 3.0f;

    // Called by EnemyHealth when the enemy dies, just before its Destroy removes it.
    public void explode()
    {
        for (int i = 0; i < Amount; i++)
        {
            GameObject temp = Instantiate(Cube, transform.position, new Quaternion());
            temp.GetComponent<Rigidbody>().velocity = Random.onUnitSphere * Speed;
            Destroy(temp, AliveTime);
        }
    }
}
