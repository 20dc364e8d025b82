/*
 * Drives a dashing enemy. It waits until the player is within DetectionDistance, fires the
 * Animator's Activate trigger, and starts acting once the base layer reaches the Chase state.
 * While detected it walks toward the player, and inside the distance it dashes at boosted speed
 * with avoidance off to a point TargetOffsetMult past the player. When it arrives, it returns to a
 * slower speed.
 */
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))]
public class EnemyBallLaunch : MonoBehaviour
{

    private Transform target;
    private bool launched;
    
    private NavMeshAgent navigator;
    private Animator animation_controller;
    private bool detected;

    public float DetectionDistance = 20.0f;
    public float TargetOffsetMult = 10.0f;
    public float SpeedMultipliyer = 15.0f;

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

            if (launched)
            {

                // The dash ends once the enemy has reached the point beyond the player.
                if (!navigator.pathPending && navigator.remainingDistance <= navigator.stoppingDistance)
                {
                    // Dividing by SpeedMultipliyer sets speed relative to acceleration rather than
                    // restoring the old value. With acceleration 8 and multiplier 15, the dash
                    // runs at 120 and the recovery at about 0.53.
                    navigator.speed = navigator.acceleration / SpeedMultipliyer;
                    navigator.obstacleAvoidanceType = ObstacleAvoidanceType.GoodQualityObstacleAvoidance;
                    launched = false;
                }
                else
                    return;
            }


            if (Vector3.Magnitude(target.position - transform.position) < DetectionDistance)
            {
                // The offset points from the enemy toward the player, so the destination lies
                // beyond the player along the line of approach.
                Vector3 offset = (target.position - transform.position).normalized * TargetOffsetMult;

                navigator.speed = navigator.acceleration * SpeedMultipliyer;
                navigator.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
                navigator.SetDestination(target.position + offset);
                launched = true;
            }
            else
                navigator.SetDestination(target.position);
        }
        else
        {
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
