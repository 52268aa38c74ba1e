/*
 * Holds Android gravity-style flag constants and static hooks; only showExit does any work,
 * calling showExit on the current Unity player activity.
 */
using UnityEngine;

public class UseAndroidMethod : MonoBehaviour {
    public const int TOP = 0x30;
    public const int BOTTOM = 0x50;
    public const int LEFT = 0x03;
    public const int CENTER_VERTICAL = 0x10;
    public const int RIGHT = 0x05;
    public const int FILL_VERTICAL = 0x70;
    public const int CENTER_HORIZONTAL = 0x01;

    public static UseAndroidMethod myuse;

    public static void DisplayInterstitial()
    {
    }

    public static void showExit()
    {
        // The platform check keeps the Java bridge calls from running in the editor or on other
        // platforms.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showExit");
        }
    }

}
