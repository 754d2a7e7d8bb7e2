// Stand-in for the NGUI widget kit (not the real NGUI): the widgets and event delegates that the
// game's scripts call. NGUI's classes live in the global namespace.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public void Execute() { if (mCallback != null) mCallback(); }

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mText = "";

	/// <summary>A new text, as a player types it, runs onChange.</summary>
	public string text
	{
		get { return mText; }
		set {
			if (mText == value) return;
			mText = value;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UISlider : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue;

	public float value
	{
		get { return mValue; }
		set {
			float v = Mathf.Clamp(value, 0, 1);
			if (mValue == v) return;
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	void OnClick() { EventDelegate.Execute(onClick); }
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	void OnClick() { EventDelegate.Execute(onClick); }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
}
