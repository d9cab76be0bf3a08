// The start: plays the engine's part on the scene, printing after each step what a player would see.
using System;
using System.Linq;
using TMPro;
using UnityEngine;

var go = GameObject.Instantiate(Scene.Build(args.Length > 0 ? int.Parse(args[0]) : 1, args.Length > 1 ? int.Parse(args[1]) : 0));
go.transform.position.x = -2;
go.GetComponent<ball>().spawnAction();
Show("spawned at x -2", go);
Time.Play(2);
Show("after 2 s", go);
go.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = "sides" }, new[] { new ContactPoint2D(new(-3, 0)) }));
Show("left wall hit", go);
go.SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<Collider2D>());
Show("untagged trigger", go);
var bullet = new GameObject { tag = "bullet" };
bullet.AddComponent<Collider2D>();
while (GameObject.FindGameObjectsWithTag("ball").Contains(go))
{
    go.SendMessage("OnTriggerEnter2D", GameObject.Instantiate(bullet).GetComponent<Collider2D>());
    Show("bullet", go);
}
foreach (var tag in new[] { "ball", "coin", "coin2" })
    foreach (var g in GameObject.FindGameObjectsWithTag(tag))
        Show("in play: " + tag, g);

static void Show(string step, GameObject go)
{
    var rb = go.GetComponent<Rigidbody2D>();
    var sr = go.GetComponent<SpriteRenderer>();
    Console.WriteLine(rb == null ? $"{step}: {sr.color}" : $"{step}: count {go.GetComponent<TextMeshPro>().text}, sprite " +
        $"{go.GetComponent<ball>().sprites.IndexOf(sr.sprite)}, x {go.transform.position.x:0.##}, velocity {rb.velocity}, " +
        $"{(rb.isKinematic ? "kinematic" : "dynamic")}, points {GameEngine.singleton.Tpoints.text ?? "0"}");
}

public static class Scene
{
    // Loads the scene as the engine would, with these upgrade levels, and returns the ball prefab.
    public static GameObject Build(int firePw, int coinC)
    {
        var upgrades = new GameObject().AddComponent<Upgrades>();
        upgrades.firePw = firePw;
        upgrades.coinC = coinC;
        var engine = new GameObject();
        engine.AddComponent<GameEngine>().Tpoints = engine.AddComponent<TextMeshPro>();
        var prefab = new GameObject { tag = "ball" };
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<Rigidbody2D>();
        var b = prefab.AddComponent<ball>();
        b.Tcount = prefab.AddComponent<TextMeshPro>();
        b.sprites = Enumerable.Range(0, 6).Select(i => new Sprite()).ToList();
        b.coin = new GameObject { tag = "coin" };
        b.coin.AddComponent<SpriteRenderer>();
        b.ballpref = prefab;
        return prefab;
    }
}
