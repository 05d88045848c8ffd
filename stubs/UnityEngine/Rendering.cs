// Stand-in for the Unity engine's rendering and IMGUI types: they hold the values the game sets
// and reads back, and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
	public enum LightType { Spot, Directional, Point, Area }
	public enum LightShadows { None, Hard, Soft }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Shader : Object
	{
		public bool isSupported = true;
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply() { }
		public void SetPixel(int x, int y, Color c) { }
		public Color GetPixel(int x, int y) { return Color.black; }
		/// <summary>A real PNG of the texture's size, all black: the stand-in renders nothing.</summary>
		public byte[] EncodeToPNG()
		{
			List<byte> raw = new List<byte>();
			for (int y = 0; y < height; y++) { raw.Add(0); for (int x = 0; x < width * 3; x++) raw.Add(0); }
			System.IO.MemoryStream z = new System.IO.MemoryStream();
			using (System.IO.Compression.ZLibStream s = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true))
				s.Write(raw.ToArray(), 0, raw.Count);
			List<byte> png = new List<byte> { 137, 80, 78, 71, 13, 10, 26, 10 };
			Chunk(png, "IHDR", new byte[] { (byte)(width >> 24), (byte)(width >> 16), (byte)(width >> 8), (byte)width, (byte)(height >> 24), (byte)(height >> 16), (byte)(height >> 8), (byte)height, 8, 2, 0, 0, 0 });
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Chunk(List<byte> png, string type, byte[] data)
		{
			byte[] head = System.Text.Encoding.ASCII.GetBytes(type);
			png.AddRange(new[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length });
			List<byte> body = new List<byte>(head); body.AddRange(data);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ crc >> 1 : crc >> 1;
			}
			crc ^= 0xFFFFFFFF;
			png.AddRange(body);
			png.AddRange(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc });
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int depth;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
		public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
		public static void ReleaseTemporary(RenderTexture t) { }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		public void SetColor(string name, Color c) { values[name] = c; }
		public Color GetColor(string name) { object v; return values.TryGetValue(name, out v) ? (Color)v : Color.white; }
		public void SetFloat(string name, float f) { values[name] = f; }
		public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0; }
		public void SetTexture(string name, Texture t) { values[name] = t; }
		public void SetTextureOffset(string name, Vector2 o) { values[name + "_ST"] = o; }
		public Vector2 GetTextureOffset(string name) { object v; return values.TryGetValue(name + "_ST", out v) ? (Vector2)v : Vector2.zero; }
	}

	public class Mesh : Object { public Vector3[] vertices = new Vector3[0]; }

	public class Renderer : Component
	{
		public bool enabled = true, castShadows, receiveShadows;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class LineRenderer : Renderer { }
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public class ParticleSystem : Component
	{
		public bool playOnAwake = true, loop = true, enableEmission = true;
		public float startSpeed, startSize = 1, startLifetime = 5, playbackSpeed = 1, emissionRate = 10;
		public Color startColor = Color.white;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Emit(int count) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth, aspect = 16f / 9f;
		public bool orthographic;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = Color.black;
		public RenderTexture targetTexture;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public void Render() { }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
	}

	public class Light : Behaviour
	{
		public LightType type = LightType.Directional;
		public Color color = Color.white;
		public float intensity = 1, range = 10, spotAngle = 30, shadowStrength = 1;
		public LightShadows shadows;
	}

	public class Flare : Object { }
	public class LensFlare : Behaviour { public float brightness = 1; public Color color = Color.white; }
	public class Skybox : Behaviour { public Material material; }
	public class Projector : Behaviour { public Material material; }
	public class TrailRenderer : Renderer { public float time = 1; }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.grey, ambientLight = Color.grey;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300;
		public static FogMode fogMode = FogMode.Linear;
		public static Material skybox;
	}

	public static class QualitySettings
	{
		public static float shadowDistance = 150;
		public static int vSyncCount, antiAliasing;
		public static void SetQualityLevel(int level) { }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { alignment = other.alignment; fontSize = other.fontSize; }
	}
	public class GUIStyleState { public Color textColor = Color.white; }
	public class GUIContent { public string text; public GUIContent(string text) { this.text = text; } }

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();
		/// <summary>The labels drawn in the last OnGUI pass, for the start's `show`.</summary>
		public static readonly System.Collections.Generic.List<string> labels = new System.Collections.Generic.List<string>();
		public static void Label(Rect r, string text) { labels.Add(text); }
		public static void Label(Rect r, string text, GUIStyle style) { labels.Add(text); }
		public static bool Button(Rect r, string text) { return false; }
		public static void Box(Rect r, string text) { }
	}
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(); }

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material((Shader)null);
		public Color color = Color.white;
		public int fontSize;
		public TextAnchor anchor;
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
	}

	public class Font : Object { }
}
