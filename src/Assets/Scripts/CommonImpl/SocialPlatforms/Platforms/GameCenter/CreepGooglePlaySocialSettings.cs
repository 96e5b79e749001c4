/*
 * Holds the Google Play settings: a bundle ID and a single Score leaderboard entry. They are
 * exposed as flat lists to the Android native provider and as a keyed dictionary to the game's
 * score code.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;

namespace Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter
{
    public class CreepGooglePlaySocialSettings : Extensions.Dravonex.AndroidNative.SocialProviders.IGooglePlaySocialSettings, ICreepSocialSettings
    {
        private readonly string bundleID;
        private readonly Dictionary<LeaderboardType, string> leaderBoardIDs;

        public CreepGooglePlaySocialSettings()
        {
            bundleID = "com.ixlaria.creeps";
            leaderBoardIDs = new Dictionary<LeaderboardType, string>
                             {
                                 {LeaderboardType.Score, "YOUR_LEADERBOARD_ID"},
                             };
        }

        List<string> Extensions.Dravonex.AndroidNative.SocialProviders.IGooglePlaySocialSettings.LeaderBoardIDs
        {
            get { return new List<string>(leaderBoardIDs.Values); }
        }

        List<string> Extensions.Dravonex.AndroidNative.SocialProviders.IGooglePlaySocialSettings.AchievementsIDs
        {
            // No achievements are configured, so each read yields a new empty list.
            get { return new List<string>(); }
        }

        public string BundleID
        {
            get { return bundleID; }
        }

        public Dictionary<LeaderboardType, string> LeaderBoardIDs
        {
            // Hands out the live dictionary, so any change a caller makes is seen by every later
            // read.
            get { return leaderBoardIDs; }
        }
    }
}
