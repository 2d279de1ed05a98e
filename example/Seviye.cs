/*
 * Builds scene 0 by placing every object at a fixed world x, left to right, after Taban has made
 * the GameMaster, the camera, the player and the HUD. Each builder creates its object with Nesne
 * and gives it a box collider with Tetik. Where a body needs a head or feet, Cocuk adds them as
 * children. It then adds the scripts and fills the fields they read. Dusman, SismanKus, Ates, Rino
 * and MaskeliAdam all get the same gorus mask. The star and the spear are made with Host.Prefab,
 * so they stay out of the live scene until Instantiate copies them in.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level, built from the scripts as Unity's scene would hold them: one function for each kind
/// of object, with the components and inspector fields that its scripts read. Sprites and clips are
/// named blank placeholders. Walls between the parts hide the player from the enemies ahead.
/// </summary>
public static class Seviye
{
    /// <summary>
    /// Layer 8 holds the player and layer 9 every Zemin block, so the mask below is their two bits:
    /// 256 + 512 = 768.
    /// </summary>
    public const int oyuncuKatman = 8, zeminKatman = 9;
    /// <summary>The enemies see through everything but the player and the ground.</summary>
    public static readonly LayerMask gorus = (1 << oyuncuKatman) | (1 << zeminKatman);
    /// <summary>
    /// Arayuz sets this to the HUD slider. Program assigns its value directly, and the listener
    /// added in Arayuz then runs updatevolum.
    /// </summary>
    public static Slider muzikslider;

    /// <summary>Scene 0, left to right: walking right meets the parts in turn.</summary>
    public static void Kur()
    {
        // Taban comes first, so the GameMaster, MainCamera and Player all exist at x 0 before any
        // part is placed.
        Taban(0);
        Zemin(-11, 10, 1, 20);
        // The floor is two solid blocks with their tops at y 0. One spans x -10 to 11 and the
        // other x 13 to 100, and the DeathZone at x 12 lies under the gap between them.
        Zemin(0.5f, -1, 21, 2);
        Zemin(56.5f, -1, 87, 2);
        Zemin(100, 10, 1, 20);
        EskiYildiz(2, 1.2f);
        Elma(4);
        Diken(7);
        OlumBolgesi(12);
        Cilek(16);
        // Each wall is 1 wide and 1.5 high, centred at y 0.75, so it stands on the floor top from
        // y 0 to 1.5.
        Zemin(20, 0.75f, 1, 1.5f);
        Platform(23);
        Dusman(30);
        Platform(33);
        Zemin(36, 0.75f, 1, 1.5f);
        SismanKus(41);
        Zemin(46, 0.75f, 1, 1.5f);
        Ates(50);
        Zemin(54, 0.75f, 1, 1.5f);
        Rino(60, 57, 63);
        Zemin(67, 0.75f, 1, 1.5f);
        Platform(71);
        // The two door blocks are built first, as arguments, at x 85 and 86, each 8 high from y 0.
        // They stand between the boss and the friend at x 92 and are handed to the boss's head.
        MaskeliAdam(77, Zemin(85, 4, 1, 8), Zemin(86, 4, 1, 8));
        Platform(83);
        Arkadas(92);
    }

    /// <summary>What every part needs: GameMaster, the camera, the player and the HUD.</summary>
    public static GameObject Taban(float x)
    {
        // AddComponent runs Awake at once. On a reload, the new GameMaster has already destroyed
        // its own object before this checkpoint is written, so the kept one's checkpoint stands.
        Nesne("GameMaster", x, 0.5f, "GM").AddComponent<GameMaster>().lastcheckpointPos = new Vector2(x, 0.5f);
        Nesne("MainCamera", x, 1.5f, "MainCamera").transform.position += new Vector3(0, 0, -10);
        var oyuncu = Oyuncu(x, 0.5f);
        Arayuz(oyuncu.GetComponent<karakterkontrl>());
        return oyuncu;
    }

    public static GameObject Oyuncu(float x, float y)
    {
        var g = Nesne("Player", x, y, "Player");
        g.layer = oyuncuKatman;
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<CircleCollider2D>();
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<AudioSource>();
        var k = g.AddComponent<karakterkontrl>();
        g.AddComponent<PlayerPos>();
        // The dust is made half a unit below and then parented. Setting Transform.position moves
        // children by the same step, so the dust stays 0.5 under the player.
        var toz = Nesne("dust", x, y - 0.5f);
        toz.transform.SetParent(g.transform);
        k.dust = toz.AddComponent<ParticleSystem>();
        k.beklemeanim = Sprites("bekleme", 11);
        k.yurumeanim = Sprites("yurume", 12);
        k.ziplamanim = Sprites("zipla", 2);
        k.ikinciziplamanim = Sprites("ikincizipla", 6);
        k.hasaryemeanim = Sprites("hasar", 7);
        k.karaktersesleri = new[] { "zipla", "ikincizipla", "adim" }.Select(n => new AudioClip { name = n }).ToArray();
        k.karakterhiz = 5;
        // Host.Set finds the field by name whether it is public or not. A name that matches no
        // field makes GetField return null, and SetValue then throws.
        Host.Set(k, "shuriken", YildizPrefab());
        return g;
    }

    /// <summary>The thrown star (Shuriken2), kept out of the scene until C copies it in.</summary>
    public static GameObject YildizPrefab()
    {
        // The prefab flag keeps this object out of Live, so it runs no frames and is never hit.
        // Instantiate copies it into a fresh object that is not a prefab.
        var g = Host.Prefab("Yildiz");
        g.tag = "Shuriken";
        g.AddComponent<Rigidbody2D>().isKinematic = true;
        Tetik(g, 0.5f, 0.5f);
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "yildiz" };
        Host.Set(g.AddComponent<Shuriken2>(), "speed", 10f);
        return g;
    }

    /// <summary>Three life icons, YouDied, the friend text, the fruit count, the goal text and the music slider.</summary>
    public static void Arayuz(karakterkontrl k)
    {
        k.canlar = new[] { Nesne("can1", -8, 4), Nesne("can2", -7, 4), Nesne("can3", -6, 4) };
        k.YouDied = Nesne("YouDied", 0, 2);
        k.YouDied.AddComponent<Text>().text = "YOU DIED";
        // It starts inactive, so Screen leaves it out until a script activates it.
        k.YouDied.SetActive(false);
        k.friendtext = Yazi("friendtext", "ARKADASINI BULDUN!");
        k.friendtext.enabled = false;
        k.meyvetext = Yazi("meyvetext", "Meyve : 0");
        var hedef = Yazi("bilgi", "");
        hedef.gameObject.AddComponent<bilgilendir>().oku = hedef;
        hedef.gameObject.AddComponent<textt>();
        var s = Nesne("MuzikSlider", 6, 4);
        var m = s.AddComponent<MusicSlider>();
        m.audiosource = s.AddComponent<AudioSource>();
        m.audiosource.clip = new AudioClip { name = "muzik" };
        // The one Slider goes both to MusicSlider and to the static muzikslider. Through the
        // listener, every value set calls updatevolum with the new value.
        m.musicslider = muzikslider = s.AddComponent<Slider>();
        muzikslider.onValueChanged.AddListener(m.updatevolum);
    }

    /// <summary>
    /// The block is solid and on layer 9, so floors, walls and doors all fall inside gorus.
    /// </summary>
    public static GameObject Zemin(float x, float y, float w, float h)
    {
        var g = Tetik(Nesne("Zemin", x, y), w, h, false);
        g.layer = zeminKatman;
        return g;
    }

    public static GameObject Elma(float x)
    {
        var g = Nesne("Elma", x, 0.5f, "Topla");
        Tetik(g, 1, 1);
        g.AddComponent<Apple>().animator = g.AddComponent<Animator>();
        return g;
    }

    public static GameObject Cilek(float x)
    {
        var g = Nesne("Cilek", x, 0.5f, "Cilek");
        Tetik(g, 1, 1);
        g.AddComponent<Strawberry>().animator = g.AddComponent<Animator>();
        return g;
    }

    public static GameObject Diken(float x) => Tetik(Nesne("Diken", x, 0.25f, "Spike"), 1, 0.5f);

    /// <summary>
    /// It is 4 wide at y -5, so it spans x 10 to 14 under the floor gap from 11 to 13.
    /// </summary>
    public static GameObject OlumBolgesi(float x) => Tetik(Nesne("DeathZone", x, -5, "DeathZone"), 4, 2);

    public static GameObject Platform(float x) => Tetik(Nesne("Platform", x, 0.5f, "Platform"), 0.5f, 1);

    public static GameObject Arkadas(float x) => Tetik(Nesne("Arkadas", x, 0.5f, "Friend"), 1, 1);

    /// <summary>The walker (Enemy) with its stomp trigger (Dusmanoldurme) on its head.</summary>
    public static GameObject Dusman(float x)
    {
        var g = Nesne("Dusman", x, 0.5f, "Rino");
        var d = g.AddComponent<Enemy>();
        d.rB = g.AddComponent<Rigidbody2D>();
        d.rB.isKinematic = true;
        Tetik(g, 1, 1);
        d.speed = 1;
        d.layermask = gorus;
        d.rinoanimation = g.AddComponent<Animator>();
        // The head is a 1 by 0.5 trigger 0.8 above the body. It shares the body's Animator, so
        // Dusmanoldurme and Enemy set bools on one animator.
        Cocuk(g, "DusmanKafa", 0.8f, 1, 0.5f).AddComponent<Dusmanoldurme>().rinoanimator = d.rinoanimation;
        return g;
    }

    /// <summary>The fat bird: a trigger body that hurts, solid feet that stand on the ground, a head to stomp.</summary>
    public static GameObject SismanKus(float x)
    {
        var g = Nesne("FatBird", x, 0.5f, "FatBird");
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<CircleCollider2D>().isTrigger = true;
        var f = g.AddComponent<FatBird>();
        f.layermask = gorus;
        f.fatbirdanimation = g.AddComponent<Animator>();
        // Cocuk returns the child, so the tag set here replaces Untagged. The feet are solid and
        // centred on the body.
        Cocuk(g, "FatBirdAyak", 0, 1, 1, false).tag = "FatBird";
        Cocuk(g, "FatBirdKafa", 0.8f, 1, 0.5f).AddComponent<FatBirdHead>().fatbirdanimator = f.fatbirdanimation;
        return g;
    }

    public static GameObject Ates(float x)
    {
        var g = Tetik(Nesne("Ates", x, 0.25f, "FirePlatform"), 1, 0.5f);
        var a = g.AddComponent<Fireon>();
        a.layermask = gorus;
        a.Fireanimation = g.AddComponent<Animator>();
        return g;
    }

    /// <summary>The rino, with its two patrol points as children.</summary>
    public static GameObject Rino(float x, float nokta1, float nokta2)
    {
        var g = Tetik(Nesne("Rino", x, 0.5f, "Rino"), 1, 1);
        g.AddComponent<Rigidbody2D>().isKinematic = true;
        g.AddComponent<SpriteRenderer>();
        var r = g.AddComponent<rino>();
        r.layermask = gorus;
        r.rinoyurumeanim = Sprites("rinoyurume", 10);
        r.rinovurmanim = Sprites("rinovurma", 5);
        r.rinolmeanim = Sprites("rinolme", 4);
        // The points are made at their own world x, 57 and 63, and then parented. From then on,
        // any change to the rino's position moves them by the same step.
        Nesne("nokta1", nokta1, 0.5f).transform.SetParent(g.transform);
        Nesne("nokta2", nokta2, 0.5f).transform.SetParent(g.transform);
        return g;
    }

    /// <summary>The old star (Shuriken).</summary>
    public static GameObject EskiYildiz(float x, float y)
    {
        var g = Tetik(Nesne("EskiYildiz", x, y, "Shuriken"), 0.5f, 0.5f);
        g.AddComponent<Rigidbody2D>().isKinematic = true;
        g.AddComponent<Shuriken>().hiz = 360;
        return g;
    }

    /// <summary>The boss: a trigger body, solid feet, its head (MaskManHead, can 3) and the two doors it opens.</summary>
    public static GameObject MaskeliAdam(float x, GameObject kapi1, GameObject kapi2)
    {
        var g = Nesne("MaskMan", x, 1, "MaskMan");
        g.transform.localScale = new Vector3(2, 2, 2);
        var m = g.AddComponent<MaskMan>();
        m.rB = g.AddComponent<Rigidbody2D>();
        var c = g.AddComponent<CircleCollider2D>();
        c.radius = 1;
        c.isTrigger = true;
        m.layermask = gorus;
        m.speed = 2;
        m.rmaskmananimation = g.AddComponent<Animator>();
        m.Spear = MizrakPrefab();
        Cocuk(g, "MaskManAyak", 0, 2, 2, false).tag = "MaskMan";
        // The head sits 1.3 above the body, at y 2.3, and shares the body's Animator. Its can
        // starts at 3, and kapi1 and kapi2 are the door blocks from Kur.
        var h = Cocuk(g, "MaskManKafa", 1.3f, 2, 0.5f).AddComponent<MaskManHead>();
        h.Maskmananimator = m.rmaskmananimation;
        h.can = 3;
        h.kapi1 = kapi1;
        h.kapi2 = kapi2;
        return g;
    }

    public static GameObject MizrakPrefab()
    {
        var g = Host.Prefab("Mizrak");
        g.tag = "Spear";
        g.AddComponent<Rigidbody2D>().gravityScale = 0;
        Tetik(g, 0.6f, 0.2f);
        g.AddComponent<Spear>();
        return g;
    }

    static GameObject Nesne(string ad, float x, float y, string etiket = "Untagged")
    {
        var g = new GameObject(ad) { tag = etiket };
        g.transform.position = new Vector2(x, y);
        return g;
    }

    /// <summary>
    /// It returns the same object so calls can be chained. w and h set the box size, and the box is
    /// a trigger unless tetik is false.
    /// </summary>
    static GameObject Tetik(GameObject g, float w, float h, bool tetik = true)
    {
        var c = g.AddComponent<BoxCollider2D>();
        c.size = new Vector2(w, h);
        c.isTrigger = tetik;
        return g;
    }

    /// <summary>
    /// The child is placed yukseklik above the parent's current position and then parented, so the
    /// parent must already stand where it belongs.
    /// </summary>
    static GameObject Cocuk(GameObject ebeveyn, string ad, float yukseklik, float w, float h, bool tetik = true)
    {
        var p = ebeveyn.transform.position;
        var g = Tetik(Nesne(ad, p.x, p.y + yukseklik), w, h, tetik);
        g.transform.SetParent(ebeveyn.transform);
        return g;
    }

    static Text Yazi(string ad, string yazi)
    {
        var t = Nesne(ad, 0, 3).AddComponent<Text>();
        t.text = yazi;
        return t;
    }

    /// <summary>
    /// Each sprite is named by the prefix plus its index, so Sprites("bekleme", 11) gives bekleme0
    /// to bekleme10.
    /// </summary>
    static Sprite[] Sprites(string ad, int adet) => Enumerable.Range(0, adet).Select(i => new Sprite { name = ad + i }).ToArray();
}
