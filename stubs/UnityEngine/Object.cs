// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and their life.
// A destroyed object compares equal to null and converts to false, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool mbDestroyed;
		string mName = "";
		public virtual string name { get => mName; set => mName = value; }

		internal static bool IsNull(Object o) => o is null || o.mbDestroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Only a GameObject can be cloned here: any other Object, a Component included, fails the
		/// cast with InvalidCastException, unlike Unity, which clones a component's object and
		/// returns the copy's component.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Clone((GameObject)(Object)original);
		/// <summary>
		/// Anything but a GameObject reaches Host.Destroy as null here, unlike Unity, where
		/// destroying a component removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj as GameObject, t);
	}

	public sealed class GameObject : Object
	{
		internal List<Component> mComponents = new List<Component>();
		internal bool mbActive = true;
		internal bool mbPrefab;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			mComponents.Add(transform);
			Host.sObjects.Add(this);
		}
		public GameObject() : this("New Game Object") { }

		public bool activeSelf => mbActive;
		public bool activeInHierarchy => mbActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Deactivating only clears the flag here, unlike Unity, which calls OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			mbActive = value;
			if (value) Host.Enter(this);
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			mComponents.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach(type);
			if (c is MonoBehaviour mb && Host.IsLive(this)) Host.Awake(mb);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public T GetComponent<T>()
		{
			foreach (Component c in mComponents)
				if (c is T t && !c.mbDestroyed) return t;
			return default;
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in Host.sObjects)
			{
				if (go.name != path[^1] || !Host.IsLive(go)) continue;
				Transform t = go.transform;
				int i = path.Length - 2;
				for (; i >= 0 && t.parent != null && t.parent.name == path[i]; i--) t = t.parent;
				if (i < 0) return go;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Host.sObjects)
				if (go.tag == tag && Host.IsLive(go)) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mbAwoken, mbStarted;

		public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, time);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { mOwner = this };
			c.mStack.Push(routine);
			Host.Resume(c);
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour mOwner;
		internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal string mMethod;
		internal double mDue;
		internal int mFrame;
	}

	public class WaitForSeconds
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => mParent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				mParent?.mChildren.Remove(this);
				mParent = value;
				mParent?.mChildren.Add(this);
				position = p;
				rotation = r;
				Host.Enter(gameObject);
			}
		}

		public Transform root => mParent == null ? this : mParent.root;
		public IEnumerator GetEnumerator() => mChildren.ToArray().GetEnumerator();
		public Vector3 lossyScale => mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale);

		public Vector3 position
		{
			get => mParent == null ? localPosition : mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, localPosition);
			set
			{
				if (mParent == null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(mParent.rotation) * (value - mParent.position), s = mParent.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => mParent == null ? localRotation : mParent.rotation * localRotation;
			set => localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
	}
}
