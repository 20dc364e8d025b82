/*
 * Holds the static kill counters that EnemyHealth increments, resets them at start and shows them
 * each frame. EnergyContainer calls PlayerTookDmg when damage leaves energy at zero or below. The
 * first two calls hide Heart3 and then Heart2, and the third shows the score screen with the round
 * and a score weighting kills at 10, 20 and 50.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScoreManager : MonoBehaviour
{
    public static int Enemy1Score;
    public static int Enemy2Score;
    public static int Enemy3Score;
    public static int PlayerHealth;

    public Text Enemy1Text;
    public Text Enemy2Text;
    public Text Enemy3Text;
    public GameObject Heart1;
    public GameObject Heart2;
    public GameObject Heart3;

    public GameflowMAnager gameflow;

    int index;

    // Use this for initialization
    void Start ()
    {
        Enemy1Score = 0;
        Enemy2Score = 0;
        Enemy3Score = 0;
        index = 0;
        Heart1.SetActive(true);
        Heart2.SetActive(true);
        Heart3.SetActive(true);
    }
	
    // Update is called once per frame
    void Update () {
        Enemy1Text.text = "Killed: " + Enemy1Score;
        Enemy2Text.text = "Killed: " + Enemy2Score;
        Enemy3Text.text = "Killed: " + Enemy3Score;

    }

    int ComputeScore()
     {
        int retorno = 0;
        retorno += Enemy1Score * 10;
        retorno += Enemy2Score * 20;
        retorno += Enemy3Score * 50;
        return retorno;
    }

    public void PlayerTookDmg()
    {

        if (index == 0)
        {
            Heart3.SetActive(false);
        }
        else if(index==1)
        {
            Heart2.SetActive(false);
        }
        else if (index == 2)
        {
            gameflow.ShowScores(EnemyManager.Round ,ComputeScore());
        }
        // index keeps growing past 2, so later calls change nothing.
        index++;
    }
}
