// The scene "MainScene", as its scene file would hold it: the round screen (spawner and creep pool, gate blocks on the
// lanes, the tap area, background, stickers, pause), its two subscenes (top score panel, game-over panel) and the rate
// panel, with the inspector fields and the button wiring set.
using System.Collections.Generic;
using Assets.Scripts.Common.Ads;
using UnityEngine;
using static CreepsExample.Scene;

namespace CreepsExample
{
	public static class MainScene
	{
		// Lanes are 64 units apart, from x = -128 (lane 0) to x = 128 (lane 4); creeps fall from y = 600 and the gate
		// stands at y = -300, with the pass line below it.
		public const float LaneWidth = 64f;
		public const float GateY = -300f;

		public static void Build()
		{
			var sceneRoot = Obj("SceneRoot");
			sceneRoot.tag = "SceneRoot";
			var controller = sceneRoot.AddComponent<MainSceneController>();
			var ui = Root(sceneRoot).gameObject;
			var content = Obj("Content", ui);

			// There are three background colours, with ScoreForChange set to 10.
			var background = Obj<BackgroundController>("Background", content);
			background.Colors = new List<Color> { new Color(0.2f, 0.3f, 0.6f), new Color(0.6f, 0.2f, 0.3f), new Color(0.2f, 0.6f, 0.3f) };
			background.ScoreForChange = 10;
			background.TimeToMoving = 2f;
			background.Now = Sprite("Now", background.gameObject);
			// The "Next" sprite waits 3850 units above "Now".
			background.Next = Sprite("Next", background.gameObject, 0, 3850);
			background.Gradient = Obj<MeshRenderer>("Gradient", background.gameObject);
			background.Gradient.material = new Material((Material)null);
			// This InterfaceProvider is one of the gate's listeners wired below.
			background.gameObject.AddComponent<InterfaceProvider>();

			var spawner = Obj<SpawnController>("Spawner", content);
			spawner.CreepPool = Obj<CreepPoolController>("CreepPool", content);
			spawner.CreepPool.SlotPrefab = (GameObject)Resources.Load("Prefabs/Creeps/Creep");
			spawner.CreepPool.SlotsContainer = Obj("Creeps", content);
			spawner.StartPos = new Vector3(-2 * LaneWidth, 600, 0);
			spawner.MoveVerctor = new Vector3(0, -1200, 0);
			spawner.MovingDuration = 4f;
			spawner.RandomSteps = new Vector3(LaneWidth, 0, 0);
			// Only this spawner sets RandomPartFrom. The menu spawner leaves it at its default.
			spawner.RandomPartFrom = new Vector3(0, 0, 0);
			spawner.RandomPartTo = new Vector3(5, 1, 1);
			spawner.WithoutRepeat = true;
			// The spawn cooldown starts at 1.5 s, with 0.6 s set as its minimum and 0.02 as its
			// decrease value.
			spawner.StartSpawnCooldown = 1.5f;
			spawner.MinSpawnCooldown = 0.6f;
			spawner.SpawnCooldownDecreaseAtSecond = 0.02f;

			// The gate sits at (0, -300). Its MovingVector is one lane width on x.
			var gate = Obj<GateController>("Gate", content, 0, GateY);
			gate.MovingVector = new Vector3(LaneWidth, 0, 0);
			gate.Sound = SoundType.ClickBarrier;
			gate.SpawnController = spawner;
			gate.GateBlocks = new List<GateBlock>();
			var smash = (GameObject)Resources.Load("Prefabs/Creeps/Smash");
			for (int i = 0; i < 3; i++)
			{
				// Block i sits at x = -128 + 128·i, giving -128, 0 and 128. With the gate at x =
				// 0, the host's lane formula puts the blocks on lanes 0, 2 and 4.
				var block = Obj<GateBlock>("GateBlock" + i, gate.gameObject, -2 * LaneWidth + 2 * LaneWidth * i);
				// Each block is scaled to one lane wide and 32 high, with a separate bottom mesh
				// filter.
				block.transform.localScale = new Vector3(LaneWidth, 32, 1);
				Art.MeshFilter(block.gameObject, 4);
				block.BottomMeshFilter = Art.MeshFilter(Obj("Bottom", block.gameObject), 4);
				block.SmashPrefab = smash;
				// Each block chooses among three crash sounds and shares one smash prefab.
				block.CrashSounds = new List<SoundType> { SoundType.CreepCrash0, SoundType.CreepCrash1, SoundType.CreepCrash2 };
				gate.GateBlocks.Add(block);
			}

			// The pass line sits 100 units below the gate, at y = -400.
			var passed = Obj<CreepPassedHandler>("PassLine", content, 0, GateY - 100);
			passed.GateController = gate;

			var tapArea = Obj<GateClickController>("TapArea", content);
			// The tap area is 640 × 960, the height of the UI root. The host's "tap" finds it by
			// name and sends only OnPress true and false, with no OnClick.
			tapArea.gameObject.AddComponent<BoxCollider>().size = new Vector3(640, 960, 1);

			var sounds = Obj<ScoreSoundController>("ScoreSounds", content);
			sounds.Sounds = new List<SoundType> { SoundType.CreepsPass1, SoundType.CreepsPass2, SoundType.CreepsPass3 };
			// The score sounds use three pass sounds and a deltaScore of 5.
			sounds.deltaScore = 5;
			sounds.gameObject.AddComponent<InterfaceProvider>();

			var stikers = Obj<StikerCollection>("Stikers", content);
			stikers.ScaleFrom = new Vector3(0.1f, 0.1f, 1);
			stikers.Colors = new List<Color> { Color.red, new Color(1, 0.6f, 0), new Color(0.3f, 0.8f, 1) };
			stikers.Stikers = new List<Stiker>();
			var stikerTexts = new[] { "Great!", "Amazing!", "Fantastic!", "Unbelievable!", "Absolutely!" };
			var stikerSounds = new[] { SoundType.SkickerGrate0, SoundType.SkickerAmazing0, SoundType.SkickerFantastic0, SoundType.SkickerUnbelievable0, SoundType.SkickerAbsolutly0 };
			for (int i = 0; i < stikerTexts.Length; i++)
			{
				var stiker = Obj<Stiker>("Stiker" + i, stikers.gameObject, 0, 200);
				// The stickers need scores of 10, 20, 30, 40 and 50.
				stiker.NeedScore = 10 * (i + 1);
				stiker.BackgroundSprite = Sprite("Background", stiker.gameObject);
				stiker.Text = Label("StikerText", stiker.gameObject, stikerTexts[i]);
				// Adding 1 to the enum picks the SoundType whose value is one above the listed
				// sound.
				stiker.Sounds = new List<SoundType> { stikerSounds[i], stikerSounds[i] + 1 };
				// Every sticker starts inactive.
				stiker.gameObject.SetActive(false);
				stikers.Stikers.Add(stiker);
			}

			var game = Obj<GameController>("Game", content);
			game.SpawnController = spawner;
			game.GateController = gate;
			game.BackgroundController = background;
			game.Stikers = stikers;
			game.SwipeHelpingTime = 3f;
			var helper = Label("SwipeHelper", content, "Tap to move the gate", 0, -400);
			// With alpha 0, the helper label falls under the host's 0.01 visibility cut, so "show"
			// hides it until its alpha rises.
			helper.alpha = 0;
			game.SwipeHalper = helper.gameObject;
			game.gameObject.AddComponent<InterfaceProvider>();
			// This list comes after the game's InterfaceProvider is added; earlier, GetComponent
			// would return null. The order is game, background, score sounds.
			gate.Listeners = new List<InterfaceProvider>
			{
				game.GetComponent<InterfaceProvider>(), background.GetComponent<InterfaceProvider>(), sounds.GetComponent<InterfaceProvider>()
			};

			BuildPause(content, game);

			var topPanel = Obj<UIPanel>("TopPanel", ui, 0, 440);
			var top = topPanel.gameObject.AddComponent<TopPanelSubsceneController>();
			top.ScoreLabel = Label("Score", topPanel.gameObject, "0");

			// The rate panel is built first because the game-over panel's RateController refers to
			// it.
			var rate = BuildRate(ui);
			var gameOverPanel = Obj<UIPanel>("GameOverPanel", ui);
			var gameOver = gameOverPanel.gameObject.AddComponent<GameOverPanelSubsceneController>();
			gameOver.Content = Obj("GameOverContent", gameOverPanel.gameObject);
			Label("GameOverTitle", gameOver.Content, "Game over", 0, 80);
			gameOver.ScoreLabel = Label("GameOverScore", gameOver.Content, "0");
			// The same "GameOver" collider carries two SimpleCallbackButtons. One sends
			// onGameOverEvent to the game object and the other sends it to the game-over panel.
			var collider = CallbackButton("GameOver", gameOver.Content, game.gameObject, "onGameOverEvent");
			AddCallback(collider, gameOverPanel.gameObject, "onGameOverEvent");
			gameOver.GameOverCollider = collider.GetComponent<BoxCollider>();
			gameOver.SessionsSountForAvgScore = 10;
			// Two ad steps are set: score 10 with 4 sessions, and score 30 with 5 sessions.
			gameOver.ShowAdsSteps = new List<GameOverPanelSubsceneController.ShowAdsStep>
			{
				new GameOverPanelSubsceneController.ShowAdsStep { Score = 10, SessionsCount = 4 },
				new GameOverPanelSubsceneController.ShowAdsStep { Score = 30, SessionsCount = 5 }
			};
			gameOver.ShowRateStep = 5;
			gameOver.RateController = rate;
			gameOver.ShowingTime = 3;
			// Two of the three ad entries are Chartboost and one is Vungle.
			gameOver.AdsTypes = new List<AdsType> { AdsType.Chartboost, AdsType.Chartboost, AdsType.Vungle };

			controller.GameController = game;
			controller.GateController = gate;
			controller.Content = new List<GameObject> { content };
			// Each subscene lists its panel both as its shown object and as the object that holds
			// its controller.
			controller.Subscenes = new List<Subscene>
			{
				new Subscene { SubsceneName = MainSceneSubscenes.MainSceneTopPanel, Objects = new List<UIPanel> { topPanel }, Controllers = new List<GameObject> { topPanel.gameObject }, Popups = new List<PopupDeclaration>() },
				new Subscene { SubsceneName = MainSceneSubscenes.GameOverPanel, Objects = new List<UIPanel> { gameOverPanel }, Controllers = new List<GameObject> { gameOverPanel.gameObject }, Popups = new List<PopupDeclaration>() }
			};
		}

		/// <summary>
		/// Only the Pause button, at (260, 440), stays visible. The overlay, the menu with its
		/// Resume and Stop buttons, and the timer label start inactive. All three buttons call
		/// methods on PauseController by name.
		/// </summary>
		private static void BuildPause(GameObject content, GameController game)
		{
			var pause = Obj<PauseController>("PauseController", content);
			var go = pause.gameObject;
			pause.GameController = game;
			pause.PauseTrueButton = Button("Pause", content, go, "onPauseTrueButtonClick", SoundType.ClickPause, 260, 440).gameObject;
			pause.Overlay = Sprite("Overlay", content).gameObject;
			pause.PauseMenu = Obj("PauseMenu", content);
			pause.PauseFalseButton = Button("Resume", pause.PauseMenu, go, "onPauseFalseButtonClick", SoundType.ClickPause).gameObject;
			pause.StopButton = Button("Stop", pause.PauseMenu, go, "onStopButtonClick", SoundType.ClickPause, 0, -120).gameObject;
			pause.PauseTimerLabel = Label("PauseTimer", pause.PauseMenu, "");
			pause.PauseTime = 3;
			pause.SoundOnSecond = SoundType.ScoresTickSingle;
			foreach (var hidden in new[] { pause.Overlay, pause.PauseMenu, pause.PauseFalseButton, pause.StopButton, pause.PauseTimerLabel.gameObject })
			{
				hidden.SetActive(false);
			}
		}

		/// <summary>
		/// Both rate buttons send their method to the RatePanel object, where RateController lives.
		/// They sit side by side at x = -100 and x = 100.
		/// </summary>
		private static RateController BuildRate(GameObject ui)
		{
			var rate = Obj<RateController>("RatePanel", ui);
			Label("RateText", rate.gameObject, "Do you like Creeps? Rate us!");
			CallbackButton("Rate", rate.gameObject, rate.gameObject, "onRateButtonClick", -100, -100);
			CallbackButton("RateClose", rate.gameObject, rate.gameObject, "onCloseButtonClick", 100, -100);
			return rate;
		}
	}
}
