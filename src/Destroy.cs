using UnityEngine;

/// <summary>
/// Removes this object, optionally leaving CreateOnDeath behind at its position.
/// </summary>
public class Destroy : MonoBehaviour
{

    public GameObject CreateOnDeath;
    
    [Tooltip("0 means infintite lifespan.")]
    public float AliveTime;
    
    // Use this for initialization
    void Start () {
   
    }
	
    // Update is called once per frame
    void Update ()
    {
		
    }

    // This will destroy the game object

    public void DestroyMe()
    {
        // With no CreateOnDeath set, only this object is destroyed.
        if (CreateOnDeath)
        {
            // AliveTime 0 keeps the spawned object forever; otherwise it is destroyed after
            // AliveTime seconds.
            if (AliveTime == 0.0f)
            {
                Instantiate(CreateOnDeath, transform.position, new Quaternion());
            }
            else
            {
                Destroy(Instantiate(CreateOnDeath, transform.position, new Quaternion()), AliveTime);
            }
        }
       
        Destroy(gameObject);
    }
}
