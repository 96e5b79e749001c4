using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users.Requests
{
	/// <summary>
	/// Fetches no friends from Google Play: the request fails as soon as it is built, and Users
	/// returns a new empty list on every read, so items added to it are not kept.
	/// </summary>
	public class GPSocialGetFriendsRequest :
		SocialGetUsersRequest
		<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialGetFriendsRequest(GPSocialUsersProvider provider) : base(provider)
		{
			IsSuccess = false;
			IsComplete = true;
		}

		public override List<SocialUser> Users
		{
			get { return new List<SocialUser>(); }
		}
	}
}
