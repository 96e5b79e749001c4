/*
 * Disposable authorization request whose result is a single social user.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
	public interface ISocialAuthorizeRequest : IDisposable, ISocialRequest, ISyncOperation
	{
		SocialUser User { get; }
	}
}
