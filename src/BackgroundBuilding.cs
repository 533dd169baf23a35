/*
 * Scrolls a background building left and wraps it back to startX once it passes endX. On a wrap
 * after the next distance threshold, it advances a stage that changes its sprite.
 */
using UnityEngine;

public class BackgroundBuilding : SceneItem
{
    public float startX;
    public float endX = -20f;
    public float[] pointsOfChange;
    public Sprite[] sprites;

    private int currentPoint = 0;

	// Use this for initialization
	void Start ()
    {
        //Randomly pick first sprite (on first render)
        GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, 2)];
	}

    protected override void Update()
    {
        //Shift
        Reposition();
        
        //Run for base.update
        base.Update();
    }

    private void Reposition()
    {
        if (transform.position.x < endX)
        {
            transform.position = new Vector3(startX, transform.position.y, transform.position.z);

            // Once every threshold has been passed, the building only keeps wrapping.
            if (currentPoint >= pointsOfChange.Length)
                return;

            if (GlobalSettings.totalDistanceTravelled > pointsOfChange[currentPoint])
            {
                // At most one threshold is consumed per wrap.
                currentPoint++;

                switch (currentPoint)
                {
                    // Integer Random.Range excludes its maximum. So stage 1 lifts the building one
                    // unit and picks sprite 2 or 3, and stage 2 picks sprite 4 or 5. Later stages
                    // keep the current sprite.
                    case 1:
                        transform.position = new Vector3(startX, transform.position.y + 1, transform.position.z);
                        int rndSprt = Random.Range(2, 4);
                        GetComponent<SpriteRenderer>().sprite = sprites[rndSprt];
                        break;
                    case 2:
                        rndSprt = Random.Range(4, 6);
                        GetComponent<SpriteRenderer>().sprite = sprites[rndSprt];
                        break;
                }
            }
        }
    }
}
