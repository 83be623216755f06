// Plays Unity's part: builds the scene, then runs frames on typed input, each line "x y seconds".
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UIElements;

var ui = new GameObject("UI", 0, 0, typeof(UIDocument), typeof(UIsc));
// The path is set after Awake has already run in the GameObject constructor, but before the first
// Frame sends Start; the stub reads the file only when rootVisualElement is first used.
ui.GetComponent<UIDocument>().uxml = "src/UI.uxml";
var player = new GameObject("Player", 0, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(Animator), typeof(movementsc));
var health = player.GetComponent<movementsc>();
// Movaction is also assigned after Awake and before the first Frame.
health.Movaction = new InputAction();
var enemy = new GameObject("Enemy", -3, 2, typeof(Rigidbody2D), typeof(Collider2D), typeof(Animator), typeof(Enemysc));
new GameObject("DamageZone", 4, 0, typeof(Collider2D), typeof(dmgscript));
new GameObject("HealingZone", -4, 0, typeof(Collider2D), typeof(healingsc));
new GameObject("HealthPickup", 0, -4, typeof(Collider2D), typeof(healthsc));

while (Console.ReadLine() is string line)
{
    var v = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
    health.Movaction.value = new(v[0], v[1]);
    // Each second of input becomes 50 fixed frames of 0.02 s, so "1 0 0.5" runs 25 frames. A
    // duration of 0.01 gives 0.5 frames, which rounds to 0, so no frame runs.
    for (int i = 0; i < Math.Round(v[2] * 50); i++) Scene.Frame(0.02f);
    var bar = ui.GetComponent<UIDocument>().rootVisualElement.Q<VisualElement>("HealthBar").style.width;
    // The trailing name list shows which objects are still in the scene, so a destroyed object
    // drops out of it.
    Console.WriteLine($"player {player.position} health {health.currenthealth}/{health.maxhealth} bar {bar} enemy {enemy.position} | {string.Join(" ", Scene.Objects.Select(o => o.name))}");
}
