using Assets.Scripts.Common.Helper;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using UnityEngine;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users.Requests
{
	/// <summary>
	/// Opens the app's store rating page, built from the bundle ID with the internal template, once
	/// the internet check reports a connection, and fails if offline. Unlike the leaderboard
	/// requests, it does not check the Google Play connection state.
	/// </summary>
	public class GPSocialRateRequest :
		SocialRateRequest<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialRateRequest(GPSocialUsersProvider provider) : base(provider)
		{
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
			AndroidNativeUtility.OpenAppRatingPage(
				AppPathHelper.GetPath(AppPathHelper.PlathformType.GooglePlay, AppPathHelper.TemplateType.Internal, Provider.PlatformProvider.Settings.BundleID));
			// Success means only that the page was asked to open.
			IsComplete = IsSuccess = true;
		}
	}
}
