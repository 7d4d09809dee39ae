// The host's part: start-up, and the commands of a session (tap, drag, click, wait, show, ads, remote).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs a scripted session. Start sets up and loads the first scene, then each Execute line becomes
/// simulated touches, a button invocation, timed engine running, printed state, or a settings
/// change.
/// </summary>
public class Host
{
	const int DragSteps = 10;

	// Sets the screen and the remote settings, registers the scene builders and loads scene 0.
	public void Start(string[] args)
	{
		Engine.Reset();
		for (int i = 0; i < args.Length; i++)
		{
			// A "--screen" that is the last argument has no value, so it falls through to the "="
			// test. For "--screen 800x600" the width is 800 and the height is 600. Parse errors
			// are not caught in Start.
			if (args[i] == "--screen" && i + 1 < args.Length)
			{
				string[] size = args[++i].Split('x');
				Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
			}
			else if (args[i].Contains("="))
			{
				// Splitting at the first '=' only keeps later '=' signs in the value: "a=b=c" sets
				// key "a" to "b=c".
				string[] pair = args[i].Split(new[] { '=' }, 2);
				RemoteSettings.values[pair[0]] = pair[1];
			}
		}
		Scenes.Register();
		SceneManager.LoadScene(0);
		Engine.Step();
	}

	public void Execute(string line)
	{
		// Repeated spaces give no empty words. Blank lines and lines starting with '#' are skipped
		// before any command runs.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		try
		{
			switch (words[0])
			{
				case "tap": Tap(Find(Arg(words, 1))); break;
				case "drag": Drag(Find(Arg(words, 1)), Target(Arg(words, 2))); break;
				case "click": Click(Find(Arg(words, 1))); break;
				// Parsing with the invariant culture makes "wait 0.5" mean half a second whatever
				// the machine's locale.
				case "wait": Engine.Run(float.Parse(Arg(words, 1), CultureInfo.InvariantCulture)); break;
				case "show": if (words.Length > 1) Show(Find(words[1])); else ShowAll(); break;
				case "ads": Ads(Arg(words, 1)); break;
				case "remote":
					RemoteSettings.values[Arg(words, 1)] = Arg(words, 2);
					RemoteSettings.ForceUpdate();
					break;
				// Unknown commands, missing words and bad numbers all end in the filter below,
				// which prints "error: ..." and leaves the session running. Other exception types
				// propagate.
				default: throw new ArgumentException("unknown command '" + words[0] + "'");
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine("error: " + e.Message); }
	}

	static string Arg(string[] words, int index)
	{
		// For example, a bare "tap" fails with "'tap' needs more words".
		if (index >= words.Length) throw new ArgumentException("'" + words[0] + "' needs more words");
		return words[index];
	}

	// A name or a path like Doll_01/Head: live objects only, active ones first.
	public static GameObject Find(string path)
	{
		// Only the first '/' splits the path: "Doll_01/Head/Hat" matches objects named "Doll_01",
		// and Transform.Find then resolves "Head/Hat" under each of them.
		string[] parts = path.Split(new[] { '/' }, 2);
		GameObject found = null;
		foreach (GameObject go in Engine.AllObjects)
		{
			if (go.name != parts[0]) continue;
			GameObject candidate = go;
			if (parts.Length > 1)
			{
				Transform t = go.transform.Find(parts[1]);
				if (t == null) continue;
				candidate = t.gameObject;
			}
			// The first match that is active in the hierarchy wins at once. Otherwise the first
			// inactive match is kept, and no match at all throws.
			if (candidate.activeInHierarchy) return candidate;
			if (found == null) found = candidate;
		}
		if (found == null) throw new ArgumentException("no object '" + path + "'");
		return found;
	}

	static Vector3 Target(string target)
	{
		string[] xy = target.Split(',');
		if (xy.Length == 2)
		{
			float x, y;
			// "1.5,-2" becomes the world point (1.5, -2, 0). Anything else, including a pair with
			// an unparsable half, is looked up as an object, and its Middle is used.
			if (float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return new Vector3(x, y, 0);
		}
		return Middle(Find(target));
	}

	static Collider2D FirstCollider(GameObject go)
	{
		foreach (Collider2D c in go.GetComponents<Collider2D>())
			if (c.enabled) return c;
		return null;
	}

	static Vector3 Middle(GameObject go)
	{
		Collider2D c = FirstCollider(go);
		return c == null ? go.transform.position : c.bounds.center;
	}

	// Where a finger touches an object: the middle of its first enabled collider, or else the
	// first point of it that a touch reaches (another object may stand in front of the middle).
	static Vector3 TouchPoint(GameObject go)
	{
		Collider2D c = FirstCollider(go);
		if (c == null) return go.transform.position;
		Bounds b = c.bounds;
		// A zero-direction raycast tests the point itself, so this checks which collider a touch
		// at the centre would reach.
		if (Physics2D.Raycast(b.center, Vector2.zero).collider == c) return b.center;
		for (int i = 0; i < 25; i++)
		{
			// This is a 5×5 grid of offsets from -0.8 to 0.8 of the extents, scanned row by row
			// from the bottom left. For example, i=0 gives (-0.8, -0.8) and i=12 is the centre
			// again.
			Vector3 p = new Vector3(b.center.x + b.extents.x * 0.4f * (i % 5 - 2), b.center.y + b.extents.y * 0.4f * (i / 5 - 2), 0);
			if (Physics2D.Raycast(p, Vector2.zero).collider == c) return p;
		}
		return b.center;
	}

	static Vector2 ToScreen(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

	static void Touch(Vector2 screen, TouchPhase phase)
	{
		// Each call is exactly one engine step with finger 0 down. The touches are then cleared,
		// so the next step sees no finger unless another Touch call follows.
		Input.touches = new[] { new Touch { fingerId = 0, position = screen, phase = phase } };
		Engine.Step();
		Input.touches = new Touch[0];
	}

	void Tap(GameObject go)
	{
		Vector2 screen = ToScreen(TouchPoint(go));
		Touch(screen, TouchPhase.Began);
		Touch(screen, TouchPhase.Ended);
	}

	// Touch the object, then move the finger so that the object's position ends on the target.
	void Drag(GameObject go, Vector3 target)
	{
		Vector3 start = TouchPoint(go);
		Touch(ToScreen(start), TouchPhase.Began);
		Touch(ToScreen(start), TouchPhase.Stationary);
		// Grip is the offset from the object's position to the touch point. Adding it to the
		// target lets the object, not the finger, land there. For example, an object at (0,0)
		// touched at (0.2,0.1) and dragged to (3,1) ends with the finger at (3.2,1.1).
		Vector3 grip = start - go.transform.position;
		Vector3 end = new Vector3(target.x + grip.x, target.y + grip.y, 0);
		// The ten Moved steps end exactly on the end point. Together with Began, Stationary and
		// Ended, a drag takes 13 steps.
		for (int i = 1; i <= DragSteps; i++)
			Touch(ToScreen(Vector3.Lerp(start, end, (float)i / DragSteps)), TouchPhase.Moved);
		Touch(ToScreen(end), TouchPhase.Ended);
	}

	void Click(GameObject go)
	{
		Button button = go.GetComponent<Button>();
		if (button == null) throw new ArgumentException("'" + go.name + "' is not a button");
		if (!button.interactable || !button.isActiveAndEnabled) throw new ArgumentException("'" + go.name + "' is not interactable");
		// The listeners are invoked directly, with no touch or raycast, so a button covered by
		// another object still clicks.
		button.onClick.Invoke();
		Engine.Step();
	}

	static void Ads(string mode)
	{
		switch (mode)
		{
			// "ready" and "none" set whether an ad is available. The other modes set the result
			// reported for the next ad shown.
			case "ready": Advertisement.ready = true; break;
			case "none": Advertisement.ready = false; break;
			case "finish": Advertisement.nextResult = ShowResult.Finished; break;
			case "skip": Advertisement.nextResult = ShowResult.Skipped; break;
			case "fail": Advertisement.nextResult = ShowResult.Failed; break;
			default: throw new ArgumentException("ads takes ready, none, finish, skip or fail");
		}
	}

	static void ShowAll()
	{
		foreach (GameObject go in Engine.AllObjects)
			if (go.transform.parent == null) ShowTree(go.transform, "");
	}

	static void ShowTree(Transform t, string indent)
	{
		Console.WriteLine(indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
		foreach (Transform child in t) ShowTree(child, indent + "  ");
	}

	static void Show(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + t.position
			+ ", rotation " + t.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + ", scale " + t.localScale
			+ ", parent " + (t.parent == null ? "none" : t.parent.name) + ", tag " + go.tag + ", layer " + go.layer);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			List<string> values = new List<string>();
			// Public instance fields and readable non-indexed properties are listed. Properties
			// declared on Component or UnityEngine.Object, such as name and gameObject, are
			// skipped.
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				object value;
				if (m is FieldInfo) value = ((FieldInfo)m).GetValue(c);
				else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0 && ((PropertyInfo)m).CanRead
					&& m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object)) value = ((PropertyInfo)m).GetValue(c);
				else continue;
				values.Add(m.Name + "=" + Format(value));
			}
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static string Format(object value)
	{
		// Destroyed Unity objects compare as false, so they print "null". Strings are tested
		// before IEnumerable because a string is enumerable. Dictionaries print as {key:value} and
		// other sequences as [a, b].
		if (value == null || (value is UnityEngine.Object && !(UnityEngine.Object)value)) return "null";
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		if (value is string) return (string)value;
		if (value is IDictionary)
		{
			List<string> items = new List<string>();
			foreach (DictionaryEntry e in (IDictionary)value) items.Add(e.Key + ":" + Format(e.Value));
			return "{" + string.Join(", ", items) + "}";
		}
		if (value is IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)value) items.Add(Format(item));
			return "[" + string.Join(", ", items) + "]";
		}
		if (value is float) return ((float)value).ToString(CultureInfo.InvariantCulture);
		return value.ToString();
	}
}
