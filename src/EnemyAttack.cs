/*
 * Each frame this measures the straight-line distance to the object tagged Player. Inside
 * AttackRange the enemy either deals Damage to the player's EnergyContainer on a timer, or it
 * immolates once when TimerBetweenAtck is zero or less. Immolation damages the player, adds this
 * enemy to EnemyManager's shared deactivated list, lowers the shared alive count, and switches off
 * chase, health, navigation, collider and this script. Reactivate, called by EnemyManager at the
 * next round, turns those components back on.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyAttack : MonoBehaviour
{
    private bool in_range;
    
    public float Damage = 10.0f;
    public float AttackRange = 1.0f;
    [Tooltip("The effect should be some particles that should autodestroy, this script wont destroy them")]
    public GameObject AttackEffect;

    [Tooltip("0 means Inmolation and deactivation ")]
    public float TimerBetweenAtck = 0.5f;
    private float timer;
    private GameObject player;
    private EnergyContainer playerHP;

    private EnemyChase chase;
    private EnemyHealth hp;
    private NavMeshAgent nav;
    private CapsuleCollider coll;
    
    // Use this for initialization
    void Start () {

        player = GameObject.FindGameObjectWithTag("Player");
        playerHP = player.GetComponent<EnergyContainer>();
        chase = gameObject.GetComponent<EnemyChase>();
        hp = gameObject.GetComponent<EnemyHealth>();
        nav = gameObject.GetComponent<NavMeshAgent>();
        coll = gameObject.GetComponent<CapsuleCollider>();

    }

    // Update is called once per frame
    void Update ()
    {

        if (Vector3.Magnitude(player.transform.position - transform.position) < AttackRange )
        {
            in_range = true;
        }
        else
        {
            in_range = false;
        }

        // The timer keeps growing while the enemy is out of range, so its first hit on entering
        // range can land at once. For example, with a 0.5 interval, an enemy that waited 2 seconds
        // strikes on its first in-range frame.
        timer += Time.deltaTime;


        if (in_range)
        {
	        if (TimerBetweenAtck > 0.0f)
	        {
	        	if (timer > TimerBetweenAtck)
	        	{
                    Attack();
	        	}
	        }
	        else
	        {
                Immolate();
	        }
        }

 
    }


    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(this.transform.position, AttackRange);
    }

    void Attack()
    {
        timer = 0.0f;
        playerHP.TakeDamage(Damage);
        
        if (AttackEffect)
	        {
	            GameObject temp = Instantiate(AttackEffect, gameObject.transform.position, new Quaternion());
	            temp.GetComponent<EnemyAttackParticles>().enemy = gameObject;
	        }

    }
    void Immolate()
    {
        timer = 0.0f;
        EnemyManager.DeactivatedEnemies.Add(gameObject);
        EnemyManager.AliveEnemies--;
        playerHP.TakeDamage(Damage);

        gameObject.GetComponent<Animator>().SetTrigger("Deactivate");
        gameObject.GetComponent<Animator>().SetBool("Disabled",true);

        chase.enabled = false;
        hp.enabled = false;
        nav.enabled = false;
        coll.enabled = false;
         
        // Disabling this script stops Update, so immolation happens once and does not repeat until
        // Reactivate turns the script back on.
        enabled = false;
    }
    public void Reactivate()
    {
        gameObject.GetComponent<Animator>().SetBool("Disabled", false);

        chase.enabled = true;
        hp.enabled = true;
        nav.enabled = true;
        coll.enabled = true;

        enabled = true;
    }
}
