using System;
using System.Text.RegularExpressions;
using Assets.Extensions.Dravonex.DravonexAds.AdsProviders;
using Assets.Scripts.Common.Ads.Types.Chartboost;
using Assets.Scripts.Common.PlatformConfigurations;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Ads.Types.Chartboost;
using Assets.Scripts.CommonImpl.Ads.Types.Dravonex;
using UnityEngine;
using Xunit;

// Banner and interstitial ads (issue 6, J12), played as a player would: rounds until the game-over panel's ad
// turn (the fourth round end with the example's ShowAdsSteps), and `show`'s "ads:" line for what is on screen.
public class AdsTests
{
	static string Ads(GameSession s)
	{
		return Regex.Match(s.Show(), "^ads: (.*)$", RegexOptions.Multiline).Groups[1].Value.Trim();
	}

	static int Count(GameSession s, string text)
	{
		return Regex.Matches(s.Log, Regex.Escape(text)).Count;
	}

	static void WaitFor(GameSession s, Func<bool> done)
	{
		for (int i = 0; i < 240 && !done(); i++)
		{
			s.Do("wait 0.25");
		}
		Assert.True(done());
	}

	// The button is on screen and takes clicks: the screen is not locked by a move.
	static bool Ready(GameSession s, string button)
	{
		return s.Find(button) != null && s.Find("ColliderLocker") == null;
	}

	// The first round (which waits for the first tap) up to the game-over screen.
	static void FirstRound(GameSession s)
	{
		s.Do("click Play", "wait 2", "tap");
		WaitFor(s, () => Ready(s, "TryAgain"));
	}

	// Try again, then play on until the game-over screen, or until an interstitial is up.
	static void NextRound(GameSession s)
	{
		s.Do("click TryAgain", "wait 1.5");
		WaitFor(s, () => Ready(s, "TryAgain") || Regex.IsMatch(Ads(s), "interstitial|video", RegexOptions.IgnoreCase));
	}

	[Fact]
	public void BannerShowsAdMobFromTheSecondRoundAndRoundEndsUpdateIt()
	{
		using (var s = new GameSession(PlatformType.GooglePlay))
		{
			FirstRound(s);
			Assert.Equal("", Ads(s));
			Assert.Equal(0, Count(s, "Start GAdsUpdateBannerRequest"));

			s.Do("click TryAgain", "wait 1.5");
			Assert.StartsWith("AdMob banner", Ads(s));

			WaitFor(s, () => Ready(s, "TryAgain"));
			Assert.NotEqual(0, Count(s, "Start GAdsUpdateBannerRequest"));
			Assert.StartsWith("AdMob banner", Ads(s));
		}
	}

	[Fact]
	public void InterstitialShowsChartboostAtTheAdTurnAndTheGameWaitsForAdClose()
	{
		using (var s = new GameSession(PlatformType.GooglePlay))
		{
			FirstRound(s);
			for (int round = 2; round <= 4; round++)
			{
				Assert.DoesNotContain("interstitial", Ads(s));
				NextRound(s);
			}
			Assert.Contains("Chartboost interstitial 1", Ads(s));

			s.Do("wait 5");
			Assert.Null(s.Find("TryAgain"));

			s.Do("click AdClose");
			Assert.DoesNotContain("Chartboost", Ads(s));
			WaitFor(s, () => Ready(s, "TryAgain"));
		}
	}

	[Fact]
	public void OfflineOnIOSTheHouseBannerAndHouseInterstitialShowAndAdCloseClosesIt()
	{
		using (var s = new GameSession(PlatformType.IOS, offline: true))
		{
			FirstRound(s);
			s.Do("click TryAgain", "wait 1.5");
			Assert.Equal("house ad HouseBanner(Clone)", Ads(s));

			WaitFor(s, () => Ready(s, "TryAgain"));
			NextRound(s);
			NextRound(s);
			Assert.Equal("house ad HouseInterstitial(Clone), house ad HouseBanner(Clone)", Ads(s));

			s.Do("click AdClose", "wait 0.5");
			Assert.Equal("house ad HouseBanner(Clone)", Ads(s));
			WaitFor(s, () => Ready(s, "TryAgain"));

			s.Do("click AdOpen");
			Assert.Contains("iOS: would open https://example.com/creeps/HouseBanner", s.Log);
		}
	}

	[Fact]
	public void WithoutHouseAdsAnOfflineAdTurnShowsNothingAndTheGameGoesOn()
	{
		using (var s = new GameSession(PlatformType.GooglePlay, offline: true))
		{
			FirstRound(s);
			for (int round = 2; round <= 4; round++)
			{
				NextRound(s);
			}
			Assert.Contains("show interstitial is failed in Dravonex", s.Log);
			Assert.Contains("show banner is failed in Dravonex", s.Log);
			Assert.Equal("", Ads(s));
		}
	}

	[Fact]
	public void RemovingAdsHidesTheBannerAndStopsLoading()
	{
		using (var s = new GameSession(PlatformType.GooglePlay))
		{
			try
			{
				FirstRound(s);
				s.Do("click TryAgain", "wait 1.5", "click Pause", "wait 0.5", "click Stop", "wait 2");
				Assert.StartsWith("AdMob banner", Ads(s));

				AndroidInAppPurchaseManager.PaidForTests = true;
				s.Do("click RemoveAds", "wait 1");
				Assert.Equal("", Ads(s));

				var loads = Count(s, "start load GoogleAds banner") + Count(s, "Start ChartboostSDK.Chartboost.cacheInterstitial");
				s.Do("click Play", "wait 2");
				WaitFor(s, () => Ready(s, "TryAgain"));
				NextRound(s);
				NextRound(s);
				Assert.Contains("show interstitial is failed in Chartboost", s.Log);
				Assert.Equal("", Ads(s));
				Assert.Equal(loads, Count(s, "start load GoogleAds banner") + Count(s, "Start ChartboostSDK.Chartboost.cacheInterstitial"));
			}
			finally
			{
				AndroidInAppPurchaseManager.PaidForTests = false;
			}
		}
	}

	// IOS, offline: the second round runs with the house banner up, and the app is sent to the background.
	static void PauseARoundUnderTheHouseBanner(GameSession s)
	{
		FirstRound(s);
		s.Do("click TryAgain", "wait 1.5", "pause");
		Assert.Equal("house ad HouseBanner(Clone)", Ads(s));
	}

	[Fact]
	public void ADestroyedBannerIsAskedForAgainTenSecondsLater()
	{
		using (var s = new GameSession(PlatformType.IOS, offline: true))
		{
			PauseARoundUnderTheHouseBanner(s);
			// Online a second after AdMob's failed load: its own retry loads it before the game's 10 s retry,
			// but not before the resume, which hides the house banner and finds no AdMob banner to show.
			var failures = Count(s, "onBannerViewFailedToLoad GoogleAds");
			WaitFor(s, () => Count(s, "onBannerViewFailedToLoad GoogleAds") > failures);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			s.Do("wait 1", "resume", "wait 0.5");
			Assert.Equal("", Ads(s));

			s.Do("wait 8.5");
			Assert.Equal("", Ads(s));
			s.Do("wait 1.5");
			Assert.StartsWith("AdMob banner", Ads(s));
		}
	}

	[Fact]
	public void HidingTheHouseBannerLeavesHouseInterstitialsWorking()
	{
		using (var s = new GameSession(PlatformType.IOS, offline: true))
		{
			PauseARoundUnderTheHouseBanner(s);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			WaitFor(s, () => s.Log.Contains("BannerAdsProcessingType for GoogleAds changed to Loaded"));
			s.Do("resume", "wait 0.5");
			Assert.StartsWith("AdMob banner", Ads(s));
			Assert.DoesNotContain("house ad", Ads(s));

			Application.internetReachability = NetworkReachability.NotReachable;
			s.Do("click Resume");
			WaitFor(s, () => Ready(s, "TryAgain"));
			NextRound(s);
			NextRound(s);
			Assert.Contains("house ad HouseInterstitial(Clone)", Ads(s));
		}
	}

	[Fact]
	public void AnAdMobBannerLoadsAgainAfterAHideAndWhenAdsAreEnabledAgain()
	{
		using (var s = new GameSession(PlatformType.GooglePlay))
		{
			FirstRound(s);
			s.Do("click TryAgain", "wait 1.5");
			Application.internetReachability = NetworkReachability.NotReachable;
			s.Do("pause", "resume", "wait 0.5");
			Assert.Equal("", Ads(s));

			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			s.Do("wait 11", "pause", "resume", "wait 0.5");
			Assert.StartsWith("AdMob banner", Ads(s));

			// Ten seconds after a banner is destroyed the game asks for one again.
			Singleton<CreepAdsManager>.Instance.IsAdsEnable = false;
			Singleton<CreepAdsManager>.Instance.IsAdsEnable = true;
			s.Do("wait 11");
			Assert.StartsWith("AdMob banner", Ads(s));
		}
	}

	[Fact]
	public void RemovingAdsClosesTheOpenHouseBanner()
	{
		using (var s = new GameSession(PlatformType.IOS, offline: true))
		{
			try
			{
				FirstRound(s);
				s.Do("click TryAgain", "wait 1.5", "click Pause", "wait 0.5", "click Stop", "wait 2");
				Assert.Equal("house ad HouseBanner(Clone)", Ads(s));

				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				IOSInAppPurchaseManager.PaidForTests = true;
				s.Do("click RemoveAds", "wait 1");
				Assert.Equal("", Ads(s));
			}
			finally
			{
				IOSInAppPurchaseManager.PaidForTests = false;
			}
		}
	}

	[Fact]
	public void AHouseInterstitialClosedWhileHiddenOrShownWhileUpLeavesTheScreenUnlocked()
	{
		using (var s = new GameSession(PlatformType.IOS, offline: true))
		{
			var interstitial = new DravonexInterstitial(new CreepDravonexAdsSettings());
			interstitial.Close();
			s.Do("wait 1");
			Assert.Null(s.Find("ColliderLocker"));

			interstitial.Show();
			s.Do("wait 1");
			interstitial.Show();
			s.Do("wait 1");
			Assert.Null(s.Find("ColliderLocker"));
		}
	}

	[Fact]
	public void ChartboostWithoutLocationsLoadsNothingWhenAdsAreEnabled()
	{
		using (new GameSession(PlatformType.GooglePlay))
		{
			ICAdsSettings settings = new CreepCAdsSettings();
			settings.Locations.Clear();
			var provider = new CAdsProvider(Singleton<CreepAdsManager>.Instance, settings);
			Assert.Null(Record.Exception(() => provider.OnSetEnable()));
		}
	}
}
