/*
 * Tracks timed power-ups (magnet, fog light and shield) and spawns coin groups and magnets along
 * the track. Awake stores the instance in a static field, and the spawn code reads its prefabs
 * through that field. Each power-up event method adds Time.deltaTime to its own elapsed counter,
 * so elapsed time counts seconds only when the method is called once per frame while the power-up
 * is active. The reset methods and Reset zero these timers and clear the shared static flags.
 */
using System;
using UnityEngine;

public class JoyEvent : MonoBehaviour
{
    private delegate void Allgold(GameObject go);

    /// <summary>
    /// Set in Awake to the most recently woken instance; InstGold and InstManget read their prefabs
    /// through it rather than through this.
    /// </summary>
    public static JoyEvent m_joyevent = null;

    /// <summary>
    /// InstGold picks indexes 0 to 4, so all five slots must be assigned.
    /// </summary>
    public Transform[] goldsarr = new Transform[5];

    public Transform _Magnet;

    private Allgold Alldelegate;

    private static Transform mytransform;

    public static bool isadd = false;

    public static bool UseSheild = false;

    public static bool UseFogLight = false;

    public float timeforMagnet = 0f;

    private float timeforfoglight = 0f;

    private float timeforSheild = 0f;

    private void Awake()
    {
        JoyEvent.m_joyevent = this;
    }

    /// <summary>
    /// Only advances the magnet's elapsed time; nothing here ends the effect, so it keeps growing
    /// until resetMagnet or Reset zeroes it.
    /// </summary>
    public void GetMagnet(float Duration, bool isStart)
    {
        if (isStart)
        {
            this.timeforMagnet += Time.deltaTime;
        }
    }

    public void resetMagnet()
    {
        JoyEvent.isadd = false;
        this.timeforMagnet = 0f;
    }

    /// <summary>
    /// Remaining magnet time: a duration of 8 with 3 seconds elapsed gives 5.
    /// </summary>
    public float GetMagnet_time(float duration)
    {
        return duration - this.timeforMagnet;
    }

    public void Recordgold()
    {
        UIHUD._UIHUD.refreshCoins(1);
    }

    public void FogLightEvent(float Duration, bool isstart)
    {
        if (isstart)
        {
            UIHUD._UIHUD.showFog();
            this.timeforfoglight += Time.deltaTime;
            // Once elapsed time reaches Duration, the fog is cleared and resetFoglight zeroes the
            // timer and drops UseFogLight; at 60 fps a Duration of 10 ends after about 600 calls.
            if (this.timeforfoglight >= Duration)
            {
                UIHUD._UIHUD.clearFog();
                this.resetFoglight();
            }
        }
    }

    public void resetFoglight()
    {
        UIHUD._UIHUD.clearFog();
        this.timeforfoglight = 0f;
        JoyEvent.UseFogLight = false;
    }

    public void SheildEvent(float Duration, bool isStart)
    {
        if (isStart)
        {
            this.timeforSheild += Time.deltaTime;
            // The shield object is enabled again on every active call, then turned off and its
            // flag dropped once elapsed time reaches Duration.
            UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._sheild.SetActive(true);
            if (this.timeforSheild >= Duration)
            {
                UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._sheild.SetActive(false);
                this.timeforSheild = 0f;
                JoyEvent.UseSheild = false;
            }
        }
    }

    public void resetSheild()
    {
        this.timeforSheild = 0f;
        JoyEvent.UseSheild = false;
    }

    public float Get_ShieldTime(float Duration)
    {
        return Duration - this.timeforSheild;
    }

    public void Reset()
    {
        JoyEvent.isadd = false;
        JoyEvent.UseFogLight = false;
        JoyEvent.UseSheild = false;
        this.timeforfoglight = 0f;
        this.timeforMagnet = 0f;
        this.timeforSheild = 0f;
        // Unlike resetSheild, this also hides the car's shield object.
        UIEvent.m_UIevent._TargetCar.GetComponent<CarControl>()._sheild.SetActive(false);
    }

    public Transform Setmytransform()
    {
        JoyEvent.mytransform = GameObject.FindWithTag("Player").GetComponent<Transform>();
        return JoyEvent.mytransform;
    }

    public void Clearmytransform()
    {
        JoyEvent.mytransform = null;
    }

    public void InstantiateGoldAndManget(int value)
    {
        this.InstGold(value);
        this.InstManget(value);
    }

    public void DestroyAnything()
    {
        // Removes spawned coin groups (tag goldroot) and magnets (tag citie), then hides the
        // magnet and fog HUD elements.
        GameObject[] goldRoots = GameObject.FindGameObjectsWithTag("goldroot");
        int i = 0;
        while (i < goldRoots.Length)
        {
            UnityEngine.Object.Destroy(goldRoots[i]);
            i++;
        }
        GameObject[] magnets = GameObject.FindGameObjectsWithTag("citie");
        int j = 0;
        while (j < magnets.Length)
        {
            UnityEngine.Object.Destroy(magnets[j]);
            j++;
        }
        UIHUD._UIHUD.hideMagNet();
        UIHUD._UIHUD.clearFog();
    }

    private void InstGold(int value)
    {
        // The integer Random.Range excludes its upper bound, so this picks any of the five slots.
        int index = UnityEngine.Random.Range(0, 5);
        int index2 = UnityEngine.Random.Range(0, 5);
        if (value == 1)
        {
            UnityEngine.Object.Instantiate(JoyEvent.m_joyevent.goldsarr[index], new Vector3(0f, 0.8f, 1150f), Quaternion.identity);
            UnityEngine.Object.Instantiate(JoyEvent.m_joyevent.goldsarr[index2], new Vector3(0f, 0.8f, 1350f), Quaternion.identity);
        }
        else
        {
            // Each segment after the first moves both coin groups 2500 units further along z, so
            // value 2 places them at 3650 and 3850.
            UnityEngine.Object.Instantiate(JoyEvent.m_joyevent.goldsarr[index], new Vector3(0f, 0.8f, 1150 + 2500 * (value - 1)), Quaternion.identity);
            UnityEngine.Object.Instantiate(JoyEvent.m_joyevent.goldsarr[index2], new Vector3(0f, 0.8f, 1350 + 2500 * (value - 1)), Quaternion.identity);
        }
    }

    private void InstManget(int value)
    {
        // Range(0, 99) yields 0 to 98, so a magnet spawns unless the roll is 0 (98 times in 99),
        // and x falls between -4 and 3.
        int roll = UnityEngine.Random.Range(0, 99);
        int x = UnityEngine.Random.Range(-4, 4);
        if (roll > 0)
        {
            if (value == 1)
            {
                UnityEngine.Object.Instantiate(JoyEvent.m_joyevent._Magnet, new Vector3(x, 2.4f, 1020f), Quaternion.identity);
            }
            else
            {
                // The magnet sits 130 units before the segment's first coin group, for example at
                // 3520 when value is 2.
                UnityEngine.Object.Instantiate(JoyEvent.m_joyevent._Magnet, new Vector3(x, 2.4f, 1020 + 2500 * (value - 1)), Quaternion.identity);
            }
        }
    }
}
