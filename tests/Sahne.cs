using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a reset engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds each test's scene with the level code and drives it with keys.</summary>
public abstract class Sahne
{
    protected Sahne() => Host.Reset();

    /// <summary>GameMaster, camera, player and HUD at x, on a long ground.</summary>
    protected static karakterkontrl Kur(float x = 0)
    {
        var oyuncu = Seviye.Taban(x);
        Seviye.Zemin(x, -1, 200, 2);
        Oyna(1);
        return oyuncu.GetComponent<karakterkontrl>();
    }

    protected static void Oyna(int kare, params KeyCode[] tuslar)
    {
        Host.Keys(tuslar);
        Host.Step(kare);
    }

    /// <summary>Puts the player on the object for one frame, then back where it was.</summary>
    protected static void Dokun(karakterkontrl k, GameObject hedef)
    {
        var once = k.transform.position;
        k.transform.position = hedef.transform.position;
        Oyna(1);
        k.transform.position = once;
        Oyna(1);
    }

    /// <summary>How many active objects of that name the screen shows.</summary>
    protected static int Say(string ad) => Host.Screen().Split('\n').Count(l => l.StartsWith(ad + " ("));

    protected static string Sprite(Component c) => c.GetComponent<SpriteRenderer>().sprite.name;
}
