/*
 * Checks the boot into the start screen on every platform and the Play transition that slides the
 * start and main content a screen width apart. Also covers the OverlieSingleton overlay: its
 * collider lock, request spinner and loading bar. Tests find scene objects by name with Obj and
 * read the session's Show text and Log.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.PlatformConfigurations;
using UnityEngine;
using Xunit;

// Issue 7: the boot up to the start screen, the slide between screens, the overlay services.
[Collection("Engine")]
public class StartTests
{
	/// <summary>
	/// First throws when no object has the name, so a missing object fails the test at the lookup.
	/// </summary>
	internal static GameObject Obj(string name)
	{
		return EngineHost.SceneObjects.First(o => o.name == name);
	}

	[Theory]
	[InlineData(PlatformType.GooglePlay)]
	[InlineData(PlatformType.IOS)]
	[InlineData(PlatformType.Amazon)]
	[InlineData(PlatformType.Windows)]
	public void BootBringsUpTheStartScreenWithItsButtonsAndMenuTheme(PlatformType platform)
	{
		using (var s = new GameSession(platform))
		{
			// Show describes the screen, buttons, music and menu creeps one line each. Matching
			// with the trailing \n checks a whole line, not a prefix.
			var show = s.Show();
			Assert.Contains("screen: ExternalStartScreen\n", show);
			Assert.Contains("buttons: Play, Leaderboard, RemoveAds, Restore, Music, Sounds\n", show);
			Assert.Contains("music: MenuTheme\n", show);
			Assert.Matches(@"menu creeps \(height above the middle\): lane \d at -?\d+", show);
			Assert.Contains("scene loading complete > MainScene", s.Log);
			Assert.Contains("Load ExternalScenes: ExternalGameOver, ExternalStartScreen", s.Log);
			Assert.Contains("Load Subscenes: MainSceneTopPanel, GameOverPanel", s.Log);
			// Behind the start screen, the scene root and game-over screen stay inactive and the
			// colliders stay unlocked.
			Assert.False(Obj("SceneRoot").activeSelf);
			Assert.False(Obj("ExternalGameOver").activeSelf);
			Assert.False(OverlieSingleton.Instance.IsAllCollidersLocked());
		}
	}

	[Fact]
	public void OpenNextSlidesTheScreensByAScreenWidthWithTheHooksAndCollidersLocked()
	{
		using (var s = new GameSession())
		{
			var start = Obj("StartContent").transform;
			var main = Obj("Content").transform;
			var game = Obj("Game").GetComponent<GameController>();
			// Main content starts one screen width, 642, to the right. OpenPrev(0f) returns null
			// here, and after a second the start content rests at 0.
			Assert.Equal(642f, main.localPosition.x);
			Assert.Null(Singleton<CreepSceneLoader>.Instance.OpenPrev(0f));
			EngineHost.Run(1f);
			Assert.Equal(0f, start.localPosition.x);

			s.Do("click Play");
			var moving = new List<bool>();
			GameState stateWhenMoving = GameState.Ended;
			bool gameplayWhenMoving = true;
			// Steps up to 120 frames. Any frame with main strictly between 0.5 and 641.5 counts as
			// mid-slide and records the lock, game state and music.
			for (int i = 0; i < 120; i++)
			{
				EngineHost.Frame();
				if (main.localPosition.x > 0.5f && main.localPosition.x < 641.5f)
				{
					moving.Add(OverlieSingleton.Instance.IsAllCollidersLocked());
					stateWhenMoving = game.GameState;
					gameplayWhenMoving = s.Show().Contains("GameplayTheme");
					// Start stays one screen width left of main throughout; with main at 300,
					// start is at -342.
					Assert.Equal(main.localPosition.x - 642, start.localPosition.x, 3);
				}
			}

			Assert.NotEmpty(moving);
			// Every mid-slide frame must have had colliders locked, the game still in Prepare and
			// no gameplay music yet.
			Assert.All(moving, Assert.True);
			Assert.Equal(GameState.Prepare, stateWhenMoving);
			Assert.False(gameplayWhenMoving);
			Assert.Equal(0f, main.localPosition.x, 2);
			Assert.Equal(-642f, start.localPosition.x, 2);
			Assert.False(OverlieSingleton.Instance.IsAllCollidersLocked());
			// The menu spawner is locked once the game screen is up.
			Assert.True(Obj("MenuSpawner").GetComponent<SpawnController>().IsLocked);
			Assert.False(Obj("ExternalStartScreen").activeSelf);
			Assert.Contains("screen: MainScene\n", s.Show());
			Assert.Contains("music: GameplayTheme\n", s.Show());
		}
	}

	[Fact]
	public void OverlayLocksCollidersShowsTheSpinnerWhileRequestsAreOpenAndTheLoadingBarFollowsTheStages()
	{
		using (var s = new GameSession())
		{
			var overlie = OverlieSingleton.Instance;
			var loading = overlie.GetLoadingWidget();
			Assert.True(loading.LeftLoading.fillAmount >= 1f);
			Assert.Equal(0f, loading.LoadingBackground.alpha, 3);
			Assert.False(loading.Screenshot.gameObject.activeSelf);

			overlie.LockAllColliders();
			Assert.True(overlie.IsAllCollidersLocked());
			overlie.UnlockAllColliders();
			Assert.False(overlie.IsAllCollidersLocked());

			// Two open requests keep the waiter up. It stays after the first is disposed, and even
			// for a frame after the last, and is gone only after a further second.
			var first = overlie.WaitingRequest();
			var second = overlie.WaitingRequest();
			Assert.True(overlie.RequestWaiter.activeSelf);
			first.Dispose();
			EngineHost.Run(1f);
			Assert.True(overlie.RequestWaiter.activeSelf);
			second.Dispose();
			EngineHost.Frame();
			Assert.True(overlie.RequestWaiter.activeSelf);
			EngineHost.Run(1f);
			Assert.False(overlie.RequestWaiter.activeSelf);

			loading.ShowProgessbar();
			// Stage 7 brings the left bar to between 0.5 and 0.53 within 1.5 seconds and makes the
			// background opaque; stage 12 fills the right bar.
			GlobalEventManager.Instance.Raise(new SceneLoadStageEvent(7));
			EngineHost.Run(1.5f);
			Assert.InRange(loading.LeftLoading.fillAmount, 0.5f, 0.53f);
			Assert.Equal(1f, loading.LoadingBackground.alpha, 3);
			GlobalEventManager.Instance.Raise(new SceneLoadStageEvent(12));
			EngineHost.Run(1.5f);
			Assert.True(loading.RightLoading.fillAmount >= 1f);
			// HideProgessbar is a coroutine, so it is started on the widget and given half a
			// second to fade the background out.
			loading.StartCoroutine(loading.HideProgessbar());
			EngineHost.Run(0.5f);
			Assert.Equal(0f, loading.LoadingBackground.alpha, 3);
		}
	}
}
