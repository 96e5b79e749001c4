// Stand-in of the Unity engine for running the game's scripts on plain .NET: Application (paths, reachability, quit,
// additive scene loads run from the host's scene builders), Time, Screen, Input, SystemInfo and Ping.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum SystemLanguage
	{
		English,
		Russian
	}

	public static class Application
	{
		static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<AsyncOperation, int> requestedAt = new Dictionary<AsyncOperation, int>();

		/// <summary>
		/// Settable here so the host can take the device offline; in Unity it is read-only and
		/// reports the device's network.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static SystemLanguage systemLanguage
		{
			// Always English here, whatever the machine's language, whereas Unity reports the
			// device's language.
			get { return SystemLanguage.English; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool runInBackground { get; set; }

		public static int targetFrameRate { get; set; } = -1;

		public static string persistentDataPath
		{
			get { return EngineHost.PersistentDataPath; }
		}

		public static string dataPath
		{
			get { return Path.GetDirectoryName(EngineHost.ResourcesRoot.TrimEnd('/', '\\')); }
		}

		internal static bool quitRequested;

		/// <summary>
		/// Only raises a flag for the host, whereas Unity's built player shuts down.
		/// </summary>
		public static void Quit()
		{
			quitRequested = true;
		}

		// The host's scene builder runs on a later frame; the operation is done once it has.
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			var operation = new AsyncOperation();
			loads.Add(new KeyValuePair<string, AsyncOperation>(levelName, operation));
			requestedAt[operation] = Time.frameCount;
			return operation;
		}

		internal static void RunPendingLoads()
		{
			var due = loads.FindAll(load => requestedAt[load.Value] < Time.frameCount);
			foreach (var load in due)
			{
				loads.Remove(load);
				requestedAt.Remove(load.Value);
				Action build;
				if (EngineHost.scenes.TryGetValue(load.Key, out build))
				{
					EngineHost.Build(build);
				}
				else
				{
					Debug.LogError("Scene '" + load.Key + "' couldn't be loaded because it has not been added to the build settings");
				}
				load.Value.isDone = true;
			}
		}

		internal static void Reset()
		{
			loads.Clear();
			requestedAt.Clear();
			quitRequested = false;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			runInBackground = false;
			targetFrameRate = -1;
		}
	}

	public static class Time
	{
		internal static double exactTime;
		static float scaledDelta;
		internal static bool InFixedStep;

		public static float time
		{
			get { return (float)exactTime; }
		}

		public static float deltaTime
		{
			get { return InFixedStep ? fixedDeltaTime : scaledDelta; }
		}

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static int frameCount { get; private set; }

		internal static void BeginFrame(float delta)
		{
			frameCount++;
			scaledDelta = delta;
			exactTime += scaledDelta;
		}

		internal static void Reset()
		{
			exactTime = 0;
			scaledDelta = 0;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
			InFixedStep = false;
		}
	}

	// The host sets the size (default 640x960, portrait).
	public static class Screen
	{
		public static int width { get; set; } = 640;

		public static int height { get; set; } = 960;

		internal static void Reset()
		{
			width = 640;
			height = 960;
		}
	}

	public static class Input
	{
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		internal static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void BeginFrame()
		{
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}

		internal static void Reset()
		{
			pressed.Clear();
			down.Clear();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		/// <summary>
		/// A name that is no key gives false here, whereas Unity throws an ArgumentException for an
		/// unknown key name.
		/// </summary>
		public static bool GetKeyDown(string name)
		{
			KeyCode key;
			return name.Length > 0 && char.IsLetter(name[0]) && Enum.TryParse(name, true, out key) && down.Contains(key);
		}
	}

	public enum KeyCode
	{
		Escape,
		A, D, J, K, L, S
	}

	public static class SystemInfo
	{
		// Stable for this machine and user.
		public static string deviceUniqueIdentifier
		{
			get
			{
				using (var sha = SHA1.Create())
				{
					var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
					return BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
				}
			}
		}
	}

	// Sends nothing: it counts as answered at once when the device has a network, and never otherwise.
	public sealed class Ping
	{
		readonly bool answered;

		public Ping(string address)
		{
			answered = Application.internetReachability != NetworkReachability.NotReachable;
		}

		public bool isDone
		{
			get { return answered; }
		}
	}
}
