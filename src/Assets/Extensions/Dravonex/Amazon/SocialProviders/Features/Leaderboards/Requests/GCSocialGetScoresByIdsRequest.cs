/*
 * Looks up one score per requested user on a leaderboard, issuing all SDK requests at once and
 * counting the answers down to zero. An error only skips that user's score, so the request still
 * ends as successful with whatever scores arrived. Scores can therefore hold fewer entries than
 * there are IDs, and they appear in arrival order.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards.Requests
{
        public class GCSocialGetScoresByIdsRequest : SocialGetScoresRequest<GCSocialLeaderboardProvider, GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                private readonly bool isSubscribed;
                private int usersCount;
                private readonly List<SocialScore> scores = new List<SocialScore>();

                public GCSocialGetScoresByIdsRequest(SocialLeaderboard leaderboard, string[] userIDs, GCSocialLeaderboardProvider provider) : base(provider)
                {
                        if (Provider.PlatformProvider.CurrentUser == null)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        AGSLeaderboardsClient.RequestScoreForPlayerCompleted += onRequestScoreForPlayerCompleted;
                        isSubscribed = true;
                        // A null array throws here, after the handler is already attached.
                        usersCount = userIDs.Length;
                        // An empty ID array completes successfully straight away, but the handler
                        // stays attached until Dispose.
                        IsComplete = IsSuccess = usersCount == 0;
                        foreach (string userID in userIDs)
                        {
                                AGSLeaderboardsClient.RequestScoreForPlayer(leaderboard.LeaderboardID, userID, LeaderboardScope.FriendsAllTime);
                        }
                }

                public override List<SocialScore> Scores
                {
                        get { return scores; }
                }

                private void onRequestScoreForPlayerCompleted(AGSRequestScoreForPlayerResponse response)
                {
                        if(!response.IsError())
                        {
                                scores.Add(new GCSocialScore(response));
                        }
                        // Every answer counts, failed ones included: three IDs with one error
                        // leave two scores and still reach zero. The check uses <= 0, so extra
                        // event firings after zero keep the request complete.
                        usersCount--;
                        if(usersCount <= 0)
                        {
                                IsComplete = IsSuccess = true;
                        }
                }

                public override void Dispose()
                {
                        base.Dispose();
                        // Skipped when the constructor failed the user check.
                        if(isSubscribed)
                        {
                                AGSLeaderboardsClient.RequestScoreForPlayerCompleted -= onRequestScoreForPlayerCompleted;
                        }
                }
        }
}
