// Stand-in for the Unity engine (not the real UnityEngine): objects, game objects, components and
// transforms, with only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal string mName = "";
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.mDestroyed;
			bool bNull = (object)b == null || b.mDestroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return (o == null || o is Object) && this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here: any other Object makes go null, and the next
			// line throws. Unity also copies a Component together with its GameObject and returns
			// the copied component.
			GameObject go = original as GameObject;
			return Engine.Clone(go, go.transform.localPosition, go.transform.localRotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position, rotation);
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.mKeep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mKeep;
		internal readonly bool mIsAsset;
		/// <summary>
		/// A plain field here, so any string is accepted, unlike Unity, whose tag setter throws for
		/// a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") {}
		public GameObject(string name)
		{
			mName = name;
			mIsAsset = Engine.sBuildingAsset;
			transform = new Transform();
			transform.mGameObject = this;
			mComponents.Add(transform);
			if (!mIsAsset) Engine.sObjects.Add(this);
		}

		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy { get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			mActiveSelf = value;
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.mGameObject = this;
			mComponents.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mIsAsset) {
				Engine.sBehaviours.Add(mb);
				if (!Engine.sDeferAwake && activeInHierarchy) Engine.Awake(mb);
			}
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents)
				if (type.IsInstanceOfType(c) && !c.mDestroyed) return c;
			return null;
		}

		public Component[] GetComponents(Type type) { return mComponents.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in mComponents.ToArray())
				if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, methodName, value);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>The earliest made active object of that name ("a/b" walks down from a).</summary>
		public static GameObject Find(string name)
		{
			GameObject go = Engine.Lookup(name);
			return go != null && go.activeInHierarchy ? go : null;
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public AudioSource audio { get { return mGameObject.audio; } }
		public Camera camera { get { return mGameObject.camera; } }
		public Animation animation { get { return mGameObject.animation; } }

		internal Component CloneComponent() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain auto-property here, so changing it calls no OnEnable or OnDisable, as Unity does
		/// for a MonoBehaviour.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent
		{
			get { return mParent; }
			set {
				// The world position and rotation stay, as in the engine.
				Vector3 p = position;
				Quaternion r = rotation;
				if (mParent != null) mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null) value.mChildren.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Transform root { get { return mParent == null ? this : mParent.root; } }

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.rotation * localPosition + mParent.position; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}
		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }

		/// <summary>A child by name or "a/b" path, inactive ones included.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.mChildren.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }
	}
}
