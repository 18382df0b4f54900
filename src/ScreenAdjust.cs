/*
 * Gives the current screen size in pixels as a Vector2.
 */
using UnityEngine;

public static class ScreenAdjust
{
    public static Vector2 ScreenSize { get { return new Vector2(Screen.width, Screen.height); } }
}
