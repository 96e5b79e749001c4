// The scenes "ExternalStartScreen" and "ExternalGameOver", as their scene files would hold them: each root is tagged
// ExternalSceneRoot and holds its screen controller, a UI root with the screen's content and its buttons.
using System.Collections.Generic;
using Assets.Scripts.CommonUI.Buttons;
using UnityEngine;
using static CreepsExample.Scene;

namespace CreepsExample
{
	public static class ExternalScenes
	{
		public static void BuildStartScreen()
		{
			var root = Obj("ExternalStartScreen");
			root.tag = "ExternalSceneRoot";
			var controller = root.AddComponent<ExternalStartScreenSceneController>();
			var ui = Root(root).gameObject;
			var content = Obj("StartContent", ui);
			Label("Title", content, "Creeps", 0, 300);

			// The menu creeps have their own camera, spawner, pool and slot container, all kept
			// under MenuCreeps.
			controller.CreepsContainer = Obj("MenuCreeps", content);
			controller.CreepsCamera = Obj<Camera>("CreepsCamera", controller.CreepsContainer);
			var spawner = Obj<SpawnController>("MenuSpawner", controller.CreepsContainer);
			spawner.CreepPool = Obj<CreepPoolController>("MenuCreepPool", controller.CreepsContainer);
			// This scene is built after CommonPrefabs.Register has run, so the Creep prefab is
			// available here.
			spawner.CreepPool.SlotPrefab = (GameObject)Resources.Load("Prefabs/Creeps/Creep");
			spawner.CreepPool.SlotsContainer = Obj("Creeps", controller.CreepsContainer);
			spawner.CreepPool.InitiallPollSize = 10;
			// StartPos, MoveVerctor, MovingDuration, RandomSteps and RandomPartTo match
			// MainScene's spawner. The host's lane formula therefore gives the same lanes: x =
			// -128 is lane 0, and x = 128 gives (128 + 128) / 64 = lane 4.
			spawner.StartPos = new Vector3(-2 * MainScene.LaneWidth, 600, 0);
			spawner.MoveVerctor = new Vector3(0, -1200, 0);
			spawner.MovingDuration = 4f;
			spawner.RandomSteps = new Vector3(MainScene.LaneWidth, 0, 0);
			spawner.RandomPartTo = new Vector3(5, 1, 1);
			spawner.WithoutRepeat = true;
			// Only this spawner sets IsLocked explicitly. The main scene's spawner keeps its
			// default.
			spawner.IsLocked = false;
			controller.SpawnController = spawner;
			controller.BackCreepsScreen = Obj<UITexture>("BackCreepsScreen", content);
			// The height of 960 equals the UIRoot's manualHeight.
			controller.BackCreepsScreen.height = 960;

			var panel = Obj<ButtonsPanelController>("Buttons", content);
			// Every button calls its method by name on the scene root, which holds
			// ExternalStartScreenSceneController. Restore uses the same press sound as RemoveAds.
			panel.Buttons = new List<StandardButtonWidget>
			{
				Button("Play", panel.gameObject, root, "onStartButtonClick", SoundType.ClickPlay, 0, 0),
				Button("Leaderboard", panel.gameObject, root, "onLeadreboardClick", SoundType.ClickHighscores, -150, -150),
				Button("RemoveAds", panel.gameObject, root, "onRemoveAdsClick", SoundType.ClickRemoveAds, 150, -150),
				Button("Restore", panel.gameObject, root, "onRestorePurchasesClick", SoundType.ClickRemoveAds, 0, -250)
			};
			controller.ButtonsPanel = panel;
			// These are the music and sound toggles, each with a Cross sprite handed to the toggle
			// component.
			Toggle<CreepsAudioEnableController>("Music", content, -250, 420);
			Toggle<UiAudioPlayerEnableController>("Sounds", content, 250, 420);
			controller.Content = new List<GameObject> { content };
		}

		public static void BuildGameOver()
		{
			var root = Obj("ExternalGameOver");
			root.tag = "ExternalSceneRoot";
			var controller = root.AddComponent<ExternalGameOverSceneController>();
			var ui = Root(root).gameObject;
			var content = Obj("GameOverScreenContent", ui);

			var score = Obj<ScoreController>("Score", content, 0, 200);
			Label("ScoreTitle", score.gameObject, "Score", 0, 60);
			score.ScoreLabel = Label("ScoreValue", score.gameObject, "0");
			Label("BestTitle", score.gameObject, "Best", 0, -60);
			score.MaxScoreLabel = Label("BestValue", score.gameObject, "0", 0, -120);
			// Only the score value gets a TrueTypeFont. The best value keeps the label's default
			// font.
			score.ScoreLabel.trueTypeFont = new Font("ScoreFont");
			// BestBadge has no callback target or method. Its collider is disabled, so the host's
			// "show" doesn't list it among the buttons.
			score.ButtonWidget = Button("BestBadge", score.gameObject, null, null, SoundType.None, 0, -120);
			score.ButtonWidget.GetComponent<BoxCollider>().enabled = false;
			score.WaitTime = 0.3f;
			score.MaxScoreReached = SoundType.ScoresHiscore;
			score.MaxScoreNotReached = SoundType.ScoresFinal;
			// Two increment steps are given, one starting at 1 and one starting at 10. Each has
			// its own amount, wait time and tick sound.
			score.SocreIncrements = new List<ScoreIncrementContext>
			{
				new ScoreIncrementContext { From = 1, Amount = 1, WaitTime = 0.1f, SoundType = SoundType.ScoresTickSingle },
				new ScoreIncrementContext { From = 10, Amount = 5, WaitTime = 0.05f, SoundType = SoundType.ScoresTickSingle }
			};
			controller.ScoreController = score;

			// The panel is offset to y = -200, and its buttons are placed relative to that.
			var panel = Obj<ButtonsPanelController>("Buttons", content, 0, -200);
			panel.Buttons = new List<StandardButtonWidget>
			{
				Button("TryAgain", panel.gameObject, root, "onTryAgainEvent", SoundType.ClickPlay, 0, 0),
				Button("Share", panel.gameObject, root, "onShareEvent", SoundType.ClickHighscores, -150, -150),
				Button("GameOverLeaderboard", panel.gameObject, root, "onShowLeaderboard", SoundType.ClickHighscores, 150, -150)
			};
			// The buttons are wired to the scene root, where ExternalGameOverSceneController
			// handles onTryAgainEvent, onShareEvent and onShowLeaderboard by name.
			controller.ButtonsPanel = panel;
			controller.Content = new List<GameObject> { content };
		}

		/// <summary>
		/// A toggle is a default-sized BoxCollider, an icon sprite, and a CreckButtonWidget
		/// subclass whose Cross is a child sprite. The host's "show" lists it as a button because
		/// of that widget.
		/// </summary>
		private static void Toggle<T>(string name, GameObject parent, float x, float y) where T : CreckButtonWidget
		{
			var go = Obj(name, parent, x, y);
			go.AddComponent<BoxCollider>();
			Sprite(name + "Icon", go);
			go.AddComponent<T>().Cross = Sprite("Cross", go).gameObject;
		}
	}
}
