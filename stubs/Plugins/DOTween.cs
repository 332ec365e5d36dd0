// Stands in for the DOTween tweening plug-in (DG.Tweening): tweens, sequences, eases, loops and the shortcut methods the app calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback ();
	public delegate T DOGetter<out T> ();
	public delegate void DOSetter<in T> (T pNewValue);

	public enum LoopType { Restart, Yoyo }
	public enum LogBehaviour { ErrorsOnly }

	// After Unset and Linear comes the Quad family, as In, Out, InOut.
	public enum Ease
	{
		Unset, Linear,
		InQuad, OutQuad, InOutQuad
	}

	public abstract class Tween
	{
		internal object target;
		internal float duration, delay, elapsed;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease;
		internal bool relative, started, complete, nested;
		internal TweenCallback onComplete;

		// One loop's length, or all loops' (infinite for -1), without the delay.
		public float Duration (bool includeLoops = true)
		{
			return !includeLoops ? duration : loops < 0 ? float.PositiveInfinity : duration * loops;
		}

		internal bool Alive { get { return !(target is UnityEngine.Object o) || o; } }

		// Moves the tween to the given time since its start (delay included) and renders it there.
		internal void Goto (float time)
		{
			float pos = time - delay;
			if (pos < 0) {
				if (!started)
					return;
				pos = 0;
			}
			if (!started) {
				started = true;
				Startup ();
			}
			float full = Duration ();
			bool done = pos >= full;
			int loop;
			float frac;
			if (done) {
				loop = Math.Max (loops, 1) - 1;
				frac = 1;
			} else {
				loop = duration > 0 ? (int)(pos / duration) : 0;
				frac = duration > 0 ? (pos - loop * duration) / duration : 1;
			}
			bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
			Render (loop, EaseCurve.Evaluate (ease, back ? 1 - frac : frac));
			if (done && !complete) {
				complete = true;
				if (onComplete != null)
					onComplete ();
			} else if (!done)
				complete = false;
		}

		internal abstract void Startup ();
		internal abstract void Render (int loop, float eased);
	}

	// Tweens any value held as float components (a float, a Vector3, a Color).
	public sealed class Tweener : Tween
	{
		readonly Func<float[]> get;
		readonly Action<float[]> set;
		float[] start, end;
		internal bool angles;

		internal Tweener (object target, Func<float[]> get, Action<float[]> set, float[] end, float duration)
		{
			this.target = target;
			this.get = get;
			this.set = set;
			this.end = end;
			this.duration = duration;
			ease = Ease.OutQuad;
		}

		internal override void Startup ()
		{
			start = get ();
			for (int i = 0; i < end.Length; i++) {
				if (relative)
					end[i] += start[i];
				else if (angles)
					end[i] = start[i] + ((end[i] - start[i]) % 360 + 540) % 360 - 180;
			}
		}

		internal override void Render (int loop, float eased)
		{
			float[] v = new float[end.Length];
			for (int i = 0; i < v.Length; i++)
				v[i] = start[i] + (end[i] - start[i]) * eased;
			set (v);
		}
	}

	public sealed class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween> ();
		readonly List<float> at = new List<float> ();
		float lastAt;

		internal Sequence ()
		{
			ease = Ease.Linear;
		}

		public Sequence Append (Tween t)
		{
			return Insert (duration, t);
		}

		public Sequence Join (Tween t)
		{
			return Insert (lastAt, t);
		}

		public Sequence Insert (float atPosition, Tween t)
		{
			t.nested = true;
			items.Add (t);
			at.Add (atPosition);
			lastAt = atPosition;
			duration = Math.Max (duration, atPosition + t.delay + t.Duration ());
			return this;
		}

		internal override void Startup ()
		{
		}

		internal override void Render (int loop, float eased)
		{
			float time = eased * duration;
			for (int i = 0; i < items.Count; i++) {
				Tween t = items[i];
				if (t.Alive && (t.started || time >= at[i]))
					t.Goto (Math.Min (time - at[i], t.delay + t.Duration ()));
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T> (this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetDelay<T> (this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T SetRelative<T> (this T t) where T : Tween { t.relative = true; return t; }
		public static T OnComplete<T> (this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static T SetLoops<T> (this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove (this Transform t, Vector3 endValue, float duration)
		{
			return DOTween.Make (t, () => DOTween.V (t.position), v => t.position = DOTween.V3 (v), DOTween.V (endValue), duration);
		}

		public static Tweener DOMoveX (this Transform t, float endValue, float duration)
		{
			return DOTween.Make (t, () => new[] { t.position.x }, v => t.position = new Vector3 (v[0], t.position.y, t.position.z), new[] { endValue }, duration);
		}

		public static Tweener DOMoveY (this Transform t, float endValue, float duration)
		{
			return DOTween.Make (t, () => new[] { t.position.y }, v => t.position = new Vector3 (t.position.x, v[0], t.position.z), new[] { endValue }, duration);
		}

		public static Tweener DORotate (this Transform t, Vector3 endValue, float duration)
		{
			Tweener tw = DOTween.Make (t, () => DOTween.V (t.eulerAngles), v => t.eulerAngles = DOTween.V3 (v), DOTween.V (endValue), duration);
			tw.angles = true;
			return tw;
		}

		public static Tweener DOScale (this Transform t, Vector3 endValue, float duration)
		{
			return DOTween.Make (t, () => DOTween.V (t.localScale), v => t.localScale = DOTween.V3 (v), DOTween.V (endValue), duration);
		}

		public static Tweener DOScaleY (this Transform t, float endValue, float duration)
		{
			return DOTween.Make (t, () => new[] { t.localScale.y }, v => t.localScale = new Vector3 (t.localScale.x, v[0], t.localScale.z), new[] { endValue }, duration);
		}

		public static Tweener DOColor (this SpriteRenderer r, Color endValue, float duration)
		{
			return DOTween.Make (r, () => DOTween.C (r.color), v => r.color = DOTween.C (v), DOTween.C (endValue), duration);
		}

		public static Tweener DOColor (this UnityEngine.UI.Image g, Color endValue, float duration)
		{
			return DOTween.Make (g, () => DOTween.C (g.color), v => g.color = DOTween.C (v), DOTween.C (endValue), duration);
		}

		public static Tweener DOColor (this Material m, Color endValue, float duration)
		{
			return DOTween.Make (m, () => DOTween.C (m.color), v => m.color = DOTween.C (v), DOTween.C (endValue), duration);
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween> ();
		static DOTweenRunner runner;

		public static void Init (bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			Run ();
		}

		public static Tweener To (DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return Make (null, () => V (getter ()), v => setter (V3 (v)), V (endValue), duration);
		}

		public static Sequence Sequence ()
		{
			return Add (new Sequence ());
		}

		public static bool IsTweening (object target)
		{
			return tweens.Exists (t => t.target == target && !t.nested && !t.complete && t.Alive);
		}

		// Sends every finite tween of the target to its end (firing OnComplete); infinite loops are left running.
		public static void Complete (object target)
		{
			foreach (Tween t in tweens.ToArray ())
				if (t.target == target && !t.nested && t.loops >= 0 && t.Alive)
					t.Goto (t.delay + t.Duration ());
			tweens.RemoveAll (t => t.complete);
		}

		// Advances every running tween by dt; finished tweens and tweens whose target is gone are dropped.
		internal static void Step (float dt)
		{
			foreach (Tween t in tweens.ToArray ())
				if (!t.nested && t.Alive) {
					t.elapsed += dt;
					t.Goto (t.elapsed);
				}
			tweens.RemoveAll (t => t.nested || t.complete || !t.Alive);
		}

		static void Run ()
		{
			if (!runner) {
				tweens.Clear ();
				GameObject go = new GameObject ("DOTweenRunner");
				UnityEngine.Object.DontDestroyOnLoad (go);
				runner = go.AddComponent<DOTweenRunner> ();
			}
		}

		static T Add<T> (T t) where T : Tween
		{
			Run ();
			tweens.Add (t);
			return t;
		}

		internal static Tweener Make (object target, Func<float[]> get, Action<float[]> set, float[] end, float duration)
		{
			return Add (new Tweener (target, get, set, end, duration));
		}

		internal static float[] V (Vector3 v) { return new[] { v.x, v.y, v.z }; }
		internal static Vector3 V3 (float[] v) { return new Vector3 (v[0], v[1], v[2]); }
		internal static float[] C (Color c) { return new[] { c.r, c.g, c.b, c.a }; }
		internal static Color C (float[] v) { return new Color (v[0], v[1], v[2], v[3]); }
	}

	// The hidden object whose Update drives every tween once per frame.
	public class DOTweenRunner : MonoBehaviour
	{
		void Update ()
		{
			DOTween.Step (Time.deltaTime);
		}
	}

	static class EaseCurve
	{
		// The Quad family's In curve; Out and InOut are built from it.
		static float In (float t)
		{
			return t * t;
		}

		internal static float Evaluate (Ease ease, float t)
		{
			if (ease == Ease.Linear)
				return t;
			switch (ease == Ease.Unset ? Ease.OutQuad : ease) {
			case Ease.InQuad: return In (t);
			case Ease.OutQuad: return 1 - In (1 - t);
			default: return t < 0.5f ? In (2 * t) / 2 : 1 - In (2 - 2 * t) / 2;
			}
		}
	}
}
