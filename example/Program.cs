// The start: plays the engine's part and shows what a player sees.
using System;
using System.Linq;
using TMPro;
using UnityEngine;

// Arguments set fire power (default 1) and coinC (default 0); int.Parse throws on non-numeric
// input.
var go = Scene.Build(args.Length > 0 ? int.Parse(args[0]) : 1, args.Length > 1 ? int.Parse(args[1]) : 0);
// Assignable only because the stub's position is a plain field.
go.transform.position.X = -2;
go.GetComponent<ball>().spawnAction();
Show("spawned", go);
// Runs 120 frames of 1/60 s, resuming any coroutine or tween that falls due.
Time.Play(2);
Show("after 2 s", go);
Scene.Collide(go, "sides", -3);
Show("left wall hit", go);
Scene.Trigger(go, "Untagged");
Show("untagged trigger", go);
// Each pass fires a fresh bullet; the loop ends only when the ball is no longer in play.
while (GameObject.FindGameObjectsWithTag("ball").Contains(go))
{
    Scene.Trigger(go, "bullet");
    Show("bullet", go);
}
foreach (var tag in new[] { "ball", "coin", "coin2" })
    foreach (var g in GameObject.FindGameObjectsWithTag(tag))
        Show("in play: " + tag, g);

// Objects lacking a Rigidbody2D print just their colour; an unset score prints 0.
static void Show(string step, GameObject go)
{
    var rb = go.GetComponent<Rigidbody2D>();
    var sr = go.GetComponent<SpriteRenderer>();
    Console.WriteLine(rb == null ? $"{step}, {sr.color}" : $"{step}: count {go.GetComponent<TextMeshPro>().text}, sprite {go.GetComponent<ball>().sprites.IndexOf(sr.sprite)}, " +
        $"x {go.transform.position.X:0.##}, velocity {rb.velocity}, kinematic {rb.isKinematic}, points {GameEngine.singleton.Tpoints.text ?? "0"}");
}

public static class Scene
{
    public static GameObject Build(int firePw, int coinC)
    {
        var upgrades = new GameObject().AddComponent<Upgrades>();
        upgrades.firePw = firePw;
        upgrades.coinC = coinC;
        var engine = new GameObject();
        engine.AddComponent<GameEngine>().Tpoints = engine.AddComponent<TextMeshPro>();
        // Made with new, so never in play or counted; only Instantiate copies are.
        var prefab = new GameObject { tag = "ball" };
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<Rigidbody2D>();
        var b = prefab.AddComponent<ball>();
        // Instantiate re-points fields that hold the prefab's components at the copy's own, so
        // each copy writes its own counter.
        b.Tcount = prefab.AddComponent<TextMeshPro>();
        b.sprites = Enumerable.Range(0, 6).Select(i => new Sprite()).ToList();
        b.coin = new GameObject { tag = "coin" };
        b.coin.AddComponent<SpriteRenderer>();
        b.ballpref = prefab;
        return GameObject.Instantiate(prefab);
    }

    /// <summary>
    /// Only the instantiated copy, which is in play, gets the Collider2D handed to every component
    /// of go.
    /// </summary>
    public static void Trigger(GameObject go, string tag) =>
        go.SendMessage("OnTriggerEnter2D", GameObject.Instantiate(new GameObject { tag = tag }).AddComponent<Collider2D>());

    public static void Collide(GameObject go, string tag, params float[] x) =>
        go.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = tag }, x.Select(x => new ContactPoint2D(new(x, 0))).ToArray()));
}
