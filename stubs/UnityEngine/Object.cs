// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, Transform, BoxCollider and the attributes the scripts use). Only what the game's
// scripts and the host call; lifecycle and the frame loop live in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Destruction happens at once: the object, its children and its components leave the scene
		/// before this returns. Unity defers destruction until after the current frame's update.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj) obj.DestroyNow();
		}

		internal virtual void DestroyNow() { destroyed = true; }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.HierarchyChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.Attach(this);
			components.Add(c);
			if (!Engine.loading && activeInHierarchy) Engine.Enable(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
		/// for an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal override void DestroyNow()
		{
			if (activeInHierarchy) Engine.HierarchyChanged(this, false);
			foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
			transform.parent?.children.Remove(transform);
			foreach (var c in components) c.destroyed = true;
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		private GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal bool awoken, started;

		internal void Attach(GameObject go) { owner = go; }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

		internal override void DestroyNow()
		{
			// Only OnDisable is sent here. Unity also calls OnDestroy on a destroyed component
			// that had awoken.
			if (awoken && owner.activeInHierarchy) Engine.Call(this, "OnDisable");
			Engine.StopCoroutines(this);
			owner.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Behaviour { }

	public class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		/// <summary>
		/// This is stored apart from rotation, so setting one leaves the other unchanged. In Unity,
		/// both read and write the same orientation.
		/// </summary>
		public Vector3 eulerAngles { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		// World position is the parent's position plus the local one; rotation and scale are not drawn.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var world = position;
				bool was = gameObject.activeInHierarchy;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				if (was != gameObject.activeInHierarchy) Engine.HierarchyChanged(gameObject, !was);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void SetAsLastSibling() { parentTransform?.children.Remove(this); parentTransform?.children.Add(this); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
