/*
 * Drives the player character: walking and sprinting, a two-press jump, shuriken throws,
 * frame-by-frame sprite animation, lives, and a smoothed follow camera. Update handles key
 * presses. FixedUpdate moves the body and then advances the animation and damage frames.
 * LateUpdate moves the camera after all movement. Trigger callbacks take a life and start
 * dokunulmacalistir. That coroutine flickers the sprite, teleports to the GameMaster checkpoint,
 * or at zero lives shows YouDied and reloads scene 0. The jump, damage and invulnerability flags
 * are shared between the input, animation and collision handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class karakterkontrl : MonoBehaviour
{
    private GameMaster gm;
    public ParticleSystem dust;
    public Sprite[] beklemeanim;
    public Sprite[] yurumeanim;
    public Sprite[] ziplamanim;
    public Sprite[] ikinciziplamanim;
    public Sprite[] hasaryemeanim;
    public GameObject YouDied;
    /// <summary>
    /// One life icon per life. Destroy(canlar[--can]) removes the icon whose index equals the new
    /// life count, so there must be at least as many entries as can starts with.
    /// </summary>
    public GameObject[] canlar;
    /// <summary>
    /// Starts at 3. Once it is 0, karakterhasar starts the death branch of dokunulmacalistir.
    /// </summary>
    private int can = 3;
    private AudioSource sesefektleri;
    public AudioClip[] karaktersesleri;
    [SerializeField] private GameObject shuriken;
    public Text friendtext;
    public Text meyvetext;
    

    private SpriteRenderer spriterenderer;
    private int beklemeanimsayac = 0;
    private int yurumeanimsayac = 0;
    private int ziplamasayac = 0;
    private int ikinciziplamasayac = 0;
    private int hasaryemesayac = 0;
    /// <summary>
    /// Remaining throws. It drops by one per C press, and C does nothing at 0.
    /// </summary>
    public int shurikensayac = 3;

    public int meyvesayac = 0;

    public int karakterhiz;
    private Rigidbody2D fizik;
    private Vector3 vec;
    private Vector3 kamerasonpos;
    /// <summary>
    /// Camera offset from the player, captured once in Start and kept constant.
    /// </summary>
    private Vector3 kamerailkpos;
    /// <summary>
    /// While true, every damage trigger except DeathZone is ignored. Hits and the strawberry pickup
    /// set it, and the end of their coroutines clears it.
    /// </summary>
    private bool dokunulmaz;
    /// <summary>
    /// Set by DeathZone so that the next dokunulmacalistir run teleports to the checkpoint.
    /// </summary>
    private bool checkpointkontrol;

    public float horizontal;
    private float beklemeanimzaman = 0f;
    private float yurumeanimzaman = 0f;
    private float ikinciziplamazaman = 0f;
    private float hasaryemezaman = 0f;
    /// <summary>
    /// birkerezipla is true while a jump press is still allowed. ikincikereziplabool turns false
    /// after the second press and switches animasyon to the double-jump frames. OnCollisionEnter2D
    /// resets both.
    /// </summary>
    private bool birkerezipla = true;
    private bool ikincikereziplabool = true;
    private bool hasaryediyse = false;
    private bool kontrol = true;

    private GameObject kamera;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>();
        spriterenderer = GetComponent<SpriteRenderer>();
        fizik = GetComponent<Rigidbody2D>();
        kamera = GameObject.FindGameObjectWithTag("MainCamera");
        kamerailkpos = kamera.transform.position - transform.position;
        sesefektleri = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    private void Update()
    {
        // Each press adds 350 upward force. Example: the first press sets ziplamasayac to 1. The
        // second press reaches 2, plays the second clip, resets the counter and blocks further
        // jumps until the next collision.
        if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            if(birkerezipla)
            {
                sesefektleri.clip = karaktersesleri[0];
                sesefektleri.Play();
                dustyarat();
                fizik.AddForce(new Vector2(0,350f));
                ziplamasayac++;
                if (ziplamasayac == 2)
                {
                    sesefektleri.clip = karaktersesleri[1];
                    sesefektleri.Play();
                    ziplamasayac = 0;
                    birkerezipla = false;
                    ikincikereziplabool = false;
                }
            }
        }
        if(Input.GetKeyDown(KeyCode.C) && shurikensayac>0)
        {
            shurikensayac--;
            shurikenolustur();
        }
    }

    private void FixedUpdate()
    {
        // horizontal must be set before animasyon reads it. karakterhasar runs last so that its
        // damage frame overwrites the sprite animasyon chose.
        karakterhareket();
        animasyon();
        karakterhasar();
    }

    private void LateUpdate()
    {
        // Runs after every Update, so the camera tracks the final position of this frame.
        kamerakontrol();
    }

    void karakterhareket()
    {
        horizontal = Input.GetAxisRaw ("Horizontal");
        // The vertical velocity is kept so gravity and jump forces still act. The horizontal
        // velocity is replaced each step, so there is no momentum.
        vec = new Vector3(horizontal * karakterhiz, fizik.velocity.y,0);
        fizik.velocity = vec;
        
        // The speed is chosen after the velocity is applied, so Shift takes effect on the next
        // physics step.
        if(Input.GetKey(KeyCode.LeftShift))
        {
            karakterhiz = 7;
        }
        else
        {
            karakterhiz = 5;
        }
    }

    void animasyon()
    {
        // No jump since the last landing, so this branch plays idle and walk frames. The else
        // branch plays the airborne frames.
        if(birkerezipla && ziplamasayac == 0)
        {
            if(horizontal == 0)
            {
                // Frames advance once more than 0.05 s has accumulated. With a 0.02 s step, the
                // timer reads 0.02, 0.04 and then 0.06, so the frame changes every third step.
                beklemeanimzaman += Time.deltaTime;
                if(beklemeanimzaman > 0.05f)
                {

                    spriterenderer.sprite = (beklemeanim[beklemeanimsayac++]);

                    if(beklemeanimsayac == beklemeanim.Length)
                    {
                        beklemeanimsayac = 0;
                    }
                    beklemeanimzaman = 0f;

                }
            }
            else
            {
                if(horizontal > 0)
                {
                    dustyarat();
                    yurumeanimzaman += Time.deltaTime;

                    if(yurumeanimzaman > 0.05f)
                    {
                        // The index is checked before it is incremented. The footstep clip plays
                        // on frames 5 and 10, and it never plays if yurumeanim has fewer than 6
                        // frames.
                        if(yurumeanimsayac == 5 || yurumeanimsayac == 10)
                        {
                            sesefektleri.clip = karaktersesleri[2];
                            sesefektleri.Play();

                        }
                        spriterenderer.sprite = (yurumeanim[yurumeanimsayac++]);

                        if(yurumeanimsayac == yurumeanim.Length)
                        {
                            yurumeanimsayac = 0;
                        }
                        yurumeanimzaman = 0f;

                    }

                    // The sign of the x scale encodes facing. shurikenolustur and Shuriken read
                    // it.
                    transform.localScale = new Vector3(1f,1f,1f);

                }
                else if(horizontal<0)
                {
                    dustyarat();
                    yurumeanimzaman += Time.deltaTime;

                    if(yurumeanimzaman > 0.05f)
                    {
                        if(yurumeanimsayac == 5 || yurumeanimsayac == 10)
                        {
                            sesefektleri.clip = karaktersesleri[2];
                            sesefektleri.Play();

                        }
                        spriterenderer.sprite = (yurumeanim[yurumeanimsayac++]);

                        if(yurumeanimsayac == yurumeanim.Length)
                        {
                            yurumeanimsayac = 0;
                        }
                        yurumeanimzaman = 0f;

                    }
                    transform.localScale = new Vector3(-1f,1f,1f);
                }
            }


        }
        else
        {
            // Rising shows ziplamanim[0] and falling shows ziplamanim[1]. After a double jump, the
            // 0.001 s threshold is passed every step, so ikinciziplamanim overrides the sprite on
            // each step while rising.
            if(fizik.velocity.y > 0)
            {
                spriterenderer.sprite = ziplamanim[0];
                if(!ikincikereziplabool)
                {
                    ikinciziplamazaman += Time.deltaTime;
                    if(ikinciziplamazaman > 0.001f)
                    {
                        spriterenderer.sprite = (ikinciziplamanim[ikinciziplamasayac++]);

                        if(ikinciziplamasayac == ikinciziplamanim.Length)
                        {
                            ikinciziplamasayac = 0;
                        }

                        ikinciziplamazaman = 0f;
                    }
                }
            }
            else
            {
                spriterenderer.sprite = ziplamanim[1];
            }
            // Facing can still flip in mid-air.
            if(horizontal > 0)
            {
                transform.localScale = new Vector3(1f,1f,1f);
            }
            else if(horizontal<0)
            {
                transform.localScale = new Vector3(-1f,1f,1f);
            }

        }
    

    }

    void karakterhasar()
    {
        // Plays hasaryemeanim once at one frame per 0.05 s, then clears the flag and zeroes
        // horizontal.
        if(hasaryediyse)
        {
            hasaryemezaman += Time.deltaTime;
            if(hasaryemezaman > 0.05f)
            {
                spriterenderer.sprite = (hasaryemeanim[hasaryemesayac++]);

                if(hasaryemesayac == hasaryemeanim.Length)
                {
                    hasaryemesayac = 0;
                    hasaryediyse = false;

                    horizontal = 0;
                }

                hasaryemezaman = 0f;
            }
        }
        
        // While can is 0, this starts a new dokunulmacalistir on every physics step. kontrol
        // limits the upward kick to the first run.
        if(can == 0)
        {
            StartCoroutine(dokunulmacalistir());
        }
    }

    /// <summary>
    /// Any solid contact resets the jump state, walls and ceilings included.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision) {
        ziplamasayac = 0;
        birkerezipla = true;
        ikincikereziplabool = true;

    }


    /// <summary>
    /// After a DeathZone hit, it waits 0.5 s and then teleports. At zero lives, it kicks the body
    /// up once, untags it, makes its collider a trigger, shows YouDied and reloads scene 0 after 2
    /// s. Otherwise it alternates alpha 0.3 and 1 every 0.5 s, then clears dokunulmaz. That makes
    /// 0.5×4 + 1.5 = 3.5 s in total, or 4 s with a teleport.
    /// </summary>
    IEnumerator dokunulmacalistir()
    {
        if(checkpointkontrol)
        {
            yield return new WaitForSeconds(0.5f);
            transform.position = gm.lastcheckpointPos;
            checkpointkontrol = false;
        }
        if(can == 0)
        {
            if(kontrol)
            {
                fizik.AddForce(new Vector2(0,350f));
                kontrol = false;

            }
            gameObject.tag = "Untagged";
            gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            YouDied.SetActive(true);
            yield return new WaitForSeconds(2f);
            SceneManager.LoadScene(0);
        }
        
        yield return new WaitForSeconds(0.5f);
        spriterenderer.color = new Color(1f,1f,1f,0.3f);
        yield return new WaitForSeconds(0.5f);
        spriterenderer.color = new Color(1f,1f,1f,1f);
        yield return new WaitForSeconds(0.5f);
        spriterenderer.color = new Color(1f,1f,1f,0.3f);
        yield return new WaitForSeconds(0.5f);
        spriterenderer.color = new Color(1f,1f,1f,1f);
        yield return new WaitForSeconds(1.5f);
        
        dokunulmaz = false;

    }
    /// <summary>
    /// Five seconds of invulnerability. If this overlaps a damage flicker, whichever coroutine
    /// finishes first clears dokunulmaz.
    /// </summary>
    IEnumerator cilekdokunulmaz()
    {
        spriterenderer.color = new Color(1f,1f,1f,0.3f);
        dokunulmaz = true;
        yield return new WaitForSeconds(5f);
        spriterenderer.color = new Color(1f,1f,1f,1f);
        dokunulmaz = false;

    }

    void OnTriggerEnter2D(Collider2D collision)
    {

        if(collision.gameObject.tag == "Topla")
        {
            int elmasayisi = PlayerPrefs.GetInt("elmasayisi");
            elmasayisi++;
            Debug.Log(elmasayisi);
            // elmasayisi is always one more than the stored value, so this increments the saved total
            // on every "Topla" pickup across sessions.
            if(elmasayisi > PlayerPrefs.GetInt("elmasayisi")) {
                PlayerPrefs.SetInt("elmasayisi", elmasayisi);
            }
        }
        // DeathZone ignores dokunulmaz and costs a life while any are left, then respawns at
        // gm.lastcheckpointPos after 0.5 s.
        if(can > 0 && collision.gameObject.tag == "DeathZone")
        {
            Destroy(canlar[--can]);
            checkpointkontrol = true;
            StartCoroutine(dokunulmacalistir());
        }
        // Each damaging tag removes one life icon, sets dokunulmaz, and starts the damage frames.
        // Because dokunulmaz is set here, the later checks in this same call are skipped.
        if(!dokunulmaz && collision.gameObject.tag == "BlueBird")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());

        }
        // Session count shown on screen, separate from the saved total above.
        if(collision.gameObject.tag == "Topla")
        {
            meyvesayac++;
            meyvetext.text = "Meyve : " + meyvesayac.ToString();
        }
        if(collision.gameObject.tag == "Cilek")
        {
            StartCoroutine(cilekdokunulmaz());
        }
        if(!dokunulmaz && collision.gameObject.tag == "Rino")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }

        if(!dokunulmaz && collision.gameObject.tag == "Bunny")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }
        if(!dokunulmaz && collision.gameObject.tag == "FatBird")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }

        if(!dokunulmaz && collision.gameObject.tag == "AngryPig")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }
        // The Dil tag damages the same way as Chameleon.
        if(!dokunulmaz && (collision.gameObject.tag == "Chameleon" || collision.gameObject.tag == "Dil"))
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }
        if(!dokunulmaz && collision.gameObject.tag == "Spear")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }
        if(!dokunulmaz && collision.gameObject.tag == "MaskMan")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }

        // Shows friendtext and reloads scene 0 after 10 s. It only fires while the player is not
        // invulnerable.
        if(!dokunulmaz && collision.gameObject.tag == "Friend")
        {
            friendtext.enabled = true;
           
            StartCoroutine(oyunubitirdin());
        }

        if(!dokunulmaz && collision.gameObject.tag == "FirePlatform")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }
        
    }

    IEnumerator oyunubitirdin()
    {
        yield return new WaitForSeconds(10f);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Checked on every physics step of overlap, so staying on spikes costs another life as soon as
    /// dokunulmaz clears.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if(!dokunulmaz && collision.gameObject.tag == "Spike")
        {
            Destroy(canlar[--can]);
            dokunulmaz = true;
            hasaryediyse = true;

            StartCoroutine(dokunulmacalistir());
        }
    }

    void kamerakontrol()
    {
        kamerasonpos = kamerailkpos + transform.position;
        // Closes 5% of the remaining gap per frame. Example: a 10-unit gap becomes 9.5, then
        // 9.025.
        kamera.transform.position = Vector3.Lerp(kamera.transform.position,kamerasonpos,0.05f);
    }

    void dustyarat()
    {
        dust.Play();
    }

    void shurikenolustur()
    {
        
        // Facing is taken from localScale, which animasyon sets from the last walk input.
        // Rotation is ±90° to match the direction.
        if(transform.localScale.x >= 0)
        {
            // Spawns at the player's position rotated −90° for right (+90° for left), then passes
            // the matching direction to Shuriken2.initialize.
            GameObject obj = Instantiate (shuriken, transform.position, Quaternion.Euler (new Vector3 (0,0,-90)));
            obj.GetComponent<Shuriken2> ().initialize (Vector2.right);
        }
        else
        {
            GameObject obj = Instantiate (shuriken, transform.position, Quaternion.Euler (new Vector3 (0,0,90)));
            obj.GetComponent<Shuriken2> ().initialize (Vector2.left);
        }
        
        
    }

}
