/*
 * Serializable array wrapper that a concrete subclass closes over a type, so Unity can store it;
 * Add and Remove swap in a new backing array that is one element longer or shorter.
 */
namespace Malee
{
	using UnityEngine;

	[System.Serializable]
	public abstract class ReorderableArray<T>
	{
		[SerializeField]
		private int id;

		[SerializeField]
		private T[] array = new T[0];

		public ReorderableArray() : this(0) { }

		public ReorderableArray(int length)
		{
			array = new T[length];
		}

		public T this[int index]
		{
			get { return array[index]; }
			set { array[index] = value; }
		}

		public int Length
		{
			get { return array.Length; }
		}

		/// <summary>
		/// Returns the live backing array, which no longer matches the list after the next Add or
		/// Remove replaces it.
		/// </summary>
		public T[] Array
		{
			get { return array; }
		}

		public void Add(T value)
		{
			System.Array.Resize(ref array, array.Length + 1);
			array[array.Length - 1] = value;
		}

		public void Remove(T value)
		{
			// Only the first match is removed, and a value that is not found leaves the array
			// unchanged.
			int index = System.Array.IndexOf(array, value);

			if (index >= 0)
			{
				int length = array.Length;
				T[] newArray = new T[length - 1];

				System.Array.Copy(array, newArray, index);
				// Copies the elements before the index, then shifts the rest down by one; for
				// length 5 and index 1 it copies 1 element, then 3.
				System.Array.Copy(array, index + 1, newArray, index, length - (index + 1));

				array = newArray;
			}
		}
	}
}
