// Stands in for Unity's MonoBehaviour and the engine core behind it: the live objects, the script
// messages (Awake, OnEnable, Start, Update..., private ones included) and deferred destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enabledSent, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Scheduler.Start(this, routine);

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var m = Engine.Method(GetType(), methodName);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Scheduler.Start(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
		}

		public void StopCoroutine(IEnumerator routine) => Scheduler.Stop(c => c.owner == this && c.routine == routine);

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
			=> Scheduler.invokes.Add(new Scheduler.Invocation { owner = this, name = methodName, at = Time.time + time, rate = repeatRate });

		public void CancelInvoke() => Scheduler.invokes.RemoveAll(i => i.owner == this);
		public void CancelInvoke(string methodName) => Scheduler.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
		public bool IsInvoking(string methodName) => Scheduler.invokes.Exists(i => i.owner == this && i.name == methodName);

		public static void print(object message) => Debug.Log(message);
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The script method of that name (at most one parameter), looked up through the base classes.
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			// Any instance method with the name and no or one parameter counts, and methods
			// declared on MonoBehaviour or its bases are never taken. Unity instead reports some
			// message signatures as errors and does not call them, such as an Update that takes a
			// parameter.
			for (var t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			return methods[(type, name)] = found;
		}

		// Like Unity, an exception in a script message is logged and the engine goes on.
		internal static object Call(object target, MethodInfo m, object arg = null)
		{
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
			return null;
		}

		internal static object Send(MonoBehaviour mb, string name, object arg = null)
		{
			var m = Method(mb.GetType(), name);
			return m == null ? null : Call(mb, m, arg);
		}

		// Brings a script in line with its object's state: Awake once, then OnEnable/OnDisable on change.
		internal static void Refresh(MonoBehaviour mb)
		{
			if (loading || mb.destroyed) return;
			if (!mb.awoken && !mb.dying && mb.gameObject.activeInHierarchy)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			bool on = mb.awoken && !mb.dying && mb.enabled && mb.gameObject.activeInHierarchy;
			if (on == mb.enabledSent) return;
			mb.enabledSent = on;
			Send(mb, on ? "OnEnable" : "OnDisable");
		}

		internal static void HierarchyChanged(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour mb)) continue;
				Refresh(mb);
				if (!go.activeInHierarchy) Scheduler.Stop(co => co.owner == mb);
			}
			foreach (var child in go.transform.children.ToArray()) HierarchyChanged(child.gameObject);
		}

		internal static void Each(string message)
		{
			foreach (var mb in behaviours.ToArray()) if (mb.enabledSent && mb.started) Send(mb, message);
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		internal static void FlushDestroys()
		{
			while (toDestroy.Count > 0)
			{
				var o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
		}

		// OnDisable for everything that was enabled, then OnDestroy for every script that had woken.
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				var tree = new List<GameObject>();
				void Collect(GameObject g) { tree.Add(g); foreach (var t in g.transform.children) Collect(t.gameObject); }
				Collect(go);
				go.dying = true;
				HierarchyChanged(go);
				foreach (var g in tree) foreach (var c in g.components.ToArray()) Remove(c);
				foreach (var g in tree) { g.destroyed = true; objects.Remove(g); }
				go.transform.parentField?.children.Remove(go.transform);
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c)
			{
				c.dying = true;
				if (c is MonoBehaviour mb) Refresh(mb);
				Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Remove(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Scheduler.Stop(co => co.owner == mb);
				mb.CancelInvoke();
				if (mb.awoken) Send(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}
	}
}
