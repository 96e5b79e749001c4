/*
 * Declares a social feature provider for user operations. Each call returns a request object, not
 * a direct result, and GetUsers and GetFriends share one request type holding a list of users.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using UnityEngine;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users
{
	public interface ISocialUsersProvider : ISocialFeatureProvider
	{
		ISocialAuthorizeRequest Authorize(bool onlyValidate);
		ISocialGetUsersRequest GetUsers(string[] userIDs);
		ISocialGetUsersRequest GetFriends();
		ISocialFriendRequestRequest FriendRequest(string userID);
		ISocialPostRequest Post(string text, Texture2D texture);
		ISocialRateRequest Rate();
	}
}
