// Stands in for the Firebase Realtime Database's DatabaseReference: a node of the in-memory tree.
// Value (stand-in only) reads back what was written: the stored value, or for a node with children a
// Dictionary<string, object> of theirs, as a snapshot's Value gives it.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Database
{
	public class DatabaseReference
	{
		static int pushed;
		readonly Dictionary<string, DatabaseReference> children = new Dictionary<string, DatabaseReference>();
		object value;

		internal DatabaseReference(string key)
		{
			Key = key;
		}

		public string Key { get; }

		public DatabaseReference Child(string pathString)
		{
			DatabaseReference child;
			if (!children.TryGetValue(pathString, out child))
			{
				child = new DatabaseReference(pathString);
				children[pathString] = child;
			}
			return child;
		}

		// A new child under a unique key that sorts after the earlier ones.
		public DatabaseReference Push()
		{
			pushed++;
			return Child("-" + pushed.ToString("D8"));
		}

		public Task SetValueAsync(object value)
		{
			children.Clear();
			this.value = value;
			return Task.CompletedTask;
		}

		public object Value
		{
			get
			{
				if (value != null)
				{
					return value;
				}
				Dictionary<string, object> values = new Dictionary<string, object>();
				foreach (KeyValuePair<string, DatabaseReference> child in children)
				{
					object v = child.Value.Value;
					if (v != null)
					{
						values[child.Key] = v;
					}
				}
				return values.Count > 0 ? values : null;
			}
		}
	}
}
