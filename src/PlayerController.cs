using UnityEngine;

// This class Handles the movement of the character and the ball
public class PlayerController : MonoBehaviour {
    public float speed = 6.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;

    public Animator torso;
    public Animator legs;
    public Animator ball;

    private Vector3 moveDir = Vector3.zero;
    private CharacterController controller;

    float camRayLength = 100f;          // The length of the ray from the camera into the scene.
    int floorMask;                      // A layer mask so that a ray can be cast just at gameobjects on the floor layer.                               

    void Awake ()
    {
        // Create a layer mask for the floor layer.
        floorMask = LayerMask.GetMask("Floor");    
    }

    // Use this for initialization
    public void Start () {
        controller = GetComponent<CharacterController>();
    }
	
    // Update is called once per frame
    public void Update () {

        if (controller.isGrounded)
        {
            moveDir = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
            if (moveDir != Vector3.zero)
            {
                // Movement turns the whole body; aiming turns only the torso, in Turning.
                transform.rotation = Quaternion.LookRotation(moveDir);
                torso.SetBool("Walking", true);
                legs.SetBool("Walking", true);
                ball.SetBool("Walking", true);
            }
            else
            {
                torso.SetBool("Walking", false);
                legs.SetBool("Walking", false);
                ball.SetBool("Walking", false);
            }

            // Raw axes give diagonals a length of about 1.41, so speed 6 moves about 8.5
            // diagonally.
            moveDir *= speed;
        }

        // Gravity is subtracted every frame, on the ground too.
        moveDir.y -= gravity * Time.deltaTime;
        controller.Move(moveDir * Time.deltaTime);

        Turning();
    }

    public void Shooting()
    {
        torso.SetBool("Walking", true);
    }

    public void StopShooting()
    {
        torso.SetBool("Walking", false);
    }

    void Turning()
    {
        Ray camRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit floorHit;

        // The ray only hits the Floor layer within 100 units; a miss leaves the torso's aim as it
        // was.
        if (Physics.Raycast(camRay, out floorHit, camRayLength, floorMask))
        {
            Vector3 playerToMouse = floorHit.point - transform.position;
            // Flattened so the torso only turns around the vertical axis.
            playerToMouse.y = 0f;

            Quaternion newRotation = Quaternion.LookRotation(playerToMouse);
            torso.gameObject.transform.rotation = newRotation;
        }

        // Stick aim runs after mouse aim and wins whenever the stick is off centre, and Y is negated
        // so that stick up faces forward.
        Vector3 aim = new Vector3(Input.GetAxisRaw("OrientationX"), 0, -Input.GetAxisRaw("OrientationY"));
        if (aim == Vector3.zero)
            return;

        Quaternion rotation = Quaternion.LookRotation(aim);
        torso.gameObject.transform.rotation = rotation;
    }


}
