/*
 * Tests drive the player, enemy, zones, pickup and health bar by running fixed 0.02 s frames
 * against the shared static scene and checking positions, health and animator values. Each test
 * rebuilds the scene through Player(), so tests must not run in parallel. Timings in the asserts
 * come from frame counts: Run(2.1f) is 105 frames. Stand teleports the player and then runs
 * frames, so trigger enter and stay messages fire at the new spot.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UIElements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
    static GameObject ui;

    static movementsc Player()
    {
        // Scene.Objects is static, so objects from an earlier test would otherwise keep receiving
        // frames.
        Scene.Objects.Clear();
        ui = new GameObject("UI", 0, 0, typeof(UIDocument), typeof(UIsc));
        ui.GetComponent<UIDocument>().uxml = "src/UI.uxml";
        var p = new GameObject("Player", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(Animator), typeof(movementsc)).GetComponent<movementsc>();
        p.Movaction = new InputAction();
        // One frame sends Start to every component before a test touches them.
        Run(0.02f);
        return p;
    }
    static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds * 50); i++) Scene.Frame(0.02f); }
    static void Stand(movementsc p, float x, float seconds) { p.gameObject.position = new(x, 0); Run(seconds); }
    static float Bar() => ui.GetComponent<UIDocument>().rootVisualElement.Q<VisualElement>("HealthBar").style.width.value;

    [Fact]
    public void Moving()
    {
        var p = Player();
        Run(0.5f);
        Assert.Equal(0, p.gameObject.position.x);
        p.Movaction.value = new(0.6f, -0.8f);
        Run(1);
        // Input (0.6, -0.8) held for 1 s is expected to move (3.6, -4.8), which is 6 units per
        // second along each axis.
        Assert.Equal(3.6, p.gameObject.position.x, 3);
        Assert.Equal(-4.8, p.gameObject.position.y, 3);
        Assert.Equal(0.6f, p.GetComponent<Animator>().GetFloat("move X"));
        Assert.Equal(-0.8f, p.GetComponent<Animator>().GetFloat("move Y"));
    }

    [Fact]
    public void Health()
    {
        var p = Player();
        p.changehealth(-30);
        p.changehealth(-30);
        // Two hits of 30 leave the bar at 70, not 40, so the second hit is expected to be ignored;
        // the 2.1 s waits let the next change count.
        Assert.Equal(70, Bar(), 3);
        Run(2.1f);
        p.changehealth(-500);
        Assert.Equal(0, p.currenthealth);
        Run(2.1f);
        p.changehealth(500);
        Assert.Equal(100, p.currenthealth);
    }

    [Fact]
    public void Enemy()
    {
        var p = Player();
        var e = new GameObject("Enemy", -6, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(Animator), typeof(Enemysc));
        Run(1);
        Assert.Equal(-3, e.position.x, 2);
        Assert.Equal(1, e.GetComponent<Animator>().GetFloat("movex"));
        Assert.Equal(100, p.currenthealth);
        Run(1.5f);
        // After 2.5 s the enemy is expected to have turned back (movex -1) and to have cost the
        // player one point.
        Assert.Equal(-1.38, e.position.x, 0.1);
        Assert.Equal(-1, e.GetComponent<Animator>().GetFloat("movex"));
        Assert.Equal(99, p.currenthealth);
    }

    [Fact]
    public void DamageZone()
    {
        var p = Player();
        new GameObject("Zone", 0.5f, 0, typeof(Collider2D), typeof(dmgscript));
        // Rock overlaps both the player and the zone but has no script, so its contacts must not
        // change health.
        new GameObject("Rock", 0.5f, 0.5f, typeof(Collider2D));
        Run(1.9f);
        Assert.Equal(99, p.currenthealth);
        Run(0.2f);
        // One point is taken on entry, and one more only after about 2 s of standing in the zone.
        Assert.Equal(98, p.currenthealth);
    }

    [Fact]
    public void HealingZone()
    {
        var p = Player();
        p.timeinvincible = 0.5f;
        new GameObject("Zone", 5, 0, typeof(Collider2D), typeof(healingsc));
        Stand(p, 5, 0.1f);
        Assert.Equal(100, p.currenthealth);
        p.changehealth(-5);
        // Stepping out for 0.6 s outlasts the 0.5 s timeinvincible set above, before the player
        // re-enters the zone.
        Stand(p, 0, 0.6f);
        Stand(p, 5, 1.5f);
        Assert.Equal(96, p.currenthealth);
        Run(1);
        Assert.Equal(97, p.currenthealth);
    }

    [Fact]
    public void Pickup()
    {
        var p = Player();
        var pickup = new GameObject("Pickup", 5, 0, typeof(Collider2D), typeof(healthsc));
        Stand(p, 5, 0.1f);
        Assert.Contains(pickup, Scene.Objects);
        p.changehealth(-5);
        Stand(p, 0, 2.1f);
        // One frame inside the pickup after the wait is expected to heal 95 to 96 and remove the
        // pickup. The earlier visit at full health left it in place.
        Stand(p, 5, 0.02f);
        Assert.Equal(96, p.currenthealth);
        Assert.DoesNotContain(pickup, Scene.Objects);
    }

    [Fact]
    public void HealthBar()
    {
        Player();
        Assert.Equal(100, Bar(), 3);
        UIsc.Instance.SetHealthValue(0.37f);
        // A value of 0.37 is expected to become a 37 percent bar width.
        Assert.Equal(37, Bar(), 3);
    }
}
