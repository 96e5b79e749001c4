/*
 * Google Play games settings: the leaderboard and achievement ids and the app's bundle id.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders
{
	public interface IGooglePlaySocialSettings : ISocialSettings
	{
		List<string> LeaderBoardIDs { get; }
		List<string> AchievementsIDs { get; }
		string BundleID { get; }
	}
}
