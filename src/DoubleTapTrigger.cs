/*
 * Scrolls a marker left until an object with the target tag enters it, which freezes time and
 * shows a box. A double tap then restores time, enables the spawner and removes the marker.
 */
using UnityEngine;

public class DoubleTapTrigger : MonoBehaviour
{
    //Values
    public float speedPercent;
    public string message;
    public string target;
    public GUIStyle style;
    public GameObject spawner;

    //Internal Values
    private bool messageVisable;

    void Update()
    {
        float finalSpeed = GlobalSettings.scrollSpeed * speedPercent;
        // Movement uses scaled frame time, so the marker stops while time is frozen, but Update
        // keeps checking taps.
        transform.position += Vector3.left * finalSpeed * Time.deltaTime;

        Debug.Log(GestureHandler.tapCount);
        // Taps before the box is shown are ignored.
        if (GestureHandler.tapCount >= 2 && messageVisable)
        {
            Time.timeScale = 1f;
            spawner.SetActive(true);
            Destroy(gameObject);
        }       
    }

    protected virtual void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag != target) return;
        Time.timeScale = 0f;
        messageVisable = true;
    }

    private void OnGUI()
    {
        //Check that message goal is active
        if (messageVisable == false)
            return;

        // Display messge box
        Rect r = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.25f);
        GUI.Box(r, string.Empty, style);
    }
}
