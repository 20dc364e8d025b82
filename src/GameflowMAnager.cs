using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


//-----------------------------------------------

/// <summary>
/// This is the gameflow class, this class is in charge of showing the endgame scores canvas in the game. 
/// </summary>
public class GameflowMAnager : MonoBehaviour
{   
    public GameObject scene;//scene going on in the background
    public GameObject hud;//custom vvg/hud - to activate at the end of the game
    public Text round;//round number - in the hud
    public Text score;//score value - in the hud

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    /// <summary>
    /// Concatenating with " " turns each number into text with a leading space, so round 3 shows "
    /// 3".
    /// </summary>
    public void ShowScores( int round_, float score_ ) {
        hud.SetActive( true );
        score.text = " " + score_;
        round.text = " " + round_;
        // Deactivating the scene also stops the Update calls of its scripts.
        scene.SetActive( false );
    }

    public void OnButtExit()
    {
        Application.Quit();
    }
}
