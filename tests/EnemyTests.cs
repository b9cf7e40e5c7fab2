/*
 * Checks the enemy's behaviour on the seed-7 level: leading its shot at a moving player and moving
 * at its speed cap while the player is in sight. It also checks chasing and then returning to a
 * remembered spot once sight is lost, and showing the marker only inside the main camera's view.
 * Positions are set by hand between Play calls, so each check depends on what the enemy saw in the
 * frames just before.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void EnemyInSightLeadsItsShotFiresAndCirclesUnderSpeedCap()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Enemy enemy = Game.Enemies[0];
        GameScene.Play("5 0 0 800 250");
        Vector3 from = enemy.transform.position;
        player.transform.position = from + new Vector3(0, 2, 0);
        // The player is 2 units above the enemy. With the horizontal axis at 1, it runs at 5 units
        // a second along x during this frame.
        GameScene.Play("1 1 0 800 250");
        // The bullet, at its speed along the enemy's facing, meets the player running at 5 along x.
        Vector2 toPlayer = new Vector2(0, 2), closing = new Vector2(5, 0) - (Vector2)enemy.transform.up * enemy.gun._bulletSpeed;
        // meet is the time at which the player, seen from the bullet, comes nearest. A distance
        // near zero at that time means the enemy's facing leads the shot onto the player.
        float meet = -Vector2.Dot(toPlayer, closing) / Vector2.Dot(closing, closing);
        Assert.True((toPlayer + closing * meet).magnitude < .01f);
        Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => b.hitsPlayer);

        Vector2 moved = enemy.GetComponent<Rigidbody2D>().velocity;
        // The speed must sit at maxSpeed, at most .01 below it and at most .001 above.
        Assert.InRange(moved.magnitude, enemy.maxSpeed - .01f, enemy.maxSpeed + .001f);
        for (int frame = 0; frame < 100; frame++)
        {
            // The player is kept 0.8 above the enemy so it stays in sight every frame.
            player.transform.position = enemy.transform.position + new Vector3(0, .8f, 0);
            GameScene.Play("1 0 0 800 250");
            // The next move waits moveDelay, longer than these 100 frames.
            Assert.True((enemy.GetComponent<Rigidbody2D>().velocity - moved).magnitude < .01f);
        }
        // While the player is in sight, path following is off.
        Assert.False(enemy.GetComponent<AIPath>().canMove);
    }

    [Fact]
    public void EnemyOutOfSightChasesPlayerForAggroTimeThenHeadsToLastSeenSpot()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Enemy enemy = Game.Enemies[0];
        AIPath path = enemy.GetComponent<AIPath>();
        enemy.force = 0;
        Vector3 start = player.transform.position;
        // The player is half a unit away for one frame, so the enemy sees it. The next frame the
        // player is back at start, out of sight, and start becomes the spot the enemy remembers.
        player.transform.position = enemy.transform.position + new Vector3(.5f, 0, 0);
        GameScene.Play("1 0 0 800 250");
        player.transform.position = start;
        GameScene.Play("1 0 0 800 250");
        // Waits out moveDelay, at one frame per Time.deltaTime.
        GameScene.Play((enemy.moveDelay / Time.deltaTime) + " 0 0 800 250");
        Vector3 elsewhere = start + new Vector3(1, 0, 0);
        player.transform.position = elsewhere;
        GameScene.Play("1 0 0 800 250");
        // Within aggroTime the path aims at the player's current place, even out of sight.
        Assert.Equal(elsewhere, path.target.position);
        Assert.True(path.canMove && path.canSearch);
        // One frame past aggroTime, the target goes back to start, where the player stood when the
        // enemy lost it, not where the player is now.
        GameScene.Play((enemy.aggroTime / Time.deltaTime + 1) + " 0 0 800 250");
        Assert.Equal(start, path.target.position);
    }

    [Fact]
    public void EnemyMarkerShowsOnlyOnMainCamerasScreen()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Enemy enemy = Game.Enemies[0];
        // The marker is the SpriteRenderer on the child that holds CirclePlayerDisabler.
        SpriteRenderer marker = enemy.GetComponentInChildren<CirclePlayerDisabler>().GetComponent<SpriteRenderer>();
        GameScene.Play("2 0 0 800 250");
        // The main camera is centred on the player and reaches 8 units to each side and 5 up and
        // down (see ViewTests). So (7, 4) is on screen, while (9, 0), (0, 6) and (-30, -30) lie
        // outside it.
        foreach ((Vector3 offset, bool shown) in new[] { (new Vector3(7, 4, 0), true), (new Vector3(9, 0, 0), false), (new Vector3(0, 6, 0), false), (new Vector3(-30, -30, 0), false) })
        {
            enemy.transform.position = player.transform.position + offset;
            GameScene.Play("1 0 0 800 250");
            Assert.Equal(shown, marker.enabled);
        }
    }
}
