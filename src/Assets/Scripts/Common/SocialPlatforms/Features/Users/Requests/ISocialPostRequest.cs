/*
 * Request that posts a text with a picture.
 */
using System;
using Dravonex;

namespace Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests
{
	public interface ISocialPostRequest : IDisposable, ISocialRequest, ISyncOperation
	{
	}
}
