using System.Collections;
using UnityEngine;

/**
 * This class implements the behavior of the game's enemies
 */
public class Enemy : MonoBehaviour
{
    public float _hp;                       // Enemy's Health
    public float touchDamage;               // Touch damage
    public float projectileDamage;          // Projectile damage NOT IMPLEMENTED
    public float moveDelay = 2.5f;          // How long the enemy should wait between attempts to move. 
    public float maxSpeed = 5;              // How fast the enemy should be able to move at maximum, for slowing it down when it goes faster.
    public float force;                     // The force each movement draws from the enemy.
    public float pointValue;                // The point worth of an enemy
    public float aggroTime = 3;             // The amount of time the enemy should follow the last contact location of the player when it loses sight of the player.
    public float ammoDropRate = .45f;       // The drop rate of ammo when the enemy is killed.
    public float largestSightRange = float.MaxValue;   // The largest y value of the enemy's vision cone.
    public Gun gun;                         // The attached gun of the enemy.
    bool canSeePlayer;                      // Whether or not the enemy is in the vision cone and the enemy can see the player.
    float lastMoved = float.MinValue;       // How long since the enemy has last moved.
    float lastSaw;                          // When the enemy last saw the player.
    Vector2 lastLoc;                        // Where the enemy last saw the player.
    ArrayList path;                         // Sequence of nodes to follow to reach the target.
    AIPath ai;                              // The A* pathfinding Algorithm.
    GameObject target;                      // The target to use for the A* pathfinding algorithm.
    public AmmoBox ammobox;                 // The ammobox prefab to drop.


    public void Awake()
    {
        //Instantiates all the components we need and sets the starting values for those components.
        gun = Instantiate(gun, transform.position, transform.rotation);
        // Parenting makes the gun move and turn with the enemy.
        gun.transform.parent = transform;
        // The aggro window starts out expired, so an enemy that has never seen the player does not
        // chase it live.
        lastSaw = Time.time - aggroTime;
        lastLoc = transform.position;
        // An empty object serves as the pathfinding target, so moving it moves nothing else.
        target = new GameObject();
        target.transform.position = transform.position;
        ai = GetComponent<AIPath> ();
        ai.target = target.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Casts a ray at the player to determine whether or not the enemy can see the player.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        Vector2 playerPosition = player.transform.position;
        Vector2 directionToPlayer = (playerPosition - (Vector2)transform.position).normalized;
        if (Vector2.Distance(transform.position, playerPosition) <= largestSightRange) {
            // Mask 512 is layer 9 alone: only colliders on that layer block sight.
            if (Physics2D.Raycast(transform.position, directionToPlayer, Vector2.Distance(playerPosition, transform.position), 512).collider == null) {
                canSeePlayer = true;                    // If we do so, we should fire the gun and remember its last location.
                Vector2 playerVelocity = player.GetComponent<Rigidbody2D>().velocity; 
                // alpha is the angle at the player between the direction back to this enemy and
                // the player's velocity.
                float alpha = Mathf.Acos(Vector2.Dot(-directionToPlayer.normalized, playerVelocity.normalized));
                // Law of sines: beta is the angle at this enemy. If the player's speed times
                // sin(alpha) exceeds the bullet speed, Asin returns NaN.
                float beta = Mathf.Asin(playerVelocity.magnitude * Mathf.Sin(alpha)/ gun._bulletSpeed);
                float gamma = Mathf.PI - alpha - beta;
                // Bullet travel distance, d·sin(alpha)/sin(gamma), divided by bullet speed, so
                // this is the time to intercept; a still player at 10 units with bullet speed 20
                // gives 0.5.
                float interceptTime = Vector2.Distance(playerPosition, transform.position) * Mathf.Sin(alpha)/ (gun._bulletSpeed * Mathf.Sin(gamma)); 
                // If a layer-9 collider lies on the player's path within that time, the enemy aims
                // at the hit point instead.
                RaycastHit2D projectileHit = Physics2D.Raycast(playerPosition, playerVelocity.normalized, playerVelocity.magnitude * interceptTime, 512);
                float intersectX = 0, intersectY = 0;
                if (projectileHit.collider == null) {
                    intersectX = playerPosition.x + interceptTime * playerVelocity.x;
                    intersectY = playerPosition.y + interceptTime * playerVelocity.y;
                }
                else {
                    intersectX = projectileHit.point.x;
                    intersectY = projectileHit.point.y;
                }
                Vector2 intersect = new Vector2(intersectX, intersectY);
                transform.up = intersect - (Vector2)transform.position;
                gun.FireBullet();
                Move();
                // Returning here skips the lost-sight bookkeeping below while the player stays
                // visible.
                return;
            }
        }
        // This runs only on the first frame sight is lost and records where and when.
        if (canSeePlayer) {
            lastLoc = player.transform.position;
            canSeePlayer = false;
            lastSaw = Time.time;
        }
        Move();
    }


    public void DealDamage(float amount)
    {
        _hp -= amount;                                          // Deal damage to the enemy and kill if necessary
        if (_hp <= 0)
        {
            // Random.value lies in 0..1, so a rate of 0 never drops and a rate above 1 always
            // does.
            if (Random.value < ammoDropRate) {                  // Decide to drop some ammo upon death
                Instantiate(ammobox, transform.position, transform.rotation);
            }
            Destroy(target);
            Destroy(gameObject);
        }
    }

    /**
     * Function other functions can use to get an enemy's touch damage.
     */
    public float GetTouchDamage()
    {
        return touchDamage;
    }

    /**
     * Function other functions can use to get an enemy's projectile damage.
     */ 
    public float GetProjectileDamage()
    {
        return projectileDamage;
    }

    /**
     * Function to move the enemy. Handles chasing the player, following last known location, and randomly circling the player when visible.
     */ 
    public void Move()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (lastMoved + moveDelay <= Time.time)
        {
            if (canSeePlayer)
            {
                ai.canMove = false;
                ai.canSearch = false;

                float angleToPlayer;
                {
                    // Scaling moves randomChange onto -1..1 so Acos stays defined; Random.value
                    // 0.5 gives 0, making coords pi/2.
                    float randomChange = Random.value/(2 * Mathf.PI) + 1/(4 * Mathf.PI);        // From 1/(4pi) to 3/(4pi)
                    float coords = Mathf.Acos((4 * Mathf.PI) * randomChange - 2) * Mathf.Sign(randomChange - 1/(2 * Mathf.PI));     // Formula derived from trying to make a probability density function of
                    // Facing as an angle in -pi..pi, recovered from the x component and the sign
                    // of y.
                    float angle = Mathf.Acos(transform.up.x) * Mathf.Sign(transform.up.y);                                          // an arc from the center between 45 and -45
                    angleToPlayer = angle - coords;                                   // This results in the enemy being more likely to circle 45 degrees off the player than 10 degrees off
                                                                                      // Resulting in more accurate behavior
                }
                Vector2 circleVector = new Vector2(Mathf.Cos (angleToPlayer), Mathf.Sin(angleToPlayer)).normalized;
                GetComponent<Rigidbody2D>().AddForce(circleVector * force);                                                     //Circle around the player
                // The pull toward the player is one eighth of the circling force.
                GetComponent<Rigidbody2D>().AddForce((player.GetComponent<Rigidbody2D>().transform.position - transform.position).normalized * force  * .125f);                    // Move towards the player
                lastMoved = Time.time;
            }
            else
            {
                // For aggroTime seconds after losing sight, the target tracks the player's live
                // position; after that it falls back to lastLoc.
                if (lastSaw + aggroTime >= Time.time)
                {
                    target.transform.position = player.transform.position;                  // Still chase the player if the aggro timer hasn't hit yet
                }
                else
                {
                    target.transform.position = lastLoc;                                    // Go to last known location of the player.
                }

                ai.canMove = true;
                ai.canSearch = true;
                ai.target = target.transform;                                               // Reengage the A* pathfinding algorithm.
            }
        }

        // Lower our current speed if it is too high.
        if (GetComponent<Rigidbody2D>().velocity.magnitude > maxSpeed)
        {
            // Rescaling keeps the direction and caps the speed at maxSpeed.
            GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * maxSpeed;
        }
    }
}
