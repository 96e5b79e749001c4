/*
 * Immutable result handed to request callbacks: whether the request succeeded and which AdsType it
 * targeted. The manager also builds failed ones for missing providers, disabled ads, and null or
 * failed requests.
 */
namespace Assets.Scripts.Common.Ads.Responses
{
    public class AdsResponse
    {
        #region Fields

        private readonly bool isSuccess;
        private readonly AdsType adsType;

        #endregion

        #region Constructors and Destructors

        public AdsResponse(bool isSuccess, AdsType adsType)
        {
            this.isSuccess = isSuccess;
            this.adsType = adsType;
        }

        #endregion

        #region Properties

        public bool IsSuccess
        {
            get
            {
                return this.isSuccess;
            }
        }

        public AdsType Type
        {
            get
            {
                return this.adsType;
            }
        }

        #endregion
    }
}
