using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A single pool that acts as both ammo and health; damage is not clamped, so power can drop below
/// zero.
/// </summary>
public class EnergyContainer : MonoBehaviour
{
    public Light EnergyBall;
    public ScoreManager score;

    public float ShootingCost = 1.0f;
    public float FlameCost = 0.3f;
    public float InitialEnergy = 100.0f;
    public float MaxEnergy = 500.0f;
    public float MinEnergyTreshold = 60.0f;

    public float flashSpeed = 5f;                               // The speed the damageImage will fade at.
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);     // The colour the damageImage is set to, to flash.
   
    public Slider healthSlider;                                 // Reference to the UI's health bar.
    public Image damageImage;                                   // Reference to an image to flash on the screen on being hurt.
    public AudioClip dmg;
    public AudioSource playerAudio;                             // Reference to the AudioSource component.
    bool damaged;                                               // True when the player gets damaged.
    bool isDead;                                                // True when the player is dead.

    float power;
    
	void Awake ()
    {
        playerAudio = GetComponent<AudioSource>();
    }

    void Start ()
    {
        power = InitialEnergy;
        EnergyModified();
    }

    void Update()
    {
        // If the player has just been damaged...
        if (damaged)
        {
            // ... set the colour of the damageImage to the flash colour.
            damageImage.color = flashColour;
        }
        // Otherwise...
        else
        {
            // ... transition the colour back to clear.
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        // Reset the damaged flag.
        damaged = false;
        // Below MinEnergyTreshold power regains 0.1 per frame, so refilling from 0 to 60 takes 600
        // frames, however long those are.
        if (power < MinEnergyTreshold)
        {
            power += 0.1f;
            EnergyModified();
        }
    }

    void EnergyModified()
    {
        // Intensity reaches 2 at MaxEnergy, so 100 of 500 gives 0.4.
        EnergyBall.intensity = (power / MaxEnergy)*2.0f;
        healthSlider.value = power;
    }

    /// <summary>
    /// Fails without change when power is below the cost; at exactly the cost it succeeds and
    /// leaves 0.
    /// </summary>
    public bool EnergyToShoot()
    {
        if (power < ShootingCost)
            return false;
        
        power -= ShootingCost;
        EnergyModified();
        return true;
    }

    public bool EnergyToFlame()
    {
        if (power < FlameCost)
            return false;
        
        power -= FlameCost;
        EnergyModified();
        return true;
    }

    public void AddEnergy(float amount)
    {
        power += amount;
        // Only gains are clamped to the range 0 to MaxEnergy.
        power = Mathf.Clamp(power, 0.0f, MaxEnergy);
        EnergyModified();
    }

    public void TakeDamage(float amount)
    {
        // Set the damaged flag so the screen will flash.
        damaged = true;
        power -= amount;
        EnergyModified();
        playerAudio.Play();

        // Each hit that leaves power at or below zero calls Death, so several such hits can cost
        // several lives.
        if (power <= 0.0f && !isDead)
        {
            Death();
        }
    }

    void Death()
    {
        score.PlayerTookDmg();
    }

    void PlayShoot()
    {

    }
    

}
