// Stand-in of the Unity engine for running the game's scripts on plain .NET: the scene, the messages sent to scripts
// (Awake, OnEnable, Start, Update..., OnDisable, OnDestroy) and the frame loop that EngineHost drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
		internal static readonly List<GameObject> AssetObjects = new List<GameObject>();
		internal static int PrefabBuildDepth;
		static int deferDepth;
		static readonly List<GameObject> pending = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static bool InFrame, PastEndOfFrame;
		static double fixedAccumulator;

		internal static void Register(GameObject go)
		{
			if (go.isAsset)
			{
				AssetObjects.Add(go);
				return;
			}
			SceneObjects.Add(go);
			if (deferDepth > 0)
			{
				pending.Add(go);
			}
		}

		// Runs build with Awake/OnEnable of everything it creates or activates held back until it returns.
		internal static void Deferred(Action build)
		{
			deferDepth++;
			try
			{
				build();
			}
			finally
			{
				deferDepth--;
			}
			if (deferDepth > 0)
			{
				return;
			}
			var woken = pending.ToArray();
			pending.Clear();
			foreach (var go in woken)
			{
				Wake(go);
			}
		}

		internal static void ComponentAdded(Component c)
		{
			var go = c.gameObject;
			if (go.isAsset || !go.activeInHierarchy)
			{
				return;
			}
			if (deferDepth > 0)
			{
				if (!pending.Contains(go))
				{
					pending.Add(go);
				}
				return;
			}
			WakeComponent(c);
		}

		// Sends what a change of activeInHierarchy (SetActive, parent change) calls for.
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			if (go.isAsset || go.destroyed)
			{
				return;
			}
			bool active = go.activeInHierarchy;
			if (!wasActive && active)
			{
				if (deferDepth > 0)
				{
					foreach (var o in Subtree(go))
					{
						if (!pending.Contains(o))
						{
							pending.Add(o);
						}
					}
					return;
				}
				Activate(go);
			}
			else if (wasActive && !active)
			{
				Deactivate(go);
			}
		}

		static void Activate(GameObject go)
		{
			if (!go.activeSelf)
			{
				return;
			}
			Wake(go);
			foreach (var child in go.transform.ChildrenSnapshot())
			{
				Activate(child.gameObject);
			}
		}

		static void Wake(GameObject go)
		{
			if (go.isAsset || go.destroyed || !go.activeInHierarchy)
			{
				return;
			}
			foreach (var c in go.components.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					return;
				}
				WakeComponent(c);
			}
		}

		static void WakeComponent(Component c)
		{
			if (c.destroyed)
			{
				return;
			}
			var mb = c as MonoBehaviour;
			if (mb == null)
			{
				if (!c.enabledSent)
				{
					c.enabledSent = true;
					c.EngineEnabled();
				}
				return;
			}
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && !mb.enabledSent && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.enabledSent = true;
				Send(mb, "OnEnable");
			}
		}

		static void Deactivate(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				DisableComponent(c);
			}
			foreach (var child in go.transform.ChildrenSnapshot())
			{
				if (child.gameObject.activeSelf)
				{
					Deactivate(child.gameObject);
				}
			}
		}

		static void DisableComponent(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				Coroutines.StopAll(mb);
			}
			if (!c.enabledSent)
			{
				return;
			}
			c.enabledSent = false;
			if (mb != null)
			{
				Send(mb, "OnDisable");
			}
			else
			{
				c.EngineDisabled();
			}
		}

		internal static void BehaviourEnabledChanged(Behaviour b)
		{
			var mb = b as MonoBehaviour;
			if (mb == null || mb.gameObject == null || mb.gameObject.isAsset || !mb.awoken || !mb.gameObject.activeInHierarchy)
			{
				return;
			}
			if (mb.enabled && !mb.enabledSent)
			{
				mb.enabledSent = true;
				Send(mb, "OnEnable");
			}
			else if (!mb.enabled && mb.enabledSent)
			{
				mb.enabledSent = false;
				Send(mb, "OnDisable");
			}
		}

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (var child in go.transform.ChildrenSnapshot())
			{
				foreach (var o in Subtree(child.gameObject))
				{
					yield return o;
				}
			}
		}

		// Destroy: the object goes at the end of the frame.
		internal static void QueueDestroy(Object obj)
		{
			if ((object)obj != null && !obj.destroyed && !destroyQueue.Contains(obj))
			{
				destroyQueue.Add(obj);
			}
		}

		internal static void ProcessDestroys()
		{
			while (destroyQueue.Count > 0)
			{
				var obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			var go = obj as GameObject;
			var c = obj as Component;
			if (go != null)
			{
				if (go.activeInHierarchy && !go.isAsset)
				{
					Deactivate(go);
				}
				go.transform.SetParentRaw(null);
				DestroyTree(go);
			}
			else if (c != null && !(c is Transform))
			{
				if (c.gameObject.activeInHierarchy && !c.gameObject.isAsset)
				{
					DisableComponent(c);
				}
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else if (c == null)
			{
				obj.destroyed = true;
			}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				DestroyComponent(c);
			}
			foreach (var child in go.transform.ChildrenSnapshot())
			{
				DestroyTree(child.gameObject);
			}
			go.destroyed = true;
			SceneObjects.Remove(go);
			AssetObjects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				Coroutines.StopAll(mb);
				if (mb.awoken)
				{
					Send(mb, "OnDestroy");
				}
				Coroutines.StopAll(mb);
			}
			c.destroyed = true;
		}

		// Message sending by name through reflection: private, protected and inherited methods alike.
		internal static MethodInfo FindMethod(Type type, string name, int parameterCount, Type argumentType = null)
		{
			var key = (type, argumentType == null ? name : name + "|" + argumentType.FullName, parameterCount);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (var t = type; t != null && t != typeof(Object) && found == null; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					var ps = m.GetParameters();
					if (ps.Length != parameterCount)
					{
						continue;
					}
					if (parameterCount == 1 && argumentType != null && !ps[0].ParameterType.IsAssignableFrom(argumentType))
					{
						continue;
					}
					if (parameterCount == 1 && argumentType == null && ps[0].ParameterType.IsValueType)
					{
						continue;
					}
					found = m;
					break;
				}
			}
			methods[key] = found;
			return found;
		}

		internal static bool Send(object target, string name, params object[] args)
		{
			var m = FindMethod(target.GetType(), name, args.Length, args.Length == 1 && args[0] != null ? args[0].GetType() : null);
			if (m == null)
			{
				return false;
			}
			Invoke(m, target, args);
			return true;
		}

		internal static void Invoke(MethodInfo m, object target, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
		}

		internal static void Broadcast(string name, params object[] args)
		{
			foreach (var mb in LiveBehaviours())
			{
				if (mb.awoken && !mb.destroyed)
				{
					Send(mb, name, args);
				}
			}
		}

		internal static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in SceneObjects)
			{
				if (!go.destroyed && go.activeInHierarchy)
				{
					foreach (var c in go.components)
					{
						var mb = c as MonoBehaviour;
						if (mb != null)
						{
							list.Add(mb);
						}
					}
				}
			}
			return list;
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.started && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static void RunStarts()
		{
			while (true)
			{
				var starting = LiveBehaviours().FindAll(mb => mb.awoken && !mb.started && mb.enabled);
				if (starting.Count == 0)
				{
					return;
				}
				foreach (var mb in starting)
				{
					if (!mb.destroyed && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
					{
						mb.started = true;
						// Unity runs a Start that returns IEnumerator as a coroutine, but here it
						// is only invoked, so the body of such a Start never runs.
						Send(mb, "Start");
					}
				}
			}
		}

		static void RunMessage(string name)
		{
			foreach (var mb in LiveBehaviours())
			{
				if (Runs(mb))
				{
					Send(mb, name);
				}
			}
		}

		internal static void Frame(float deltaTime)
		{
			InFrame = true;
			PastEndOfFrame = false;
			try
			{
				Time.BeginFrame(deltaTime);
				Input.BeginFrame();
				RunStarts();
				fixedAccumulator += Time.deltaTime;
				while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
				{
					fixedAccumulator -= Time.fixedDeltaTime;
					Time.InFixedStep = true;
					RunMessage("FixedUpdate");
					Time.InFixedStep = false;
				}
				RunMessage("Update");
				AudioSource.Advance(deltaTime);
				Application.RunPendingLoads();
				Coroutines.ResumeFrame();
				RunMessage("LateUpdate");
				PastEndOfFrame = true;
				Coroutines.ResumeEndOfFrame();
				ProcessDestroys();
			}
			finally
			{
				Time.InFixedStep = false;
				InFrame = false;
			}
		}

		internal static void Reset()
		{
			foreach (var go in SceneObjects)
			{
				MarkDestroyed(go);
			}
			foreach (var go in AssetObjects)
			{
				MarkDestroyed(go);
			}
			SceneObjects.Clear();
			AssetObjects.Clear();
			pending.Clear();
			destroyQueue.Clear();
			deferDepth = 0;
			PrefabBuildDepth = 0;
			fixedAccumulator = 0;
			Coroutines.Clear();
			AudioSource.Clear();
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (var c in go.components)
			{
				c.destroyed = true;
			}
			go.destroyed = true;
		}
	}
}
