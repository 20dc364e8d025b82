/*
 * Any collision or trigger entry on this object hands off to the Destroy component on the same
 * object, which spawns its death effect and removes the object.
 */
using UnityEngine;

[RequireComponent(typeof(Destroy))]
public class DestroyOnCollision : MonoBehaviour
{
    private Destroy comp;
    
    // Use this for initialization
    private void Start()
    {
        comp = GetComponent<Destroy>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        comp.DestroyMe();
    }

    private void OnTriggerEnter(Collider collision)
    {
        comp.DestroyMe();
    }

}
