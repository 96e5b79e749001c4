using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users.Requests
{
	/// <summary>
	/// Resolves player IDs to SocialUser objects synchronously, first from the provider's
	/// CachedUsers and otherwise from the Google Play manager. Each new wrapper is cached, IDs
	/// unknown to both are skipped, and the request always ends in success.
	/// </summary>
	public class GPSocialGetUsersRequest :
		SocialGetUsersRequest
		<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		private List<SocialUser> users;

		public GPSocialGetUsersRequest(string[] userIDs, GPSocialUsersProvider provider) : base(provider)
		{
			users = new List<SocialUser>();
			foreach (var userID in userIDs)
			{
				if (provider.CachedUsers.ContainsKey(userID))
				{
					users.Add(provider.CachedUsers[userID]);
					continue;
				}
				var gpUser = GooglePlayManager.instance.GetPlayerById(userID);
				if (gpUser == null) continue;
				var user = new GPSocialUser(gpUser);
				// A repeated ID is safe: with ["a", "a"], the first pass caches the user and the
				// second finds it in the cache, so the list holds that user twice.
				provider.CachedUsers.Add(userID, user);
				users.Add(user);
			}
			IsSuccess = true;
			IsComplete = true;
		}

		public override List<SocialUser> Users
		{
			get { return users; }
		}
	}
}
