/*
 * Starts the Umeng analytics session with an app key and channel, turns on its logging, and draws
 * two buttons that report a level's start and finish.
 */
using UnityEngine;
using Umeng;

public class Example : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
		Analytics.StartWithAppKeyAndChannelId("app key","App Store");
		Analytics.SetLogEnabled(true); 
    }
    void OnGUI()
    {
        if (GUI.Button(new Rect(150, 100, 500, 100), "StartLevel"))
        {
            GA.StartLevel("your level name");
        }
        if (GUI.Button(new Rect(150, 300, 500, 100), "FinishLevel"))
        {
            GA.FinishLevel("your level name");
        }
    }
}
