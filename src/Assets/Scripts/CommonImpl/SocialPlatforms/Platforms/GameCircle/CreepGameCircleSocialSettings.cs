/*
 * Keeps the GameCircle app ID and one Score leaderboard entry. Unlike the other settings types, it
 * feeds only the app ID to the Amazon provider, and the leaderboard map serves the game's score
 * update.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCenter;

namespace Assets.Scripts.CommonImpl.SocialPlatforms.Platforms.GameCircle
{
    public class CreepGameCircleSocialSettings : Extensions.Dravonex.Amazon.SocialProviders.IGameCircleSocialSettings, ICreepSocialSettings
    {
        private readonly string appID;
        private readonly Dictionary<LeaderboardType, string> leaderBoardIDs;

        public CreepGameCircleSocialSettings()
        {
            appID = "YOUR_APP_ID";
            leaderBoardIDs = new Dictionary<LeaderboardType, string>
                             {
                                 {LeaderboardType.Score, "com.ixlaria.creeps.gc.lb.creeps"},
                             };
        }

        string Extensions.Dravonex.Amazon.SocialProviders.IGameCircleSocialSettings.AppID
        {
            get { return appID; }
        }

        public string AppID
        {
            get { return appID; }
        }

        /// <summary>
        /// Keyed by the leaderboard kind declared in the GameCenter namespace, the same key type
        /// the other settings classes use.
        /// </summary>
        public Dictionary<CommonImpl.SocialPlatforms.Platforms.GameCenter.LeaderboardType, string> LeaderBoardIDs
        {
            get { return leaderBoardIDs; }
        }
    }
}
