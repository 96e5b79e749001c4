/*
 * Registers extra scenes with EngineHost and plays scenario items directly, then checks
 * SceneManager and ExternalScenesManager after running the engine for a set time. A requirement
 * item for a scene completes only once that scene is current. Steps aimed at the scene already
 * current complete at once, without any loading. A scene loaded to be shown by event keeps all
 * colliders locked until ShowLoadedSceneEvent is raised.
 */
using System.Collections.Generic;
using CreepsExample;
using UnityEngine;
using Xunit;

// The scenario steps that bring scenes forward, played in the running game.
[Collection("Engine")]
public class SceneScenarioTests
{
	[Fact]
	public void ScenarioBringsAnotherSceneThenExternalScenesForward()
	{
		using (var game = new GameSession())
		{
			game.Do("click Play", "wait 2");
			EngineHost.RegisterScene("Arena", MainScene.Build);
			// Played before any load, so it can only complete once Arena becomes current.
			var arenaReached = new CurrentSceneRequirementScenarioItem("Arena");
			arenaReached.Play();
			var toArena = new ActualizeSceneScenarioItem("Arena", null, SceneLifeCycleEventType.ON_AFTER_SCENE_SHOW);
			var toGameOver = new ActualizeExternalSceneOnForegroundScenarioItem("ExternalGameOver", null, ExternalSceneLifeCycleEventType.AFTER_OPEN);
			var toStartScreen = new ActualizeExternalSceneScenarioItem("ExternalStartScreen", null, ExternalSceneLifeCycleEventType.AFTER_OPEN);
			var scenario = new SyncScenario(new List<ISyncScenarioItem> { toArena, toGameOver, toStartScreen }, null);

			scenario.Play();
			// Nothing completes during Play itself; five seconds of engine time let the loads run.
			Assert.False(arenaReached.IsComplete());
			EngineHost.Run(5f);

			Assert.Equal("Arena", Singleton<SceneManager>.Instance.GetCurrentSceneName());
			Assert.True(arenaReached.IsComplete());
			Assert.True(toArena.IsComplete());
			Assert.True(scenario.IsComplete());
			Assert.True(Singleton<ExternalScenesManager>.Instance.IsActive("ExternalGameOver"));
			Assert.True(Singleton<ExternalScenesManager>.Instance.IsActive("ExternalStartScreen"));
		}
	}

	[Fact]
	public void StepsForTheSceneAlreadyInFrontCompleteWithoutLoading()
	{
		using (var game = new GameSession())
		{
			// The log length now marks where to look for loading lines that these steps might add.
			int before = game.Log.Length;
			var toMain = new ActualizeSceneScenarioItem("MainScene", null, SceneLifeCycleEventType.ON_AFTER_SCENE_SHOW);
			var mainReached = new CurrentSceneRequirementScenarioItem("MainScene");
			toMain.Play();
			mainReached.Play();

			Assert.True(toMain.IsComplete());
			Assert.True(mainReached.IsComplete());
			EngineHost.Run(1f);
			Assert.DoesNotContain("scene loading start", game.Log.Substring(before));
		}
	}

	[Fact]
	public void ASceneWithoutAControllerShownByEventEndsLoadingAndLeadsBack()
	{
		using (var game = new GameSession())
		{
			game.Do("click Play", "wait 2");
			// The Bare scene holds only a root tagged SceneRoot and no controller.
			EngineHost.RegisterScene("Bare", () => new GameObject("SceneRoot").tag = "SceneRoot");
			Singleton<SceneManager>.Instance.LoadSceneAndShowByEvent("Bare");
			EngineHost.Run(3f);
			// Loaded but not yet shown, so colliders stay locked until the show event.
			Assert.True(OverlieSingleton.Instance.IsAllCollidersLocked());

			GlobalEventManager.Instance.Raise(new ShowLoadedSceneEvent());
			EngineHost.Run(1f);
			Assert.Contains("scene loading complete > Bare", game.Log);
			Assert.False(OverlieSingleton.Instance.IsAllCollidersLocked());
			// The previous scene is the one left behind, MainScene.
			Assert.Equal("MainScene", Singleton<SceneManager>.Instance.GetPreviousSceneName());
		}
	}
}
