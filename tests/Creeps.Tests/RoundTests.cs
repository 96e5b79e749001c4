/*
 * Plays rounds through GameSession and reads scene objects found by name to check the round rules.
 * The first round waits for a tap, taps shift the gate, passing creeps score, a hit ends the
 * round, and the game-over screen counts up to the score. Steer is the shared driver: on each
 * frame it finds the creep nearest the gate and taps when the gate's shifted state does not suit
 * the wanted outcome for that creep's lane; otherwise it advances one engine frame. Game, Label,
 * Sounds, Steer and PlayFirstRound are internal so code outside this class can reuse them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 8: a round of Creeps. Rounds are random; the tests steer by reading the lane of the next creep and the gate.
[Collection("Engine")]
public class RoundTests
{
	/// <summary>
	/// Local y of the gate row; NextCreep and Steer measure creep positions against it.
	/// </summary>
	const float GateY = -300f;

	static T Get<T>(string name) where T : Component
	{
		return StartTests.Obj(name).GetComponent<T>();
	}

	internal static GameController Game
	{
		get { return Get<GameController>("Game"); }
	}

	static GateController Gate
	{
		get { return Get<GateController>("Gate"); }
	}

	/// <summary>
	/// True once the first gate block sits more than one unit right of x = -128. A tap shifts every
	/// block by 64, so this threshold tells the two positions apart with room for float error.
	/// </summary>
	static bool Moved
	{
		get { return Gate.GateBlocks[0].transform.localPosition.x > -128f + 1f; }
	}

	internal static string Label(string name)
	{
		return StartTests.Obj(name).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Names of one-shot clips playing in this frame. Looping sources such as music are left out,
	/// and a clip that lasts several frames is listed once per frame.
	/// </summary>
	internal static List<string> Sounds()
	{
		return EngineHost.SceneObjects.Select(o => o.GetComponent<AudioSource>())
			.Where(a => a != null && a.isPlaying && !a.loop && a.clip != null).Select(a => a.clip.name).ToList();
	}

	// The creep that reaches the gate next (the gate row stands at y = -300, creeps are 64 high).
	static Creep NextCreep()
	{
		Creep next = null;
		Get<CreepPoolController>("CreepPool").ForeachTaken(c =>
		{
			// Creeps down to 40 below the gate line (y > -340) still count, so a creep overlapping
			// the gate is found. Among them the lowest y wins; the method returns null when no
			// creep qualifies.
			if (c.transform.localPosition.y > GateY - 40f && (next == null || c.transform.localPosition.y < next.transform.localPosition.y))
			{
				next = c;
			}
		});
		return next;
	}

	// Plays like a player: as the next creep comes near, taps so that its lane is open (or, to lose, closed), until
	// done() holds; sounds heard meanwhile are collected.
	internal static void Steer(GameSession s, bool survive, Func<bool> done, List<string> heard = null, float seconds = 30f)
	{
		// Runs at most seconds * 60 frames (1800 for 30 s) and stops early once done() holds; the
		// final assert fails the test if the limit ran out first.
		for (int frame = 0; frame < seconds * 60 && !done(); frame++)
		{
			var next = NextCreep();
			// Taps only when the creep is within 150 above the gate and the round is Started. To
			// survive, the gate is kept shifted for even lanes and unshifted for odd ones; to
			// lose, the reverse. Example: survive, lane 3, gate shifted: Moved (true) != even
			// (false) gives true, which equals survive, so it taps.
			if (next != null && next.transform.localPosition.y < GateY + 150f && Game.GameState == GameState.Started
				&& (Moved != (next.XNum % 2 == 0)) == survive)
			{
				s.Do("tap");
			}
			else
			{
				EngineHost.Frame();
			}
			if (heard != null)
			{
				heard.AddRange(Sounds());
			}
		}
		Assert.True(done());
	}

	// Plays the first round of a new player to a score, then loses it.
	internal static void PlayFirstRound(GameSession s, int score)
	{
		// The wait lets the round screen open, and the tap starts the first round, which waits in
		// Prepare.
		s.Do("click Play", "wait 1.5", "tap");
		Steer(s, true, () => Label("Score") == score.ToString());
		Steer(s, false, () => Game.GameState == GameState.Ended);
	}

	[Fact]
	public void PlayOpensTheRoundScreenAndTheFirstGameWaitsForATap()
	{
		using (var s = new GameSession())
		{
			s.Do("click Play", "wait 1.5");

			var show = s.Show();
			Assert.Contains("screen: MainScene\n", show);
			Assert.Contains("Score=0", show);
			Assert.Contains("music: GameplayTheme\n", show);
			Assert.Equal(GameState.Prepare, Game.GameState);
			// The swipe hint is fully shown while the first round waits; the third argument
			// compares to three decimal places.
			Assert.Equal(1f, StartTests.Obj("SwipeHelper").GetComponent<UILabel>().alpha, 3);
			Assert.True(Get<SpawnController>("Spawner").IsLocked);
			s.Do("wait 2");
			// Two more seconds with the spawner locked still bring no creep.
			Assert.Null(NextCreep());

			s.Do("tap", "wait 0.6");
			Assert.Equal(GameState.Started, Game.GameState);
			Assert.False(Get<SpawnController>("Spawner").IsLocked);
			Assert.NotNull(NextCreep());
			Assert.Equal(0f, StartTests.Obj("SwipeHelper").GetComponent<UILabel>().alpha, 3);
		}
	}

	[Fact]
	public void TapsShiftTheGatePassingCreepsScoreAndAHitEndsTheRound()
	{
		using (var s = new GameSession())
		{
			s.Do("click Play", "wait 1.5", "tap", "wait 0.1");
			// Block x positions before the taps. The next two taps must move every block by +64
			// and then back to exactly these values.
			var blocks = Gate.GateBlocks.Select(b => b.transform.localPosition.x).ToArray();
			s.Do("tap");
			Assert.Equal(blocks.Select(x => x + 64f), Gate.GateBlocks.Select(b => b.transform.localPosition.x));
			Assert.Contains("ClickBarrier", Sounds());
			s.Do("tap");
			Assert.Equal(blocks, Gate.GateBlocks.Select(b => b.transform.localPosition.x));

			var heard = new List<string>();
			Steer(s, true, () => Label("Score") == "10", heard);
			Assert.Equal(GameState.Started, Game.GameState);
			Assert.Contains(heard, h => h.StartsWith("CreepsPass"));
			Assert.Contains(heard, h => h.StartsWith("SkickerGrate"));
			Assert.True(StartTests.Obj("Stiker0").activeSelf);
			Assert.False(StartTests.Obj("Stiker1").activeSelf);
			Assert.True(StartTests.Obj("Background").transform.localPosition.y > 0f);

			Creep hit = null;
			// hit is captured inside the condition so its lane is known once the round ends.
			// GateBlocks[XNum / 2] picks that lane's block (lane 3 gives block 1), and all its
			// vertex colors must be red.
			Steer(s, false, () => (hit = NextCreep()) != null && Game.GameState == GameState.Ended);
			var block = Gate.GateBlocks[hit.XNum / 2].GetComponent<MeshFilter>().mesh;
			Assert.All(block.colors, c => Assert.Equal(Color.red, c));
			Assert.Contains("CreepCrash0", Sounds());
			// An empty music name means the gameplay theme stopped at the hit.
			Assert.Contains("music: \n", s.Show());
			Assert.Equal("10", Label("GameOverScore"));
		}
	}

	[Fact]
	public void RoundEndShowsThePanelThenTheTimerOpensTheGameOverScreenCountingToTheNewBest()
	{
		using (var s = new GameSession())
		{
			PlayFirstRound(s, 3);
			Assert.Contains("GameOverScore=3", s.Show());
			Assert.Contains("buttons: Pause\n", s.Show());
			// 1.2 s after the end the GameOver button appears, yet the best score is still
			// unsaved.
			s.Do("wait 1.2");
			Assert.Contains("screen: MainScene\nbuttons: Pause, GameOver\n", s.Show());
			Assert.Equal(0, Singleton<Game>.Instance.Player.MaxScore);

			var heard = new List<string>();
			// 300 frames, or five seconds, with sounds sampled every frame so short clips are not
			// missed. Score 3 beats the old best of 0, so the new-best sound plays and the final
			// one does not.
			for (int i = 0; i < 5 * 60; i++)
			{
				EngineHost.Frame();
				heard.AddRange(Sounds());
			}
			Assert.Contains("screen: ExternalGameOver\n", s.Show());
			Assert.Equal("3", Label("ScoreValue"));
			Assert.Equal("3", Label("BestValue"));
			Assert.Equal(3, Singleton<Game>.Instance.Player.MaxScore);
			Assert.False(Singleton<Game>.Instance.Player.IsFirstGame);
			Assert.Contains("ScoresAppear", heard);
			Assert.Contains("ScoresHiscore", heard);
			Assert.DoesNotContain("ScoresFinal", heard);
		}
	}

	[Fact]
	public void TryAgainStartsTheNextRoundAtOnceAndItsGameOverScreenKeepsTheBest()
	{
		using (var s = new GameSession())
		{
			PlayFirstRound(s, 3);
			s.Do("wait 6");
			// TryAgain goes straight to Started without the first game's Prepare wait; gate colors
			// are reset and every taken creep starts above y = 0.
			s.Do("click TryAgain", "wait 1.5");
			var show = s.Show();
			Assert.Contains("screen: MainScene\n", show);
			Assert.Contains("Score=0", show);
			Assert.Contains("music: GameplayTheme\n", show);
			Assert.Equal(GameState.Started, Game.GameState);
			Assert.All(Gate.GateBlocks, b => Assert.Equal(b.NormalColor, b.GetComponent<MeshFilter>().mesh.colors[0]));
			Get<CreepPoolController>("CreepPool").ForeachTaken(c => Assert.True(c.transform.localPosition.y > 0f));

			Steer(s, true, () => Label("Score") == "1");
			Steer(s, false, () => Game.GameState == GameState.Ended);
			s.Do("wait 1.2", "click GameOver");
			var heard = new List<string>();
			for (int i = 0; i < 3 * 60; i++)
			{
				EngineHost.Frame();
				heard.AddRange(Sounds());
			}
			Assert.Contains("screen: ExternalGameOver\n", s.Show());
			Assert.Equal("1", Label("ScoreValue"));
			// Score 1 stays below the best of 3, so the best is kept and the final sound plays
			// instead of the new-best one.
			Assert.Equal("3", Label("BestValue"));
			Assert.Contains("ScoresFinal", heard);
			Assert.DoesNotContain("ScoresHiscore", heard);
		}
	}

	[Fact]
	public void PauseStopsTheRoundResumeCountsDownStopGoesBackAndTheAppGoingAwayPauses()
	{
		using (var s = new GameSession())
		{
			s.Do("click Play", "wait 1.5", "tap", "wait 1");
			var creep = NextCreep().transform;

			s.Do("click Pause");
			// A y unchanged over one second of waiting shows the round is frozen.
			var y = creep.localPosition.y;
			s.Do("wait 1");
			Assert.Equal(y, creep.localPosition.y);
			Assert.True(Game.IsPaused);
			Assert.Contains("buttons: Resume, Stop\n", s.Show());

			s.Do("click Resume");
			// The countdown drops about one step per second. After 3.3 s in all the game is
			// unpaused, and the creep has moved further down.
			Assert.Equal("3", Label("PauseTimer"));
			s.Do("wait 1.2");
			Assert.Equal("2", Label("PauseTimer"));
			Assert.True(Game.IsPaused);
			s.Do("wait 2.1");
			Assert.False(Game.IsPaused);
			Assert.Contains("buttons: Pause\n", s.Show());
			Assert.True(creep.localPosition.y < y);

			// The pause and resume commands stand for the app going away and coming back; the game
			// stays paused with its menu open.
			s.Do("pause", "resume");
			Assert.True(Game.IsPaused);
			Assert.Contains("buttons: Resume, Stop\n", s.Show());

			s.Do("click Stop", "wait 4");
			Assert.Equal(GameState.Ended, Game.GameState);
			Assert.Contains("screen: ExternalStartScreen\n", s.Show());
			Assert.Contains("music: MenuTheme\n", s.Show());
			// A stopped round does not count toward the average score.
			Assert.Equal(0, Singleton<Game>.Instance.Player.SessionsForAvgScore);
		}
	}

	[Fact]
	public void SpawnerNeverRepeatsALaneAndFinishedCreepsGoBackToThePool()
	{
		using (var s = new GameSession())
		{
			s.Do("click Play", "wait 1.5", "tap");
			var pool = Get<CreepPoolController>("CreepPool");
			var lanes = new List<int>();
			var taken = new Dictionary<Creep, float>();
			var used = new HashSet<Creep>();
			var released = new List<Creep>();
			Steer(s, true, () =>
			{
				// Each frame the taken creeps' y values are compared with the last frame's. A
				// creep new to the set, or higher than before, has just spawned, so each spawn's
				// lane is recorded once.
				var now = new Dictionary<Creep, float>();
				pool.ForeachTaken(c => now[c] = c.transform.localPosition.y);
				float before;
				lanes.AddRange(now.Where(c => !taken.TryGetValue(c.Key, out before) || c.Value > before).Select(c => c.Key.XNum));
				used.UnionWith(now.Keys);
				released.AddRange(taken.Keys.Except(now.Keys));
				// A creep no longer taken must be inactive and parked at (0, 5000, 0).
				Assert.All(taken.Keys.Except(now.Keys), c => Assert.False(c.gameObject.activeSelf));
				Assert.All(taken.Keys.Except(now.Keys), c => Assert.Equal(new Vector3(0, 5000, 0), c.transform.localPosition));
				taken = now;
				Assert.InRange(now.Count, 0, 4);
				return lanes.Count >= 15;
			});

			Assert.All(lanes, lane => Assert.InRange(lane, 0, 4));
			// Zip pairs each lane with the one before it, so lanes 1, 3, 1 give the pairs (3, 1)
			// and (1, 3); no pair may hold two equal lanes.
			Assert.All(lanes.Skip(1).Zip(lanes, (lane, before) => lane != before), Assert.True);
			Assert.True(lanes.Distinct().Count() >= 3);
			Assert.NotEmpty(released);
			// Because creeps are reused, at least 15 spawns still involve between 1 and 5 distinct
			// creeps.
			Assert.InRange(used.Count, 1, 5);
		}
	}

	[Fact]
	public void PauseWorksOnlyWhileTheRoundIsStarted()
	{
		using (var s = new GameSession())
		{
			// Pause and resume before any round, and the Pause button during Prepare, open no
			// pause menu.
			s.Do("pause", "resume", "click Play", "wait 1.5");
			Assert.Equal(GameState.Prepare, Game.GameState);
			s.Do("click Pause");
			Assert.False(StartTests.Obj("PauseMenu").activeSelf);

			s.Do("tap");
			Steer(s, false, () => Game.GameState == GameState.Ended);
			// Once the round has ended, neither the Pause button nor the app pause opens the menu.
			s.Do("click Pause", "pause");
			Assert.False(StartTests.Obj("PauseMenu").activeSelf);
			Assert.Contains("buttons: Pause\n", s.Show());
		}
	}

	[Fact]
	public void GameOverScoreCountsUpInTheConfiguredStepsAndKeepsAHigherBest()
	{
		using (var s = new GameSession())
		{
			var score = Get<ExternalGameOverSceneController>("ExternalGameOver").ScoreController;
			var shown = new List<string>();
			var heard = new List<string>();
			s.Do("click Play", "wait 1.5", "tap");
			Steer(s, false, () => Game.GameState == GameState.Ended);
			s.Do("wait 1.2", "click GameOver", "wait 2");

			// Sets the best to 30 and asks for a count up to 23. The expected display steps by 1
			// up to 10, then by 5, and stops exactly on 23.
			score.ChangeScore(30);
			score.UpdateScore(23, 30);
			for (int i = 0; i < 4 * 60; i++)
			{
				EngineHost.Frame();
				// Only changes are recorded, so each shown value appears once.
				if (shown.LastOrDefault() != score.ScoreLabel.text)
				{
					shown.Add(score.ScoreLabel.text);
				}
				heard.AddRange(Sounds());
			}
			Assert.Equal("0 1 2 3 4 5 6 7 8 9 10 15 20 23", string.Join(" ", shown));
			Assert.Equal("30", score.MaxScoreLabel.text);
			Assert.Contains("ScoresFinal", heard);
		}
	}
}
