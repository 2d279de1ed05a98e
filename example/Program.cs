using System;
using System.Linq;
using UnityEngine;

// The host's part: loads the level as scene 0 and plays it from lines typed on standard input.
//   N KEY...   plays N frames with those keys held (KeyCode names: 25 D LeftShift, 1 W, 50)
//   slider V   moves the music slider to V
//   show       prints the screen
Host.Scene(0, Seviye.Kur);
Host.Load(0);
string satir;
while ((satir = Console.ReadLine()) != null)
{
    var p = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (p.Length == 0) continue;
    if (p[0] == "show") Console.Write(Host.Screen());
    else if (p[0] == "slider" && p.Length == 2 && float.TryParse(p[1], out var v))
    {
        Seviye.muzikslider.value = v;
        Console.WriteLine($"Music: {PlayerPrefs.GetFloat("Music", 0.2f)}");
    }
    else if (int.TryParse(p[0], out var n) && p.Skip(1).All(k => Enum.IsDefined(typeof(KeyCode), k)))
    {
        Host.Keys(p.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
        Host.Step(n);
    }
    else Console.WriteLine($"cannot read: {satir}");
}
Console.Write(Host.Screen());
