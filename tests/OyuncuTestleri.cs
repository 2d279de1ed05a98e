/*
 * Tests the player, the checkpoint and the HUD: each test builds the scene with Kur, presses keys
 * through Oyna and reads velocities, sprite names, clip names, HUD text, PlayerPrefs and the
 * canlar array. Damage comes from trigger contact, either by placing objects on the player or
 * through Dokun, which spends two frames. A lost life shows as a canlar slot turning null, highest
 * index first. Host.Scene registers what runs when scene 0 loads, so a flag set by that callback
 * shows whether the level was reloaded.
 */
using UnityEngine;
using Xunit;

/// <summary>The player, the checkpoint and the HUD.</summary>
public class OyuncuTestleri : Sahne
{
    [Fact]
    public void Yurume_ve_kosma()
    {
        var k = Kur();
        var fizik = k.GetComponent<Rigidbody2D>();
        var kamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        // The camera offset is taken before walking; after all the frames the camera x must still
        // equal the player's x plus that offset.
        var ofset = kamera.position - k.transform.position;
        Oyna(20, KeyCode.D);
        Assert.Equal(5, fizik.velocity.x);
        Assert.Equal(1, k.transform.localScale.x);
        Assert.StartsWith("yurume", Sprite(k));
        Assert.Equal("adim", k.GetComponent<AudioSource>().clip.name);
        Assert.True(k.dust.isPlaying);
        // Holding LeftShift with D raises the speed from 5 to 7; LeftArrow alone gives -5 and
        // flips the x scale.
        Oyna(2, KeyCode.D, KeyCode.LeftShift);
        Assert.Equal(7, fizik.velocity.x);
        Oyna(2, KeyCode.LeftArrow);
        Assert.Equal(-5, fizik.velocity.x);
        Assert.Equal(-1, k.transform.localScale.x);
        Oyna(200);
        Assert.StartsWith("bekleme", Sprite(k));
        Assert.Equal(k.transform.position.x + ofset.x, kamera.position.x, 1);
    }

    [Fact]
    public void Cift_ziplama_ve_inene_kadar_ucuncu_yok()
    {
        var k = Kur();
        var fizik = k.GetComponent<Rigidbody2D>();
        var ses = k.GetComponent<AudioSource>();
        // The first W gives a vertical velocity of 7 and the zipla clip, and UpArrow in the air
        // gives the second jump.
        Oyna(1, KeyCode.W);
        Assert.Equal(7, fizik.velocity.y, 2);
        Assert.Equal("zipla", ses.clip.name);
        Oyna(5);
        Assert.Equal("zipla0", Sprite(k));
        Oyna(1, KeyCode.UpArrow);
        Assert.Equal("ikincizipla", ses.clip.name);
        Oyna(3);
        Assert.StartsWith("ikincizipla", Sprite(k));
        var vy = fizik.velocity.y;
        // A third press in the air must not add speed, so the velocity keeps falling under
        // gravity.
        Oyna(1, KeyCode.W);
        Assert.True(fizik.velocity.y < vy);
        Oyna(70);
        Assert.Equal("zipla1", Sprite(k));
        Oyna(200);
        // After 270 more frames the player has landed, and W gives the full 7 again.
        Oyna(1, KeyCode.W);
        Assert.Equal(7, fizik.velocity.y, 2);
    }

    [Fact]
    public void Yildiz_atma_ucten_fazla_yok()
    {
        var k = Kur();
        Oyna(1, KeyCode.C);
        var yildiz = GameObject.FindGameObjectWithTag("Shuriken");
        var x = yildiz.transform.position.x;
        Oyna(5);
        // The star moves 1 in 5 frames, 0.2 per frame, and is gone within 60 frames.
        Assert.Equal(x + 1, yildiz.transform.position.x, 2);
        Assert.NotEqual(-90, yildiz.transform.rotation.eulerAngles.z);
        Oyna(60);
        Assert.True(yildiz == null);
        var duvar = Seviye.Zemin(-3, 0.5f, 1, 1);
        // Holding A with C throws to the left, towards the block at x -3, and the star is expected
        // gone within 10 frames.
        Oyna(1, KeyCode.A, KeyCode.C);
        yildiz = GameObject.FindGameObjectWithTag("Shuriken");
        Oyna(5);
        Assert.True(yildiz.transform.position.x < k.transform.position.x - 0.5f);
        Oyna(10);
        Assert.True(yildiz == null);
        Oyna(1, KeyCode.C);
        yildiz = GameObject.FindGameObjectWithTag("Shuriken");
        Oyna(1);
        Assert.True(yildiz.transform.position.x < k.transform.position.x);
        // After this press shurikensayac must be 0, and the screen must show only one line
        // starting with "Yildiz (".
        Oyna(1, KeyCode.C);
        Assert.Equal(0, k.shurikensayac);
        Assert.Equal(1, Say("Yildiz"));
    }

    [Fact]
    public void Hasar_dokunulmazlik_ve_olum()
    {
        bool yuklendi = false;
        Host.Scene(0, () => yuklendi = true);
        var k = Kur();
        var ates = Seviye.Ates(3);
        Dokun(k, ates);
        Assert.True(k.canlar[2] == null);
        // The first touch takes canlar[2]; 30 frames later the alpha is 0.3 and a second touch
        // takes nothing.
        Oyna(2);
        Assert.StartsWith("hasar", Sprite(k));
        Oyna(28);
        Assert.Equal(0.3f, k.GetComponent<SpriteRenderer>().color.a);
        Dokun(k, ates);
        Assert.True(k.canlar[1] != null);
        // After 150 frames a touch hurts again, and after 180 more the last life goes.
        Oyna(150);
        Dokun(k, ates);
        Assert.True(k.canlar[1] == null);
        Oyna(180);
        Dokun(k, ates);
        Assert.True(k.canlar[0] == null);
        // Death activates YouDied, untags the player, makes its collider a trigger and throws it
        // upward; the reload of scene 0 must wait more than 0 frames and come within 100.
        Assert.True(k.YouDied.activeSelf);
        Assert.Equal("Untagged", k.tag);
        Assert.True(k.GetComponent<CircleCollider2D>().isTrigger);
        Assert.True(k.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.False(yuklendi);
        Oyna(100);
        Assert.True(yuklendi);
    }

    [Theory]
    [InlineData("BlueBird")]
    [InlineData("Rino")]
    [InlineData("Bunny")]
    [InlineData("FatBird")]
    [InlineData("AngryPig")]
    [InlineData("Chameleon")]
    [InlineData("Dil")]
    [InlineData("Spear")]
    [InlineData("MaskMan")]
    [InlineData("FirePlatform")]
    [InlineData("Spike")]
    public void Her_tehlike_bir_can_alir(string etiket)
    {
        var k = Kur();
        // Only the tag matters: a trigger box with each listed tag at the player's position takes
        // one life within 2 frames.
        var tehlike = new GameObject(etiket) { tag = etiket };
        tehlike.AddComponent<BoxCollider2D>().isTrigger = true;
        tehlike.transform.position = k.transform.position = new Vector2(2, 0.5f);
        Oyna(2);
        Assert.True(k.canlar[2] == null);
    }

    [Fact]
    public void Olum_bolgesi_dokunulmazken_de_can_alir()
    {
        var k = Kur();
        GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>().lastcheckpointPos = new Vector2(-3, 0.5f);
        // The strawberry picked first gives invulnerability, yet the death zone still takes a life
        // and, within 25 frames, returns the player to lastcheckpointPos x -3 above the ground.
        Dokun(k, Seviye.Cilek(2));
        k.transform.position = Seviye.OlumBolgesi(5).transform.position;
        Oyna(1);
        Assert.True(k.canlar[2] == null);
        Oyna(25);
        Assert.Equal(-3, k.transform.position.x, 2);
        Assert.True(k.transform.position.y > 0);
    }

    [Fact]
    public void Elma()
    {
        PlayerPrefs.SetInt("elmasayisi", 4);
        var k = Kur();
        var elma = Seviye.Elma(2);
        Oyna(11, KeyCode.D);
        // The HUD shows 1 while the stored count goes from 4 to 5, so the two counts are kept
        // apart. The apple stays until its animation flag is set and is gone 12 frames later.
        Assert.Equal("Meyve : 1", k.meyvetext.text);
        Assert.Equal(5, PlayerPrefs.GetInt("elmasayisi"));
        Assert.True(elma.GetComponent<Animator>().GetBool("Elmatopla"));
        Assert.True(elma != null);
        Oyna(12);
        Assert.True(elma == null);
    }

    [Fact]
    public void Cilek_bes_saniye_dokunulmazlik()
    {
        var k = Kur();
        var cilek = Seviye.Cilek(3);
        var ates = Seviye.Ates(6);
        Dokun(k, cilek);
        Assert.True(cilek.GetComponent<Animator>().GetBool("Cilektopla"));
        Assert.Equal(0.3f, k.GetComponent<SpriteRenderer>().color.a);
        Oyna(10);
        Assert.True(cilek == null);
        // A fire touch 10 frames after the strawberry takes nothing; 240 frames later the alpha is
        // back to 1 and the next touch takes canlar[2].
        Dokun(k, ates);
        Assert.True(k.canlar[2] != null);
        Oyna(240);
        Assert.Equal(1f, k.GetComponent<SpriteRenderer>().color.a);
        Dokun(k, ates);
        Assert.True(k.canlar[2] == null);
    }

    [Fact]
    public void Arkadas_bolumu_bitirir()
    {
        bool yuklendi = false;
        Host.Scene(0, () => yuklendi = true);
        var k = Kur();
        var arkadas = Seviye.Arkadas(3);
        Dokun(k, Seviye.Cilek(6));
        // A touch right after the strawberry leaves friendtext off, while the same touch 250
        // frames later turns it on. The reload must not come within 400 frames but must within
        // 500.
        Dokun(k, arkadas);
        Assert.False(k.friendtext.enabled);
        Oyna(250);
        Dokun(k, arkadas);
        Assert.True(k.friendtext.enabled);
        Oyna(400);
        Assert.False(yuklendi);
        Oyna(100);
        Assert.True(yuklendi);
    }

    [Fact]
    public void Kontrol_noktasi_ve_yeniden_baslama()
    {
        // Loading scene 0 runs Seviye.Kur, so the player starts at (0, 0.5).
        Host.Scene(0, Seviye.Kur);
        Host.Load(0);
        Oyna(1);
        var gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>();
        var oyuncu = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal(0, oyuncu.transform.position.x, 2);
        Assert.Equal(0.5f, oyuncu.transform.position.y, 2);
        gm.lastcheckpointPos = new Vector2(9, 0.5f);
        // Space reloads the scene: the old player is gone, the same GameMaster is kept as the only
        // one, and the new player appears at the checkpoint x of 9.
        Oyna(1, KeyCode.Space);
        Oyna(1);
        Assert.True(oyuncu == null);
        Assert.Same(gm, GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>());
        Assert.Equal(1, Say("GameMaster"));
        Assert.Equal(9, GameObject.FindGameObjectWithTag("Player").transform.position.x, 2);
    }

    [Fact]
    public void Muzik_sesi()
    {
        Kur();
        var ses = Seviye.muzikslider.GetComponent<AudioSource>();
        Assert.Equal(0.2f, Seviye.muzikslider.value);
        Assert.True(ses.isPlaying);
        // Setting the slider writes PlayerPrefs "Music" at once, while the volume follows after
        // one frame. After a reset, a stored 0.7 is read back into the slider.
        Seviye.muzikslider.value = 0.6f;
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("Music", 0));
        Oyna(1);
        Assert.Equal(0.6f, ses.volume);
        Host.Reset();
        PlayerPrefs.SetFloat("Music", 0.7f);
        Kur();
        Assert.Equal(0.7f, Seviye.muzikslider.value);
    }

    [Fact]
    public void Bolum_hedefi_yazisi()
    {
        Kur();
        Oyna(295);
        // Screen lines read as name, position, then quoted text. The goal text is shown by frame
        // 296 and has gone by frame 306, leaving the line to end after the position.
        Assert.Contains("bilgi (0.00, 3.00) \"ELMALARIN HEPSINI TOPLA \n BOLUMU BITIR\"", Host.Screen());
        Oyna(10);
        Assert.Contains("\nbilgi (0.00, 3.00)\n", Host.Screen());
    }

    [Fact]
    public void Eski_yildiz()
    {
        var k = Kur();
        var yildiz = Seviye.EskiYildiz(2, 1.2f);
        Oyna(1);
        var x = yildiz.transform.position.x;
        var z = yildiz.transform.rotation.eulerAngles.z;
        Oyna(10);
        // Over 10 frames the old star moves 3 in x and turns 72 degrees, 0.3 and 7.2 per frame.
        Assert.Equal(x + 3, yildiz.transform.position.x, 2);
        Assert.Equal(z + 72, yildiz.transform.rotation.eulerAngles.z, 1);
        Oyna(2, KeyCode.A);
        x = yildiz.transform.position.x;
        Oyna(5);
        // Holding A reverses it to 1.5 in 5 frames, and a block set 3 behind it at its height
        // destroys it within 10 frames.
        Assert.Equal(x - 1.5f, yildiz.transform.position.x, 2);
        Seviye.Zemin(x - 3, 1.2f, 1, 1);
        Oyna(10);
        Assert.True(yildiz == null);
    }
}
