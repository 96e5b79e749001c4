// The host's part: what the engine and the device do for the game. It starts the boot scene on a platform, runs
// frames, and turns a player's typed commands into taps, clicks, key presses and app pauses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Assets.Scripts.Common.PlatformConfigurations;
using Assets.Extensions.Dravonex.DravonexAds.AdsProviders;
using UnityEngine;

namespace CreepsExample
{
	public static class CreepsHost
	{
		public const string Commands = "click NAME, tap, wait SECONDS, key K, pause, resume, show, quit";

		public static void Start(PlatformType platform, bool offline, string dataDir)
		{
			EngineHost.Reset();
			GoogleMobileAds.Api.BannerView.ResetForHost();
			ChartboostSDK.Chartboost.ResetForHost();
			Vungle.ResetForHost();
			System.IO.Directory.CreateDirectory(dataDir);
			EngineHost.PersistentDataPath = dataDir;
			Application.internetReachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			PlatformSettings.Instance.PlatformType = platform;
			StoreConsole.SetUp();

			CommonPrefabs.Register();
			AdsPrefabs.Register();
			EngineHost.RegisterScene("MainScene", MainScene.Build);
			EngineHost.RegisterScene("ExternalStartScreen", ExternalScenes.BuildStartScreen);
			EngineHost.RegisterScene("ExternalGameOver", ExternalScenes.BuildGameOver);
			EngineHost.Build(BootScene.Build);
			EngineHost.Run(5f);
		}

		// Runs one command line; returns false once the game has quit.
		public static bool Execute(string line)
		{
			var parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return true;
			}
			var argument = parts.Length > 1 ? parts[1].Trim() : null;
			switch (parts[0])
			{
				case "click":
					var target = Find(argument);
					if (target == null && argument == "AdClose" && (ChartboostSDK.Chartboost.Open.Count > 0 || Vungle.Playing))
					{
						ChartboostSDK.Chartboost.CloseForHost();
						Vungle.CloseForHost();
						EngineHost.Frame();
						break;
					}
					if (target == null)
					{
						Console.WriteLine("nothing named '" + argument + "' to click on this screen");
						break;
					}
					if (Locked(target))
					{
						Console.WriteLine("the screen is locked while it moves; '" + argument + "' takes no click now");
						break;
					}
					Touch(target);
					target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
					EngineHost.Frame();
					break;
				case "tap":
					var area = Find("TapArea");
					if (area == null)
					{
						Console.WriteLine("there is no tap area on this screen");
						break;
					}
					if (Locked(area))
					{
						Console.WriteLine("the screen is locked while it moves; the tap is lost");
						break;
					}
					Touch(area);
					area.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					area.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					EngineHost.Frame();
					break;
				case "wait":
					float seconds;
					if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
					{
						Console.WriteLine("wait takes a number of seconds, e.g. wait 2");
						break;
					}
					EngineHost.Run(seconds);
					break;
				case "key":
					KeyCode key;
					if (!Enum.TryParse(argument, true, out key))
					{
						Console.WriteLine("unknown key '" + argument + "'");
						break;
					}
					EngineHost.PressKey(key);
					EngineHost.Frame();
					break;
				case "pause":
					EngineHost.ApplicationPause(true);
					EngineHost.Frame();
					break;
				case "resume":
					EngineHost.ApplicationPause(false);
					EngineHost.Frame();
					break;
				case "show":
					Console.Write(Show());
					break;
				case "quit":
					Application.Quit();
					break;
				default:
					Console.WriteLine("unknown command '" + parts[0] + "'; commands: " + Commands);
					break;
			}
			if (!EngineHost.QuitRequested)
			{
				return true;
			}
			// However the run ends, the app leaves for the background first, as a device closes it; the game saves there.
			EngineHost.ApplicationPause(true);
			EngineHost.ApplicationQuit();
			return false;
		}

		// The overlay's full-screen collider lies over everything while the game locks the colliders, but for the
		// house ads, which the game shows above it.
		private static bool Locked(GameObject target)
		{
			return Find("ColliderLocker") != null && target.GetComponentInParent<DravonexAds>() == null;
		}

		// As NGUI does before it sends the messages, the touch is set where it lands: the screen point of the target.
		private static void Touch(GameObject target)
		{
			var camera = target.GetRelevantCameraByHierarchy();
			Vector2 point = camera != null ? (Vector2)camera.WorldToScreenPoint(target.transform.position) : Vector2.zero;
			UICamera.currentTouch = new UICamera.MouseOrTouch { pos = point };
			UICamera.lastTouchPosition = point;
		}

		public static GameObject Find(string name)
		{
			return EngineHost.SceneObjects.FirstOrDefault(o => o != null && o.name == name && o.activeInHierarchy);
		}

		// What a player would see now.
		public static string Show()
		{
			var text = new StringBuilder();
			var active = EngineHost.SceneObjects.Where(o => o.activeInHierarchy).ToList();
			var screens = new[] { "ExternalStartScreen", "SceneRoot", "ExternalGameOver" }.Where(n => Find(n) != null).Select(n => n == "SceneRoot" ? "MainScene" : n);
			text.AppendLine("screen: " + string.Join(", ", screens));
			var clickable = active.Where(o => o.GetComponent<Collider>() != null && o.GetComponent<Collider>().enabled
				&& (o.GetComponent<CallbackButton>() != null || o.GetComponent<Assets.Scripts.CommonUI.Buttons.StandardButtonWidget>() != null || o.GetComponent<CreckButtonWidget>() != null || o.GetComponent<DravonexAdsPrefabController>() != null));
			text.AppendLine("buttons: " + string.Join(", ", clickable.Select(o => o.name).Distinct()));
			var labels = active.Select(o => o.GetComponent<UILabel>()).Where(l => l != null && !string.IsNullOrEmpty(l.text) && Alpha(l.transform) > 0.01f);
			text.AppendLine("labels: " + string.Join(", ", labels.Select(l => l.name + "=" + l.text)));
			var gate = active.Select(o => o.GetComponent<GateController>()).FirstOrDefault(g => g != null);
			if (gate != null)
			{
				var spawner = gate.SpawnController;
				Func<float, int> lane = x => Mathf.RoundToInt((x - spawner.StartPos.x) / spawner.RandomSteps.x);
				text.AppendLine("field: gate blocks lanes " + string.Join(" ", gate.GateBlocks.Select(b => lane(gate.transform.localPosition.x + b.transform.localPosition.x)))
					+ "; creeps (height above the gate): " + Creeps(spawner, gate.transform.localPosition.y));
			}
			var menu = active.Select(o => o.GetComponent<ExternalStartScreenSceneController>()).FirstOrDefault(c => c != null);
			if (menu != null)
			{
				text.AppendLine("menu creeps (height above the middle): " + Creeps(menu.SpawnController, 0f));
			}
			var playing = EngineHost.SceneObjects.Where(o => o != null).Select(o => o.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying && s.clip != null && s.volume > 0.001f);
			text.AppendLine("music: " + string.Join(", ", playing.Where(s => s.loop).Select(s => s.clip.name)));
			text.AppendLine("sounds: " + string.Join(", ", playing.Where(s => !s.loop).Select(s => s.clip.name)));
			text.AppendLine("ads: " + string.Join(", ", StoreConsole.VisibleAds()));
			return text.ToString();
		}

		// The falling creeps of a spawner: each one's lane and its height above the given line.
		static string Creeps(SpawnController spawner, float baseline)
		{
			var creeps = new List<string>();
			spawner.CreepPool.ForeachTaken(c => creeps.Add("lane " + c.XNum + " at " + Mathf.RoundToInt(c.transform.localPosition.y - baseline)));
			return string.Join(", ", creeps);
		}

		// A widget is seen through its own alpha and those of the widgets and panels it sits in, as NGUI draws it.
		static float Alpha(Transform t)
		{
			var widget = t.GetComponent<UIWidget>();
			var panel = t.GetComponent<UIPanel>();
			var alpha = (widget != null ? widget.alpha : 1f) * (panel != null ? panel.alpha : 1f);
			return t.parent == null ? alpha : alpha * Alpha(t.parent);
		}
	}
}
