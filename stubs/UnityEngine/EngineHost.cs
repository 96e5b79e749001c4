// Stand-in of the Unity engine for running the game's scripts on plain .NET: the host-facing side (not part of the
// engine's own API), through which the example and the tests build scenes, register assets and step frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string persistentDataPath;

		public static string ResourcesRoot { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static string PersistentDataPath
		{
			get
			{
				if (persistentDataPath == null)
				{
					persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
					Directory.CreateDirectory(persistentDataPath);
				}
				return persistentDataPath;
			}
			set { persistentDataPath = value; }
		}

		// A scene load: Awake/OnEnable of what build creates are sent after it returns, in creation order.
		public static void Build(Action build)
		{
			Engine.Deferred(build);
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		// The prefab is built when first loaded; its objects get no messages and are not in the scene.
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			Resources.RegisterPrefab(path, build);
		}

		public static void RegisterResource(string path, Object asset)
		{
			Resources.Register(path, asset);
		}

		public static void Frame(float deltaTime = 1f / 60f)
		{
			Engine.Frame(deltaTime);
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds * 60f - 1e-3f);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		public static void PressKey(KeyCode key)
		{
			Input.Press(key);
		}

		public static void ApplicationPause(bool paused)
		{
			Engine.Broadcast("OnApplicationPause", paused);
		}

		public static void ApplicationQuit()
		{
			Engine.Broadcast("OnApplicationQuit");
		}

		public static bool QuitRequested
		{
			get { return Application.quitRequested; }
		}

		public static void Reset()
		{
			Engine.Reset();
			scenes.Clear();
			Resources.Reset();
			Application.Reset();
			Time.Reset();
			Screen.Reset();
			Input.Reset();
		}

		public static IEnumerable<GameObject> SceneObjects
		{
			get { return Engine.SceneObjects.FindAll(go => !go.destroyed); }
		}
	}
}
