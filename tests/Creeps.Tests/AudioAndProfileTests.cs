/*
 * Drives a scripted GameSession through the menu, a round, game over and pause. It checks which
 * track the session's text dump reports, which scene AudioSources are really playing, and at what
 * volume. AudioController is also called directly for layout playback, crossfade, pause, continue
 * and stop. The last two tests reuse one data directory across two sessions in a row. They check
 * that the profile written on quit comes back on the next start, and how a handwritten or
 * truncated PlayerData.dat loads. The "Engine" collection keeps these tests from running in
 * parallel with others that share the static engine host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Assets.Scripts.GameCore;
using UnityEngine;
using Xunit;

// Issue 9: music and sounds, their toggles, and the player profile.
[Collection("Engine")]
public class AudioAndProfileTests
{
	/// <summary>
	/// Takes the first line of Show() that starts with "music:"; First throws when there is none,
	/// so a dump without that line fails the test.
	/// </summary>
	static string Music(GameSession s)
	{
		return s.Show().Split('\n').First(l => l.StartsWith("music:"));
	}

	/// <summary>
	/// Scans every scene object for an AudioSource playing a clip with exactly this name, skipping
	/// objects with no source or no clip. The list length tells how many copies are sounding at
	/// once.
	/// </summary>
	static List<AudioSource> Playing(string clip)
	{
		return EngineHost.SceneObjects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying && a.clip != null && a.clip.name == clip).ToList();
	}

	/// <summary>
	/// Read through the Game singleton on every access, so it follows the current session and is
	/// null when no player was loaded.
	/// </summary>
	static Player Player
	{
		get { return Singleton<Game>.Instance.Player; }
	}

	[Fact]
	public void EachScreenPlaysItsTrackAndTheDebugKeysFadeTheMenuTheme()
	{
		using (var s = new GameSession())
		{
			Assert.Equal("music: MenuTheme", Music(s));
			// After S and a 1.2 s wait the dump names no track, yet one MenuTheme source keeps
			// playing; after D and the same wait its volume is back at 1.
			s.Do("key S", "wait 1.2");
			Assert.Equal("music: ", Music(s));
			Assert.Single(Playing("MenuTheme"));
			s.Do("key D", "wait 1.2");
			Assert.Equal(1f, Playing("MenuTheme")[0].volume, 3);

			s.Do("click Play", "wait 1.5");
			Assert.Equal("music: GameplayTheme", Music(s));
			Assert.Empty(Playing("MenuTheme"));
			s.Do("tap");
			// Steer plays until the state is Ended; the track is cleared at that moment and stays
			// cleared on the game-over screen 6 s later.
			RoundTests.Steer(s, false, () => RoundTests.Game.GameState == GameState.Ended);
			Assert.Equal("music: ", Music(s));
			s.Do("wait 6");
			Assert.Contains("screen: ExternalGameOver\n", s.Show());
			Assert.Equal("music: ", Music(s));

			s.Do("click TryAgain", "wait 1.5");
			Assert.Equal("music: GameplayTheme", Music(s));
			s.Do("click Pause", "click Stop", "wait 2");
			Assert.Contains("screen: ExternalStartScreen\n", s.Show());
			Assert.Equal("music: MenuTheme", Music(s));
			Assert.Empty(Playing("GameplayTheme"));
		}
	}

	[Fact]
	public void UiSoundsPlayThroughTheAudioControllersPoolAndGoBackToIt()
	{
		using (var s = new GameSession())
		{
			s.Do("click Play");
			// The click comes from a source whose parent is AudioPullRoot; the test later uses
			// that parent as the pool container.
			var click = Assert.Single(Playing("ClickPlay"));
			Assert.Equal("AudioPullRoot", click.transform.parent.name);
			s.Do("wait 1");
			Assert.Empty(Playing("ClickPlay"));

			// Two rounds check that sources freed by the 1 s wait serve the next round. PlaySound
			// gives null only for None. After one frame, exactly one container source plays per
			// other SoundType, which is the name count minus one.
			for (int round = 0; round < 2; round++)
			{
				foreach (SoundType sound in Enum.GetValues(typeof(SoundType)))
				{
					Assert.Equal(sound != SoundType.None, UIAudioPlayer.Instance.PlaySound(sound) != null);
				}
				EngineHost.Frame();
				Assert.Equal(Enum.GetNames(typeof(SoundType)).Length - 1, click.transform.parent.GetComponentsInChildren<AudioSource>().Count(a => a.isPlaying));
				Assert.Single(Playing("SkickerAbsolutly1"));
				s.Do("wait 1");
			}
			// The container ends with 30 sources in all after both rounds.
			Assert.Equal(30, click.transform.parent.GetComponentsInChildren<AudioSource>().Length);
		}
	}

	[Fact]
	public void MusicLayoutsPlayCrossfadePauseAndStop()
	{
		using (var s = new GameSession())
		{
			var audio = Singleton<AudioController>.Instance;
			// A layout counts as sounding when a clip named after it plus "A" or "B" is playing.
			Func<string, bool> sounding = layout => Playing(layout + "A").Concat(Playing(layout + "B")).Any();

			audio.PlayLayout(MusicLayouts.MenuLayout);
			EngineHost.Frame();
			Assert.True(sounding(MusicLayouts.MenuLayout));

			// Crossfading keeps both layouts audible at 2 s; by 6 s only the main layout remains.
			audio.CrossfadeLayout(MusicLayouts.MainLayout);
			EngineHost.Run(2f);
			Assert.True(sounding(MusicLayouts.MenuLayout));
			Assert.True(sounding(MusicLayouts.MainLayout));
			EngineHost.Run(4f);
			Assert.False(sounding(MusicLayouts.MenuLayout));
			Assert.True(sounding(MusicLayouts.MainLayout));

			audio.PauseLayout(MusicLayouts.MainLayout);
			EngineHost.Frame();
			Assert.False(sounding(MusicLayouts.MainLayout));
			audio.ContinueAll();
			EngineHost.Frame();
			Assert.True(sounding(MusicLayouts.MainLayout));

			// ContinueAll resumes paused layouts only, so after StopAll nothing sounds again.
			audio.StopAll();
			audio.ContinueAll();
			EngineHost.Frame();
			Assert.False(sounding(MusicLayouts.MainLayout));
			Assert.False(sounding(MusicLayouts.MenuLayout));

			// Even while everything is paused, the last PlayLayout wins: menu plays and main stays
			// silent.
			audio.PlayLayout(MusicLayouts.MenuLayout);
			audio.PauseAll();
			audio.PlayLayout(MusicLayouts.MainLayout);
			audio.PlayLayout(MusicLayouts.MenuLayout);
			EngineHost.Frame();
			Assert.True(sounding(MusicLayouts.MenuLayout));
			Assert.False(sounding(MusicLayouts.MainLayout));
		}
	}

	[Fact]
	public void MusicAndSoundsTogglesSilenceAndRestore()
	{
		using (var s = new GameSession())
		{
			// The cross over the Music button shows at alpha 1 while music is off and hides at 0
			// while it is on.
			var cross = StartTests.Obj("Music").transform.Find("Cross").GetComponent<UISprite>();
			Assert.Equal(0f, cross.alpha, 3);
			s.Do("click Music", "wait 1");
			Assert.Equal("music: ", Music(s));
			Assert.Equal(1f, cross.alpha, 3);
			s.Do("click Music", "wait 1");
			Assert.Equal("music: MenuTheme", Music(s));
			Assert.Equal(0f, cross.alpha, 3);

			// With sounds off, clicks still create playing sources but at volume 0, on the menu
			// and on the pause screen alike; toggling back restores volume 1.
			s.Do("click Sounds", "click Play");
			Assert.Equal(0f, Assert.Single(Playing("ClickPlay")).volume);
			s.Do("wait 1.5", "tap", "click Pause");
			Assert.Equal(0f, Assert.Single(Playing("ClickPause")).volume);
			s.Do("click Stop", "wait 2", "click Sounds", "click Play");
			Assert.Equal(1f, Assert.Single(Playing("ClickPlay")).volume);
		}
	}

	[Fact]
	public void ProfileIsSavedWhenTheAppGoesToTheBackgroundAndComesBackOnTheNextStart()
	{
		// Both sessions share this directory; the finally block deletes it even when an assertion
		// fails.
		var dataDir = GameSession.NewDataDir();
		try
		{
			string notification;
			using (var s = new GameSession(dataDir: dataDir))
			{
				Assert.True(Player.IsFirstGame);
				RoundTests.PlayFirstRound(s, 2);
				s.Do("wait 6");
				notification = Player.NotificationID;
				// These values are set by hand after the round, so they reach the second session
				// only if quitting writes the profile.
				Player.AdsRemoved = true;
				Player.IsRated = true;
				Player.AvgScore = 7;
				s.Do("quit");
			}

			using (var s = new GameSession(dataDir: dataDir))
			{
				Assert.Equal(2, Player.MaxScore);
				Assert.True(Player.AdsRemoved);
				Assert.True(Player.IsRated);
				Assert.False(Player.IsFirstGame);
				// One round with score 2 gives one session and a sum of 2, while AvgScore keeps
				// the stored 7 instead of being recomputed.
				Assert.Equal(1, Player.SessionsForAvgScore);
				Assert.Equal(2, Player.SumForAvgScore);
				Assert.Equal(7, Player.AvgScore);
				Assert.Equal(1, Player.SessionsForAds);
				Assert.NotEmpty(notification);
				// The notification ID captured before quitting is removed on the next start, and
				// the log says so.
				Assert.Contains("remove notification '" + notification + "' is succeeded", s.Log);
				s.Do("click Play", "wait 1.5");
				Assert.Equal(GameState.Started, RoundTests.Game.GameState);
				Assert.DoesNotContain("SwipeHelper", s.Show());
			}
		}
		finally
		{
			Directory.Delete(dataDir, true);
		}
	}

	[Fact]
	public void AProfileWithoutTheCountersLoadsWithDefaultsAndACorruptOneLeavesTheGameWithoutAPlayer()
	{
		var dataDir = GameSession.NewDataDir();
		try
		{
			// Writes a short profile by hand: an Int64 score, three bools, then a 4-byte length
			// and the UTF-8 id. No counters follow, so loading falls back to AvgScore 15 and
			// SessionsForAds 0.
			Directory.CreateDirectory(dataDir);
			var file = Path.Combine(dataDir, "PlayerData.dat");
			using (var writer = new BinaryWriter(File.Create(file)))
			{
				writer.Write(42L);
				writer.Write(true);
				writer.Write(false);
				writer.Write(false);
				var id = Encoding.UTF8.GetBytes("7");
				writer.Write(id.Length);
				writer.Write(id);
			}
			using (var s = new GameSession(dataDir: dataDir))
			{
				Assert.Equal(42, Player.MaxScore);
				Assert.True(Player.AdsRemoved);
				Assert.False(Player.IsFirstGame);
				Assert.Equal(15, Player.AvgScore);
				Assert.Equal(0, Player.SessionsForAds);
			}

			// Three bytes cannot even hold the Int64 score, so the load throws
			// EndOfStreamException and leaves no player. After a pause the file is still 3 bytes,
			// so it was not rewritten.
			File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
			using (var s = new GameSession(dataDir: dataDir))
			{
				Assert.Contains("EndOfStreamException", s.Log);
				Assert.Null(Player);
				s.Do("pause");
				Assert.Equal(3, new FileInfo(file).Length);
			}
		}
		finally
		{
			Directory.Delete(dataDir, true);
		}
	}
}
