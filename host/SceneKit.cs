// Generic helpers for building a scene from code: objects, scene scripts, wired taps, and the filler that
// gives every scene script each reference its public and [SerializeField] fields need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class SceneKit
{
	const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly Assembly app = typeof (LoginManager).Assembly;

	// Rules for the filler, by "Script.field" or by "field": the element names of arrays the code indexes,
	// what the object made for a field carries besides the field's type (and its name), prefab fields (besides
	// names holding "prefab"), and the sibling field whose object is a field's parent.
	public static readonly Dictionary<string, string[]> Arrays = new Dictionary<string, string[]> ();
	public static readonly Dictionary<string, Action<GameObject>> Shapes = new Dictionary<string, Action<GameObject>> ();
	public static readonly HashSet<string> Prefabs = new HashSet<string> ();
	public static readonly Dictionary<string, string> Parents = new Dictionary<string, string> ();

	static readonly Dictionary<Type, Component> placed = new Dictionary<Type, Component> ();
	static readonly List<GameObject> roots = new List<GameObject> ();
	static readonly Dictionary<GameObject, List<(string name, Delegate run)>> taps = new Dictionary<GameObject, List<(string, Delegate)>> ();
	static GameObject prefabs;

	// The number of scenes built so far.
	public static int Built { get; private set; }

	// Starts a scene; its prefabs live under an inactive root, as assets outside the scene.
	public static void Begin ()
	{
		Built++;
		placed.Clear ();
		roots.Clear ();
		taps.Clear ();
		prefabs = Node ("Prefabs");
		prefabs.SetActive (false);
	}

	public static GameObject Node (string name, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent)
			go.transform.SetParent (parent.transform, false);
		else
			roots.Add (go);
		return go;
	}

	public static T Child<T> (GameObject parent, string name) where T : Component
	{
		return Node (name, parent).AddComponent<T> ();
	}

	// A scene script on its own object (named after it), which the fields of its type in this scene refer to.
	public static T Place<T> (GameObject parent) where T : Component
	{
		return Put<T> (Node (typeof (T).Name, parent));
	}

	// A scene script on the given object, which the fields of its type in this scene refer to.
	public static T Put<T> (GameObject go) where T : Component
	{
		T script = go.AddComponent<T> ();
		placed[typeof (T)] = script;
		return script;
	}

	public static void Hide (params GameObject[] objects)
	{
		foreach (GameObject go in objects)
			go.SetActive (false);
	}

	// A tap on the object calls the handler, as a persistent UI event does.
	public static void Tap (GameObject go, string name, Delegate run)
	{
		if (!taps.TryGetValue (go, out var list))
			taps[go] = list = new List<(string, Delegate)> ();
		list.Add ((name, run));
	}

	public static IEnumerable<(string name, Delegate run)> TapsOf (GameObject go)
	{
		return taps.TryGetValue (go, out var list) ? list : Enumerable.Empty<(string, Delegate)> ();
	}

	// Makes the object a button whose click calls the handler.
	public static Button Wire (GameObject go, Action handler)
	{
		Button button = go.GetComponent<Button> () ?? go.AddComponent<Button> ();
		button.onClick.AddListener (handler.Invoke);
		if (!handler.Method.Name.StartsWith ("<"))
			Tap (go, handler.Method.Name, handler);
		return button;
	}

	public static Button Button (GameObject parent, string name, Action handler)
	{
		return Wire (Node (name, parent), handler);
	}

	// One button per handler method of the target, named after the method without "_Click" or "OnClick".
	public static Button[] Buttons (GameObject parent, object target, string methods)
	{
		return methods.Split (' ').Select (m => Button (parent, m.Replace ("_Click", "").Replace ("OnClick", ""),
			(Action) Delegate.CreateDelegate (typeof (Action), target, m))).ToArray ();
	}

	// An input field whose typing raises onValueChanged into the handler; its other events are taps.
	public static InputField Input (GameObject parent, string name, Action<string> onValueChanged, params Action[] events)
	{
		InputField field = Child<InputField> (parent, name);
		field.onValueChanged.AddListener (onValueChanged.Invoke);
		Tap (field.gameObject, onValueChanged.Method.Name, (Action<string>) (text => field.text = text));
		foreach (Action e in events)
			Tap (field.gameObject, e.Method.Name, e);
		return field;
	}

	// Makes the named fields of the script under the given parent.
	public static void Fields (MonoBehaviour script, GameObject parent, string names)
	{
		foreach (string name in names.Split (' ')) {
			FieldInfo f = script.GetType ().GetField (name, AnyInstance);
			f.SetValue (script, Make (f.FieldType, name, parent, script.GetType ().Name + "." + name));
		}
	}

	// Fills every unset reference field of the scene's scripts (and of the scripts that this adds) with a
	// placed script of its type or a new child object carrying what the field needs.
	public static void FillAll ()
	{
		HashSet<MonoBehaviour> filled = new HashSet<MonoBehaviour> ();
		while (true) {
			List<MonoBehaviour> todo = roots.SelectMany (r => r.GetComponentsInChildren<MonoBehaviour> (true))
				.Where (s => s.GetType ().Assembly == app && filled.Add (s)).ToList ();
			if (todo.Count == 0)
				return;
			foreach (MonoBehaviour script in todo)
				for (Type t = script.GetType (); t.Assembly == app; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (AnyInstance | BindingFlags.DeclaredOnly))
						if (f.IsPublic || f.IsDefined (typeof (SerializeField)))
							Fill (script, f);
		}
	}

	static void Fill (MonoBehaviour script, FieldInfo f)
	{
		string key = f.DeclaringType.Name + "." + f.Name;
		Type type = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
		object value = f.GetValue (script);
		if (!typeof (UnityEngine.Object).IsAssignableFrom (type))
			return;
		GameObject parent = script.gameObject;
		if (Rule (Parents, key, f.Name) is string sibling) {
			FieldInfo s = f.DeclaringType.GetField (sibling, AnyInstance);
			Fill (script, s);
			parent = s.GetValue (script) as GameObject ?? ((Component) s.GetValue (script)).gameObject;
		}
		if (f.FieldType.IsArray) {
			string[] names = Rule (Arrays, key, f.Name);
			if (names == null || value != null && ((Array) value).Length > 0)
				return;
			Array array = Array.CreateInstance (type, names.Length);
			for (int i = 0; i < names.Length; i++)
				array.SetValue (Make (type, names[i], parent, key), i);
			f.SetValue (script, array);
		} else if (value as UnityEngine.Object == null)
			f.SetValue (script, placed.TryGetValue (type, out Component found) ? found : Make (type, f.Name, parent, key));
	}

	static T Rule<T> (Dictionary<string, T> rules, string key, string field)
	{
		return rules.TryGetValue (key, out T rule) || rules.TryGetValue (field, out rule) ? rule : default;
	}

	static UnityEngine.Object Make (Type type, string name, GameObject parent, string key)
	{
		if (typeof (Texture).IsAssignableFrom (type))
			return new Texture2D (64, 64) { name = name };
		if (type == typeof (Sprite)) {
			Sprite sprite = Sprite.Create (new Texture2D (64, 64), new Rect (0, 0, 64, 64), Vector2.zero);
			sprite.name = name;
			return sprite;
		}
		bool prefab = Prefabs.Contains (key) || key.IndexOf ("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
		GameObject go = Node (name, prefab ? prefabs : parent);
		UnityEngine.Object made = type == typeof (GameObject) ? go : go.GetComponent (type) ?? go.AddComponent (type);
		Rule (Shapes, key, key.Substring (key.IndexOf ('.') + 1))?.Invoke (go);
		return made;
	}

	public static string[] Numbered (string name, int count)
	{
		return Enumerable.Range (0, count).Select (i => name + "[" + i + "]").ToArray ();
	}
}
