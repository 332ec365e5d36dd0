// Stands in for Unity's coroutine scheduler (Coroutine, WaitForSeconds, WaitForEndOfFrame, nested
// coroutines, waiting on a WWW) and the Invoke timers of MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	internal static class Scheduler
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string name;
			internal float at, rate;
		}

		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static bool inFrame;
		static bool endOfFrame;

		// Runs the routine at once up to its first yield, as Unity does.
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			running.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (c.done) return;
			if (!more) { Stop(x => x == c); return; }
			var y = c.routine.Current;
			if (y is IEnumerator nested) y = Start(c.owner, nested);
			c.wait = y;
			c.frame = Time.frameCount + (y is WaitForEndOfFrame && inFrame && !endOfFrame ? 0 : 1);
			if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (c.done || c.frame > Time.frameCount || endOfFrame != (c.wait is WaitForEndOfFrame)) return false;
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.time >= c.until;
				case WWW w: return w.isDone;
				case Coroutine n: return n.done;
				default: return true;
			}
		}

		// One pass per phase; passes repeat while coroutines finish, so their waiters resume this frame.
		internal static void Resume(bool atEndOfFrame)
		{
			endOfFrame = atEndOfFrame;
			for (bool again = true; again;)
			{
				again = false;
				foreach (var c in running.ToArray())
					if (Ready(c)) { Step(c); again |= c.done; }
			}
			endOfFrame = false;
		}

		internal static void Stop(Predicate<Coroutine> match)
		{
			foreach (var c in running.FindAll(match)) c.done = true;
			running.RemoveAll(match);
		}

		internal static void RunInvokes()
		{
			foreach (var i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.at) continue;
				if (i.rate > 0) i.at += i.rate;
				else invokes.Remove(i);
				var m = Engine.Method(i.owner.GetType(), i.name);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
				else Engine.Call(i.owner, m);
			}
		}
	}
}
