/*
 * Collects a wrapper for each leaderboard ID in the Game Center settings by asking for the current
 * player's all-time global score on that board. The constructor checks authentication and then
 * waits for an internet status check. Once connected, it subscribes to the score-loaded event and
 * issues one load per board. The callback counts down and completes on the first failure or when
 * the count reaches zero. Dispose must run to detach the handler.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards.Requests {
    public class GCSocialGetLeaderboardsRequest : SocialGetLeaderboardsRequest<GCSocialLeaderboardProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        #region Fields
        /// <summary>
        /// Number of board loads still outstanding; it is set to the configured ID count before the
        /// loads are issued.
        /// </summary>
        private int notLoaded;
        /// <summary>
        /// Records whether the handler was attached, so Dispose only detaches what was added.
        /// </summary>
        private bool isSubscribed;
        private List<SocialLeaderboard> socialLeaderboards = new List<SocialLeaderboard>();
        #endregion

        public GCSocialGetLeaderboardsRequest(GCSocialLeaderboardProvider provider) 
            : base(provider) {
            if (!GameCenterManager.IsPlayerAuthed) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }

        #region Properties
        public override List<SocialLeaderboard> SocialLeaderboards {
            get { return socialLeaderboards; }
        }
        #endregion

        #region Update
        private void onUpdateInternetStatus() {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            GameCenterManager.OnPlayerScoreLoaded += OnPlayerScoreLoaded;
            isSubscribed = true;
            notLoaded = Provider.PlatformProvider.Settings.LeaderBoardIDs.Count;
            // An empty ID list completes the request at once as a success with no boards.
            IsComplete = IsSuccess = notLoaded == 0;

            foreach (string leaderboardID in Provider.PlatformProvider.Settings.LeaderBoardIDs) 
                GameCenterManager.loadCurrentPlayerScore(leaderboardID, GCBoardTimeSpan.ALL_TIME, GCCollectionType.GLOBAL);
        }
        #endregion

        #region Callbacks
        private void OnPlayerScoreLoaded(ISN_PlayerScoreLoadedResult isnPlayerScoreLoadedResult) {
            // Events that arrive after completion are ignored, including those after an earlier
            // failure.
            if (IsComplete)
                return;

            --notLoaded;
            if (isnPlayerScoreLoadedResult.IsFailed) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            // The board is looked up by the ID carried on the loaded score, so the list follows
            // the order of the responses.
            socialLeaderboards.Add(new GCSocialLeaderboard(
                GameCenterManager.GetLeaderBoard(isnPlayerScoreLoadedResult.loadedScore.leaderboardId)));

            if (notLoaded > 0)
                return;

            IsSuccess = true;
            IsComplete = true;
        }
        #endregion

        public override void Dispose() {
            base.Dispose();
            if (isSubscribed)
                GameCenterManager.OnPlayerScoreLoaded -= OnPlayerScoreLoaded;
        }
    }
}
