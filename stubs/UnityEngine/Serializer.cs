// Stands in for Unity's serializer defaults: when a component is added, its public and [SerializeField]
// fields of array, List<T>, string and [Serializable] class type that are null get an empty or new value.
// UnityEngine.Object references stay null; scene data is not invented.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	internal static class Serializer
	{
		internal static void FillDefaults(object target) { Fill(target, 0); }

		static void Fill(object target, int depth)
		{
			if (depth > 6) return;
			for (Type t = target.GetType(); t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.GetValue(target) != null) continue;
					object v = NewValue(f.FieldType, depth);
					if (v != null) f.SetValue(target, v);
				}
		}

		static object NewValue(Type type, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
				return Activator.CreateInstance(type);
			if (type.IsClass && !type.IsAbstract && type.IsSerializable && !typeof(Object).IsAssignableFrom(type)
				&& !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly && type.GetConstructor(Type.EmptyTypes) != null)
			{
				object v = Activator.CreateInstance(type);
				Fill(v, depth + 1);
				return v;
			}
			return null;
		}
	}
}
