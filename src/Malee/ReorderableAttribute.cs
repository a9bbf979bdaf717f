/*
 * Unity property attribute that carries add, remove and drag switches plus an optional header
 * property name; both shorter constructors turn all three switches on.
 */
namespace Malee
{
	using UnityEngine;

	public class ReorderableAttribute : PropertyAttribute
	{
		public bool add, remove, draggable;

		public string headerNameProperty;

		public ReorderableAttribute() : this(null) { }

		public ReorderableAttribute(string headerNameProperty) : this(true, true, true, headerNameProperty) { }

		public ReorderableAttribute(bool add, bool remove, bool draggable, string headerNameProperty = null)
		{
			this.add = add;
			this.remove = remove;
			this.draggable = draggable;
			this.headerNameProperty = headerNameProperty;
		}
	}
}
