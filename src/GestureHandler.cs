/*
 * Reads the pointer each frame and publishes the gesture that it makes as static state: Tapping
 * from a press, Holding once the press outlasts holdTime without moving swipeDistance, Swiping once
 * it moves that far, and on release Completed or SwipeCompleted for one frame. Presses that follow
 * each other within tapInterval count up tapCount. Timing is in real time, because the tutorials
 * read gestures while the game's time is frozen.
 */
using UnityEngine;

public class GestureHandler : MonoBehaviour
{
    public static GestureState gestureState = GestureState.None;
    public static int tapCount;
    public static Vector2 touchDelta;
    public static Vector3 gesturePosition;

    public float holdTime = 0.5f;
    public float swipeDistance = 50f;
    public float tapInterval = 0.3f;

    private float pressTime;
    private float lastTapTime;

    void Update()
    {
        float now = Time.realtimeSinceStartup;

        if (gestureState == GestureState.Completed || gestureState == GestureState.SwipeCompleted)
            gestureState = GestureState.None;

        if (tapCount > 0 && now - lastTapTime > tapInterval)
            tapCount = 0;

        if (Input.GetMouseButtonDown(0))
        {
            gesturePosition = Input.mousePosition;
            pressTime = now;
            lastTapTime = now;
            tapCount++;
            gestureState = GestureState.Tapping;
        }
        else if (Input.GetMouseButton(0))
        {
            Vector2 moved = Input.mousePosition - gesturePosition;
            if (moved.magnitude > swipeDistance)
                gestureState = GestureState.Swiping;
            else if (gestureState == GestureState.Tapping && now - pressTime > holdTime)
                gestureState = GestureState.Holding;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (gestureState == GestureState.Swiping)
            {
                touchDelta = Input.mousePosition - gesturePosition;
                gestureState = GestureState.SwipeCompleted;
            }
            else
            {
                gestureState = GestureState.Completed;
            }
        }
    }

    public static bool OnTouchOver(GameObject obj, float distance)
    {
        return WithinDistance(gesturePosition, obj, distance);
    }

    public static bool OnCursorDown(GameObject obj, float distance)
    {
        return Input.GetMouseButtonDown(0) && WithinDistance(Input.mousePosition, obj, distance);
    }

    public static bool OnTouchDown(GameObject obj, float distance)
    {
        if (Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Began)
            return false;
        return WithinDistance(Input.GetTouch(0).position, obj, distance);
    }

    static bool WithinDistance(Vector3 screenPoint, GameObject obj, float distance)
    {
        Vector3 objectPoint = Camera.main.WorldToScreenPoint(obj.transform.position);
        Vector2 between = screenPoint - objectPoint;
        return between.magnitude < distance;
    }
}
