using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users.Requests
{
	/// <summary>
	/// Shares text and an image through an Android share intent, adding the app's HTTP store link
	/// built from the bundle ID after a blank line. Success is reported once the intent is started,
	/// not when sharing finishes.
	/// </summary>
	public class GPSocialPostRequest :
		SocialPostRequest
		<GPSocialUsersProvider, GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialPostRequest(string text, UnityEngine.Texture2D texture, GPSocialUsersProvider provider)
			: base(provider)
		{
			// Example: text "Hi" becomes "Hi", two newlines, then the link.
			text = text + "\n\n"
				+ Assets.Scripts.Common.Helper.AppPathHelper.GetPath(Scripts.Common.Helper.AppPathHelper.PlathformType.GooglePlay, Scripts.Common.Helper.AppPathHelper.TemplateType.HTTP, provider.PlatformProvider.Settings.BundleID);
			AndroidSocialGate.StartShareIntent("Share", text, texture, "facebook.katana");
			IsSuccess = true;
			IsComplete = true;
		}
	}
}
