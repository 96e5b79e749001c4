/*
 * Opens a GameSession for each platform and checks what it records across a player's social
 * features: sign-in and score submission at startup, leaderboard syncs that raise the local best
 * or push a new one, sharing, rating, and the refusals when offline or without a provider. Each
 * test disposes its session at the end of a using block. Assertions read the session's accumulated
 * Log text and the Player held by the Game singleton. Some tests instead capture responses from
 * coroutines started on CreepSocialManager, which EngineHost.Run advances between steps.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Responses;
using Assets.Scripts.Common.PlatformConfigurations;
using Assets.Scripts.GameCore;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCircle;
using CreepsExample;
using UnityEngine;
using Xunit;

/// <summary>
/// The Engine collection puts these tests with the other engine tests, so xUnit never runs them in
/// parallel over the shared singletons.
/// </summary>
[Collection("Engine")]
public class SocialTests
{
	// Plays rounds as a player would, until the screen shows the given button. The first round waits for a tap;
	// each click is given the two seconds a screen takes to slide away.
	static void playUntil(GameSession session, string button)
	{
		// A Play button on screen means no round has started yet. The same flag decides below
		// whether an idle pass taps or only waits.
		bool firstRound = session.Find("Play") != null;
		if (firstRound)
		{
			session.Do("click Play", "wait 2");
		}
		// The loop ends once the wanted button is found, or after 300 passes, so a button that
		// never appears cannot keep the test running forever.
		for (int i = 0; i < 300 && session.Find(button) == null; i++)
		{
			// The TryAgain, AdClose and GameOver screens are checked before the idle branches, so
			// a pending one is always clicked away rather than waited on.
			if (session.Find("TryAgain") != null)
			{
				session.Do("click TryAgain", "wait 2");
			}
			else if (session.Find("AdClose") != null)
			{
				session.Do("click AdClose", "wait 2");
			}
			else if (session.Find("GameOver") != null)
			{
				session.Do("click GameOver", "wait 2");
				// From the first game-over on, idle passes only wait instead of tapping.
				firstRound = false;
			}
			else if (firstRound)
			{
				session.Do("tap", "wait 1");
			}
			else
			{
				session.Do("wait 1");
			}
		}
		// One more second lets the screen holding the button settle before the caller clicks it.
		session.Do("wait 1");
	}

	/// <summary>
	/// Read on every access, so it always gives the player of the session currently open.
	/// </summary>
	static Player player
	{
		get { return Singleton<Game>.Instance.Player; }
	}

	/// <summary>
	/// Opening the session is enough: sign-in, the leaderboard fetch and the submission of a fresh
	/// best of 0 all reach the log during startup.
	/// </summary>
	[Theory]
	[InlineData(PlatformType.GooglePlay, "GooglePlay", "Google Play games: score 0 for YOUR_LEADERBOARD_ID submitted")]
	[InlineData(PlatformType.IOS, "GameCenter", "Game Center: score 0 for com.ixlaria.creeps.gc.lb.creeps submitted")]
	[InlineData(PlatformType.Amazon, "GameCircle", "GameCircle: score 0 for com.ixlaria.creeps.gc.lb.creeps submitted")]
	public void StartSignsInAndSubmitsTheBestToTheScoreLeaderboard(PlatformType platform, string social, string submitted)
	{
		using (var session = new GameSession(platform))
		{
			Assert.Contains("authorize[" + social + "] is succeeded", session.Log);
			Assert.Contains("getLeaderboards[" + social + "] is succeeded", session.Log);
			Assert.Contains(submitted, session.Log);
			Assert.Contains("updateScore[" + social + "] is succeeded", session.Log);
		}
	}

	// The player's best from another device is on the board: the next sync raises the local best to it.
	[Theory]
	[InlineData(PlatformType.GooglePlay)]
	[InlineData(PlatformType.IOS)]
	[InlineData(PlatformType.Amazon)]
	public void AHigherScoreOnTheLeaderboardRaisesTheLocalBest(PlatformType platform)
	{
		using (var session = new GameSession(platform))
		{
			try
			{
				// Writes 42 straight to the platform's Score leaderboard through that platform's
				// own client rather than the game, as a score from another device would. Amazon
				// takes the default branch.
				switch (platform)
				{
					case PlatformType.GooglePlay:
						GooglePlayManager.instance.SubmitScoreById(new CreepGooglePlaySocialSettings().LeaderBoardIDs[LeaderboardType.Score], 42);
						break;
					case PlatformType.IOS:
						GameCenterManager.reportScore(42, new CreepGameCenterSocialSettings().LeaderBoardIDs[LeaderboardType.Score]);
						break;
					default:
						AGSLeaderboardsClient.SubmitScore(new CreepGameCircleSocialSettings().LeaderBoardIDs[LeaderboardType.Score], 42);
						break;
				}
				// A wait alone does not sync, so the local best is still 0 here.
				session.Do("wait 1");
				Assert.Equal(0, player.MaxScore);

				// Opening the leaderboard runs the sync that reads the board's 42 back into
				// MaxScore.
				session.Do("click Leaderboard", "wait 2");

				Assert.Equal(42, player.MaxScore);
			}
			finally
			{
				// Runs even when an assertion fails, calling StoreConsole.SetUp again once the
				// board has been written to from outside the game.
				StoreConsole.SetUp();
			}
		}
	}

	// What the score board holds for the signed-in player, read back through the game's own requests.
	static long? boardScore(SocialPlatformType type)
	{
		// Goes through the game's CreepSocialManager rather than the platform client, so the value
		// passes the same response handling as in play.
		var social = Singleton<CreepSocialManager>.Instance;
		SocialUser user = null;
		SocialLeaderboard board = null;
		long? score = null;
		// Each request is a coroutine, and a second of engine time lets its callback fire before
		// the next step reads user or board. The order matters: GetScores needs both the signed-in
		// user's ID and the first leaderboard.
		social.StartCoroutine(social.Authorize(responses => user = responses[0].Item, true, type));
		EngineHost.Run(1f);
		social.StartCoroutine(social.GetLeaderboards(responses => board = responses[0].Items[0], type));
		EngineHost.Run(1f);
		// Only the first returned score is parsed from its string Value; for example, "3" gives 3.
		// An empty Items list, or a callback that never fires, leaves null, which callers can tell
		// apart from 0.
		social.StartCoroutine(social.GetScores(response => score = response.Items.Select(s => (long?)long.Parse(s.Value)).FirstOrDefault(), board, user.ID));
		EngineHost.Run(1f);
		return score;
	}

	// A new best made in a round reaches the board, whose lower score the sync replaces.
	[Theory]
	[InlineData(PlatformType.GooglePlay, SocialPlatformType.GooglePlay, "Google Play games: would open the leaderboards UI (Creeps)")]
	[InlineData(PlatformType.IOS, SocialPlatformType.GameCenter, "Game Center: would open the leaderboards (Creeps)")]
	[InlineData(PlatformType.Amazon, SocialPlatformType.GameCircle, "GameCircle: opens the leaderboards overlay (Creeps)")]
	public void LeaderboardButtonsOpenThePlatformsLeaderboardsThatHoldTheNewBest(PlatformType platform, SocialPlatformType social, string opened)
	{
		using (var session = new GameSession(platform))
		{
			// The start screen's leaderboard button comes first: it must open the platform UI
			// while the board still holds 0.
			session.Do("click Leaderboard", "wait 2");
			Assert.Contains(opened, session.Log);
			Assert.Contains("showLeaderboard[" + social + "] is succeeded", session.Log);
			Assert.Equal(0, boardScore(social));

			// The later assertions expect the round played here to leave a best of 3.
			RoundTests.PlayFirstRound(session, 3);
			playUntil(session, "GameOverLeaderboard");
			// The start-screen click already logged the same opened line, so only the text written
			// after this point is searched.
			var before = session.Log.Length;
			session.Do("click GameOverLeaderboard", "wait 2");
			Assert.Contains(opened, session.Log.Substring(before));
			Assert.Equal(3, player.MaxScore);
			// Reading the board back shows the click replaced the earlier 0 with 3.
			Assert.Equal(3, boardScore(social));
		}
	}

	/// <summary>
	/// The rows are regular expressions because the missed count varies, and so does the link on
	/// iOS and Amazon; \d+ and \S+ match those parts.
	/// </summary>
	[Theory]
	[InlineData(PlatformType.GooglePlay, "GooglePlay", @"Android: would share via facebook\.katana \(Share\): I missed \d+ creeps! And you\?\s+https://play\.google\.com/store/apps/details\?id=com\.ixlaria\.creeps \[with image\]")]
	[InlineData(PlatformType.IOS, "GameCenter", @"iOS: would post to Facebook: I missed \d+ creeps! And you\?\s+\S+ \[with image\]")]
	[InlineData(PlatformType.Amazon, "GameCircle", @"iOS: would post to Facebook: I missed \d+ creeps! And you\?\s+\S+ \[with image\]")]
	public void ShareSendsTheScoreWithTheScreenshot(PlatformType platform, string social, string shared)
	{
		using (var session = new GameSession(platform))
		{
			playUntil(session, "Share");
			session.Do("click Share", "wait 2");
			Assert.Matches(new Regex(shared), session.Log);
			Assert.Contains("post[" + social + "] is succeeded", session.Log);
		}
	}

	[Theory]
	[InlineData(PlatformType.GooglePlay, "GooglePlay", "Android: would open the rating page market://details?id=com.ixlaria.creeps")]
	[InlineData(PlatformType.IOS, "GameCenter", "iOS: would open the App Store rating page of app YOUR_APP_ID")]
	[InlineData(PlatformType.Amazon, "GameCircle", "Android: would open the rating page amzn://apps/android?asin=YOUR_APP_ID")]
	public void RateOpensTheStorePageAndMarksThePlayerRated(PlatformType platform, string social, string opened)
	{
		using (var session = new GameSession(platform))
		{
			playUntil(session, "Rate");
			// Reaching the Rate button must not mark the player rated; only the click does.
			Assert.False(player.IsRated);
			session.Do("click Rate", "wait 2");
			Assert.Contains(opened, session.Log);
			Assert.Contains("Rate[" + social + "] is succeeded", session.Log);
			Assert.True(player.IsRated);
		}
	}

	// Offline, or with no social provider (Windows), the leaderboards do not open, nothing is shared through a
	// platform that needs the network, and a rate request leaves the player unrated so that the prompt returns.
	// Google Play hands the share to the device's share intent, which needs no connection.
	[Theory]
	[InlineData(PlatformType.GooglePlay, true, "GooglePlay", "post[GooglePlay] is succeeded")]
	[InlineData(PlatformType.IOS, true, "GameCenter", "post[GameCenter] is failed")]
	[InlineData(PlatformType.Amazon, true, "GameCircle", "post[GameCircle] is failed")]
	[InlineData(PlatformType.Windows, false, "Undefined", null)]
	public void WithoutConnectionOrProviderTheRequestsAreRefused(PlatformType platform, bool offline, string social, string posted)
	{
		// The offline flag comes from each row. Windows runs online and logs under Undefined.
		using (var session = new GameSession(platform, offline))
		{
			Assert.DoesNotContain("authorize[" + social + "] is succeeded", session.Log);
			session.Do("click Leaderboard", "wait 2");
			// Neither the request nor the platform's line about opening the leaderboards may
			// appear.
			Assert.DoesNotContain("showLeaderboard[", session.Log);
			Assert.DoesNotContain("the leaderboards", session.Log);

			playUntil(session, "Rate");
			session.Do("click Rate", "wait 2");
			Assert.Contains("Rate[" + social + "] is failed", session.Log);
			Assert.False(player.IsRated);

			playUntil(session, "Share");
			session.Do("click Share", "wait 2");
			// A null row means no post request is made at all. Otherwise the row gives the exact
			// success or failure line expected.
			if (posted == null)
			{
				Assert.DoesNotContain("post[", session.Log);
			}
			else
			{
				Assert.Contains(posted, session.Log);
			}
		}
	}

	[Fact]
	public void GooglePlayFindsTheSignedInPlayerById()
	{
		using (new GameSession(PlatformType.GooglePlay))
		{
			var social = Singleton<CreepSocialManager>.Instance;
			SocialUser user = null;
			SocialResponseWithItems<SocialUser> users = null;
			// Signs in first, because the user lookup is keyed by the signed-in player's ID.
			social.StartCoroutine(social.Authorize(responses => user = responses[0].Item, true, SocialPlatformType.GooglePlay));
			EngineHost.Run(1f);
			social.StartCoroutine(social.GetUsers(new[] { user.ID }, responses => users = responses[0], SocialPlatformType.GooglePlay));
			EngineHost.Run(1f);
			// Single also fails the test unless exactly one user comes back.
			Assert.Equal(user.ID, users.Items.Single().ID);
		}
	}

	[Fact]
	public void GameCircleScoresOfNoPlayersAreAnEmptyList()
	{
		using (new GameSession(PlatformType.Amazon))
		{
			var social = Singleton<CreepSocialManager>.Instance;
			SocialLeaderboard board = null;
			SocialResponseWithItems<SocialScore> scores = null;
			social.StartCoroutine(social.GetLeaderboards(responses => board = responses[0].Items[0], SocialPlatformType.GameCircle));
			EngineHost.Run(1f);
			// No user ID is passed, and the response must still report success with an empty list.
			social.StartCoroutine(social.GetScores(response => scores = response, board));
			EngineHost.Run(1f);
			Assert.True(scores.IsSuccess);
			Assert.Empty(scores.Items);
		}
	}

	// A sign-in request dropped before GameCircle answers: the next one still ends, with the signed-in player.
	[Fact]
	public void AGameCircleSignInDroppedBeforeItEndsLeavesLaterSignInsWorking()
	{
		using (new GameSession(PlatformType.Amazon, offline: true))
		{
			// Startup ran offline, so no sign-in happened. From here on the engine reports a local
			// network connection for the requests below.
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			var social = Singleton<CreepSocialManager>.Instance;
			// Advancing the enumerator once starts the sign-in, and disposing it drops the request
			// before GameCircle answers.
			var dropped = social.Authorize(responses => { }, false, SocialPlatformType.GameCircle);
			dropped.MoveNext();
			((IDisposable)dropped).Dispose();
			EngineHost.Run(1f);

			SocialUser user = null;
			social.StartCoroutine(social.Authorize(responses => user = responses[0].Item, false, SocialPlatformType.GameCircle));
			EngineHost.Run(1f);
			// A null user would mean the second sign-in never called back.
			Assert.NotNull(user);
		}
	}
}
