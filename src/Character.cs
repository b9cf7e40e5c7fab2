using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Character : MonoBehaviour
{

    //  PRIVATE-VARIABLES
        Animator _anim; // Player's animation controller
        Rigidbody2D _rb; // Player's rigidbody
        float _hp; // Players current health
        float lastHitTime;
    //
    
    //  PUBLIC-VARIABLES
    public Text hpText;
    public Text ammoText;
    public float _moveSpeed = 5; // Max speed of the player
    public float _bulletSpeed = 20; // Speed at which the player fires ammo
    public float _invulnTime = 10; // How long the player has to not be damaged.
    public Gun gun; //The player's gun.
    //
    
    
    void Awake()
    {
        _rb = GetComponent<Rigidbody2D>();      //Fetch the player's rigidbody
        _hp = 1000;                             // Play's max health
        // From here on, gun refers to this spawned copy rather than to the prefab.
        gun = Instantiate(gun, transform.position, transform.rotation);      // Instantiate the player's gun
    }
    
    void Update()
    {
        float hor = CrossPlatformInputManager.GetAxis("Horizontal");        // Take in horizontal  movement
        float ver = CrossPlatformInputManager.GetAxis("Vertical");          // Take in vertical movement            
        
        Move(hor, ver);                             //Move the player.

        // The conversion to Vector2 drops z, so aiming happens in the x-y plane.
        Vector2 cursorPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 up = (cursorPos - new Vector2(transform.position.x, transform.position.y)).normalized;
        transform.up = up;
        // Puts the gun half the box's height out along the facing direction, at the player's front
        // edge.
        gun.transform.position = transform.position + transform.up.normalized * GetComponent<BoxCollider2D>().bounds.size.y/2;
        gun.transform.up = transform.up;

        if (Input.GetKey(KeyCode.E))
        {
            PickUpGun();
        }
        // GetKey is true while held, so holding the button fires as fast as Gun.CanFire allows.
        if (Input.GetKey(KeyCode.Mouse0)) {
            gun.FireBullet();
        }  
        
        hpText.text = "Hp: " + _hp;
        ammoText.text = "Ammo: " + gun.GetAmmo();
    }

    private void Move(float hor, float ver)
    {
        _rb.velocity = new Vector2(hor * _moveSpeed, ver * _moveSpeed);                    // Update the player's velocity with the new direction
    }

    private void PickUpGun()
    {
        // Takes a gun lying free inside the player's box: not its own, and not an enemy's, which
        // is the enemy's child. The gun it held stays where it was.
        foreach (Gun free in FindObjectsOfType<Gun>())
        {
            if (free != gun && free.transform.parent == null && GetComponent<BoxCollider2D>().bounds.Contains(free.transform.position))
            {
                gun = free;
                return;
            }
        }
    }

    public void TakeDamage(float damage)
    {
        // Hits within _invulnTime seconds of the last accepted one are ignored; because
        // lastHitTime starts at 0, so are hits in the first _invulnTime seconds of play.
        if (lastHitTime + _invulnTime <= Time.time)
        {
            _hp -=  damage;
            lastHitTime = Time.time;
            if (_hp <= 0 ) {
                print("you lose");
            }
        }
    }
    /// <summary>
    /// This runs every physics step during contact, so only the invulnerability window limits touch
    /// damage.
    /// </summary>
    public void OnCollisionStay2D(Collision2D collision) {
        if (collision.collider.gameObject.CompareTag("Enemy")) {
            Enemy enemy = collision.collider.gameObject.GetComponent<Enemy>();
            TakeDamage(enemy.GetTouchDamage());            
        }
    }

    public Gun GetGun() {
        return gun;
    }
}
