/*
 * Animates the tutorial hand sprite according to the shared static animation mode. Tap sways it
 * horizontally, Swipe sways it vertically, and Hold snaps its rotation between +50 and -50
 * degrees. SetAlpha shows or hides the sprite; hiding it also resets the mode to Tap and clears
 * the rotation.
 */
using UnityEngine;


public class Hand :MonoBehaviour
{
	private float timeStamp;
	private float deltaTime;
	public float dampener;
	public float speed;

    /// <summary>
    /// Static, so the mode is shared by all instances and other scripts set it directly on the
    /// class.
    /// </summary>
    public static AnimationType anim = AnimationType.Tap;

	// Use this for initialization
	void Start()
	{
        SetAlpha(0f);
		timeStamp = Time.realtimeSinceStartup;
	}



	// Update is called once per frame
	void Update()
	{
        switch (anim)
        {
            case AnimationType.Tap:
                // timeStamp is fixed at Start, so this value is negative and grows in size over
                // time. The sine still oscillates.
                deltaTime = timeStamp - Time.realtimeSinceStartup;
                // The sine offset is added to the current position every frame, so the hand drifts
                // one way and then back as the sign of the sine changes.
                Vector3 position = new Vector3(transform.position.x + Mathf.Sin(deltaTime * speed) * dampener, transform.position.y);
                transform.position = position;
                break;
            case AnimationType.Swipe:
                deltaTime = timeStamp - Time.realtimeSinceStartup;
                position = new Vector3(transform.position.x, transform.position.y + Mathf.Sin(deltaTime * speed) * dampener);
                transform.position =  position;
                break;
            case AnimationType.Hold:
                deltaTime = timeStamp - Time.realtimeSinceStartup;
                // Mathf.Sign reduces the sine to ±1, so the rotation jumps between 50 and -50
                // degrees instead of turning smoothly.
                Vector3 rot = new Vector3(0, 0, Mathf.Sign(Mathf.Sin(deltaTime * speed)) * 50);
                transform.rotation = Quaternion.Euler(rot);
                break;
		}
	}

    public void SetAlpha(float alpha)
    {
        // Needs a SpriteRenderer on the same object. White tint means only the alpha changes.
        SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        renderer.color = new Color(1f, 1f, 1f, alpha);
        if (alpha == 0)
        {
            anim = AnimationType.Tap;
            transform.rotation = Quaternion.Euler(0,0,0);
        }
    }
}
