// The start: runs the scenes frame by frame and plays the host's part for typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args) { Run(Console.In, args); }

	/// <summary>
	/// Reads options as flag and value pairs, starts the host with the data folder and seed,
	/// registers and loads the first scene, and runs one frame. It then passes each remaining input
	/// line to Command until input ends or Command returns false. Example: args "--scene Level1
	/// --seed 7" load Level1 with seed 7 and data folder "save".
	/// </summary>
	public static void Run(TextReader input, string[] args)
	{
		string data = "save", scene = "Loading";
		int seed = 0;
		// The i + 1 bound reads a flag only when a value follows it, and each matched flag moves i
		// past its value, so a value is never read as a flag.
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--data") data = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
			else if (args[i] == "--scene") scene = args[++i];
		}
		Host.Init(data, seed);
		// Reset on every Run, before scenes are registered and loaded, so the flag does not carry
		// over from an earlier Run in the same process.
		DontDestroy.created = false;
		Scenes.Register();
		Application.LoadLevel(scene);
		// The loaded scene gets one frame before the first command is read.
		Host.Frame();
		string line;
		while ((line = input.ReadLine()) != null) {
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without being echoed, so command
			// scripts can hold their own comments.
			if (line == "" || line.StartsWith("#")) continue;
			// The echo puts each command in the output just above whatever it prints.
			Console.WriteLine("> " + line);
			if (!Command(line)) break;
		}
	}

	/// <summary>
	/// Screen point of the last tap or press; release sends its Ended touch here, so release
	/// belongs after a press.
	/// </summary>
	static Vector2 lastTouch;
	/// <summary>
	/// Splits the line into the command word and the rest, and splits the rest again at its last
	/// space for commands that end in a number. Example: "slide Speed 120" gives cmd "slide", head
	/// "Speed" and tail "120". Only quit returns false; a target that is not found breaks out of
	/// the switch, prints "not found" and still returns true.
	/// </summary>
	public static bool Command(string line)
	{
		int sp = line.IndexOf(' ');
		string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		int last = rest.LastIndexOf(' ');
		string head = last < 0 ? rest : rest.Substring(0, last), tail = last < 0 ? "" : rest.Substring(last + 1);
		GameObject go;
		switch (cmd) {
		case "tap":
		case "press":
			// Tap sends Began and then Ended on two frames and clears the touch. Press sends Began
			// and then Stationary and keeps the touch until release.
			if (!(go = Find(rest, false))) break;
			lastTouch = Camera.main.WorldToScreenPoint(go.transform.position);
			Host.Touch(lastTouch, TouchPhase.Began);
			Host.Frame();
			Host.Touch(lastTouch, cmd == "tap" ? TouchPhase.Ended : TouchPhase.Stationary);
			Host.Frame();
			if (cmd == "tap") Host.NoTouch();
			return true;
		case "release":
			Host.Touch(lastTouch, TouchPhase.Ended);
			Host.Frame();
			Host.NoTouch();
			return true;
		case "click":
			// Calls onClick directly instead of touching the screen, so the button needs no camera
			// position, only to be interactable and visible.
			Button b = FindButton(rest);
			if (b == null) { Console.WriteLine("no button " + rest); return true; }
			b.onClick.Invoke();
			Host.Frame();
			return true;
		case "drag":
			if (!(go = Find(head, true))) break;
			ScrollHack sh = null;
			// Walks up from the found object, itself included, to the first object holding a
			// ScrollHack.
			for (Transform t = go.transform; t != null && !sh; t = t.parent) sh = t.GetComponent<ScrollHack>();
			if (!sh) break;
			// The press raycast names the found object as the dragged item, and the end position
			// carries only y. Example: "drag Seeds 300" ends the drag at (0, 300).
			PointerEventData pd = new PointerEventData(EventSystem.current);
			pd.pointerPressRaycast = new RaycastResult { gameObject = go };
			sh.OnBeginDrag(pd);
			pd.position = new Vector2(0, F(tail));
			sh.OnEndDrag(pd);
			Host.Frame();
			return true;
		case "type":
			// The first word names the field, and everything after the first space becomes its
			// text. No frame runs.
			if (!(go = Find(rest.Split(' ')[0], true))) break;
			go.GetComponent<InputField>().text = rest.Substring(rest.IndexOf(' ') + 1);
			return true;
		case "slide":
			if (!(go = Find(head, true))) break;
			go.GetComponent<Slider>().value = F(tail);
			Host.Frame();
			return true;
		case "key":
			Host.Key(rest);
			Host.Frame();
			return true;
		case "pause":
		case "resume":
			// Walks a copy, so receivers that create or destroy objects do not change the sequence
			// being walked.
			foreach (GameObject o in new List<GameObject>(Host.Objects()))
				if (o && o.activeInHierarchy) o.SendMessage("OnApplicationPause", cmd == "pause", SendMessageOptions.DontRequireReceiver);
			Host.Frame();
			return true;
		case "wait":
			Host.Wait(F(rest));
			return true;
		case "screen":
			Screen();
			return true;
		case "look":
			// any is true, so look also finds inactive and faded objects by exact or clone name;
			// text matching is off.
			if (!(go = Find(rest, false, true))) break;
			Transform tr = go.transform;
			Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + V(tr.position) + " rot " + V(tr.eulerAngles) + " scale " + V(tr.localScale)
				+ (go.GetComponent<Image>() && go.GetComponent<Image>().sprite ? " sprite " + go.GetComponent<Image>().sprite.name : ""));
			// components that say what they show (asset stand-ins: sky clock, blur)
			foreach (Component k in go.GetComponentsInChildren<Component>(true)) if (k.gameObject == go && k.GetType().GetMethod("ToString").DeclaringType == k.GetType()) Console.WriteLine("  " + k);
			foreach (Transform c in tr) Console.WriteLine("  " + c.name + (c.gameObject.activeSelf ? "" : " (inactive)"));
			return true;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command " + cmd);
			return true;
		}
		Console.WriteLine("not found: " + rest);
		return true;
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same under any system locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Up to two decimals with trailing zeros dropped, for example "(1.5, 0, 2.25)".
	/// </summary>
	static string V(Vector3 v) { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z); }

	// The object named so (or its clone, or a UI object showing that text); look also finds inactive ones.
	static GameObject Find(string name, bool ui, bool any = false)
	{
		// An exact name match returns at once. A text match is only a fallback: the first one seen
		// is kept and resolves to the text's parent, or to the text itself when it has no parent.
		GameObject found = null;
		foreach (GameObject o in Host.Objects()) {
			if (!o || !(any || Visible(o))) continue;
			if (o.name == name || o.name == name + "(Clone)") return o;
			Text t = o.GetComponent<Text>();
			if (ui && !found && t && t.text == name) found = o.transform.parent ? o.transform.parent.gameObject : o;
		}
		return found;
	}

	static Button FindButton(string label)
	{
		// Only interactable, visible buttons count. Object name wins at once; the first button
		// whose child text equals the label is the fallback.
		Button byText = null;
		foreach (GameObject o in Host.Objects()) {
			Button b = o ? o.GetComponent<Button>() : null;
			if (!b || !b.interactable || !Visible(o)) continue;
			if (o.name == label) return b;
			Text t = o.GetComponentInChildren<Text>();
			if (!byText && t && t.text == label) byText = b;
		}
		return byText;
	}

	// Active, not faded out (CanvasGroup alpha 0) and not in a slid-away panel (Animator "show" off).
	static bool Visible(GameObject o)
	{
		if (!o.activeInHierarchy) return false;
		// Checks the object and every ancestor, so one faded CanvasGroup or one RectTransform
		// Animator with "show" off hides everything below it. Animators on 3D objects are ignored.
		for (Transform t = o.transform; t != null; t = t.parent) {
			CanvasGroup cg = t.GetComponent<CanvasGroup>();
			if (cg && cg.alpha < 0.01f) return false;
			Animator a = t.GetComponent<Animator>();
			if (a && t is RectTransform && !a.GetBool("show")) return false;
		}
		return true;
	}

	static void Screen()
	{
		Console.WriteLine("== screen");
		// Prints in Host.Objects order: visible buttons as [label], and visible non-empty texts
		// not directly under a button as "name: text".
		foreach (GameObject o in Host.Objects()) {
			if (!o || !Visible(o)) continue;
			Button b = o.GetComponent<Button>();
			Text t = o.GetComponent<Text>();
			if (b) {
				string l = "";
				// The label joins visible, non-empty child texts with spaces. A button with none
				// prints its object name, and "(off)" marks one that is not interactable.
				foreach (Text c in o.GetComponentsInChildren<Text>()) if (c.text != "" && Visible(c.gameObject)) l += (l == "" ? "" : " ") + c.text;
				// a mark on a button (an enabled child image with a sprite), e.g. an unread email
				foreach (Image c in o.GetComponentsInChildren<Image>()) if (c.gameObject != o && c.enabled && c.sprite && Visible(c.gameObject)) l += " (" + c.sprite.name + ")";
				Console.WriteLine("[" + (l != "" ? l : o.name) + "]" + (b.interactable ? "" : " (off)"));
			} else if (t && t.text != "" && !(o.transform.parent && o.transform.parent.GetComponent<Button>()))
				Console.WriteLine(o.name + ": " + t.text);
		}
	}
}
