/*
 * Shared enums and a callback delegate used across the game: swipe gestures, player states, and
 * path endpoint, orientation and wrap modes.
 */
using UnityEngine;

public enum Gesture
{ 
    none,
    up,
    down,
    left,
    right,
    click,
}

public delegate void OnEndCallback();

public enum PlayerState
{
    initing,
    normal,
    idle, 
    dead,
    pause,
}

public enum eEndPointsMode
{
    AUTO,
    AUTOCLOSED,
    EXPLICIT,
}

public enum eOrientationMode
{
    NODE,
    TANGENT,
}

public enum eWrapMode
{
    ONCE,
    LOOP,
}
