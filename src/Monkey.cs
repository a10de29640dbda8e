/*
 * Drives the player character: button methods set the horizontal input `h` and the `jump` flag,
 * `FixedUpdate` turns them into forces, and `Update` refreshes the `grounded` flag that `Jump`
 * checks. Trigger and collision handlers collect pickups, bump boxes and take hits, updating the
 * counters and texts on `GameController.instance`. A hit with hearts left costs one heart and
 * starts `Revival`, three seconds of immunity. A hit with no hearts starts `Die`. `Die` and `Win`
 * set the game status to FINISH, which stops every handler here that checks for RUNNING.
 */
using System.Collections;
using UnityEngine;
public class Monkey : MonoBehaviour
{
    [HideInInspector]
    public bool facingRight = true;
    [HideInInspector]
    public bool jump = false;
    public float moveForce = 400f;
    public float maxSpeed = 300f;
    public float jumpForce = 4000f;
    [HideInInspector]
    public int h;
    private Transform groundCheck;
    private Transform myTransform;
    private bool grounded = false;
    private Animator anim;
    private bool isClickMove;
    public GameObject secure;
    /// <summary>
    /// True while `Revival` runs; bird, blade, croc and enemy hits are ignored while it is set.
    /// </summary>
    private bool beProtection;


    void Start()
    {

        myTransform = transform;
        // Child transform that `Update` linecasts to when testing for ground.
        groundCheck = transform.Find("groundChecker");
        anim = gameObject.GetComponent<Animator>();
    }
    void Update()
    {
        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        // `1 << layer` builds a mask with only the "ground" layer, so only ground colliders
        // between body and checker count as standing.
        grounded = Physics2D.Linecast (myTransform.position, groundCheck.position, 1 << LayerMask.NameToLayer ("ground"));
    }
    void FixedUpdate()
    {
        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        anim.SetInteger("Speed", h);
        // With no input and no vertical motion, the velocity is zeroed so the character stops
        // instead of sliding.
        if (h == 0)
        {
            if (rigidbody2D.velocity.y==0)
            {
                rigidbody2D.velocity=Vector2.zero;
            }
        }

        // `h * velocity.x` is the speed in the input direction: with h=1 and vx=250, 250<300 so
        // force is added; with h=-1 and vx=250, -250<300 so force pushes against the motion.
        if (h * rigidbody2D.velocity.x < maxSpeed)
            rigidbody2D.AddForce(Vector2.right * h * moveForce);

        // Caps horizontal speed and keeps the sign: vx=-350 becomes -300, with y unchanged.
        if (Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
            rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);

        if (h > 0 && !facingRight)
            Flip();
        else if (h < 0 && facingRight)
            Flip();
        // Consumes the jump once, so a single press adds the jump force in only one physics step.
        if (jump)
        {
            anim.SetTrigger("jump");
            rigidbody2D.AddForce(new Vector2(rigidbody2D.velocity.x, jumpForce));
            jump = false;
        }
    }

    void Flip()
    {
        // Mirrors the sprite by negating the x scale instead of rotating it.
        facingRight = !facingRight;
        Vector3 theScale = myTransform.localScale;
        theScale.x *= -1;
        myTransform.localScale = theScale;
    }

    public void MoveLeft()
    {
        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        h = -1;
    }

    public void MoveRight()
    {
        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        h = 1;
    }

    public void ReleaseButton()
    {
        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        h = 0;
    }

    public void Jump()
    {
        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        // Presses while airborne are ignored; the sound plays at the press, before the force is
        // applied.
        if (grounded)
        {
            jump = true;
            GameController.instance.audioSource.PlayOneShot(GameController.instance.jump, 0.7f);
        }
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        GameObject objCollide = col.gameObject;
        // Each tag is tested with its own `if`, and every branch that collects a pickup destroys
        // it.
        if (objCollide.tag == "banana")
        {

            GameController.instance.audioSource.PlayOneShot(GameController.instance.hitBanana,0.2f);
            AddScore(5);
            GameController.instance.banana++;
            GameController.instance.txtBanana.text = "" + GameController.instance.banana;
            Destroy(objCollide);
        }
        if (objCollide.tag == "coin")
        {
            AddScore(80);
            
            GameController.instance.coin++;
            GameController.instance.txtCoin.text = "" + GameController.instance.coin;
            Destroy(objCollide);
            GameController.instance.audioSource.PlayOneShot(GameController.instance.hitCoin);
        }
        if (objCollide.tag == "hp")
        {
            // At three or more hearts the heart pickup is neither collected nor destroyed.
            if (GameController.instance.numHeart < 3)
            {
                AddScore(20);
                
                GameController.instance.audioSource.PlayOneShot(GameController.instance.newLife);
                GameController.instance.numHeart++;
                GameController.instance.txtNumHeart.text = "" + GameController.instance.numHeart;
                Destroy(objCollide);
            }
        }
        if (objCollide.tag == "bird")
        {
            // With hearts left, a hit costs one and gives immunity; at zero hearts the same hit is
            // fatal.
            if (!beProtection)
            {
                if (GameController.instance.numHeart > 0)
                {
                    GameController.instance.numHeart--;
                    GameController.instance.txtNumHeart.text = "" + GameController.instance.numHeart;
                    StartCoroutine("Revival");
                }
                else
                {
                    StartCoroutine("Die");

                }
            }
        }
        if (objCollide.tag == "blade")
        {
            // A blade kills outright, whatever the heart count, but only between its Appear and
            // Hide calls.
            if (!beProtection && objCollide.GetComponent<Stock>().isActive)
            {
                StartCoroutine("Die");
            }
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {

        if (GameController._gameStatus != GameController.RUNNING)
        {
            return;
        }
        GameObject objCollide = col.gameObject;

        // Anything on the "dead" layer kills at once, without using hearts.
        if (objCollide.layer == LayerMask.NameToLayer("dead"))
        {
            StartCoroutine("Die");
        } else if (objCollide.layer == LayerMask.NameToLayer("end"))
        {
           
            // At the end flag the flag rises, the character stops, and `Win` ends the level after
            // its delay.
            objCollide.GetComponent<Flag>().MoveUp();
            rigidbody2D.velocity = Vector3.zero;
            anim.SetInteger("state", 5);
            StartCoroutine("Win");
            
            GameObject winEffect = Instantiate(Resources.Load("endFireWork")) as GameObject;
			// The firework is parented to the flag and placed 10 units above it, so it moves with
			// the flag.
			winEffect.transform.parent = objCollide.transform;
			winEffect.transform.localPosition=new Vector3(0,10,0);
        }else if (objCollide.tag == "item")
        {

            // Counts as a box bump only when the character is below the box and moving up;
            // `isHited` keeps a box from scoring twice.
            if ((gameObject.transform.position.y < objCollide.transform.position.y) && (rigidbody2D.velocity.y>0))
            {
                if (!objCollide.GetComponent<CoinBox>().isHited)
                {
                    AddScore(20);
                    objCollide.GetComponent<CoinBox>().Hit();
				}
				
            }
            else
            {
                // Any other contact with a box, such as landing or side contact, picks animator
                // state 1 or 0 from `isClickMove`; in state 0 the motion is also stopped.
                if (isClickMove)
                {
                    anim.SetInteger("state", 1);
                }
                else
                {
                    anim.SetInteger("state", 0);
                    rigidbody2D.velocity = Vector2.zero;
                }
            }
        }else if (objCollide.tag == "boxer")
        {
            // Boxer, feind, penguin and kame contacts follow one pattern: skip an enemy that is
            // already dead or a hit during immunity, otherwise spend a heart, kill the enemy and
            // start `Revival`, or die at zero hearts.
            if (!objCollide.GetComponent<Boxer>().isDie)
            {
                if (!beProtection)
                {
                    if (GameController.instance.numHeart > 0)
                    {
                        GameController.instance.numHeart--;
                        GameController.instance.txtNumHeart.text = "" + GameController.instance.numHeart;
                        objCollide.GetComponent<Boxer>().Die();
                        StartCoroutine("Revival");

                    }
                    else
                    {
                        StartCoroutine("Die");
                    }
                }
            }
        }else if (objCollide.tag == "feind")
        {
            if (!objCollide.GetComponent<Feind>().isDie)
            {
                if (!beProtection)
                {
                    if (GameController.instance.numHeart > 0)
                    {
                        GameController.instance.numHeart--;
                        GameController.instance.txtNumHeart.text = "" + GameController.instance.numHeart;
                        objCollide.GetComponent<Feind>().Die();
                        StartCoroutine("Revival");
                    }
                    else
                    {
                        StartCoroutine("Die");
                    }
                }
            }
        }
        else if (objCollide.tag == "penguin")
        {
            if (!objCollide.GetComponent<Penguin>().isDie)
            {
                if (!beProtection)
                {
                    if (GameController.instance.numHeart > 0)
                    {
                        GameController.instance.numHeart--;
                        GameController.instance.txtNumHeart.text = "" + GameController.instance.numHeart;
                        objCollide.GetComponent<Penguin>().Die();
                        StartCoroutine("Revival");
                    }
                    else
                    {
                        StartCoroutine("Die");
                    }
                }
            }
        }
        else if (objCollide.tag == "kame")
        {
            if (!objCollide.GetComponent<Kame>().isDie)
            {
                if (!beProtection)
                {
                    if (GameController.instance.numHeart > 0)
                    {
                        GameController.instance.numHeart--;
                        GameController.instance.txtNumHeart.text = "" + GameController.instance.numHeart;
                        objCollide.GetComponent<Kame>().Die();
                        StartCoroutine("Revival");
                    }
                    else
                    {
                        StartCoroutine("Die");
                    }
                }

            }
        }
        else if (objCollide.tag == "croc")
        {
            // A croc has no dead check and is not killed; it only costs a heart or a life.
            if (!beProtection)
            {
                if (GameController.instance.numHeart > 0)
                {
                    GameController.instance.numHeart--;
                    GameController.instance.txtNumHeart.text = "" + GameController.instance.numHeart;
                    StartCoroutine("Revival");
                }
                else
                {
                    StartCoroutine("Die");
                }
            }
        }
    }

    public void AddScore(int addScore)
    {
		// Points scale with the current world: an 80-point coin in world 2 adds 160.
		GameController.instance.score +=Helper.currentPlayWorld*addScore;
        GameController.instance.txtScore.text = "" + GameController.instance.score;
    }
    IEnumerator Revival()
    {
        GameController.instance.audioSource.PlayOneShot(GameController.instance.beHit);
        // The shield object is visible exactly while immunity lasts.
        beProtection = true;
        secure.SetActive(true);
        yield return new WaitForSeconds(3);
        beProtection = false;
        secure.SetActive(false);
    }

    public IEnumerator Die()
    {
        GameController.instance.audioSource.PlayOneShot(GameController.instance.beHit);
        GameController.instance.audioSource.PlayOneShot(GameController.instance.lost);
        // Setting FINISH first stops input and further hits during the death sequence.
        GameController._gameStatus = GameController.FINISH;
        anim.SetInteger("state", 4);
        // Colliders become triggers so the body falls through the level after the hop.
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
        Vector2 thevel = rigidbody2D.velocity;
        // The 60-unit upward, zero-sideways velocity makes the death hop before the fall.
        thevel.y = 60;
        thevel.x = 0;
        rigidbody2D.velocity=thevel;
        yield return new WaitForSeconds(2);
        GameController.instance.GameOver();
		rigidbody2D.velocity=Vector2.zero;
    }
    public IEnumerator Win()
    {

        GameController.instance.audioSource.PlayOneShot(GameController.instance.complete);
        // FINISH freezes the handlers and input while the completion sound plays and before
        // `LevelClear`.
        GameController._gameStatus = GameController.FINISH;
        yield return new WaitForSeconds(2.5f);
        GameController.instance.LevelClear();
    }
}
