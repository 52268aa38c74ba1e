using UnityEngine;
public class texiao : MonoBehaviour {
	//用于帧动画的计数器
	public int index;
	/// <summary>
	/// 帧速率
	/// </summary>
	float frameRate;
	//时间计数器
	float myTime;
	//时间索引 用于将时间转换成动画播放间隔
	int Myindex;
	/// <summary>
	/// 帧数
	/// </summary>
	public int frameNumber = 5;
	//动画根据时间变化的速度
	public float speed = 1;
	void Start () {
		//将整个质素分成帧数份 第index份 每帧偏移frameRate
		frameRate = 1f/frameNumber;
	}
	
	void Update () {
		//累加时间
		myTime+=speed*Time.deltaTime;
		//将时间转换成整形（用作索引转换）
		Myindex = (int)(myTime*frameNumber);
		// Example: speed 1, frameNumber 5 and 0.45 s elapsed give Myindex 2, so the third frame,
		// offset 0.4.
		index =  Myindex%frameNumber;//求模数是一直处于帧数范围内 用%求除得来的余数
		//应用TEXTURE偏移的方式改变主材质
		GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (frameRate, 1.0f);
		GetComponent<Renderer> ().material.mainTextureOffset = new Vector2 (index * frameRate, 0.0f);

	}
}
