using UnityEngine;

using UnityEngine.SceneManagement;


/**
 * This class implements the behavior for the bullet objects.
 */
public class Bullet : MonoBehaviour {
    public float damage;                        //The damage value for the bullet.
    public bool hitsEnemy = false;              //Whether or not the bullet hits an enemy
    /// <summary>
    /// This only decides whether a Player-tagged collider takes damage; both flags may be set at
    /// once.
    /// </summary>
    public bool hitsPlayer = true;              //Whether or not the bullet hits the player.

    /**
     * The function that triggers when the bullet collides with another gameobject.
     * other- The collider of the object the bullet is colliding with.
     */ 
    private void OnTriggerEnter2D(Collider2D other)
    {
        // If we hit a wall, we should destroy ourselves.
        if (other.CompareTag("Wall"))
        {
            // Destroy takes effect at the end of the frame, so the checks below still run for this
            // same contact.
            Destroy(gameObject);
        }
        // If we hit a that we are supposed to hit, we should extract the object's enemy script, deal the damage, and destroy ourselves.
        if (other.CompareTag("Enemy") && hitsEnemy) {
            // Every Enemy-tagged collider must carry an Enemy component, or this call throws.
            Enemy enemy = other.gameObject.GetComponent<Enemy>();
            enemy.DealDamage(damage);
            Destroy(gameObject);
        }
        // If we can hit the player and the collider hits the player, we extract the player's player script, deal damage, and destroy ourselves.
        if (other.CompareTag("Player") && hitsPlayer) {
            // Every Player-tagged collider must carry a Character component, or this call throws.
            Character character =  other.gameObject.GetComponent<Character>();
            character.TakeDamage(damage);            
            Destroy(gameObject);
        }
        
    }

    // A function other can use to set the damage value.
    public void SetDamage(float newDamage) {
        damage = newDamage;
    }
}
