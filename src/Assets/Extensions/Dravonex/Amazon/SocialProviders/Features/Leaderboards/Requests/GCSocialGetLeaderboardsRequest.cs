/*
 * Loads the list of GameCircle leaderboards in three stages: a check for a signed-in user, a
 * refresh of the internet status, then the SDK request. Any stage can end the request as failed,
 * and only the final callback fills the list and marks success. The list field is created up
 * front, so SocialLeaderboards is never null and is simply empty after a failure.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards.Requests
{
        public class GCSocialGetLeaderboardsRequest : SocialGetLeaderboardsRequest<GCSocialLeaderboardProvider, GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                private int notLoaded;
                private bool isSubscribed;

                private readonly List<SocialLeaderboard> socialLeaderboards = new List<SocialLeaderboard>();

                public GCSocialGetLeaderboardsRequest(GCSocialLeaderboardProvider provider) : base(provider)
                {
                        if (Provider.PlatformProvider.CurrentUser == null)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // The status provider calls back later, and the SDK is not contacted until
                        // the connection is confirmed.
                        InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
                }

                public override List<SocialLeaderboard> SocialLeaderboards
                {
                        get { return socialLeaderboards; }
                }

                private void onUpdateInternetStatus()
                {
                        if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // The handler is attached before the request is sent so an immediate
                        // answer is caught. The flag tells Dispose that there is something to
                        // detach.
                        AGSLeaderboardsClient.RequestLeaderboardsCompleted += OnRequestLeaderboardsCompleted;
                        isSubscribed = true;
                        AGSLeaderboardsClient.RequestLeaderboards();
                }

                private void OnRequestLeaderboardsCompleted(AGSRequestLeaderboardsResponse response)
                {
                        // The event is static and may fire again after this request has finished.
                        // This guard keeps the list from being filled twice.
                        if (IsComplete)
                        {
                                return;
                        }
                        if (response.IsError())
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }
                        // Every returned leaderboard is wrapped, and an empty response still
                        // counts as success.
                        foreach (AGSLeaderboard leaderboard in response.leaderboards)
                        {
                                socialLeaderboards.Add(new GCSocialLeaderboard(leaderboard));
                        }
                        IsSuccess = true;
                        IsComplete = true;
                }

                public override void Dispose()
                {
                        base.Dispose();
                        // If the request ended before the internet check passed, no handler was
                        // attached.
                        if (isSubscribed)
                        {
                                AGSLeaderboardsClient.RequestLeaderboardsCompleted -= OnRequestLeaderboardsCompleted;
                        }
                }
        }
}
