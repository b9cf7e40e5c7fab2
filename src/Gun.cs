using UnityEngine;


/**
 * This class implements the logic of the gun's behavior.
 */ 
public class Gun : MonoBehaviour
{
    public Bullet bullet;                           // The attached bullet prefab.
    /// <summary>
    /// This starts at 0, so no shot is possible until 1/fireRate seconds into play, 0.1 s at
    /// fireRate 10.
    /// </summary>
    private float lastFireTime;                     // When the gun last fired.
    public float fireRate=10;                       // The bullets fired per second.  
    public float _bulletSpeed=20;                   // The speed of a bullet fired from this gun.
    public float ammoConsumption=1;                 // The amount of ammo the gun uses each fire.
    public float ammoMax=100;                       // The ammo capacity of this gun.
    private float ammo=100;                         // The amount of ammo currently held.
    
    /**
     * The Function that handles firing the bullet.
     */ 
    public void FireBullet(){
        if (CanFire()) {                                                                                    // If we can fire
            Bullet bull = Instantiate(bullet, transform.position, transform.rotation);                      // Instantiate the bullet.
            // Fires along the gun's up axis, so callers must aim the gun before calling.
            bull.GetComponent<Rigidbody2D>().velocity = _bulletSpeed * transform.up;                        // Set the bullet's velocity.
            lastFireTime = Time.time;
            ammo -= ammoConsumption;                                                                        // Update last firing time and expend ammo.
        }
    }

    /**
     * A function other functions can use to get the gun's current ammo.
     */ 
    public float GetAmmo() {
        return ammo;
    }

    /**
     * Adds the specified amount of ammo to the gun.
     */ 
    public bool PickUpAmmo(int amount) {
        //If ammo is not at the max value, we add the ammo
        if (ammo != ammoMax) {
            ammo += amount;
            if (ammo > ammoMax) {
                ammo = ammoMax;       // Don't exceed the ammo cap.
            }
            return true;
        }
        else {
            return false;
        }

    }


    /**
     * A function to determine whether the gun can fire. 
     */ 
    public bool CanFire() {
            // Requires 1/fireRate seconds since the last shot and a full ammoConsumption left;
            // with consumption 1, 0.5 ammo cannot fire.
            return (lastFireTime + (1/fireRate)) <= Time.time && ammo >= ammoConsumption;
    }



}
