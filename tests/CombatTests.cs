/*
 * Runs the seed-7 level through GameScene.Play strings and checks how bullets, damage, enemy
 * deaths and ammo boxes play out. Each string gives a frame count, the two movement axes, the
 * mouse position and any held keys. The mouse at (800, 250) aims along +x, and Mouse0 holds fire.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    [Fact]
    public void WallStopsBulletAndEachSidesBulletsHurtOnlyTheOtherSide()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        // With invulnerability off, any hit on the player would show at once in the Hp text.
        player._invulnTime = 0;
        GameScene.Play("6 0 0 800 250 Mouse0");
        // The player stands half a unit ahead of its own bullet, on that bullet's path, so the
        // bullet runs through the player. Hp must still read 1000, and the bullet must be gone
        // after 60 frames.
        player.transform.position = Object.FindObjectsOfType<Bullet>().Single().transform.position + new Vector3(.5f, 0, 0);
        GameScene.Play("60 0 0 800 250");
        Assert.Empty(Object.FindObjectsOfType<Bullet>());
        Assert.Equal("Hp: 1000", player.hpText.text);

        Enemy enemy = Game.Enemies[0];
        enemy.force = 0;
        enemy._hp = 1000;
        // The enemy is 3 units to the right, in the line of fire. One frame of Mouse0 lets out one
        // bullet, which takes 10 from 1000.
        enemy.transform.position = player.transform.position + new Vector3(3, 0, 0);
        GameScene.Play("1 0 0 800 250 Mouse0");
        GameScene.Play("20 0 0 800 250");
        Assert.Equal(990, enemy._hp);
        // Substring(4) cuts off "Hp: ". The enemy's return fire must have cost the player at least
        // 10.
        Assert.InRange(float.Parse(player.hpText.text.Substring(4)), 0, 990);
    }

    [Fact]
    public void EnemyDiesAtZeroHpAndDropsAmmoBoxAtItsRate()
    {
        GameScene.Build(7);
        Enemy[] enemies = Game.Enemies;
        enemies[0].ammoDropRate = 1;
        enemies[1].ammoDropRate = 0;
        // This leaves the enemy one short of death, so after a frame all three enemies still
        // stand.
        enemies[0].DealDamage(enemies[0]._hp - 1);
        Game.Frames(1);
        Assert.Equal(3, Game.Enemies.Length);

        enemies[0].DealDamage(1);
        // Drop rates of 1 and 0 give exactly one ammo box, at the spot where enemies[0] stood. The
        // dead enemy's gun then converts to false.
        enemies[1].DealDamage(1000);
        Game.Frames(1);
        Assert.Equal(new[] { enemies[2] }, Game.Enemies);
        Assert.False(enemies[0].gun);
        Assert.Equal(enemies[0].transform.position, Object.FindObjectsOfType<AmmoBox>().Single().transform.position);
    }

    [Fact]
    public void AmmoBoxRefillsGunUpToCapAndStaysForFullGun()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Enemy enemy = Game.Enemies[0];
        enemy.ammoDropRate = 1;
        // The box drops under the player, whose gun is full at 100, so after 4 frames the box is
        // still there.
        enemy.transform.position = player.transform.position;
        enemy.DealDamage(1000);
        GameScene.Play("4 0 0 800 250");
        Assert.Single(Object.FindObjectsOfType<AmmoBox>());

        // Two frames of fire let out one shot. The gun, no longer full, takes the box and is back
        // at exactly 100, not above it.
        GameScene.Play("2 0 0 800 250 Mouse0");
        Assert.Empty(Object.FindObjectsOfType<AmmoBox>());
        Assert.Equal(100, player.GetGun().GetAmmo());
        Assert.Single(Object.FindObjectsOfType<Bullet>());
    }
}
