// Stand-in for the Unity engine's rendering and IMGUI types: they hold the values the game sets
// and reads back, and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3 }
	public enum TextAnchor { UpperLeft }

	public class Shader : Object { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// ReadPixels and Apply do nothing here, where Unity copies from the active render target
		/// and uploads to the GPU, so the texture never holds pixels.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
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
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public void SetFloat(string name, float f) { values[name] = f; }
		public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0; }
		public void SetTexture(string name, Texture t) { values[name] = t; }
	}

	public class Mesh : Object { }

	public class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
		/// <summary>
		/// sharedMaterial is the same object as material here. In Unity, reading material makes a
		/// per-renderer copy, so changes made through it don't reach other renderers sharing the
		/// asset.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}
	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleSystem : Component { }

	public class Camera : Behaviour
	{
		public Color backgroundColor = Color.black;
		public RenderTexture targetTexture;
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
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public static class RenderSettings
	{
		public static Color fogColor = Color.grey;
	}

	public static class QualitySettings
	{
		public static float shadowDistance = 150;
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
	}
	public class GUIStyleState { public Color textColor = Color.white; }

	public static class GUI
	{
		/// <summary>The labels drawn in the last OnGUI pass, for the start's `show`.</summary>
		public static readonly System.Collections.Generic.List<string> labels = new System.Collections.Generic.List<string>();
		public static void Label(Rect r, string text, GUIStyle style) { labels.Add(text); }
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class Sprite : Object { }
}
