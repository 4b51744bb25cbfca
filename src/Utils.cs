/*
 * Scales positions laid out for an 800 by 480 reference screen to the current screen size; getX
 * and percX return the same value, as do getY and percY.
 */
using UnityEngine;

public class Utils
{

    public static float getX(float valX)
    {
        // For example, valX 400 is 50 percent of 800, so on a 1600-pixel-wide screen it returns
        // 800.
        float percentage = valX / 800 * 100;
        return ((percentage / 100) * Screen.width);
    }

    public static float getY(float valY)
    {
        float percentage = valY / 480 * 100;
        return ((percentage / 100) * Screen.height);
    }

    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }


    public static float percX(float valX)
    {
        float percentage = valX / 800 * 100;
        return ((percentage / 100) * Screen.width);
    }

    public static float percY(float valY)
    {
        float percentage = valY / 480 * 100;
        return ((percentage / 100) * Screen.height);
    }





};
