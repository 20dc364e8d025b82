/*
 * A refill zone holding a pool of energy. While the player stays in its trigger, each physics step
 * moves FrameRatio energy into the player's EnergyContainer and, unless Infinite is set, takes it
 * out of the pool, with target following the player's ball. While no player is inside, the pool
 * regains 1 per frame if recover is set, and the particles are switched off whenever the pool is
 * empty.
 */
#region

using UnityEngine;

#endregion

public class EnergyAreaRefill : MonoBehaviour
{
    public int Energy = 50;
    public float FrameRatio = 0.2f;
    public bool recover = true;
    public bool Infinite;

    public GameObject target;
    public GameObject Dummy;
    public GameObject Particles;

    private Vector3 offset = new Vector3(0.0f, 7.0f, 0.0f);
    private float remaining_energy;

    private EnergyContainer container;
    private PlayerController controller;
    private bool decreasing;

    // Use this for initialization
    private void Start()
    {
        remaining_energy = Energy;
        // The target rests at Dummy's position while no player is inside and returns there on
        // exit.
        target.transform.position = Dummy.transform.position;
    }

    // Update is called once per frame
    private void Update()
    {
        if (recover && !decreasing)
            remaining_energy++;
        if (remaining_energy <= 0)
            Particles.SetActive(false);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            decreasing = true;
            if (remaining_energy > 0)
            {
                container = other.GetComponent<EnergyContainer>();
                controller = other.GetComponent<PlayerController>();
            }
        }
        }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (remaining_energy > 0)
            {
                container.AddEnergy(FrameRatio);
                if (!Infinite)
                    remaining_energy -= FrameRatio;
                target.transform.position = controller.ball.transform.position + offset;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            target.transform.position = Dummy.transform.position;
            // Clearing decreasing lets the pool start refilling again.
            decreasing = false;
        }
    }

}
