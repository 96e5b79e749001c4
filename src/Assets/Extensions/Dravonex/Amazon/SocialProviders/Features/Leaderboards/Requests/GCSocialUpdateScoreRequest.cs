/*
 * Submits a score to a GameCircle leaderboard after checking for a signed-in user and a live
 * internet connection, then reports the SDK's submit result.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards.Requests
{
        public class GCSocialUpdateScoreRequest : SocialUpdateScoreRequest<GCSocialLeaderboardProvider, GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                private bool isSubscribed;

                private string leaderboardID;
                private string value;

                public GCSocialUpdateScoreRequest(string leaderboardID, string value, GCSocialLeaderboardProvider provider) : base(provider)
                {
                        if (Provider.PlatformProvider.CurrentUser == null)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // Kept in fields because the submission happens later, inside the status
                        // callback.
                        this.leaderboardID = leaderboardID;
                        this.value = value;
                        InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
                }

                private void onUpdateInternetStatus()
                {
                        if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // Attached before submitting so a quick answer is not missed. The flag
                        // lets Dispose detach it.
                        AGSLeaderboardsClient.SubmitScoreCompleted += onScoreSubmited;
                        isSubscribed = true;
                        // The score string must be an integer within long range: "1500" becomes
                        // 1500, while "15.5" throws FormatException in this callback and
                        // IsComplete is not set.
                        AGSLeaderboardsClient.SubmitScore(leaderboardID, long.Parse(value));
                }

                private void onScoreSubmited(AGSSubmitScoreResponse response)
                {
                        // Success mirrors the SDK's error flag, and completion is set either way.
                        IsSuccess = !response.IsError();
                        IsComplete = true;
                }

                public override void Dispose()
                {
                        base.Dispose();
                        if(isSubscribed)
                        {
                                AGSLeaderboardsClient.SubmitScoreCompleted -= onScoreSubmited;
                        }
                }
        }
}
