/*
 * Fetches a page of friends all-time scores for one leaderboard. GameCircle returns the whole
 * list, and the callback copies the window that starts at from and holds up to count entries.
 * Without a signed-in user the request fails without contacting the SDK.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards.Requests
{
        public class GCSocialGetScoresByCountRequest : SocialGetScoresRequest<GCSocialLeaderboardProvider, GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                private readonly int from;
                private readonly int count;
                private readonly bool isSubscribed;

                private readonly List<SocialScore> scores = new List<SocialScore>();

                public GCSocialGetScoresByCountRequest(SocialLeaderboard leaderboard, int from, int count, GCSocialLeaderboardProvider provider) : base(provider)
                {
                        if (Provider.PlatformProvider.CurrentUser == null)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }
                        // This only logs, and the request still goes ahead. For example, from 90
                        // with count 10 gives 100 and logs, while from 90 with count 9 does not.
                        if (from + count >= 100)
                        {
                                DebugController.Instance.LogError(string.Format("can't load {0} {1}, only 100 first positions availables", from, count));
                        }

                        this.from = from;
                        this.count = count;

                        AGSLeaderboardsClient.RequestScoresCompleted += onRequestScoresCompleted;
                        isSubscribed = true;
                        AGSLeaderboardsClient.RequestScores(leaderboard.LeaderboardID, LeaderboardScope.FriendsAllTime);
                }

                public override List<SocialScore> Scores
                {
                        get { return scores; }
                }

                private void onRequestScoresCompleted(AGSRequestScoresResponse response)
                {
                        // A from equal to the list size passes this check and yields an empty,
                        // successful page. Any from beyond the list size fails.
                        if (response.IsError() || from > response.scores.Count)
                        {
                                IsSuccess = false;
                                IsComplete = true;
                                return;
                        }

                        // The count is clipped to what remains: 25 scores with from 20 and count
                        // 10 gives GetRange(20, 5). A negative from or count makes GetRange throw.
                        foreach (AGSScore score in response.scores.GetRange(from, Mathf.Min(count, response.scores.Count - from)))
                        {
                                scores.Add(new GCSocialScore(score));
                        }

                        IsComplete = IsSuccess = true;
                }

                public override void Dispose()
                {
                        base.Dispose();
                        // Handlers are attached only after the user check passes, which is why the
                        // flag is needed.
                        if(isSubscribed)
                        {
                                AGSLeaderboardsClient.RequestScoresCompleted -= onRequestScoresCompleted;
                        }
                }
        }
}
