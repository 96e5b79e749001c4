/*
 * Abstract base for a friend request sent through a SocialUsersProvider for one platform and
 * settings type. Only the constructor is defined, and it passes the provider on.
 */
using System;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
	public abstract class SocialFriendRequestRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialFriendRequestRequest, ISyncOperation, IDisposable
		where TProvider : SocialUsersProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings
	{
		protected SocialFriendRequestRequest(TProvider provider) : base(provider)
		{

		}
	}
	}
