// Stands in for Unity's rendering types: renderers, materials, textures, sprites, fonts and TextMesh hold
// what the game sets so it can be read back; nothing is drawn. A texture's pixels are blank, so
// EncodeToPNG and ScreenCapture write a real PNG of a blank (transparent) image of the right size.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared;
		bool instanced;

		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

		// As in Unity, the first read of material gives this renderer its own copy of the shared one.
		public Material material
		{
			get
			{
				if (!instanced) { shared = shared == null ? new Material() : new Material(shared); instanced = true; }
				return shared;
			}
			set { shared = value; instanced = true; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		List<float> weights = new List<float>();

		public float GetBlendShapeWeight(int index) { return index < weights.Count ? weights[index] : 0f; }

		public void SetBlendShapeWeight(int index, float value)
		{
			while (weights.Count <= index) weights.Add(0f);
			weights[index] = value;
		}
	}

	public sealed class Mesh : Object
	{
		public Mesh() { }
	}

	public sealed class MeshFilter : Component
	{
		Mesh mesh0;

		/// <summary>
		/// Unity gives a filter its own copy of the shared mesh on the first read of mesh, but this
		/// stub returns the stored mesh, or a new empty one.
		/// </summary>
		public Mesh mesh { get { return mesh0 ?? (mesh0 = new Mesh()); } set { mesh0 = value; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Color color = Color.white;

		internal Material() { }

		public Material(Material source)
		{
			name = source.name;
			// Only the name, color and textures are copied here, while Unity's copy constructor
			// also takes the shader and every other property of the source.
			color = source.color;
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }

	public sealed class Texture2D : Texture
	{
		internal Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// The format and mipChain arguments are ignored here, while Unity uses them for the
		/// texture's pixel format and mipmaps.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

		// Reads the image's size from a PNG or JPEG header, as the pixels are not kept.
		public bool LoadImage(byte[] data)
		{
			if (data.Length > 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = Int32(data, 16); height = Int32(data, 20);
				return true;
			}
			for (int i = 2; data.Length > 3 && data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length && data[i] == 0xFF; i += 2 + (data[i + 2] << 8 | data[i + 3]))
			{
				int m = data[i + 1];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					height = data[i + 5] << 8 | data[i + 6]; width = data[i + 7] << 8 | data[i + 8];
					return true;
				}
			}
			width = height = 8;
			return false;
		}

		public byte[] EncodeToPNG() { return BlankPng(width, height); }

		static int Int32(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }

		internal static byte[] BlankPng(int width, int height)
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				var row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream();
			BigEndian(header, (uint)width); BigEndian(header, (uint)height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(Stream s, uint v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }

		static void Chunk(Stream s, string type, byte[] data)
		{
			BigEndian(s, (uint)data.Length);
			var body = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			data.CopyTo(body, 4);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
			}
			BigEndian(s, ~crc);
		}
	}

	public sealed class Sprite : Object
	{
		internal Sprite() : this(new Texture2D(), new Rect(0f, 0f, 2f, 2f)) { }
		Sprite(Texture2D texture, Rect rect) { this.texture = texture; this.rect = rect; }

		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		/// <summary>
		/// The pivot is ignored here, while Unity keeps it as the sprite's pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(texture, rect); }
	}

	public sealed class Font : Object
	{
		public Font() { }

		public Material material { get; set; }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public static class ScreenCapture
	{
		// On the phone the file name is taken under the app's data folder, as is a relative one elsewhere.
		public static void CaptureScreenshot(string filename) { CaptureScreenshot(filename, 1); }

		public static void CaptureScreenshot(string filename, int superSize)
		{
			bool phone = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
			string path = phone || !Path.IsPathRooted(filename) ? Application.persistentDataPath + "/" + filename.TrimStart('/') : filename;
			int size = superSize < 1 ? 1 : superSize;
			byte[] png = Texture2D.BlankPng(Screen.width * size, Screen.height * size);
			StandIn.Player.endOfFrame.Add(() => File.WriteAllBytes(path, png));
		}
	}
}
