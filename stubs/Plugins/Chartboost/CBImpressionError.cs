// Stand-in of the Chartboost SDK: why an impression failed to load.
namespace ChartboostSDK
{
	public enum CBImpressionError
	{
		InternetUnavailable
	}
}
