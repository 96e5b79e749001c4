/*
 * Submits one score to a Game Center leaderboard. The constructor stores the board ID and value
 * once the player is authenticated, then waits on the connectivity check. When connected, it
 * subscribes to the submission event, parses the value and reports it. The submission event's
 * outcome becomes the request result, and Dispose removes the handler.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards.Requests {
    public class GCSocialUpdateScoreRequest : SocialUpdateScoreRequest<GCSocialLeaderboardProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        #region Fields
        private bool isSubscribed;
        private string leaderboardID;
        private string value;
        #endregion

        public GCSocialUpdateScoreRequest(string leaderboardID, string value, GCSocialLeaderboardProvider provider) 
            : base(provider) {
            if (!GameCenterManager.IsPlayerAuthed) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            this.leaderboardID = leaderboardID;
            this.value = value;

            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }

        #region Update
        private void onUpdateInternetStatus() {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            GameCenterManager.OnScoreSubmited += OnScoreSubmited;
            isSubscribed = true;
            // value must be an integer string within long range; otherwise long.Parse throws
            // FormatException or OverflowException, after the handler has already been attached.
            long score = long.Parse(value);

            GameCenterManager.reportScore(score, leaderboardID);
        }
        #endregion

        #region Callbacks
        /// <summary>
        /// Any submission event received while subscribed completes this request with that event's
        /// outcome.
        /// </summary>
        private void OnScoreSubmited(ISN_Result isnResult) {
            IsSuccess = isnResult.IsSucceeded;
            IsComplete = true;
        }
        #endregion

        public override void Dispose() {
            base.Dispose();
            if (isSubscribed)
                GameCenterManager.OnScoreSubmited -= OnScoreSubmited;
        }
    }
}
