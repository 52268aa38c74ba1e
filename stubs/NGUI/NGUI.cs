// Stand-in for the NGUI widget plug-in: the widgets keep the state the game gives them; nothing is
// drawn. Own code written from what the game's scripts call; it is not NGUI.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector2 localSize;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class TweenScale : MonoBehaviour
{
	public float duration = 0.3f;
	public float tweenFactor;

	public void Play()
	{
		enabled = true;
	}

	public void ResetToBeginning()
	{
		tweenFactor = 0f;
	}

	void Update()
	{
		tweenFactor = Mathf.Clamp(tweenFactor + Time.deltaTime / duration, 0f, 1f);
		if (tweenFactor >= 1f) enabled = false;
	}
}
