using UnityEngine;

public class SimpleScroller : MonoBehaviour {
    Vector2 resetPos;
	public float moveSpeed;
	
	void Awake () {
        resetPos = new Vector2(359, transform.localPosition.y);
	}
	
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Time.deltaTime * -moveSpeed, 0, 0);
        
        if (transform.localPosition.x < -360)
        {
            // Wraps just below -360 back to x 359, keeping y. The image must span that width so
            // the jump can't be seen.
            transform.localPosition = resetPos;
        }
	
	}

	void FixedUpdate() {
		
	}
}
