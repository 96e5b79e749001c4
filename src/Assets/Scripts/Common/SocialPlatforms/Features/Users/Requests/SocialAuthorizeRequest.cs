/*
 * Abstract base for a sign-in request on a SocialUsersProvider for one platform and settings type.
 * Subclasses expose the resulting SocialUser through User.
 */
using System;
using Dravonex;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
	public abstract class SocialAuthorizeRequest<TProvider, TPlatformProvider, TSettings> : SocialRequest<TProvider, TPlatformProvider, TSettings>, ISocialAuthorizeRequest, ISyncOperation, IDisposable
		where TProvider : SocialUsersProvider<TPlatformProvider, TSettings>
		where TPlatformProvider : SocialPlatformProvider<TSettings>
		where TSettings : ISocialSettings
	{
		public abstract SocialUser User { get; }

		protected SocialAuthorizeRequest(TProvider provider) : base(provider)
		{

		}
	}
}
