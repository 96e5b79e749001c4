// The house-ad prefabs under Resources/Prefabs/Common/Ads (CreepDravonexAdsSettings' paths), built in code with blank
// art: the banner and interstitial roots (DravonexAds + UIPanel + Container), and one banner and one interstitial.
using Assets.Extensions.Dravonex.DravonexAds.AdsProviders;
using UnityEngine;
using static CreepsExample.Scene;

namespace CreepsExample
{
	public static class AdsPrefabs
	{
		/// <summary>
		/// Each resource path is registered with a builder. The ad builders later load these paths.
		/// </summary>
		public static void Register()
		{
			EngineHost.RegisterPrefab("Prefabs/Common/Ads/BannerRoot", () => Root("BannerRoot"));
			EngineHost.RegisterPrefab("Prefabs/Common/Ads/InterstitialRoot", () => Root("InterstitialRoot"));
			EngineHost.RegisterPrefab("Prefabs/Common/Ads/Banners/HouseBanner", () => Ad("HouseBanner", false));
			EngineHost.RegisterPrefab("Prefabs/Common/Ads/Interstitials/HouseInterstitial", () => Ad("HouseInterstitial", true));
		}

		/// <summary>
		/// The root holds a DravonexAds component with a UIPanel beside it. Its Container field is
		/// set to a child object of the root.
		/// </summary>
		private static GameObject Root(string name)
		{
			var ads = Obj<DravonexAds>(name);
			ads.gameObject.AddComponent<UIPanel>();
			ads.Container = Obj("Container", ads.gameObject);
			return ads.gameObject;
		}

		/// <summary>
		/// Every ad gets an "Art" sprite and an "AdOpen" collider that calls onClickEvent on the
		/// ad's own object. Only the closable interstitial also gets "AdClose", at (280, 440),
		/// which calls onCloseEvent. That name is what the host's "click AdClose" looks for.
		/// </summary>
		private static GameObject Ad(string name, bool closable)
		{
			var ad = Obj<CreepDravonexAdsPrefabController>(name);
			ad.Url = "https://example.com/creeps/" + name;
			Sprite("Art", ad.gameObject);
			CallbackButton("AdOpen", ad.gameObject, ad.gameObject, "onClickEvent");
			if (closable)
			{
				CallbackButton("AdClose", ad.gameObject, ad.gameObject, "onCloseEvent", 280, 440);
			}
			return ad.gameObject;
		}
	}
}
