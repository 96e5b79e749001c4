/*
 * Opens the GameCircle leaderboards overlay once a signed-in user exists and the internet status
 * check reports a connection.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards.Requests
{
        public class GCSocialShowLeaderboardsRequest : SocialShowLeaderboardsRequest<GCSocialLeaderboardProvider, GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                public GCSocialShowLeaderboardsRequest(GCSocialLeaderboardProvider provider) : base(provider)
                {
                        if (Provider.PlatformProvider.CurrentUser == null)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // The overlay is shown from the status callback rather than here, so it
                        // waits for the refreshed status.
                        InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
                }

                private void onUpdateInternetStatus()
                {
                        // Any status other than Connected counts as offline.
                        if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // Success is set right after asking for the overlay. The request does not
                        // wait for the overlay to close or to report an outcome.
                        AGSLeaderboardsClient.ShowLeaderboardsOverlay();
                        IsSuccess = true;
                        IsComplete = true;
                }
        }
}
