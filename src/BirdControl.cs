/*
 * Drives the player bird. A tap sets a jump flag, the physics step turns that flag into an upward
 * force, and the sprite animation prefix follows the current action. Trigger contacts with scoring
 * zones and obstacles are reported to GameControl. GameControl moves the int state from READY to
 * WALK when play starts. An obstacle hit moves it to ANGLE (a paid revive) or DIE, and Respawn or
 * Revive bring it back. Update and FixedUpdate share isJump, so input read each frame is applied
 * at most once per physics step.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using AnimationOrTween;

public class BirdControl : MonoBehaviour {
	public AudioClip jumpSnd, screamSnd, dieSnd, coinSnd;
	
	public const int STATE_READY = 0;
	public const int STATE_WALK = 1;
	public const int STATE_ANGLE = 2;
	public const int STATE_DIE = 3;
	
	/// <summary>
	/// setState indexes this array with both the old and new state for its log message, so state
	/// values must stay within 0..3.
	/// </summary>
	private string[] STATE_NAMES = new string[]{"STATE_READY","STATE_WALK","STATE_ANGLE","STATE_DIE"};
	
	Vector2 initPos;
	UISpriteAnimation sprAnim;

    private bool isJump;
    public float jumpForce;

    private GameControl gameControlScript;

    [HideInInspector]
    public int state;
	 
	void Awake () {
        // state still holds its default 0 here, so the first log line reads STATE_READY to
        // STATE_READY.
        setState(STATE_READY);
        isJump = false;

        // Needs a child named "body" with a UISpriteAnimation; every animation change below only
        // swaps its namePrefix.
        sprAnim = transform.Find("body").gameObject.GetComponent<UISpriteAnimation>();
	}
	
	// Use this for initialization
	void Start () {
		gameControlScript = GameObject.FindWithTag("GameController").GetComponent<GameControl>();
		// initPos is the HeroPlacer's local position, reused by Respawn and MoveStartPos.
		initPos = GameObject.FindWithTag("HeroPlacer").transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        //키입력
        if (Input.GetMouseButton(0))
        {
            // GetMouseButton is true for as long as the button is held, so a held press re-arms
            // the jump every frame. READY and DIE ignore input.
            if (state == STATE_WALK || state == STATE_ANGLE)
            {
                //일반 상태일때만 점프
                isJump = true;
            }
        }
		
	}

	void FixedUpdate() {
		// A dead bird only shows the falling animation and takes no jump force.
		if (state == STATE_DIE)
		{
			if (sprAnim.namePrefix != "falling_") {
                sprAnim.namePrefix = "falling_";
			}
			
			return;
		}

        if (isJump)
        {
            if (sprAnim.namePrefix != "jumping_")
            {   
                sprAnim.namePrefix = "jumping_";
            }    
            
            rigidbody2D.AddForce(new Vector2(0, jumpForce));

            // Cleared so that one armed flag gives exactly one push.
            isJump = false;
        }
        else
        {
            //점프 연속 씹고 있을때
            if (sprAnim.namePrefix != "floating_")
            {
                // With no jump pending on this step, the animation falls back to floating.
                sprAnim.namePrefix = "floating_";
            }
            
        }

        // At or below local y -280 the bird counts as grounded, and run_ overrides the prefix
        // chosen above in the same step. Example: a jump step at y -300 sets jumping_ and then
        // run_.
        if (transform.localPosition.y <= -280)
        {
            if (sprAnim.namePrefix != "run_")
            {
                sprAnim.namePrefix = "run_";
            }
            
            return;
        }
	}
	

	void OnCollisionEnter2D(Collision2D col) {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Both branches act only in STATE_WALK, so during ANGLE (the revive) the bird passes zones
        // and obstacles without effect.
        if (other.gameObject.tag == "ScoreZone")
        {
            if (state == STATE_WALK)
            {
                Debug.Log("scoring 1 up");
                audio.PlayOneShot(coinSnd);
                gameControlScript.addScore();
                // Disables the zone so it cannot score again; Obstacle.Update re-enables its
                // "goal" collider when it recycles.
                other.collider2D.enabled = false;
            }
        }
        
        if (other.gameObject.tag == "Obstacle")
        {
            if (state == STATE_WALK)
            {
                Debug.Log("장애물 충돌!");

                gameControlScript.ShockWorld();
                int starScore = gameControlScript.getStarScore();
                // Example: 1200 stars revives and leaves 200 once ProcRevive deducts REVIVE_COST;
                // 999 stars dies.
                if (starScore >= GameControl.REVIVE_COST)
                {
                    audio.PlayOneShot(screamSnd);
                    // ANGLE blocks further hits until Revive sets WALK again.
                    setState(STATE_ANGLE);
                    transform.Find("body").GetComponent<TweenAlpha>().enabled = true;
                    transform.Find("ring").GetComponent<TweenPosition>().PlayForward();
                    gameControlScript.ProcRevive();
                }
                else
                {
                    audio.PlayOneShot(dieSnd);
                    setState(STATE_DIE);
                    // Freeing rotation and pushing left and up makes the body tumble; Respawn
                    // locks rotation again.
                    rigidbody2D.fixedAngle = false;
                    rigidbody2D.AddForce(new Vector2(-80, 80));
                    GameObject ringObj = transform.Find("ring").gameObject;
                    NGUITools.SetActive(ringObj, false);
                    gameControlScript.ProcPlayerDead();
                }
                
            }
        }
    }

    /// <summary>
    /// Returns the bird to READY at initPos with all motion cleared; GameControl calls it from
    /// ResetGame and ContinueStartGame.
    /// </summary>
    public void Respawn() {
        Debug.Log("리플레이 위해 재배치");
		setState(STATE_READY);
		sprAnim.namePrefix = "run_";
		Collider2D[] colliders = GetComponents<Collider2D>();
		foreach(Collider2D col in colliders) {
			col.isTrigger = false;
		}
		
		transform.localPosition = initPos;
		transform.eulerAngles = new Vector3(0f, 0f, 0f);
		rigidbody2D.fixedAngle = true;
		// Zeroing velocity keeps the death knockback or fall from carrying into the next round.
		rigidbody2D.velocity = new Vector2(0f, 0f);
		rigidbody2D.angularVelocity = 0f;

        GameObject ringObj = transform.Find("ring").gameObject;
        NGUITools.SetActive(ringObj, true);
    }


    public void MoveStartPos()
    {
        // Only x returns to the start; the current height is kept.
        transform.localPosition = new Vector2(initPos.x, transform.localPosition.y);
    }

    public void setState(int newState)
    {
        Debug.Log("BirdControl state changed: " + STATE_NAMES[state] + " to " + STATE_NAMES[newState]);
        state = newState;
    }

    /// <summary>
    /// Called from GameControl's ResetReviveEffect. Disabling the tween stops the fade wherever it
    /// is, so alpha is forced back to fully opaque.
    /// </summary>
    public void Revive() {
        transform.Find("body").GetComponent<TweenAlpha>().enabled = false;
        transform.Find("body").GetComponent<UISprite>().alpha = 1.0f;

        TweenPosition tp = transform.Find("ring").GetComponent<TweenPosition>();

        tp.PlayReverse();

        setState(STATE_WALK);
    }
}
