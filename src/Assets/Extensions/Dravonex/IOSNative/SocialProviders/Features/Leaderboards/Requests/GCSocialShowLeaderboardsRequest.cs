/*
 * Opens the Game Center leaderboards screen. After the authentication and connectivity checks
 * pass, it calls the show routine and marks itself successful at once. Success therefore means the
 * screen was requested, not that the user saw anything.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards.Requests {
    public class GCSocialShowLeaderboardsRequest : SocialShowLeaderboardsRequest<GCSocialLeaderboardProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        public GCSocialShowLeaderboardsRequest(GCSocialLeaderboardProvider provider) 
            : base(provider) {
            // Without an authenticated player the request fails immediately and never checks
            // connectivity.
            if (!GameCenterManager.IsPlayerAuthed) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }

        #region Update
        private void onUpdateInternetStatus() {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            // No callback is awaited here, so Dispose has no handler to remove.
            GameCenterManager.showLeaderBoards();
            IsSuccess = true;
            IsComplete = true;

        }
        #endregion
    }
}
