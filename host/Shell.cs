// The host's commands (send, key, wait, show, quit) over the running scenes, and the screen printer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public sealed class Shell
{
	const float Step = 0.05f;
	const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	readonly TextWriter output;
	bool quit;

	public Shell (TextWriter output)
	{
		this.output = output;
	}

	public bool Done { get { return quit || EngineHost.QuitRequested; } }

	// What Main does at start: a fresh engine, the scenes registered, UserLogin loaded and its Start methods run.
	public static Shell Start (TextWriter output)
	{
		EngineHost.Reset ();
		EngineHost.Output = output.WriteLine;
		Scenes.Register ();
		EngineHost.LoadScene ("UserLogin");
		EngineHost.RunFrame (Step);
		return new Shell (output);
	}

	// Main's loop: the commands until the app or the quit command ends it, or the input ends; then PlayerPrefs are
	// written, as Unity writes them when the app quits.
	public void Run (TextReader input)
	{
		string line;
		while (!Done && (line = input.ReadLine ()) != null)
			Execute (line);
		PlayerPrefs.Save ();
	}

	public void Execute (string line)
	{
		Match m = Regex.Match (line.Trim (), @"^(\S+)(?:\s+(""[^""]*""\S*|\S+))?(?:\s+(\S+))?(?:\s+(.*))?$");
		if (!m.Success || m.Value.StartsWith ("#"))
			return;
		string command = m.Groups[1].Value, a = m.Groups[2].Value, b = m.Groups[3].Value;
		string rest = m.Groups[4].Success ? m.Groups[4].Value : null;
		switch (command) {
		case "send":
			if (b.Length == 0)
				Error ("usage: send <object> <method> [arg]");
			else if (Find (a) is GameObject go) {
				try {
					Send (go, b, rest);
				} catch (TargetInvocationException e) {
					UnityEngine.Debug.LogException (e.InnerException);
				} catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException) {
					Error ("bad argument '" + rest + "': " + e.Message);
				}
				Frame ();
			}
			break;
		case "key":
			if (Enum.TryParse (a, true, out KeyCode key)) {
				EngineHost.PressKey (key);
				Frame ();
			} else
				Error ("unknown key '" + a + "'");
			break;
		case "wait":
			if (float.TryParse (a, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				Wait (seconds);
			else
				Error ("usage: wait <seconds>");
			break;
		case "show":
			output.Write (Screen ());
			break;
		case "quit":
			quit = true;
			break;
		default:
			Error ("unknown command '" + command + "'");
			break;
		}
	}

	void Error (string message)
	{
		output.WriteLine ("error: " + message);
	}

	// One frame (a tap or a key press comes within a frame) after a command; when it loads a scene, one more, so
	// the new scene's Start methods have run.
	void Frame ()
	{
		int scenes = SceneKit.Built;
		EngineHost.RunFrame (Step);
		if (SceneKit.Built != scenes)
			EngineHost.RunFrame (Step);
	}

	// Runs frames of Step seconds; while a request is in flight, game time waits for real time.
	void Wait (float seconds)
	{
		Stopwatch batch = null;
		double gameTime = 0, batchStart = 0;
		while (gameTime < seconds - 1e-6 && !EngineHost.QuitRequested) {
			float dt = (float) Math.Min (Step, seconds - gameTime);
			if (EngineHost.PendingRequests > 0) {
				if (batch == null) {
					batch = Stopwatch.StartNew ();
					batchStart = gameTime;
				}
				while (gameTime + dt - batchStart > batch.Elapsed.TotalSeconds && EngineHost.PendingRequests > 0)
					Thread.Sleep (1);
			} else
				batch = null;
			EngineHost.RunFrame (dt);
			gameTime += dt;
		}
	}

	// The active objects, depth first.
	static IEnumerable<GameObject> Active (GameObject go)
	{
		if (!go.activeSelf)
			yield break;
		yield return go;
		for (int i = 0; i < go.transform.childCount; i++)
			foreach (GameObject child in Active (go.transform.GetChild (i).gameObject))
				yield return child;
	}

	static bool Named (GameObject go, string name)
	{
		return go.name == name || go.name == name + "(Clone)";
	}

	// An active object by name or '/'-separated path suffix (quoted where a name has spaces), "#N" picking the N-th match.
	GameObject Find (string address)
	{
		Match m = Regex.Match (address, @"^(.*?)(?:#(\d+))?$");
		string[] path = m.Groups[1].Value.Replace ("\"", "").Split ('/');
		List<GameObject> found = EngineHost.RootObjects.ToList ().SelectMany (Active).Where (go => {
			Transform t = go.transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || !Named (t.gameObject, path[i]))
					return false;
			return true;
		}).ToList ();
		int index = m.Groups[2].Success ? int.Parse (m.Groups[2].Value) : 0;
		if (found.Count == 0)
			Error ("no active object '" + address + "'");
		else if (found.Count > 1 && !m.Groups[2].Success)
			Error ("'" + address + "' is ambiguous: " + found.Count + " objects (pick one with #N)");
		else if (index >= found.Count)
			Error ("'" + address + "': only " + found.Count + " objects");
		else
			return found[index];
		return null;
	}

	// Calls the method on each of the object's components that has it (as a native plug-in's message does);
	// else, as a tap on the control does (nothing while it is not interactable), the handler wired to the object
	// under that name, or the control's member of that name, set or raised (a Toggle's isOn, a Button's onClick).
	void Send (GameObject go, string method, string arg)
	{
		var calls = new List<(object target, MethodInfo method)> ();
		foreach (Component c in go.GetComponents<Component> ())
			for (Type t = c.GetType (); t != null && calls.All (call => call.target != (object) c); t = t.BaseType)
				if (t.GetMethods (AnyInstance | BindingFlags.DeclaredOnly).FirstOrDefault (m => m.Name == method && m.GetParameters ().Length <= 1) is MethodInfo found)
					calls.Add ((c, found));
		if (calls.Count == 0) {
			if (go.GetComponent<Selectable> () is Selectable control && !control.interactable) {
				Error ("'" + go.name + "' is not interactable");
				return;
			}
			calls.AddRange (SceneKit.TapsOf (go).Where (tap => tap.name == method).Select (tap => (tap.run.Target, tap.run.Method)));
			if (calls.Count == 0 && !Member (go, method, arg))
				Error ("'" + go.name + "' has no method '" + method + "'");
		}
		foreach (var (target, m) in calls)
			Call (target, m, arg);
	}

	bool Member (GameObject go, string name, string arg)
	{
		foreach (Component c in go.GetComponents<Component> ()) {
			PropertyInfo p = c.GetType ().GetProperty (name, AnyInstance);
			FieldInfo f = c.GetType ().GetField (name, AnyInstance);
			object value = p != null ? p.GetValue (c) : f?.GetValue (c);
			MethodInfo invoke = value?.GetType ().GetMethods ().FirstOrDefault (m => m.Name == "Invoke" && m.GetParameters ().Length == (arg == null ? 0 : 1));
			if (invoke != null)
				Call (value, invoke, arg);
			else if (p != null && p.CanWrite)
				p.SetValue (c, Convert (arg, p.PropertyType));
			else if (f != null)
				f.SetValue (c, Convert (arg, f.FieldType));
			else
				continue;
			return true;
		}
		return false;
	}

	void Call (object target, MethodInfo method, string arg)
	{
		ParameterInfo[] parameters = method.GetParameters ();
		method.Invoke (target, parameters.Length == 0 ? null : new[] { Convert (arg, parameters[0].ParameterType) });
	}

	// The argument as the parameter's type; an object address for a GameObject or component parameter, an event name
	// (e.g. TAP) for an EZ GUI control's pointer info.
	object Convert (string arg, Type type)
	{
		if (type == typeof (string))
			return arg ?? string.Empty;
		if (typeof (UnityEngine.Object).IsAssignableFrom (type)) {
			GameObject go = arg == null ? null : Find (arg);
			return type == typeof (GameObject) ? go : go?.GetComponent (type);
		}
		if (arg == null)
			return type.IsValueType ? Activator.CreateInstance (type) : null;
		if (type.IsEnum)
			return Enum.Parse (type, arg, true);
		if (type == typeof (POINTER_INFO).MakeByRefType ())
			return new POINTER_INFO { evt = (POINTER_INFO.INPUT_EVENT) Convert (arg, typeof (POINTER_INFO.INPUT_EVENT)) };
		return System.Convert.ChangeType (arg, type, CultureInfo.InvariantCulture);
	}

	// The screen: each active object that shows something or holds one that does, indented by depth, then the
	// web view's URL while it is visible.
	public string Screen ()
	{
		StringBuilder screen = new StringBuilder ();
		foreach (GameObject root in EngineHost.RootObjects.ToList ())
			Print (root, 0, screen);
		if (WebMediator.Visible)
			screen.AppendLine ("web view: " + WebMediator.CurrentUrl);
		return screen.ToString ();
	}

	static void Print (GameObject go, int depth, StringBuilder screen)
	{
		if (!go.activeSelf)
			return;
		StringBuilder children = new StringBuilder ();
		for (int i = 0; i < go.transform.childCount; i++)
			Print (go.transform.GetChild (i).gameObject, depth + 1, children);
		string shows = string.Join (", ", go.GetComponents<Component> ().Select (Shows).Where (s => s != null));
		if (shows.Length == 0 && children.Length == 0)
			return;
		screen.Append (' ', depth * 2).Append (go.name).AppendLine (shows.Length > 0 ? ": " + shows : "");
		screen.Append (children);
	}

	static string Shows (Component c)
	{
		switch (c) {
		case InputField f:
			return "input " + Quote (f.text) + (f.isFocused ? " (focused)" : "") + (f.interactable ? "" : " (read-only)");
		case Text t:
			return string.IsNullOrEmpty (t.text) ? null : Quote (t.text);
		case Toggle t:
			return (t.isOn ? "[x]" : "[ ]") + (t.interactable ? "" : " (disabled)");
		case Button b:
			return b.interactable ? "button" : "button (disabled)";
		case Image i:
			return "image" + (i.sprite ? " " + i.sprite.name : "") + Size (c) + (i.color.a < 1 ? " alpha " + i.color.a.ToString ("0.##", CultureInfo.InvariantCulture) : "");
		case RawImage r:
			return r.texture ? "texture " + r.texture.width + "x" + r.texture.height + Size (c) : "no texture";
		case SpriteText s:
			return string.IsNullOrEmpty (s.Text) ? null : Quote (s.Text);
		case SpriteRenderer s:
			return s.sprite ? "sprite " + s.sprite.name : null;
		case MeshRenderer m:
			Texture photo = m.material.mainTexture;
			return photo ? "texture " + photo.width + "x" + photo.height : null;
		case Camera _:
			Vector3 p = c.transform.position;
			return string.Format (CultureInfo.InvariantCulture, "camera at ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
		case Canvas _:
			return "canvas" + Size (c);
		}
		return null;
	}

	static string Size (Component c)
	{
		Vector2 size = ((RectTransform) c.transform).sizeDelta;
		return string.Format (CultureInfo.InvariantCulture, " {0}x{1}", size.x, size.y);
	}

	static string Quote (string text)
	{
		return "\"" + text.Replace ("\n", "\\n") + "\"";
	}
}
