/*
 * Starts a session on each platform and compares what was built with the lists in each InlineData
 * row. Plugin identifiers must match in order, with the suffix the test appends to each name. The
 * gadget type must match, social platforms must match joined in order, and ads types must match as
 * a set. The Windows row expects no gadget provider (Undefined) and an empty social list.
 */
using System.Linq;
using Assets.Scripts.Common.Gadgets;
using Assets.Scripts.Common.PlatformConfigurations;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonImpl.Gadgets;
using Xunit;

[Collection("Engine")]
public class PlatformTests
{
	// Each platform's configuration builds the plug-ins PluginFactory names; the managers take the gadget provider
	// of the first, the social providers and the ads providers the plug-ins hand out.
	[Theory]
	[InlineData(PlatformType.GooglePlay, "ANDROID_NATIVE,AD_MOB,CHARTBOOST,VUNGLE", GadgetType.Android, "GooglePlay", "GoogleAds,Chartboost,Vungle")]
	[InlineData(PlatformType.IOS, "IOS_NATIVE,AD_MOB,CHARTBOOST,VUNGLE,DRAVONEX_ADS", GadgetType.IOS, "GameCenter", "GoogleAds,Chartboost,Vungle,Dravonex")]
	[InlineData(PlatformType.Amazon, "AMAZON,AD_MOB,CHARTBOOST,VUNGLE", GadgetType.Amazon, "GameCircle", "GoogleAds,Chartboost,Vungle")]
	[InlineData(PlatformType.Windows, "DRAVONEX_ADS", GadgetType.Undefined, "", "Dravonex")]
	public void EachPlatformBuildsItsPluginsAndTheirProviders(PlatformType platform, string plugins, GadgetType gadget, string social, string ads)
	{
		using (new GameSession(platform))
		{
			var configuration = PlatformSettings.Instance.Configuration;
			Assert.Equal(platform, configuration.PlatformType);
			// Order and count both matter here: Assert.Equal compares the two sequences element by
			// element.
			Assert.Equal(plugins.Split(',').Select(p => p + "_DRAVONEX_PLUGIN"), configuration.Plugins.Select(p => p.Identifier));
			Assert.Equal(gadget, CreepGadgetManager.Instance.CurrentPlatformType());
			Assert.Equal(social, string.Join(",", CreepSocialManager.Instance.GetAvailablePlatforms()));
			// Both sides are sorted, so only which ads types appear, and how often, is checked.
			Assert.Equal(ads.Split(',').OrderBy(a => a), Singleton<CreepAdsManager>.Instance.GetAvailableAdsTypes().Select(a => a.ToString()).OrderBy(a => a));
		}
	}
}
