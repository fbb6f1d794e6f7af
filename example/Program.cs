// The host, in Unity's place: builds the scene, then runs a frame an input line.
using System;
using System.Linq;
using UnityEngine;

var goPaper = new GameObject { layer = 8 };
goPaper.AddComponent<Renderer>().bounds = new(new(-10, -10, 0), new(10, 10, 0));
goPaper.AddComponent<Paper>();

var goPrefab = new GameObject();
goPrefab.AddComponent<Renderer>();
goPrefab.AddComponent<Tack>().acolor = [new(1, 0, 0), new(0, 0, 1)];

// Pads the array with (int)SplotObjectType.Tack nulls so goPrefab sits at that index, which is the
// index Factory.Create reads for SplotObjectType.Tack.
new GameObject().AddComponent<Factory>().agoPrefab = [.. new GameObject[(int)SplotObjectType.Tack], goPrefab];

Tack.START_POS = new(0, -10, -5);
// The prefab stays in the scene as well, so two objects now hold a Tack, and the copy comes last.
Factory.instance.Create(SplotObjectType.Tack, Tack.START_POS, default);

for (string line; (line = Console.ReadLine()) != null;)
{
    if (line == "reload")
        Current().DestroyAndReload();
    else
    {
        // Each line gives mouse x, mouse y and the horizontal axis, separated by single spaces;
        // fewer than three numbers throws.
        float[] a = line.Split(' ').Select(float.Parse).ToArray();
        Input.mousePosition = new(a[0], a[1], 0);
        Input.horizontal = a[2];
        Current().gameObject.SendMessage("Update");
    }
    Tack tack = Current();
    var (r, g, b) = tack.renderer.material.color;
    Console.WriteLine($"x {tack.transform.position.x}, colour {r} {g} {b}");
}

// Last picks the newest Tack because the scene list keeps creation order.
static Tack Current() => GameObject.scene.Select(go => go.GetComponent(typeof(Tack))).OfType<Tack>().Last();
