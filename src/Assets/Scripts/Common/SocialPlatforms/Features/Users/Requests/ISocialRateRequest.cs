/*
 * Request that opens the app's rating page.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
	public interface ISocialRateRequest : IDisposable, ISocialRequest, ISyncOperation
	{
	}
}
