/*
 * Names the hint animations; the tutorial scripts set Hold and Swipe.
 */
using UnityEngine;

public enum AnimationType {Tap, Swipe, Hold, Point};
