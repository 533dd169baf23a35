using UnityEngine;

public class SceneItem : MonoBehaviour
{
    // Percent of the scroll speed to use
    public float speedPercent = 1f;


    /// <summary>
    /// This is where the object moving speed is actually 
    /// updated. Discrepenec of scrolling speed are a bad
    /// idea, and probably will cause collision problems.
    /// </summary>
	protected virtual void Update ()
    {
        float finalSpeed = GlobalSettings.scrollSpeed * speedPercent;
        transform.position += Vector3.left * finalSpeed * Time.deltaTime;
	}
}
