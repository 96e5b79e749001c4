using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Achievements;
using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Leaderboards;
using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Achievements;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders
{
	/// <summary>
	/// Root of the Google Play social integration. It holds the settings and creates one
	/// achievement, one users and one leaderboard provider, giving each this instance so their
	/// requests can read Settings such as leaderboard IDs and the bundle ID. The three properties
	/// return those same instances on every access. Because building the users provider subscribes
	/// to static connection events, each platform provider created adds another set of listeners.
	/// </summary>
	public class GooglePlaySocialPlatformProvider :
		SocialPlatformProvider<IGooglePlaySocialSettings>
	{
		private readonly GPSocialUsersProvider gpSocialUsersProvider;
		private readonly GPSocialAchievementProvider gpSocialAchievementProvider;
		private readonly GPSocialLeaderboardProvider gpSocialLeaderboardProvider;

		public GooglePlaySocialPlatformProvider(IGooglePlaySocialSettings googlePlaySocialSettings) : base(googlePlaySocialSettings, SocialPlatformType.GooglePlay)
		{
			// The sub-providers receive this before all three fields are assigned, so during the
			// achievement provider's constructor SocialUsersProvider and SocialLeaderboardProvider
			// still return null.
			gpSocialAchievementProvider = new GPSocialAchievementProvider(this);
			gpSocialUsersProvider = new GPSocialUsersProvider(this);
			gpSocialLeaderboardProvider = new GPSocialLeaderboardProvider(this);
		}

		public override Assets.Scripts.Common.SocialPlatforms.Features.Users.ISocialUsersProvider SocialUsersProvider
		{
			get { return gpSocialUsersProvider; }
		}

		public override ISocialAchievementProvider SocialAchievementProvider
		{
			get { return gpSocialAchievementProvider; }
		}

		public override Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.ISocialLeaderboardProvider SocialLeaderboardProvider
		{
			get { return gpSocialLeaderboardProvider; }
		}
	}
}
