/*
 * Spawns each assigned enemy prefab its amount of times around the spawner and scales each new
 * enemy's Damage and Health by the current multiplier. Each count is added to
 * EnemyManager.AliveEnemies. AdjustDifficulty, called before spawning each round, grows the counts
 * and the multiplier on a round-number schedule.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{

    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public float radius;
    public int amount1;
    public int amount2;
    public int amount3;
    private int remaining1;
    private int remaining2;
    private int remaining3;
    private bool is_spawning;
	private float currentmult = 1.0f;
    // Use this for initialization
    void Start() {

        
    }

    // Update is called once per frame
    void Update() {
        
    }

    void CreateEnemy(int indx)
    {

    }

    public void SpawnEnemys()
    {
        if (Enemy1)
        {
            for (int i = 0; i < amount1; i++)
            {

                // Random.onUnitSphere gives a 3D direction, so after y is flattened the horizontal
                // distance from the centre ranges from zero up to radius + 0.5 instead of lying on
                // the circle.
                Vector3 safe = Random.onUnitSphere * (radius + 0.5f) + transform.position;
                safe.y = transform.position.y;
                GameObject temp = Instantiate(Enemy1, safe, new Quaternion());
                temp.GetComponent<EnemyAttack>().Damage *= currentmult;
                temp.GetComponent<EnemyHealth>().Health *= currentmult;
            }
            EnemyManager.AliveEnemies += amount1;
        }
        if (Enemy2)
        {
            for (int i = 0; i < amount2; i++)
            {

                Vector3 safe = Random.onUnitSphere * (radius + 0.5f) + transform.position;
                safe.y = transform.position.y;
                GameObject temp = Instantiate(Enemy2, safe, new Quaternion());
                temp.GetComponent<EnemyAttack>().Damage *= currentmult;
                temp.GetComponent<EnemyHealth>().Health *= currentmult;
            }
            EnemyManager.AliveEnemies += amount2;
        }
        if (Enemy3)
        {
            for (int i = 0; i < amount3; i++)
            {

                Vector3 safe = Random.onUnitSphere * (radius + 0.5f) + transform.position;
                safe.y = transform.position.y;
                GameObject temp = Instantiate(Enemy3, safe, new Quaternion());
                temp.GetComponent<EnemyAttack>().Damage *= currentmult;
                temp.GetComponent<EnemyHealth>().Health *= currentmult;
            }
            EnemyManager.AliveEnemies += amount3;
        }

        

    }

    public void AdjustDifficulty(float amount)
    {
		// This uses the already incremented round. At round 10, both the multiplier and amount1
		// grow; at round 6, amount1 and amount2 grow; at round 42, amount1, amount2 and amount3
		// grow.
		if (EnemyManager.Round % 5 == 0)
		    currentmult += amount;

        if (EnemyManager.Round % 2 == 0)
            amount1++;
        if (EnemyManager.Round % 3 == 0)
            amount2++;
        if (EnemyManager.Round % 7 == 0)
            amount3++;
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(this.transform.position, radius);
    }
}
