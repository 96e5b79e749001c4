/*
 * Request that sends a friend request to a user.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
	public interface ISocialFriendRequestRequest : IDisposable, ISocialRequest, ISyncOperation
	{
	}
}
