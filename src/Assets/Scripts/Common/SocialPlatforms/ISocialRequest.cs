/*
 * A social request: whether it succeeded and on which platform it ran.
 */
using System;

namespace Assets.Scripts.Common.SocialPlatforms
{
	public interface ISocialRequest : IDisposable
	{
		bool IsSuccess { get; }
		SocialPlatformType PlatformType { get; }
	}
}
