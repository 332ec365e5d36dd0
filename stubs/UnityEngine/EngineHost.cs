// Stands in for Unity's player loop and scene loading: the surface the host drives the engine with.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static string pendingScene;

		public static Action<string> Output = Console.WriteLine;
		public static bool QuitRequested { get; set; }
		public static int PendingRequests => Volatile.Read(ref WWW.pending);
		public static IReadOnlyList<GameObject> RootObjects => Engine.objects.FindAll(g => g.transform.parent == null);

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		public static void PressKey(KeyCode key) => pressed.Add(key);

		// Ends the scene's objects (not DontDestroyOnLoad ones), builds the new scene, then wakes what it made.
		public static void LoadScene(string name)
		{
			pendingScene = null;
			if (!scenes.TryGetValue(name, out var build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
				return;
			}
			Engine.FlushDestroys();
			foreach (var go in Engine.objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) Engine.DestroyNow(go);
			Time.timeSinceLevelLoad = 0;
			Engine.loading = true;
			try { build(); }
			finally { Engine.loading = false; }
			foreach (var mb in Engine.behaviours.ToArray()) Engine.Refresh(mb);
			Engine.FlushDestroys();
		}

		public static void RunFrame(float deltaTime)
		{
			Time.Advance(deltaTime);
			Input.down = pressed;
			pressed = new HashSet<KeyCode>();
			Scheduler.inFrame = true;
			foreach (var mb in Engine.behaviours.ToArray())
			{
				if (!mb.enabledSent || mb.started) continue;
				mb.started = true;
				Engine.Send(mb, "Start");
			}
			foreach (var mb in Engine.behaviours.ToArray())
			{
				var update = mb.enabledSent && mb.started ? Engine.Method(mb.GetType(), "Update") : null;
				if (update != null) Engine.Call(mb, update);
			}
			Scheduler.Resume(false);
			Scheduler.RunInvokes();
			Engine.Each("FixedUpdate");
			Scheduler.Resume(true);
			Scheduler.inFrame = false;
			Engine.FlushDestroys();
			Input.down = new HashSet<KeyCode>();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		// For tests: ends every object, and forgets scenes, resources, keys, time and PlayerPrefs not saved.
		public static void Reset()
		{
			foreach (var go in Engine.objects.ToArray()) if (!go.destroyed && go.transform.parent == null) Engine.DestroyNow(go);
			Engine.objects.Clear();
			Engine.behaviours.Clear();
			Engine.toDestroy.Clear();
			Scheduler.running.Clear();
			Scheduler.invokes.Clear();
			scenes.Clear();
			Resources.registered.Clear();
			pressed.Clear();
			Input.down.Clear();
			pendingScene = null;
			QuitRequested = false;
			Time.Reset();
			EventSystems.EventSystem.Clear();
			PlayerPrefs.Forget();
		}
	}
}
