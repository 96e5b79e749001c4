using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using UnityEngine;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users
{
	/// <summary>
	/// Wraps a Google Play player template as a SocialUser, reading ID, name and avatar from the
	/// template on each access. Nickname is always empty, and the avatar is the icon when
	/// hasIconImage is set, otherwise the image.
	/// </summary>
	public class GPSocialUser : SocialUser
	{
		private readonly GooglePlayerTemplate template;

		public GPSocialUser(GooglePlayerTemplate template) : base(SocialPlatformType.GooglePlay)
		{
			this.template = template;
		}

		public override string ID { get { return template.playerId; } }
		public override string Name { get { return template.name; } }
		public override string Nickname { get { return string.Empty; } }
		public override Texture2D Avatar { get { return template.hasIconImage ? template.icon : template.image; } }
	}
}
