using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//-----------------------------------------------

/// <summary>
/// This is the logic for the GUI in game that is used in "Main Menu" and "Main Game"
/// </summary>
public class GUI_Logic : MonoBehaviour {
    public GameObject MainMenu;// Reference of the MainMenu GameObject that is in the scene
    public GameObject Splash;// Referece to the Splash screenn gameObject in the scene 
    public GameObject Control;// Reference to the Control screen GameObject in the scene

    private bool StartGame;// indicator to see if the player has pressed "Play"
    private bool bSplash;// Indicator to see if the game presenting the Splash screen
    /// <summary>
    /// Both timers share this value. It holds seconds because Update adds Time.deltaTime each
    /// frame.
    /// </summary>
    private float elapsed;// Float that keeps track of time that has passed it will reset after switching screens
    public float ControlScreenTime = 8.0f; //Time that the Control screen is displayed before the game starts
    public float SplashScreenTime = 5.0f;// Time that the Splash screen is displayed before the MainMenu screen shows

    private void Start() {
        elapsed = 0.0f; // set the time to 0
        StartGame = false; // set the the StartGame variable to false so we don't start the game 
        bSplash = true; // configure the screen to show the splash screen before the main menu screen shows 
        Debug.Log( "STarted" );
    }

    private void Update() {
        if ( StartGame ) { // check if the player has pressed "Play" 
            elapsed += Time.deltaTime; // if so then increment the "elapsed" variable so we know how long we have this control screen on 
            if ( elapsed >= ControlScreenTime ) {  // Check if we reached the time
                // Build index 1 must be the game level in the build settings.
                SceneManager.LoadScene( 1 ); // if so than load the game scene
            }
            Debug.Log( elapsed );
        }

        if ( bSplash ) { // Check if the splash screen is ON
            elapsed += Time.deltaTime; // Increment the elapsed variable
            // A SplashScreenTime of 0 or less switches to the main menu on the first frame.
            if ( elapsed >= SplashScreenTime ) { // Check if we reached the desired time
                // This reset lets the control countdown start from zero. Without it, elapsed would
                // already be near 5, and the 8 second control screen would last about 3.
                elapsed = 0.0f; // Reset the elapsed variable
                Splash.SetActive( false ); // Turn splash screen OFF
                MainMenu.SetActive( true ); // After the time we can turn the main menu screen ON
                bSplash = false; // Set the splash screen variable to false so we don't check again in the update method
            }
        }
    }

    public void OnContinue() {
        MainMenu.SetActive( false ); // Turn the main menu off
        Control.SetActive( true ); // continue to the controls screen
        // Update now counts toward ControlScreenTime.
        StartGame = true; // Set the bool to "true" so the game can start after we are done with the controls
    }

    public void OnExit() {
        Application.Quit(); // Just a way to close the application
    }
}
