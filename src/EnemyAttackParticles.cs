/*
 * Keeps an attack effect pinned 7 units above the player's ball and moves its target object onto
 * the enemy that spawned it. EnemyAttack sets that enemy after instantiating the effect, and the
 * effect destroys itself once that enemy is gone.
 */
using UnityEngine;

public class EnemyAttackParticles : MonoBehaviour
{
    public GameObject target;
    private Transform player;
    public GameObject enemy;
    // Use this for initialization
    void Start () {

        
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().ball.transform;
    }

    // Update is called once per frame
    void Update ()
    {
        if (!enemy)
        {
            Destroy(gameObject);
            return;
        }
        target.transform.position = enemy.transform.position;
        gameObject.transform.position = player.position + new Vector3(0, 7.0f, 0);
    }
}
