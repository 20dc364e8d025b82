using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(SphereCollider))]
[RequireComponent(typeof(Destroy))]

//This class adds energy and destroyes the gameobject whe the players colides with it
public class EnergyRefill : MonoBehaviour
{
    public float EnergyAmount = 50.0f;
    // Use this for initialization
    void Start () {
        // With gravity off the pickup floats where it was placed; with constraints cleared it can
        // still be pushed and spun.
        Rigidbody body = GetComponent<Rigidbody>();
        body.useGravity = false;
        body.constraints = RigidbodyConstraints.None;
    }
	
    // Update is called once per frame
    void Update () {
		
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only the player collects it; other collisions leave it in place.
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<EnergyContainer>().AddEnergy(EnergyAmount);
            GetComponent<Destroy>().DestroyMe();
        }

    }


}
