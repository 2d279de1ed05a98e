/*
 * Tests enemy behaviour: each test builds the player and ground with Kur, places enemies and
 * blocks through Seviye at given x positions, advances frames with Oyna while holding keys such as
 * C, and checks positions, Animator flags, enabled states, PlayerPrefs counters and, after enough
 * frames, that the object compares equal to null. The Sahne constructor resets the engine, so each
 * test starts from an empty scene with its own frame count. A life lost by the player shows as a
 * null slot in canlar.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The enemies, the boss and its spears.</summary>
public class DusmanTestleri : Sahne
{
    [Fact]
    public void Yuruyen_dusman_doner_gorur_yildizla_olur()
    {
        var k = Kur();
        var duvar = Seviye.Zemin(3, 0.75f, 1, 1.5f);
        Seviye.Platform(6);
        var d = Seviye.Dusman(8);
        Seviye.Platform(12);
        var dusman = d.GetComponent<Enemy>();
        var anim = d.GetComponent<Animator>();
        Oyna(50);
        // After 50 frames the enemy placed at 8 is expected at 7 to two decimals, with speed 1 and
        // rinoHit false while duvar still stands.
        Assert.Equal(7, d.transform.position.x, 2);
        Assert.False(anim.GetBool("rinoHit"));
        Assert.Equal(1, dusman.speed);
        Oyna(50);
        // By frame 100 it has turned to a y rotation of 180, and the next 10 frames must move it
        // towards larger x.
        Assert.Equal(180, d.transform.rotation.eulerAngles.y);
        var x = d.transform.position.x;
        Oyna(10);
        Assert.True(d.transform.position.x > x);
        // Destroying duvar is the only change, and one frame later rinoHit is true and speed is 6,
        // so duvar is expected to block whatever sets that flag.
        Object.Destroy(duvar);
        Oyna(1);
        Assert.True(anim.GetBool("rinoHit"));
        Assert.Equal(6, dusman.speed);
        var yer = k.transform.position;
        // Sending the player far away to (1100, 50) clears rinoHit within one frame; the old
        // position is restored before the attack.
        k.transform.position = new Vector2(1100, 50);
        Oyna(1);
        Assert.False(anim.GetBool("rinoHit"));
        k.transform.position = yer;
        Oyna(1, KeyCode.C);
        // Up to 100 frames are allowed for rinoDeath after C is pressed. The hit must also have
        // removed the Shuriken-tagged object, disabled the Enemy and its BoxCollider2D, and
        // flipped the y scale to -1.
        for (int i = 0; i < 100 && !anim.GetBool("rinoDeath"); i++) Oyna(1);
        Assert.True(anim.GetBool("rinoDeath"));
        Assert.True(GameObject.FindGameObjectWithTag("Shuriken") == null);
        Assert.False(dusman.enabled);
        Assert.False(d.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(-1, d.transform.localScale.y);
        Oyna(25);
        Assert.True(d == null);
    }

    [Fact]
    public void Yuruyen_dusmana_ustten_basmak()
    {
        // The counter starts at 2, so the expected 3 shows that one stomp from (4, 2) adds one
        // within a single frame and bounces the player upward faster than 10.
        PlayerPrefs.SetInt("dusmansayisi", 2);
        var k = Kur();
        var d = Seviye.Dusman(4);
        k.transform.position = new Vector2(4, 2);
        Oyna(1);
        Assert.Equal(3, PlayerPrefs.GetInt("dusmansayisi"));
        Assert.True(k.GetComponent<Rigidbody2D>().velocity.y > 10);
        Assert.True(d.GetComponent<Animator>().GetBool("rinoDeath"));
        Assert.False(d.GetComponent<Enemy>().enabled);
        Assert.Equal(-1, d.transform.localScale.y);
        Oyna(25);
        Assert.True(d == null);
    }

    [Fact]
    public void Sisman_kus_ziplar_yildizla_olur()
    {
        var k = Kur();
        var f = Seviye.SismanKus(4);
        var fizik = f.GetComponent<Rigidbody2D>();
        var ziplamalar = new List<int>();
        for (int kare = 1; kare <= 140; kare++)
        {
            var vy = fizik.velocity.y;
            Oyna(1);
            // A rise of more than 7 in vertical velocity within one frame counts as a jump, since
            // gravity alone only lowers it. The first jump must come on frame 1 and the next 60 to
            // 70 frames later.
            if (fizik.velocity.y > vy + 7) ziplamalar.Add(kare);
        }
        Assert.Equal(1, ziplamalar[0]);
        Assert.InRange(ziplamalar[1] - ziplamalar[0], 60, 70);
        Assert.True(f.GetComponent<Animator>().GetBool("FatBirdIdle"));
        // The player is put 1.5 to the left at the bird's height so that the star thrown with C
        // reaches it within the following 5 frames.
        k.transform.position = f.transform.position - new Vector3(1.5f, 0, 0);
        Oyna(1, KeyCode.C);
        Oyna(5);
        Assert.True(f.GetComponent<Animator>().GetBool("FatBirdHit"));
        Assert.False(f.GetComponent<FatBird>().enabled);
        Assert.Equal(-1, f.transform.localScale.y);
        Oyna(25);
        Assert.True(f == null);
    }

    [Fact]
    public void Sisman_kusa_ustten_basmak()
    {
        var k = Kur();
        var f = Seviye.SismanKus(4);
        k.transform.position = new Vector2(4, 2.3f);
        // The loop stops as soon as dusmansayisi is non-zero, giving the stomp up to 10 frames.
        for (int i = 0; i < 10 && PlayerPrefs.GetInt("dusmansayisi") == 0; i++) Oyna(1);
        Assert.Equal(1, PlayerPrefs.GetInt("dusmansayisi"));
        Assert.True(k.GetComponent<Rigidbody2D>().velocity.y > 10);
        Assert.True(f.GetComponent<Animator>().GetBool("FatBirdHit"));
        Assert.False(f.GetComponent<CircleCollider2D>().enabled);
        Oyna(25);
        Assert.True(f == null);
    }

    [Fact]
    public void Ates_oyuncuyu_gorunce_yanar()
    {
        var k = Kur();
        var ates = Seviye.Ates(4).GetComponent<Animator>();
        Oyna(1);
        Assert.True(ates.GetBool("FireOn"));
        k.transform.position = new Vector2(1100, 50);
        Oyna(1);
        Assert.False(ates.GetBool("FireOn"));
        k.transform.position = new Vector2(0, 0.5f);
        Oyna(1);
        Assert.True(ates.GetBool("FireOn"));
        // A block put at x 2, between the player at 0 and the fire at 4, turns FireOn off, so the
        // test expects the block to hide the player.
        Seviye.Zemin(2, 0.75f, 1, 1.5f);
        Oyna(1);
        Assert.False(ates.GetBool("FireOn"));
    }

    [Fact]
    public void Maskeli_adam_evreleri()
    {
        var k = Kur();
        Seviye.Platform(4);
        var m = Seviye.MaskeliAdam(8, null, null);
        Seviye.Platform(12);
        var adam = m.GetComponent<MaskMan>();
        var kafa = m.GetComponentInChildren<MaskManHead>();
        var anim = m.GetComponent<Animator>();
        // One star thrown on the first frame, then 40 frames, is expected to leave kafa.can at 2,
        // with speed 6, the run flag set and ateshizi at 2.
        Oyna(1, KeyCode.C);
        Oyna(40);
        Assert.Equal(2, kafa.can);
        Assert.Equal(6, adam.speed);
        Assert.True(anim.GetBool("MaskManRun"));
        Assert.Equal(2, adam.ateshizi);
        Oyna(30);
        Assert.Equal(180, m.transform.rotation.eulerAngles.y);
        var x = m.transform.position.x;
        Oyna(5);
        Assert.True(m.transform.position.x < x);
        GameObject mizrak = null;
        // The loop's increment plays one frame after each failed search, so up to 250 frames run
        // until a Spear-tagged object exists.
        for (int i = 0; i < 250 && mizrak == null; i++, Oyna(1)) mizrak = GameObject.FindGameObjectWithTag("Spear");
        Assert.True(mizrak != null);
        // Setting kafa.can to 1 by hand is expected to trigger the jump phase in one frame, with
        // upward velocity over 5 and ateshizi dropping to 0.5.
        kafa.can = 1;
        Oyna(1);
        Assert.True(anim.GetBool("MaskManJump"));
        Assert.True(m.GetComponent<Rigidbody2D>().velocity.y > 5);
        Assert.Equal(0.5f, adam.ateshizi);
        Oyna(30);
        Assert.True(anim.GetBool("MaskManFall"));
        k.transform.position = new Vector2(1100, 50);
        Oyna(1);
        Assert.Equal(2, adam.speed);
    }

    [Fact]
    public void Maskeli_adama_basmak_kapilari_acar()
    {
        var k = Kur();
        var kapi1 = Seviye.Zemin(14, 4, 1, 8);
        var kapi2 = Seviye.Zemin(15, 4, 1, 8);
        var m = Seviye.MaskeliAdam(8, kapi1, kapi2);
        var kafa = m.GetComponentInChildren<MaskManHead>();
        var anim = m.GetComponent<Animator>();
        // One stomp from (8, 3) leaves kafa.can at 2 and sets MaskManHit, which clears again
        // within 25 frames.
        k.transform.position = new Vector2(8, 3);
        Oyna(1);
        Assert.Equal(2, kafa.can);
        Assert.True(anim.GetBool("MaskManHit"));
        Assert.True(k.GetComponent<Rigidbody2D>().velocity.y > 10);
        Oyna(25);
        Assert.False(anim.GetBool("MaskManHit"));
        kafa.can = 1;
        k.transform.position = m.transform.position + new Vector3(0, 1.8f, 0);
        Oyna(1);
        Assert.Equal(0, kafa.can);
        Assert.Equal(1, PlayerPrefs.GetInt("dusmansayisi"));
        Assert.False(m.GetComponent<MaskMan>().enabled);
        Assert.Equal(-2, m.transform.localScale.y);
        Oyna(25);
        // Both Zemin blocks passed to MaskeliAdam are expected to be destroyed together with it.
        Assert.True(m == null && kapi1 == null && kapi2 == null);
        m = Seviye.MaskeliAdam(8, null, null);
        kafa = m.GetComponentInChildren<MaskManHead>();
        kafa.can = 1;
        k.transform.position = new Vector2(6.5f, 0.5f);
        Oyna(1, KeyCode.C);
        // Here kafa.can reaches 0 through a star, and the stomp that follows is expected to raise
        // the counter to 2.
        for (int i = 0; i < 20 && kafa.can > 0; i++) Oyna(1);
        Assert.Equal(0, kafa.can);
        k.transform.position = m.transform.position + new Vector3(0, 1.8f, 0);
        Oyna(1);
        Assert.Equal(2, PlayerPrefs.GetInt("dusmansayisi"));
        Oyna(25);
        Assert.True(m == null);
    }

    [Fact]
    public void Mizrak_oyuncuya_ucar()
    {
        var k = Kur();
        var m = Seviye.MaskeliAdam(6, null, null);
        Seviye.Zemin(-3, 2, 1, 4);
        GameObject mizrak = null;
        for (int i = 0; i < 250 && mizrak == null; i++, Oyna(1)) mizrak = GameObject.FindGameObjectWithTag("Spear");
        // The direction from the enemy to the player is taken on the frame the spear appears; one
        // frame later its velocity must equal that unit vector times 15, to one decimal.
        var yon = ((Vector2)(k.transform.position - m.transform.position)).normalized;
        Oyna(1);
        var hiz = mizrak.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(yon.x * 15, hiz.x, 1);
        Assert.Equal(yon.y * 15, hiz.y, 1);
        for (int i = 0; i < 60 && mizrak != null; i++) Oyna(1);
        Assert.True(mizrak == null);
        Assert.True(k.canlar[2] == null);
    }

    [Fact]
    public void Rino_noktalar_arasinda_gider()
    {
        var k = Kur();
        var duvar = Seviye.Zemin(3, 0.75f, 1, 1.5f);
        var r = Seviye.Rino(8, 6, 10);
        Oyna(50);
        // Moving from 8 to 7.5 in 50 frames gives 0.01 per frame while walking.
        Assert.Equal(7.5f, r.transform.position.x, 1);
        Assert.StartsWith("rinoyurume", Sprite(r.transform));
        Oyna(150);
        Assert.Equal(-1, r.transform.localScale.x);
        Oyna(300);
        Assert.Equal(1, r.transform.localScale.x);
        Object.Destroy(duvar);
        Oyna(5);
        Assert.StartsWith("rinovurma", Sprite(r.transform));
        var x = r.transform.position.x;
        Oyna(10);
        // With duvar gone and the player in view, the rino moves 0.4 in 10 frames, four times its
        // walking pace; with the player far away it is back to 0.1.
        Assert.Equal(0.4f, System.Math.Abs(r.transform.position.x - x), 2);
        k.transform.position = new Vector2(1100, 50);
        x = r.transform.position.x;
        Oyna(10);
        Assert.Equal(0.1f, System.Math.Abs(r.transform.position.x - x), 2);
        // Three direct calls to rinolme switch the sprite to the death animation.
        for (int i = 0; i < 3; i++) r.GetComponent<rino>().rinolme();
        Assert.StartsWith("rinolme", Sprite(r.transform));
    }
}
