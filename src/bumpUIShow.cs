/*
 * Runs the bump combo counter and a short pile-up popup. hitCar flags a hit and starts the timer.
 * FixedUpdate consumes that flag, raises the combo, refills the countdown bar and reports the
 * count to achievements. If no hit comes within two seconds, the combo resets and the bump UI
 * hides. concatenateBump shows the pile-up popup, which FixedUpdate hides after one second.
 */
using UnityEngine;

public class bumpUIShow : MonoBehaviour
{
    public const int waithitTime = 2;
    public int continuousHit;
    public float hitTime;
    private bool isStartHit;
    private bool isTimeStart;

    public UISlider bar;
    public UILabel hitCount;
    public UISprite sz;

    public GameObject bumpUI;
    public GameObject pileupUI;
    public GameObject glassSuiUI;

    void Start()
    {
        _bumpUIShow = this;
        bar.value = 1f;
    }
    float pileuptime;
    bool ispileup;
    public static bumpUIShow _bumpUIShow;
    void FixedUpdate()
    {

        if (isTimeStart)
        {
            hitTime += Time.deltaTime;
            // The bar drains linearly over waithitTime; one second in, it reads 0.5.
            bar.value = 1f - Mathf.Lerp(0f, 1f, (hitTime / waithitTime));
            if (hitTime > waithitTime)
            {
                isTimeStart = false;
                bar.value = 1f;
                hitTime = 0f;
                continuousHit = 0;
                // The label reads 1 because the next combo's first hit also sets it to 1.
                hitCount.text = "1";
                if (bumpUI)
                {
                    bumpUI.GetComponentInChildren<TweenScale>().ResetToBeginning();
                }
                bumpUI.SetActive(false);
            }
            else if (isStartHit)
            {
                isStartHit = false;
                continuousHit++;
                hitCount.text = continuousHit.ToString();
                hitTime = 0f;
                bar.value = 1f;
                SwitchAchevement.achevement(49, continuousHit);
            }
            isStartHit = false;
        }
        if (ispileup)
        {
            pileuptime += Time.deltaTime;
            if(pileuptime >= 1f)
            {
                ispileup = false;
                pileupUI.GetComponentInChildren<TweenScale>().ResetToBeginning();
                pileupUI.SetActive(false);
            }
        }
    }
    public void concatenateBump()
    {
        pileuptime = 0f;
        ispileup = true;
        pileupUI.SetActive(true);
        pileupUI.GetComponentInChildren<TweenScale>().Play();

    }
    public void hitCar(int selfx)
    {

        // continuousHit still holds the previous count here, so the first hit scores +10 and the
        // third scores +30.
        UIHUD._UIHUD.AIshowAddScore(selfx, "+" + ((continuousHit + 1) * 10).ToString());
        isStartHit = true;
        isTimeStart = true;
        bumpUI.SetActive(true);
        // The tween plays only at the start of a combo, so later hits don't restart it.
        if (continuousHit == 0)
        {
            bumpUI.GetComponentInChildren<TweenScale>().Play();
        }
    }
    public static bumpUIShow getInstance()
    {
        return _bumpUIShow;
    }
}
