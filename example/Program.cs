// The example host: starts the game in the menu scene and passes a player's typed commands to the
// engine stand-in, one command a line, each running at least one frame.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	const string kHelp = "commands: click NAME | hold NAME FRAMES | key KEY [FRAMES] | drag DX DY | scroll AMOUNT | type NAME TEXT | "
		+ "slide NAME VALUE | send NAME METHOD [ARG] | wait FRAMES | load SCENE | seed N | list | show NAME | quit";

	public static void Main()
	{
		// Scenes must be registered first, because LoadScene finds the builder by name and, for an
		// unknown name, only writes an error and builds nothing.
		Scenes.Register();
		Engine.LoadScene(Scenes.Menu);
		Console.WriteLine(kHelp);
		string line;
		// The loop ends in three cases: a script has called Application.Quit, input runs out
		// (ReadLine gives null), or Run returns false.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			// Blank lines run no command and no frame.
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			// A command that fails is reported, and the loop goes on. Examples are 'wait' with no
			// number (w[1] out of range) and 'key' with a key the KeyCode enum lacks.
			try {
				if (!Run(line.Trim())) break;
			} catch (Exception e) {
				Console.WriteLine("Can't run '" + line.Trim() + "': " + e.Message);
			}
		}
	}

	/// <summary>Runs one command; false when the run ends.</summary>
	public static bool Run(string line)
	{
		// The line splits into at most three words, and the last keeps its spaces. 'type
		// Player1UserNameInput Ann Lee' gives w[2] = 'Ann Lee', and 'send X M 5' gives w[2] = 'M
		// 5', which is split again below.
		string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string command = w[0].ToLowerInvariant();
		GameObject target = null;
		// For commands that name an object, an unknown name prints a note and returns without
		// running a frame. 'key' is left out because its second word is a key, not an object.
		if (w.Length > 1 && Array.IndexOf(new[] { "click", "hold", "type", "slide", "send", "show" }, command) >= 0) {
			target = Engine.Lookup(w[1]);
			if (target == null) {
				Console.WriteLine("No object named " + w[1]);
				return true;
			}
		}
		switch (command) {
		case "click":
			// A click on an object under a ViewPlayer whose Transparent child is active runs no
			// frame and reaches no script.
			GameObject wall = Wall(target);
			if (wall != null) {
				Console.WriteLine(wall.transform.parent.name + "/Transparent is shown over " + w[1] + ": the click stops at the wall");
				return true;
			}
			Engine.Click(target);
			Frames(1);
			break;
		case "hold":
			// The mouse goes to where the main camera shows the object, so this needs a camera
			// tagged MainCamera, such as the menu's.
			Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
			Input.SetMouseButton(0, true);
			Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
			Input.SetMouseButton(0, false);
			break;
		case "key":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
			Input.SetKey(key, true);
			// The key stays down for FRAMES frames (1 if left out), and GetKeyDown is true only in
			// the first of them.
			Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
			Input.SetKey(key, false);
			break;
		case "drag":
			// (400, 300) is the middle of the 800 x 600 screen. The right button goes down there
			// for one frame, then the mouse moves by DX, DY for a second frame, so scripts see a
			// move with the button held; 'drag 10 -5' ends at (410, 295).
			Vector3 from = new Vector3(400, 300, 0);
			Input.mousePosition = from;
			Input.SetMouseButton(1, true);
			Frames(1);
			Input.mousePosition = from + new Vector3(Number(w[1]), Number(w[2]), 0);
			Frames(1);
			Input.SetMouseButton(1, false);
			break;
		case "scroll":
			// The amount lasts one frame, because Input's end of frame sets it back to 0.
			Input.Scroll(Number(w[1]));
			Frames(1);
			break;
		case "type":
			// The input runs its onChange only when the text changes; 'type NAME' with no text
			// sets an empty text.
			target.GetComponent<UIInput>().text = w.Length > 2 ? w[2] : "";
			Frames(1);
			break;
		case "slide":
			// The slider clamps to 0..1, so 'slide MusicSlider 2' sets 1.
			target.GetComponent<UISlider>().value = Number(w[2]);
			Frames(1);
			break;
		case "send":
			string[] call = w[2].Split(new[] { ' ' }, 2);
			// Argument turns the optional argument into an int, an object or a string; with no
			// argument, null is sent.
			target.SendMessage(call[0], call.Length > 1 ? Argument(call[1]) : null);
			Frames(1);
			break;
		case "wait":
			Frames(int.Parse(w[1]));
			break;
		case "load":
			// LoadLevel only records the level and the frame's end loads it, so the frame here is
			// what loads the scene.
			Application.LoadLevel(w[1]);
			Frames(1);
			break;
		case "seed":
			UnityEngine.Random.seed = int.Parse(w[1]);
			Frames(1);
			break;
		case "list":
			// Only root objects start a walk; List prints the rest under them, two spaces deeper
			// per level.
			foreach (GameObject go in Engine.Objects)
				if (go.transform.parent == null) List(go.transform, "");
			Frames(1);
			break;
		case "show":
			Console.WriteLine(Show(target));
			Frames(1);
			break;
		case "quit":
			return false;
		// help and unknown commands run no frame.
		case "help":
			Console.WriteLine(kHelp);
			break;
		default:
			Console.WriteLine("Unknown command: " + w[0]);
			break;
		}
		// This is false once a script has quit during this command's frames.
		return !Engine.QuitRequested;
	}

	static void Frames(int count)
	{
		// No frame runs after a quit: 'wait 100' with a quit in frame 3 runs only 3 frames.
		for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
	}

	/// <summary>The shown Transparent wall of the ViewPlayer that holds the object, which the engine's click doesn't pass.</summary>
	static GameObject Wall(GameObject go)
	{
		// The walk starts at the parent, so only ancestors count. The first ViewPlayer with an
		// active Transparent child wins, and an inactive Transparent lets the walk go on upward.
		for (Transform t = go.transform.parent; t != null; t = t.parent) {
			Transform wall = t.name.StartsWith("ViewPlayer") ? t.Find("Transparent") : null;
			if (wall != null && wall.gameObject.activeInHierarchy) return wall.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Invariant culture means '0.5' reads as one half in every locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static object Argument(string s)
	{
		int n;
		// An integer is tried first, so an object named '3' is sent as the number 3. Otherwise the
		// argument becomes the object Lookup finds, or else the text itself.
		if (int.TryParse(s, out n)) return n;
		GameObject go = Engine.Lookup(s);
		return go != null ? (object)go : s;
	}

	static void List(Transform t, string indent)
	{
		// The mark uses activeSelf, so a child is not marked just because a parent is off.
		Console.WriteLine(indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
		foreach (Transform child in t) List(child, indent + "  ");
	}

	/// <summary>The object's state and each component's public fields and properties, as the inspector shows them.</summary>
	public static string Show(GameObject go)
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine(go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + " position " + go.transform.position
			+ " rotation " + go.transform.eulerAngles);
		foreach (Component c in go.GetComponents(typeof(Component))) {
			// Transform is left out because its position and rotation are already on the first
			// line.
			if (c is Transform) continue;
			s.Append("  " + c.GetType().Name + ":");
			// The walk goes from the component's own type up to, not into, Component, Behaviour or
			// MonoBehaviour. DeclaredOnly lists each member once, most derived first, so a
			// BoxCollider shows center and size, then Collider's enabled.
			for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					s.Append(" " + f.Name + "=" + Value(f.GetValue(c)));
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					// Indexers, properties with no public getter, and getters that throw are left
					// out.
					if (p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null) continue;
					object v;
					try { v = p.GetValue(c); } catch (TargetInvocationException) { continue; }
					s.Append(" " + p.Name + "=" + Value(v));
				}
			}
			// Behaviour's enabled is added here because the walk stops before Behaviour.
			if (c is Behaviour) s.Append(" enabled=" + ((Behaviour)c).enabled);
			s.AppendLine();
		}
		return s.ToString().TrimEnd();
	}

	static string Value(object v)
	{
		if (v is UnityEngine.Object) return (UnityEngine.Object)v == null ? "null" : ((UnityEngine.Object)v).name;
		if (v is string || v == null) return v == null ? "null" : "\"" + v + "\"";
		// Strings are enumerable too, so they are handled above; otherwise "ab" would print as [a,
		// b].
		if (v is IEnumerable) {
			StringBuilder s = new StringBuilder("[");
			// A comma goes before every item but the first, since the builder holds more than '['
			// only after one item.
			foreach (object o in (IEnumerable)v) s.Append((s.Length > 1 ? ", " : "") + Value(o));
			return s + "]";
		}
		return v.ToString();
	}
}
