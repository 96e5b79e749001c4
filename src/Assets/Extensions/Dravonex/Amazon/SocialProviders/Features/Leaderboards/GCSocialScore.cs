/*
 * Converts either of two GameCircle score shapes into the shared score type: an entry from a
 * leaderboard list, or the result of a single-player lookup.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Leaderboards
{
        public class GCSocialScore : SocialScore
        {
                private readonly int rank;
                private readonly string value;
                private readonly string playerID;

                public GCSocialScore(AGSScore score) : base(SocialPlatformType.GameCircle)
                {
                        // All fields are copied once, here.
                        rank = score.rank;
                        // The numeric score is stored in its string form, to match the string
                        // Value of the shared score type.
                        value = score.scoreValue.ToString();
                        playerID = score.player.playerId;
                }

                /// <summary>
                /// Here the player ID comes straight from the response rather than from a nested
                /// player object.
                /// </summary>
                public GCSocialScore(AGSRequestScoreForPlayerResponse response) : base(SocialPlatformType.GameCircle)
                {
                        rank = response.rank;
                        value = response.score.ToString();
                        playerID = response.playerId;
                }

                public override string UserID
                {
                        get { return playerID; }
                }

                public override string Value
                {
                        get { return value; }
                }

                public override int Rank
                {
                        get { return rank; }
                }
        }
}
