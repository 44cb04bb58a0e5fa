/*
 * Provides an attribute that carries add, remove and drag flags plus a header property name. It
 * also provides a serializable base class that wraps a plain array behind an indexer, with Length,
 * Array, Add and Remove.
 */
using UnityEngine;
using System;
namespace Malee {
	public class ReorderableAttribute : PropertyAttribute {

		public bool add;
		public bool remove;
		public bool draggable;

		public string headerNameProperty; // nameless if empty

		/// <summary>
		/// With no arguments, add, remove and draggable are all true and headerNameProperty is
		/// null.
		/// </summary>
		public ReorderableAttribute() : this(null) {}

		public ReorderableAttribute(string headerNameProperty)
			: this(true, true, true, headerNameProperty) { }
		
		public ReorderableAttribute(bool add, bool remove, bool draggable, string headerNameProperty = null) {

			this.add = add;
			this.remove = remove;
			this.draggable = draggable;
			this.headerNameProperty = headerNameProperty;
		}
	}




	[Serializable]
	public abstract class ReorderableArray<T> {
		[SerializeField]
		private int id;
		
		[SerializeField]
		private T[] array = new T[0];
		
		public ReorderableArray() : this(0) {}
		public ReorderableArray(int length) {
			array = new T[length];
		}
		
		public T this[int index] {
			get { 
				return array[index];
			}
			set {
				array[index] = value;
			}
		}

		public int Length {
			get { 
				return array.Length;
			}
		}

		public T[] Array {
			get {
				return array;
			}
		}

		// Primitive array methods -- easier than getting the array property every time
		public void Add(T value) {
			// Each Add allocates a new array one longer and copies every element, so a single Add
			// costs time linear in the length.
			System.Array.Resize(ref array, array.Length + 1);
			array[array.Length - 1] = value;
		}

		/// <summary>
		/// Removes only the first element equal to value and does nothing if there is none.
		/// </summary>
		public void Remove(T value) {
			int index = System.Array.IndexOf(array, value);
			if (index >= 0) {
				int length = array.Length;
				var arr = new T[length - 1];
				System.Array.Copy(array, arr, index);
				// For example, with length 5 and index 2, the first copy moves elements 0 and 1,
				// and this copy moves elements 3 and 4 into slots 2 and 3.
				System.Array.Copy(array, index + 1, arr, index, length - (index + 1));
				array = arr;
			}
		}
	}
}
