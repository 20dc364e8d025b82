// Stand-in for the Unity engine (not Unity itself): a navigation agent on open flat ground.
using System;

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance,
        GoodQualityObstacleAvoidance,
        HighQualityObstacleAvoidance
    }

    /// <summary>
    /// Moves straight toward its destination on the ground, gaining at most acceleration per second up
    /// to speed, and stops there.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8.0f;
        public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public Vector3 destination;
        public float stoppingDistance;
        float current;
        bool routed;

        /// <summary>Paths are found at once, so none is ever pending.</summary>
        public bool pathPending => false;

        public float remainingDistance => Way.magnitude;

        Vector3 Way => new Vector3(destination.x - transform.position.x, 0, destination.z - transform.position.z);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            routed = true;
            return true;
        }

        internal void Step()
        {
            if (!routed)
                return;
            Vector3 way = Way;
            current = Math.Min(speed, current + acceleration * Time.deltaTime);
            if (current * Time.deltaTime >= way.magnitude)
            {
                current = 0;
                transform.position += way;
            }
            else
                transform.position += way.normalized * current * Time.deltaTime;
        }
    }
}
