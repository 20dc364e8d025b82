using UnityEngine;

public class FindPlayerBallAndSetTarget : MonoBehaviour
{
    public GameObject target;
    private Transform player;
    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().ball.transform;
    }
	
    // Update is called once per frame
    void Update () {
        // Keeps target 7 units above the player's ball every frame.
        target.transform.position = player.position + new Vector3(0,7.0f,0);
    }
}
