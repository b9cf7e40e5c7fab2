using UnityEngine;
using UnityEngine.SceneManagement;


/**
 * This class implements the behavior of bullet ammo boxes.
 */
public class AmmoBox : MonoBehaviour {

    public int lowAmount;                         // The lowest amount to give the player when a player gets this.
    public int highAmount;                        // The highest amount to give the player when a player gets this.
    
    /**
     * The function that triggers when this collides with another gameobject.
     * collider- The collider of the object this is colliding with.
     */ 
    public void OnTriggerStay2D (Collider2D collider) {
        //We only pick up ammo if the player is colliding with us.
        if (collider.gameObject.CompareTag("Player")) {
            Character player = collider.gameObject.GetComponent<Character>();
            // The integer overload of Random.Range excludes its upper bound, hence the +1; with 5
            // and 10 it gives 5 to 10 inclusive.
            if (player.GetGun().PickUpAmmo(Random.Range(lowAmount, highAmount+1))) {             // If the player can't pick up ammo (when the player is at max cap, we just leave.
                // While the gun is full, the box stays and retries on every physics step the
                // player remains inside it.
                Destroy(gameObject);                                                             // Otherwise we destroy ourselves.
            }
        }
    }

}
