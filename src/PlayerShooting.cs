/*
 * Reads fire input each frame, with bullets taking priority. When the frame cooldown has run out
 * and EnergyContainer can pay ShootingCost, one bullet leaves along the torso's facing,
 * alternating between the two muzzles. On frames without a shot, holding the flame input spends
 * FlameCost per frame to keep both flame objects and the flame sound on. They switch off once the
 * input stops or energy runs short.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerController))]
[RequireComponent(typeof(EnergyContainer))]

//This class handles the shooting of the player
public class PlayerShooting : MonoBehaviour
{
    public GameObject Bullet;
    public Transform Gun;
    public Transform Gun2;

    public float Speed = 1000;
    public int shootingCooldown = 5;

    public GameObject Flame1;
    public GameObject Flame2;

    public AudioSource Flame;
    public AudioSource shoot;
    AudioSource playerAudio;

    private PlayerController mPlayerController;
    private EnergyContainer mEnergy;
    private int cd = 0;
    private bool gun2 = false;

    // Use this for initialization
    void Start()
    {
       
        mPlayerController = GetComponent<PlayerController>();
        mEnergy = GetComponent<EnergyContainer>();
        playerAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        bool shot = false;
        if (Input.GetButton("Fire1")||Input.GetAxis("ShootGun")>0)
        {
            
            if (cd <= 0 && mEnergy.EnergyToShoot())
            {
                PlayShoot();
                // cd drops by one at the end of every frame, including this one, so adding 1
                // leaves exactly shootingCooldown frames without a shot. With a cooldown of 5, a
                // bullet on frame 0 allows the next one on frame 6.
                cd = this.shootingCooldown+1;
                if (!gun2)
                {
                    GameObject thisBullet = Instantiate(Bullet, Gun.position, mPlayerController.torso.gameObject.transform.rotation);
                    thisBullet.GetComponent<Rigidbody>().velocity = thisBullet.transform.forward * Speed;
                }
                else
                {
                    GameObject thisBullet = Instantiate(Bullet, Gun2.position, mPlayerController.torso.gameObject.transform.rotation);
                    thisBullet.GetComponent<Rigidbody>().velocity = thisBullet.transform.forward * Speed;
                }
                gun2 = !gun2;
                shot = true;
            }

        }

        // A frame that fires a bullet leaves the flame objects and sound as they were, so holding
        // both inputs keeps the previous frame's flame state.
        if (!shot)
        {
            
            if (Input.GetButton("Fire2") || Input.GetAxis("ShootFlame") > 0)
            {
                
                if (mEnergy.EnergyToFlame())
                {
                    Flame1.SetActive(true);
                    Flame2.SetActive(true);
                    StartPlayFlame();
                }
                else
                {
                    Flame1.SetActive(false);
                    Flame2.SetActive(false);
                    StopPlayFlame();
                }
            }
            else
            {
                Flame1.SetActive(false);
                Flame2.SetActive(false);
                StopPlayFlame();
            }

        }
        cd--;
        
    }

    void PlayShoot()
    {
        shoot.Play();
    }

    void StartPlayFlame()
    {
        if (Flame.isPlaying)
            return;
        Flame.Play();
    }

    void StopPlayFlame()
    {
        if (Flame.isPlaying)
            Flame.Stop();
    }
}
