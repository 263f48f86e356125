/*
 * Awards its value to the star score, plays a sound and hides itself when the player touches it
 * while walking.
 */
using UnityEngine;

public class StarControl : MonoBehaviour {
    public AudioClip snd;

    public int value;

    private GameControl gameControlScript;
    private BirdControl birdControlScript;

	void Start () {
        gameControlScript = GameObject.FindWithTag("GameController").GetComponent<GameControl>();
        birdControlScript = GameObject.FindWithTag("Player").GetComponent<BirdControl>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Touches in any other bird state leave the star collectable.
            if (birdControlScript.state == BirdControl.STATE_WALK)
            {
                Debug.Log("별획득: " + value + "개");

                gameControlScript.AddStarScore(value);
                audio.PlayOneShot(snd);

                // Turning the collider off stops repeat triggers until show(true) is called.
                show(false);
            }
        }
    }

    /// <summary>
    /// The collider and widget switch together, so a hidden star can be neither seen nor touched.
    /// </summary>
    public void show(bool isShow)
    {
        GetComponent<CircleCollider2D>().enabled = isShow;
        GetComponent<UIWidget>().enabled = isShow;
    }
}
