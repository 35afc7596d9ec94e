/*
 * Scales coordinates from an 800 by 480 reference layout to the current screen; getX and percX
 * return the same result, as do getY and percY.
 */
using UnityEngine;

public class Utils
{
    public Utils()
    {
    }

    public static float getX(float valX)
    {
        // For example, 400 maps to 50 percent, which is 960 pixels on a 1920-wide screen.
        float percX = (valX / 800) * 100;
        return ((percX / 100) * Screen.width);
    }

    public static float getY(float valY)
    {
        float percY = (valY / 480) * 100;
        return ((percY / 100) * Screen.height);
    }

    public bool isBackKeyPressed()
    {
        return (Input.GetKeyDown(KeyCode.Escape));
    }

    public static float percX(float valX)
    {
        float percX = ((valX / 800) * 100);
        return ((percX / 100) * Screen.width);
    }
    public static float percY(float valY)
    {
        float percY = ((valY / 480) * 100);
        return ((percY / 100) * Screen.height);
    }

}
