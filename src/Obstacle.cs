/*
 * Moves an obstacle group left each frame while isMoving. Once local x passes -450 it jumps to
 * ObstacleStartPoint with a new random height, re-enables its goal collider and shows its stars
 * again. GameControl calls ResetPos and StartMove. After game over, the next recycle stops it.
 */
using UnityEngine;
using AnimationOrTween;

public class Obstacle : MonoBehaviour {
	Vector2 initPos, respawnPos;
	public float moveSpeed;
	Vector2 verticalOffset;
	
	Collider2D scoreZone;
	
	bool isMoving, isMovingDone;
	
	private GameControl gameControlScript;
	
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		gameControlScript = GameObject.FindWithTag("GameController").GetComponent<GameControl>();
		
		initPos = transform.localPosition;
		respawnPos = GameObject.Find("ObstacleStartPoint").transform.localPosition;
		
		scoreZone = transform.Find("goal").GetComponent<Collider2D>();
		
		isMoving = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isMoving) {
			transform.Translate(Time.deltaTime * -moveSpeed, 0, 0);
			
			// scoreZone is re-enabled here because BirdControl disables the collider it scored on.
			if (transform.localPosition.x < -450) {
				scoreZone.enabled = true;
				transform.localPosition = respawnPos;
				resetStars();
				transform.localPosition = ResetVerticalOffset();
				
				// The obstacle still finishes its pass after game over and stops only at the start
				// point.
				if (gameControlScript.state == GameControl.STATE_GAMEOVER) {
					isMoving = false;
				}
			}
		}
		
	}

	void FixedUpdate() {
		
	}
	
	Vector2 ResetVerticalOffset() {
        // The int overload gives -290..319, added to the current y, which is respawnPos or
        // initPos.
        float offset = UnityEngine.Random.Range(-290 , 320);
        return new Vector2(transform.localPosition.x, transform.localPosition.y + offset);
	}
	
	public void ResetPos() {
		transform.localPosition = initPos;
	}
	
	public void StartMove() {
		isMoving = true;
		transform.localPosition = ResetVerticalOffset();
	}


    public void resetStars()
    {
        Transform starContainer = transform.Find("StarContainer");
        foreach (Transform star in starContainer)
        {
            star.gameObject.GetComponent<StarControl>().show(true);
        }

    }
}
