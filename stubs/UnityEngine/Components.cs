// Stand-in for the Unity engine (not the real UnityEngine): plain components that keep their state
// where the host can read it. Nothing is drawn and no sound is played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object {}

	public class Texture : Object {}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> Bools { get; private set; } = new Dictionary<string, bool>();
		public List<string> Triggers { get; private set; } = new List<string>();
		public void SetBool(string name, bool value) { Bools[name] = value; }
		public bool GetBool(string name) { bool v; return Bools.TryGetValue(name, out v) && v; }
		public void SetTrigger(string name) { Triggers.Add(name); }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip that Play started; it keeps playing.</summary>
		public string clip { get; private set; }
		public bool isPlaying { get { return clip != null; } }
		public bool Play(string animation) { clip = animation; return true; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	/// <summary>An orthographic view of a 800 x 600 screen (wider with a larger aspect).</summary>
	public class Camera : Behaviour
	{
		const float kScreenHeight = 600;
		public float orthographicSize { get; set; } = 5;
		public float aspect { get; set; } = 4f / 3f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;

		/// <summary>The enabled camera tagged "MainCamera" on an active object.</summary>
		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.sObjects) {
					Camera cam = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && cam != null && cam.enabled && go.activeInHierarchy) return cam;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = kScreenHeight / 2;
			Vector3 local = new Vector3((position.x - half * aspect) / half * orthographicSize, (position.y - half) / half * orthographicSize, 0);
			return new Ray(transform.position + transform.rotation * local, transform.forward);
		}

		/// <summary>Where a world point shows on the screen: the host puts the mouse there.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float half = kScreenHeight / 2;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / orthographicSize * half + half * aspect, local.y / orthographicSize * half + half, local.z);
		}
	}
}
