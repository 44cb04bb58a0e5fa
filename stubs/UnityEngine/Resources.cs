// Stands in for Unity's Resources folder: a TextAsset from Resources/<path>.xml|.txt|.json|.bytes
// beside the running assembly; art (Sprite, Texture2D, AudioClip, Material, Font) is a blank placeholder
// of the asked type named after the path; a prefab is what the scene builders registered under that path.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset() : this(new byte[0]) { }
		internal TextAsset(byte[] data) { this.data = data; }
		public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly string[] textExtensions = { ".xml", ".txt", ".json", ".bytes" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			Object registered;
			if (StandIn.Player.prefabs.TryGetValue(path, out registered))
				return type.IsInstanceOfType(registered) ? registered : null;
			if (type == typeof(Object) || type == typeof(TextAsset))
				foreach (string ext in textExtensions)
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
				}
			if (type == typeof(Object) || type == typeof(TextAsset) || type == typeof(GameObject) || type.IsAbstract) return null;
			// Art is not here: a blank placeholder of the asked type.
			var art = (Object)Activator.CreateInstance(type, true);
			art.name = Path.GetFileName(path);
			return art;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
	}
}
