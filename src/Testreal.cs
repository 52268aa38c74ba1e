using UnityEngine;

public class Testreal : MonoBehaviour {
	public Camera _renderCamera;
	public RenderTexture rtex;
	public Material[] _forrendermat;
	public int _texsize = 128;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The cubemap is made once and shared by all listed materials through their _Cube
		// property.
		if(!rtex)
		{
			rtex = new RenderTexture(_texsize , _texsize , 16);
			// HideAndDontSave keeps it out of the scene and from being unloaded, so it lives until
			// destroyed by hand in OnDestroy.
			rtex.hideFlags = HideFlags.HideAndDontSave;
			rtex.isPowerOfTwo = true;
			rtex.isCubemap = true;
			rtex.useMipMap = false;
			rtex.Create();
			foreach (var s in _forrendermat)
			{
				s.SetTexture("_Cube" , rtex);
			}
		}
		// Rerenders all six faces every frame.
		_renderCamera.RenderToCubemap(rtex);
	}

	void OnDestroy () {
		Destroy(rtex);
	}
}
