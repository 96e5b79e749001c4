// Stand-in of the Google Mobile Ads SDK: arguments of a failed ad load.
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}
}
