/*
 * Disposable request holding a list of social users. Both GetUsers and GetFriends return it.
 */
using System;
using System.Collections.Generic;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
	public interface ISocialGetUsersRequest : IDisposable, ISocialRequest, ISyncOperation
	{
		List<SocialUser> Users { get; }
	}
}
