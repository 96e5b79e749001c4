// Stand-in of the Unity engine for running the game's scripts on plain .NET: coroutines and what they can yield
// (null, WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation, a nested IEnumerator).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// Unity's AsyncOperation also has progress, priority, allowSceneActivation and a completed
	/// event; this one carries only isDone, which code outside this assembly can read but not set.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { Frame, Seconds, EndOfFrame, Routine, Operation }

		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Wait wait;
		internal int frame;
		internal double until;
		internal Coroutine awaited;
		internal AsyncOperation operation;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			stack.Push(routine);
		}
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: the routine is null");
				return null;
			}
			if (owner.destroyed || owner.gameObject.isAsset || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(owner, routine);
			running.Add(c);
			Step(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			var c = running.Find(r => r.owner == (object)owner && r.routine == routine && !r.done);
			if (c != null)
			{
				Finish(c);
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (var c in running.FindAll(r => r.owner == (object)owner))
			{
				Finish(c);
			}
		}

		internal static void Clear()
		{
			foreach (var c in running)
			{
				c.done = true;
			}
			running.Clear();
		}

		// Runs the coroutine until its next yield, and sets what it waits for.
		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				var e = c.stack.Peek();
				bool moved;
				try
				{
					moved = e.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
					Finish(c);
					return;
				}
				if (c.done)
				{
					return;
				}
				if (!moved)
				{
					c.stack.Pop();
					if (c.stack.Count == 0)
					{
						Finish(c);
						return;
					}
					continue;
				}
				var y = e.Current;
				var nested = y as IEnumerator;
				if (nested != null)
				{
					c.stack.Push(nested);
					continue;
				}
				c.frame = Time.frameCount + 1;
				c.wait = Coroutine.Wait.Frame;
				var seconds = y as WaitForSeconds;
				var other = y as Coroutine;
				var operation = y as AsyncOperation;
				if (seconds != null)
				{
					c.wait = Coroutine.Wait.Seconds;
					c.until = Time.exactTime + seconds.seconds;
				}
				else if (y is WaitForEndOfFrame)
				{
					c.wait = Coroutine.Wait.EndOfFrame;
					c.frame = Engine.InFrame && !Engine.PastEndOfFrame ? Time.frameCount : Time.frameCount + 1;
				}
				else if (other != null && !other.done)
				{
					c.wait = Coroutine.Wait.Routine;
					c.awaited = other;
				}
				else if (operation != null && !operation.isDone)
				{
					c.wait = Coroutine.Wait.Operation;
					c.operation = operation;
				}
				return;
			}
		}

		static void Finish(Coroutine c)
		{
			if (c.done)
			{
				return;
			}
			c.done = true;
			running.Remove(c);
			foreach (var waiter in running.FindAll(r => r.wait == Coroutine.Wait.Routine && r.awaited == c))
			{
				if (!waiter.done && waiter.awaited == c)
				{
					waiter.awaited = null;
					Step(waiter);
				}
			}
		}

		static bool Due(Coroutine c)
		{
			if (c.done || Time.frameCount < c.frame)
			{
				return false;
			}
			switch (c.wait)
			{
				case Coroutine.Wait.Frame:
					return true;
				case Coroutine.Wait.Seconds:
					return Time.exactTime >= c.until - 1e-6;
				case Coroutine.Wait.Operation:
					return c.operation.isDone;
				default:
					return false;
			}
		}

		internal static void ResumeFrame()
		{
			foreach (var c in running.ToArray())
			{
				if (Due(c))
				{
					Step(c);
				}
			}
		}

		internal static void ResumeEndOfFrame()
		{
			foreach (var c in running.ToArray())
			{
				if (!c.done && c.wait == Coroutine.Wait.EndOfFrame && Time.frameCount >= c.frame)
				{
					Step(c);
				}
			}
		}
	}
}
