/*
 * Fires the Animator's Activate trigger each frame the player is within DetectionDistance. Once
 * the base layer is seen in the Chase state, detection latches, and every later frame sets the
 * NavMeshAgent's destination to the player's current position.
 */
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(Animator))]
public class EnemyChase : MonoBehaviour
{
    private Transform target;
    private NavMeshAgent navigator;
    public float DetectionDistance = 12.0f;
    private Animator animation_controller;
    private bool detected;

    // Use this for initialization
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        animation_controller = GetComponent<Animator>();
        navigator = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {

        if (detected)
        {
            navigator.SetDestination(target.position);
        }
        else
        {
            // Detection waits for the Chase state, so the wake-up animation plays out before the
            // agent moves.
            if (animation_controller.GetCurrentAnimatorStateInfo(0).IsName("Chase"))
            {
                detected = true;
            }
            else if (Vector3.Magnitude(target.position - transform.position) < DetectionDistance)
            {
                animation_controller.SetTrigger("Activate");
            }
        }

    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(this.transform.position, DetectionDistance);
    }

}
