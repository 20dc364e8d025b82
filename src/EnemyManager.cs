/*
 * Runs the round loop through shared static counters. When AliveEnemies falls to zero or below,
 * the next round raises each spawner's difficulty, spawns new enemies, and brings back immolated
 * enemies, counting them alive again. Escape shows the score screen with a weighted kill score.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{

    public EnemySpawner[] Spawners;
    public static List<GameObject> DeactivatedEnemies;
    public static int Round;
    public static int AliveEnemies;
    public GameflowMAnager gameflow;

    public float round_increase;

    public int mAliveEnemies;

    int ComputeScore()
    {
        int retorno = 0;
        retorno += ScoreManager.Enemy1Score * 10;
        retorno += ScoreManager.Enemy2Score * 20;
        retorno += ScoreManager.Enemy3Score * 50;
        return retorno;
    }

    // Use this for initialization
    void Start ()
    {
        DeactivatedEnemies = new List<GameObject>();
    }
	
    // Update is called once per frame
    void Update () {

        if (AliveEnemies <= 0)
        {
            NextRound();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            gameflow.ShowScores(Round,ComputeScore());
        }

    }

    void NextRound()
    {
        Round++;
        foreach (EnemySpawner es in Spawners)
        {
            es.AdjustDifficulty(round_increase);
            es.SpawnEnemys();
        }

        // Entries destroyed since they were deactivated test false and are skipped, and the list
        // is then cleared so no enemy is reactivated twice.
        foreach(GameObject go in DeactivatedEnemies)
        {
                       
            if (go)
            {
                go.GetComponent<EnemyAttack>().Reactivate();
                AliveEnemies++;
            }
        }
        DeactivatedEnemies.Clear();

    }
}
