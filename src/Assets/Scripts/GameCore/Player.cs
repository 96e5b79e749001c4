/*
 * Keeps a player's persistent profile: best score, flags for removed ads, rating and first game, a
 * notification ID, and running counters behind a periodically recomputed average score. Serialize
 * and Deserialize handle the fields in one fixed order. With full=false they cover only the first
 * four values; with full=true they add the length-prefixed UTF-8 notification ID and four
 * counters. TryUpdateMaxScore raises the best score and can trigger a social authorization.
 * UpdateAvgScore accumulates scores until a session count is reached, then replaces AvgScore.
 */
using System.Text;

namespace Assets.Scripts.GameCore
{
    public class Player
    {
        private long maxScore;
        public long MaxScore
        {
            get { return maxScore; }
        }

        private bool adsRemoved = false;
        public bool AdsRemoved
        {
            get { return adsRemoved; }
            set { this.adsRemoved = value; }
        }

        private bool isRated = false;
        public bool IsRated
        {
            get { return isRated; }
            set { this.isRated = value; }
        }

        private bool isFirstGame = true;
        public bool IsFirstGame
        {
            get { return isFirstGame; }
            set { this.isFirstGame = value; }
        }

        private string notificationID = string.Empty;
        public string NotificationID
        {
            get { return notificationID; }
            set { notificationID = value; }
        }

        private int sessionsForAvgScore;
        public int SessionsForAvgScore
        {
            get { return sessionsForAvgScore; }
            set { sessionsForAvgScore = value; }
        }

        /// <summary>
        /// Keeps this starting value until the first averaging window completes in UpdateAvgScore.
        /// </summary>
        private long avgScore = 15;
        public long AvgScore
        {
            get { return avgScore; }
            set { avgScore = value; }
        }

        private int sessionsForAds;
        public int SessionsForAds
        {
            get { return sessionsForAds; }
            set { sessionsForAds = value; }
        }

        public long SumForAvgScore
        {
            get { return sumForAvgScore; }
            set { sumForAvgScore = value; }
        }

        private long sumForAvgScore;

        public void Serialize(System.IO.BinaryWriter writer, bool full)
        {
            // The order must match Deserialize exactly; these four values take 8 + 1 + 1 + 1
            // bytes.
            writer.Write(maxScore);
            writer.Write(adsRemoved);
            writer.Write(isRated);
            writer.Write(isFirstGame);

            if (full == true)
            {
                // Written as an Int32 length followed by the bytes, so an empty ID stores only a
                // length of 0.
                SerializationManager.WriteBytes(writer, Encoding.UTF8.GetBytes(this.notificationID));
                writer.Write(this.sessionsForAvgScore);
                writer.Write(this.sumForAvgScore);
                writer.Write(this.avgScore);
                writer.Write(this.sessionsForAds);
            }
        }

        public Player Deserialize(System.IO.BinaryReader reader, bool full)
        {
            maxScore = reader.ReadInt64();
            adsRemoved = reader.ReadBoolean();
            isRated = reader.ReadBoolean();
            isFirstGame = reader.ReadBoolean();

            if (full == true)
            {
                notificationID = Encoding.UTF8.GetString(SerializationManager.ReadBytes(reader));

                // Если больше данных нет возвращаем что есть, чтобы работало обратно с теми данными которые были до этого
                if (reader.PeekChar() == -1)
                {
                    // The counters then keep their field initializers, for example AvgScore stays
                    // 15.
                    return this;
                }

                this.sessionsForAvgScore = reader.ReadInt32();
                this.sumForAvgScore = reader.ReadInt64();
                this.avgScore = reader.ReadInt64();
                this.sessionsForAds = reader.ReadInt32();
            }

            return this;
        }

        public bool TryUpdateMaxScore(long currentScore, bool withUpdateSocial = true)
        {
            // The comparison is strict, so a score equal to the current best returns false and
            // changes nothing.
            if (maxScore < currentScore)
            {
                maxScore = currentScore;

                if(withUpdateSocial == true)
                    Singleton<CreepSocialManager>.Instance.Authorize(true);

                return true;
            }

            return false;
        }

        public void UpdateAvgScore(int score, int sessionsCountForAvgScore)
        {
            ++SessionsForAvgScore;
            SumForAvgScore += score;

            if (SessionsForAvgScore >= sessionsCountForAvgScore)
            {
                // Logs the previous average, because the new one is assigned on the next line.
                Singleton<DebugController>.Instance.Log(string.Format("AvgScore: {0}", avgScore));
                // Integer division over the window: with a count of 3 and scores 10, 20 and 31,
                // the sum 61 gives AvgScore 20.
                AvgScore = SumForAvgScore / SessionsForAvgScore;
                // Both counters restart so the next average covers a fresh window of sessions.
                SessionsForAvgScore = 0;
                SumForAvgScore = 0;
            }
        }
    }
}
