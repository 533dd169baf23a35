using UnityEngine;

//All the gestures possible in the game
public enum GestureState {None, Swiping, Tapping, Holding, Completed, SwipeCompleted, DoubleTapCompleted}
