/*
 * Drives the game through GameSession on each store platform and checks how buying and restoring
 * the ad-removal product and scheduling the daily notification behave. It does this by searching
 * the captured log and by reading the player and the ads manager singletons. setPaid flips a
 * static per-store flag that outlives any one session, so every test that sets it resets it in a
 * finally block. The console, the singletons and these flags are shared by the whole process, so
 * the tests sit in the Engine collection and never run side by side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Assets.Scripts.Common.PlatformConfigurations;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.GameCore;
using Xunit;

[Collection("Engine")]
public class GadgetTests
{
	/// <summary>
	/// Product identifier that the restore log line names; tests match it literally.
	/// </summary>
	const string RemoveAdsID = "com.ixlaria.creeps.iap.adsfree1";

	/// <summary>
	/// Read on each access rather than cached, so each check sees the player of the game as it
	/// stands at that moment.
	/// </summary>
	static Player player
	{
		get { return Singleton<Game>.Instance.Player; }
	}

	static bool adsEnabled
	{
		get { return Singleton<CreepAdsManager>.Instance.IsAdsEnable; }
	}

	// Switches the platform's store stand-in to paid (true) or back to unpaid.
	static void setPaid(PlatformType platform, bool paid)
	{
		// Any platform other than GooglePlay and IOS, Windows included, sets the Amazon flag.
		switch (platform)
		{
			case PlatformType.GooglePlay:
				AndroidInAppPurchaseManager.PaidForTests = paid;
				break;
			case PlatformType.IOS:
				IOSInAppPurchaseManager.PaidForTests = paid;
				break;
			default:
				AmazonIAPManager.PaidForTests = paid;
				break;
		}
	}

	/// <summary>
	/// Counts literal, non-overlapping occurrences; Regex.Escape keeps brackets, dots and the like
	/// in text from acting as pattern syntax.
	/// </summary>
	static int count(string log, string text)
	{
		return Regex.Matches(log, Regex.Escape(text)).Count;
	}

	[Theory]
	[InlineData(PlatformType.GooglePlay, "Android")]
	[InlineData(PlatformType.IOS, "IOS")]
	[InlineData(PlatformType.Amazon, "Amazon")]
	public void RemoveAdsIsRefusedByTheUnpaidStoreAndTurnsAdsOffOncePaid(PlatformType platform, string gadget)
	{
		using (var session = new GameSession(platform))
		{
			// Unpaid, the click still runs the item query and the restore before the buy fails,
			// and ads stay on.
			session.Do("click RemoveAds", "wait 2");
			Assert.Contains("getItems[" + gadget + "] is succeeded", session.Log);
			Assert.Contains("restorePurchases[" + gadget + "] is succeeded", session.Log);
			Assert.Contains("buy RemoveAds [" + gadget + "] is failed", session.Log);
			Assert.True(adsEnabled);
			Assert.False(player.AdsRemoved);

			// Reset in finally even if the click throws, so later tests start unpaid.
			setPaid(platform, true);
			try
			{
				session.Do("click RemoveAds", "wait 2");
			}
			finally
			{
				setPaid(platform, false);
			}
			Assert.Contains("buy RemoveAds [" + gadget + "] is succeeded", session.Log);
			Assert.False(adsEnabled);
			Assert.True(player.AdsRemoved);
		}
	}

	// Amazon's restore answers only this session's purchases, so only the two stores that keep them are shown.
	[Theory]
	[InlineData(PlatformType.GooglePlay, "Android")]
	[InlineData(PlatformType.IOS, "IOS")]
	public void RestoreOnANewInstallTurnsAdsOffForTheBoughtProduct(PlatformType platform, string gadget)
	{
		// Paid is set before both sessions. The second session gets its own fresh data folder, so
		// it is a new install whose profile has AdsRemoved false, and only the store's record of
		// the first purchase can turn the ads off.
		setPaid(platform, true);
		try
		{
			using (var bought = new GameSession(platform))
			{
				bought.Do("click RemoveAds", "wait 2");
			}
			using (var reinstalled = new GameSession(platform))
			{
				Assert.False(player.AdsRemoved);
				reinstalled.Do("click Restore", "wait 2");
				Assert.Contains("Restore Product RemoveAds(" + RemoveAdsID + ") in " + gadget, reinstalled.Log);
				Assert.False(adsEnabled);
				Assert.True(player.AdsRemoved);
			}
		}
		finally
		{
			setPaid(platform, false);
		}
	}

	[Theory]
	[InlineData(PlatformType.GooglePlay)]
	[InlineData(PlatformType.IOS)]
	[InlineData(PlatformType.Amazon)]
	public void EachStartReplacesTheDailyNotification(PlatformType platform)
	{
		// Both sessions are given this one folder, so the second start loads the profile and the
		// NotificationID that the first one left. A session never deletes a folder it was given,
		// so finally does.
		var dataDir = GameSession.NewDataDir();
		try
		{
			string id;
			using (var first = new GameSession(platform, false, dataDir))
			{
				id = player.NotificationID;
				Assert.False(string.IsNullOrEmpty(id));
				// 86400 s is 24 hours, so the notification falls due one day after the start.
				Assert.Contains("notification " + id + " scheduled in 86400 s", first.Log);
				Assert.Contains("Creeps can not walk, help them! Come back soon to the game!", first.Log);
				Assert.Contains("create notification '" + id + "' is succeeded", first.Log);
				first.Do("pause");
			}
			using (var second = new GameSession(platform, false, dataDir))
			{
				// The second start cancels the ID read from the shared profile before creating a
				// new one, so the old notification is replaced rather than joined by another.
				Assert.Contains("notification " + id + " cancelled", second.Log);
				Assert.Contains("remove notification '" + id + "' is succeeded", second.Log);
				Assert.NotEqual(id, player.NotificationID);
				Assert.Contains("create notification '" + player.NotificationID + "' is succeeded", second.Log);
			}
		}
		finally
		{
			Directory.Delete(dataDir, true);
		}
	}

	[Fact]
	public void WindowsHasNoGadgetProviderAndTheGameGoesOn()
	{
		using (var session = new GameSession(PlatformType.Windows))
		{
			// Without a provider, notification creation fails with an empty ID and the store
			// buttons never reach an item query, yet the round screen still opens.
			Assert.Contains("configuration have not gadget provider", session.Log);
			Assert.Contains("create notification '' is failed", session.Log);
			Assert.True(string.IsNullOrEmpty(player.NotificationID));

			session.Do("click RemoveAds", "click Restore", "wait 2");
			Assert.DoesNotContain("getItems[", session.Log);

			session.Do("click Play", "wait 2");
			Assert.Contains("screen: MainScene" + Environment.NewLine, session.Show());
		}
	}

	// A second click while the first purchase runs waits for it, then finds ads already removed.
	[Fact]
	public void PurchasesRunOneAtATime()
	{
		using (var session = new GameSession(PlatformType.GooglePlay))
		{
			setPaid(PlatformType.GooglePlay, true);
			try
			{
				// Both clicks are issued before any wait, so the second lands while the first
				// purchase is pending. A single buy request and a single paid purchase in the log
				// show that the second click never reached the store.
				session.Do("click RemoveAds", "click RemoveAds", "wait 3");
			}
			finally
			{
				setPaid(PlatformType.GooglePlay, false);
			}
			Assert.Equal(1, count(session.Log, "Start AndroidGadgetBuyItemsRequest"));
			Assert.Equal(1, count(session.Log, "purchase of " + RemoveAdsID + " paid"));
			Assert.True(player.AdsRemoved);
		}
	}

	[Fact]
	public void OnceAdsAreRemovedNeitherBuyingNorRestoringAsksTheStore()
	{
		using (var session = new GameSession(PlatformType.GooglePlay))
		{
			setPaid(PlatformType.GooglePlay, true);
			try
			{
				session.Do("click RemoveAds", "wait 2");
				Assert.True(player.AdsRemoved);
				// Baseline count of item queries after the purchase; any store contact by the
				// later clicks would raise it.
				var asked = count(session.Log, "Start AndroidGadgetGetItemsRequest");

				session.Do("click RemoveAds", "click Restore", "wait 2");

				Assert.Equal(asked, count(session.Log, "Start AndroidGadgetGetItemsRequest"));
			}
			finally
			{
				setPaid(PlatformType.GooglePlay, false);
			}
		}
	}

	[Fact]
	public void AProductTheStoreDoesNotListIsNotBought()
	{
		using (var session = new GameSession(PlatformType.GooglePlay))
		{
			// The shared product list is kept so finally can restore it. The empty list makes the
			// item query return nothing, and the chain stops before restore and buy.
			var listed = AndroidNativeSettings.Instance.InAppProducts;
			AndroidNativeSettings.Instance.InAppProducts = new List<string>();
			try
			{
				session.Do("click RemoveAds", "wait 2");
			}
			finally
			{
				AndroidNativeSettings.Instance.InAppProducts = listed;
			}
			Assert.Contains("items.Cout = 0", session.Log);
			Assert.DoesNotContain("Start AndroidGadgetRestorePurchasesRequest", session.Log);
			Assert.DoesNotContain("Start AndroidGadgetBuyItemsRequest", session.Log);
		}
	}

	// The account owns a product the game does not sell: restore finds it and leaves the ads on.
	[Fact]
	public void RestoreAppliesOnlyTheGamesOwnProducts()
	{
		const string other = "com.ixlaria.creeps.iap.other";
		using (var session = new GameSession(PlatformType.GooglePlay))
		{
			setPaid(PlatformType.GooglePlay, true);
			try
			{
				// The extra product is listed and bought directly through the Android manager
				// before Restore is clicked, so restore reports one product and it is not
				// RemoveAds. finally removes it from the shared list again.
				AndroidNativeSettings.Instance.InAppProducts.Add(other);
				AndroidInAppPurchaseManager.instance.loadStore();
				AndroidInAppPurchaseManager.instance.purchase(other);
				session.Do("wait 1", "click Restore", "wait 2");
			}
			finally
			{
				setPaid(PlatformType.GooglePlay, false);
				AndroidNativeSettings.Instance.InAppProducts.Remove(other);
			}
			Assert.Contains("Restore Products 1 in Android", session.Log);
			Assert.DoesNotContain("Restore Product RemoveAds", session.Log);
			Assert.False(player.AdsRemoved);
			Assert.True(adsEnabled);
		}
	}

	// Offline the store cannot load its products, so nothing is restored or bought.
	[Theory]
	[InlineData(PlatformType.GooglePlay, "Android")]
	[InlineData(PlatformType.IOS, "IOS")]
	[InlineData(PlatformType.Amazon, "Amazon")]
	public void OfflineTheStoreFailsAndNothingIsBought(PlatformType platform, string gadget)
	{
		// The second argument starts the game offline.
		using (var session = new GameSession(platform, true))
		{
			session.Do("click RemoveAds", "click Restore", "wait 2");
			// Each of the two clicks makes its own item query, so two failed getItems lines are
			// expected.
			Assert.Equal(2, count(session.Log, "getItems[" + gadget + "] is failed"));
			Assert.DoesNotContain("Start " + gadget + "GadgetRestorePurchasesRequest", session.Log);
			Assert.DoesNotContain("Start " + gadget + "GadgetBuyItemsRequest", session.Log);
		}
	}
}
