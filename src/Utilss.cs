/*
 * Scales coordinates from an 800 by 480 reference layout to the current screen; for example,
 * getX(400) gives half of Screen.width.
 */
using UnityEngine;

public class Utilss
{

    public static float getX(float valX)
    {
        float tempF = valX / 800f * 100f;
        return (tempF / 100 * Screen.width);
    }

    public static float getY(float valY)
    {
        float tempF = valY / 480f * 100f;
        return (tempF / 100 * Screen.height);

    }
    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }

}
