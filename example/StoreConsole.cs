// What the platforms' consoles hold for the game: the leaderboards its social settings name are set up on each
// platform's stand-in, as a developer would set them up in the store console. Also lists the ads a player sees.
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.CommonImpl.SocialPlatforms;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCircle;
using Assets.Extensions.Dravonex.DravonexAds.AdsProviders;
using UnityEngine;

namespace CreepsExample
{
	public static class StoreConsole
	{
		public static void SetUp()
		{
			foreach (var id in Boards(new CreepGooglePlaySocialSettings()))
			{
				GooglePlayManager.AddLeaderboard(id, "Creeps");
			}
			foreach (var id in Boards(new CreepGameCenterSocialSettings()))
			{
				GameCenterManager.AddLeaderboard(id, "Creeps");
			}
			foreach (var id in Boards(new CreepGameCircleSocialSettings()))
			{
				AGSLeaderboardsClient.AddLeaderboard(id, "Creeps");
			}
		}

		private static IEnumerable<string> Boards(ICreepSocialSettings settings)
		{
			return settings.LeaderBoardIDs.Values;
		}

		public static IEnumerable<string> VisibleAds()
		{
			foreach (var banner in GoogleMobileAds.Api.BannerView.Visible)
			{
				yield return "AdMob " + banner;
			}
			foreach (var location in ChartboostSDK.Chartboost.Open)
			{
				yield return "Chartboost interstitial " + location;
			}
			if (Vungle.Playing)
			{
				yield return "Vungle video";
			}
			foreach (var house in EngineHost.SceneObjects.Where(o => o != null && o.activeInHierarchy && o.GetComponent<DravonexAdsPrefabController>() != null))
			{
				yield return "house ad " + house.name;
			}
		}
	}
}
