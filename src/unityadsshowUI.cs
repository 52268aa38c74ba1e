using UnityEngine;
/// <summary>
/// 间隔show看广告
/// </summary>
public class unityadsshowUI : MonoBehaviour {

	public Transform[] obj;
	// Use this for initialization
	void Awake () {
	}
	void Start () {
		// Calls UIshow at once and then every 10 seconds for the life of the object.
		InvokeRepeating("UIshow",0.0f,10.0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Button_ShowAds()
	{
	}
	public void repair()
	{
	}
	public void UIshow()
	{
	}
}
