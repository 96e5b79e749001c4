/*
 * Supplies fixed Game Center identifiers, an app ID and one Score leaderboard ID. They go to the
 * iOS native social provider through explicit interface members and to the game's own code through
 * public ones.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;

namespace Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter
{
    public class CreepGameCenterSocialSettings : Extensions.Dravonex.IOSNative.SocialProviders.IGameCenterSocialSettings, ICreepSocialSettings
    {
        private readonly string appID;
        /// <summary>
        /// Keyed by the game's leaderboard kind so the score code can look up the platform ID for
        /// Score; it holds a single entry.
        /// </summary>
        private readonly Dictionary<LeaderboardType, string> leaderBoardIDs;

        public CreepGameCenterSocialSettings()
        {
            appID = "YOUR_APP_ID";
            leaderBoardIDs = new Dictionary<LeaderboardType, string>
                             {
                                 {LeaderboardType.Score, "com.ixlaria.creeps.gc.lb.creeps"},
                             };
        }

        string Extensions.Dravonex.IOSNative.SocialProviders.IGameCenterSocialSettings.AppID
        {
            get { return appID; }
        }

        List<string> Extensions.Dravonex.IOSNative.SocialProviders.IGameCenterSocialSettings.LeaderBoardIDs
        {
            // Builds a fresh list from the values on each read, so the provider can change the
            // list without touching the dictionary.
            get { return new List<string>(leaderBoardIDs.Values); }
        }

        List<string> Extensions.Dravonex.IOSNative.SocialProviders.IGameCenterSocialSettings.AchievementsIDs
        {
            get { return new List<string>(); }
        }

        public string AppID
        {
            get { return appID; }
        }

        public Dictionary<LeaderboardType, string> LeaderBoardIDs
        {
            get { return leaderBoardIDs; }
        }
    }
}
