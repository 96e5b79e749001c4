/*
 * Game Center settings: the app id and the leaderboard and achievement ids.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders {
    public interface IGameCenterSocialSettings : ISocialSettings {
        string AppID { get; }
        List<string> LeaderBoardIDs { get; }
        List<string> AchievementsIDs { get; }
    }
}
