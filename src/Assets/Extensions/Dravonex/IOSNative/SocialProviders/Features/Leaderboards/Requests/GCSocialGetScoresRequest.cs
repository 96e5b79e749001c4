/*
 * Builds score lists for a Game Center leaderboard in two ways. The user-ID constructor works
 * synchronously: it searches the board's cached all-time global scores for each user, and one
 * missing user fails the whole request. The range constructor checks authentication and
 * connectivity, subscribes to the scores-loaded event and asks Game Center for an inclusive range.
 * Its callback then filters the cached all-time scores to that range and sorts them by rank.
 * Dispose detaches the handler.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards.Requests;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Leaderboards.Requests {
    public class GCSocialGetScoresRequest : SocialGetScoresRequest<GCSocialLeaderboardProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        #region Fields
        private List<SocialScore> scores;
        /// <summary>
        /// These are the inclusive bounds of the requested range; to is derived as from + count -
        /// 1.
        /// </summary>
        private readonly int from, to;
        private readonly SocialLeaderboard leaderboard;
        private GCLeaderBoard gcLeaderBoard;
        private bool isSubscribed;
        #endregion

        public GCSocialGetScoresRequest(SocialLeaderboard leaderboard, string[] userIDs, GCSocialLeaderboardProvider provider) 
            : base(provider) {
            scores = new List<SocialScore>();
            foreach (string userId in userIDs) {
                GCSocialScore score = null;
                // The leaderboard must be a GCSocialLeaderboard; any other SocialLeaderboard makes
                // this cast throw InvalidCastException.
                gcLeaderBoard = ((GCSocialLeaderboard)leaderboard).GCLeaderBoard;
                foreach (var gcScore in gcLeaderBoard.GlobalCollection.AllTimeScores.Values) {
                    if (gcScore == null || gcScore.playerId != userId)
                        continue;

                    score = new GCSocialScore(gcScore);
                    break;
                }
                // One unmatched user ends the request as a failure, and scores gathered before it
                // stay in the list.
                if (score == null) {
                    IsSuccess = false;
                    IsComplete = true;
                    return;
                }
                scores.Add(score);
            }

            // An empty userIDs array comes straight here and succeeds with an empty list.
            IsComplete = IsSuccess = true;
        }

        public GCSocialGetScoresRequest(SocialLeaderboard leaderboard, int from, int count, GCSocialLeaderboardProvider provider) 
            : base(provider) {
            if (!GameCenterManager.IsPlayerAuthed) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            this.leaderboard = leaderboard;
            this.from = from;
            // Example: from 1 and count 10 give to 10, so positions 1 through 10 are requested.
            to = from + count - 1;

            InternetConnectionStatusProvider.Instance.UpdateStatus(this, onUpdateInternetStatus);
        }

        #region Properties
        public override List<SocialScore> Scores {
            get { return scores; }
        }
        #endregion

        #region Update
        private void onUpdateInternetStatus() {
            if (InternetConnectionStatusProvider.Instance.Status != ConnectionStatus.Connected) {
                IsSuccess = false;
                IsComplete = true;
                return;
            }

            GameCenterManager.OnScoresListLoaded += OnScoresListLoaded;
            isSubscribed = true;
            gcLeaderBoard = ((GCSocialLeaderboard)leaderboard).GCLeaderBoard;
            GameCenterManager.loadScore(leaderboard.LeaderboardID, from, to, GCBoardTimeSpan.ALL_TIME, GCCollectionType.GLOBAL);
        }
        #endregion

        #region Callbacks
        private void OnScoresListLoaded(ISN_Result isnResult) {
            IsSuccess = isnResult.IsSucceeded;
            if (IsSuccess) {
                // When the load fails this branch is skipped, so Scores stays null for range
                // requests.
                scores = new List<SocialScore>();
                foreach (var score in gcLeaderBoard.GlobalCollection.AllTimeScores) {
                    // Keys of the cached collection are checked against the inclusive bounds. With
                    // from 1 and to 10, keys 0 and 11 are skipped.
                    if (score.Key < @from || score.Key > to)
                        continue;

                    scores.Add(new GCSocialScore(score.Value));
                }
                // Sorting by Rank gives ascending order, whatever order the dictionary enumerates
                // in.
                scores.Sort((x, y) => x.Rank.CompareTo(y.Rank));
            }
            IsComplete = true;
        }
        #endregion

        public override void Dispose() {
            base.Dispose();
            if (isSubscribed)
                GameCenterManager.OnScoresListLoaded -= OnScoresListLoaded;
        }
    }
}
