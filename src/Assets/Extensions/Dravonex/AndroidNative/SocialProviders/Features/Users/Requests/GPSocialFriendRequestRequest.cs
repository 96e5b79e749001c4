using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users.Requests
{
	/// <summary>
	/// Completes as failed the moment it is created; the user ID is ignored and nothing is sent.
	/// </summary>
	public class GPSocialFriendRequestRequest :
		SocialFriendRequestRequest
		<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialFriendRequestRequest(string userID, GPSocialUsersProvider provider) : base(provider)
		{
			IsSuccess = false;
			IsComplete = true;
		}
	}
}
