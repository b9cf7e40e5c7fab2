/*
 * Checks player control on the seed-7 level: moving with the axes, turning toward the mouse, fire
 * rate and ammo, touch damage with invulnerability, and taking guns with E. The screen's centre is
 * at (400, 250). So a mouse at (800, 500) lies (400, 250) away, which is along (8, 5).
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void PlayerMovesWithAxesTurnsToMouseAndHoldsGunAtFrontEdge()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Vector3 start = player.transform.position;
        // Ten frames of 0.02 s at 5 units a second move the player 1 unit on each axis, with no
        // slowing on the diagonal.
        GameScene.Play("10 1 -1 400 250");
        Assert.Equal(start.x + 1, player.transform.position.x, 3);
        Assert.Equal(start.y - 1, player.transform.position.y, 3);

        GameScene.Play("2 0 0 800 500");
        Vector2 facing = new Vector2(8, 5).normalized;
        Assert.Equal(facing.x, player.transform.up.x, 3);
        Assert.Equal(facing.y, player.transform.up.y, 3);
        // The gun sits half a unit ahead of the player along its facing.
        Vector3 gun = player.GetGun().transform.position - player.transform.position;
        Assert.Equal(facing.x * .5f, gun.x, 3);
        Assert.Equal(facing.y * .5f, gun.y, 3);
    }

    // Time runs in float steps of 0.02 s, so a shot can slip a frame past 1/fireRate.
    [Fact]
    public void HoldingFireShootsAtGunsRateWhileAmmoLastsAndHudShowsIt()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Gun gun = player.GetGun();
        // 50 frames are 1 s of fire, and 8 to 10 ammo spent leaves 90 to 92.
        GameScene.Play("50 0 0 800 250 Mouse0");
        float ammo = gun.GetAmmo();
        Assert.InRange(ammo, 90, 92);
        Assert.Equal("Hp: 1000", player.hpText.text);
        Assert.Equal("Ammo: " + ammo, player.ammoText.text);

        // At 5 shots a second, one more second spends 4 or 5 ammo, so each shot costs 1 here.
        gun.fireRate = 5;
        GameScene.Play("50 0 0 800 250 Mouse0");
        Assert.InRange(ammo - gun.GetAmmo(), 4, 5);

        ammo = gun.GetAmmo();
        // Ammo between 85 and 88 covers one shot at 60, which leaves 25 to 28. That is too little
        // for another shot, so exactly 60 goes.
        gun.ammoConsumption = 60;
        GameScene.Play("50 0 0 800 250 Mouse0");
        Assert.Equal(ammo - 60, gun.GetAmmo());
    }

    [Fact]
    public void PlayerTakesDamageOncePerInvulnerableSpellAndLosesAtZero()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Enemy enemy = Game.Enemies[0];
        enemy.force = 0;
        // A cost of 101 is above the full 100, so the enemy never fires and only its touch hurts.
        enemy.gun.ammoConsumption = 101;
        // The test expects no hit over the first 0.9 s and one 20-point touch by 1.2 s. The
        // invulnerable spell then blocks any second hit up to 1.9 s.
        player._invulnTime = 1;
        enemy.transform.position = player.transform.position;
        GameScene.Play("45 0 0 800 250");
        Assert.Equal("Hp: 1000", player.hpText.text);
        GameScene.Play("15 0 0 800 250");
        Assert.Equal("Hp: 980", player.hpText.text);
        GameScene.Play("35 0 0 800 250");
        Assert.Equal("Hp: 980", player.hpText.text);

        StringWriter said = new StringWriter();
        System.Console.SetOut(said);
        // With touch damage at 1000, the next hit takes Hp from 980 to -20 and prints the loss.
        enemy.touchDamage = 1000;
        GameScene.Play("20 0 0 800 250");
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Equal("Hp: -20", player.hpText.text);
        Assert.Contains("you lose", said.ToString());
    }

    [Fact]
    public void EWithNoFreeGunInReachKeepsPlayersGun()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Gun own = player.GetGun();
        // The enemy standing on the player holds its gun, which E must not take.
        Game.Enemies[0].transform.position = player.transform.position;
        GameScene.Play("1 0 0 800 250 E");
        Assert.Same(own, player.GetGun());
    }

    [Fact]
    public void EPicksUpGunLyingFreeInReach()
    {
        GameScene.Build(7);
        Character player = Game.Player;
        Gun own = player.GetGun();
        // The spare is the gun with no parent, lying on the level. One unit of walking to the
        // right brings it within reach.
        Gun spare = Object.FindObjectsOfType<Gun>().Single(g => g != own && g.transform.parent == null);
        GameScene.Play("10 1 0 800 250");
        GameScene.Play("1 0 0 800 250 E");
        Assert.Same(spare, player.GetGun());
        // The dropped gun stays put as the player walks back, while the spare is carried half a
        // unit ahead.
        Vector3 dropped = own.transform.position;
        GameScene.Play("10 -1 0 800 250");
        GameScene.Play("1 0 0 800 250");
        Assert.Equal(dropped, own.transform.position);
        Assert.True((player.transform.position + player.transform.up * .5f - spare.transform.position).magnitude < 1e-4f);
    }
}
