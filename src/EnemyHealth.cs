/*
 * Tracks an enemy's health. Each trigger entry by a Bullet-tagged object costs BulletDmg once,
 * while a Fire-tagged collider costs FlameDmg on every physics step it stays inside. At zero or
 * below, Die explodes the cubes, destroys the object, lowers EnemyManager's alive count and
 * credits the kill counter chosen by ID.
 */
using UnityEngine;

[RequireComponent(typeof(Destroy))]
[RequireComponent(typeof(CubesExplosion))]
public class EnemyHealth : MonoBehaviour
{
    public int ID;
    public float Health = 3.0f;

    
    public float BulletDmg = 1.0f;
    public float FlameDmg = 0.3f;



    private Destroy destroy;
    private CubesExplosion cubes;
    private bool dead;
    // Use this for initialization
    void Start ()
    {
        destroy = gameObject.GetComponent<Destroy>();
        cubes = gameObject.GetComponent<CubesExplosion>();
	}
	
    // Update is called once per frame
    void Update () {
		
    }

    // This will take damage if something collides with a bullet


    void OnTriggerEnter(Collider collision)
    {

        if (collision.gameObject.tag == "Bullet")
        {
            Health -= BulletDmg;
            if (Health <= 0)
            {
                Die();
            }
        }


    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Fire")
        {
            Health -= FlameDmg;
            if (Health <= 0)
            {
                Die();
            }

        }
    }

    void Die()
    {
        // Fire and bullets can push health below zero again before the object is removed, so the
        // flag stops a second death from decrementing the alive count twice.
        if (dead)
            return;
        dead = true;
        cubes.explode();
        destroy.DestroyMe();
        EnemyManager.AliveEnemies--;
        if (ID == 0)
            ScoreManager.Enemy1Score++;
        else if (ID == 1)
            ScoreManager.Enemy2Score++;
        else if (ID == 2)
            ScoreManager.Enemy3Score++;
    }


}
