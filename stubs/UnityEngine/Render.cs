// Stand-in for the Unity engine (UnityEngine.dll): the render, animation, sound and Android side.
// Nothing is drawn or heard; each part keeps what it is given. Own code, it is not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class RenderTexture : Texture
	{
		public int width, height, depth;
		public bool isPowerOfTwo, isCubemap, useMipMap;
		public bool created { get; private set; }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
		public bool Create() { return created = true; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Vector2 mainTextureScale, mainTextureOffset;
		public void SetTexture(string propertyName, Texture value) { properties[propertyName] = value; }
		public Texture GetTexture(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? (Texture)v : null; }
		public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; return properties.TryGetValue(propertyName, out v) ? (float)v : 0f; }
	}

	public class Renderer : Component
	{
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public static class Shader
	{
		internal static readonly Dictionary<string, float> globals = new Dictionary<string, float>();
		public static void SetGlobalFloat(string propertyName, float value) { globals[propertyName] = value; }
		public static float GetGlobalFloat(string propertyName) { float v; return globals.TryGetValue(propertyName, out v) ? v : 0f; }
	}

	public class Camera : Behaviour
	{
		// Host side, not Unity's API: how many cube-map renders were asked for.
		public int cubemapRenders;

		public bool RenderToCubemap(RenderTexture cubemap)
		{
			cubemapRenders++;
			return cubemap.isCubemap;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { flags[name] = value; }
		public bool GetBool(string name) { bool v; return flags.TryGetValue(name, out v) && v; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		// Host side, not Unity's API: how often Play was called.
		public int timesPlayed;

		public void Play()
		{
			isPlaying = true;
			timesPlayed++;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	// The phone's Java side: each call is recorded as "class.field.method".
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string>();
		internal string path;
		public AndroidJavaObject(string path) { this.path = path; }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject { return (T)new AndroidJavaObject(path + "." + fieldName); }
		public void Call(string methodName, params object[] args) { calls.Add(path + "." + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
