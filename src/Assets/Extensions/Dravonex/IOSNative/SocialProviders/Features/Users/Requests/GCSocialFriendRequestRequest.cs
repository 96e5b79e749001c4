/*
 * Friend requests are not offered for Game Center. The request completes as a failure during
 * construction and ignores the user ID.
 */
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users.Requests {
    public class GCSocialFriendRequestRequest : SocialFriendRequestRequest<GCSocialUsersProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        public GCSocialFriendRequestRequest(string userID, GCSocialUsersProvider provider) 
            : base(provider) {
            // No connectivity check or callback is involved, so nothing needs disposing.
            IsSuccess = false;
            IsComplete = true;
        }
    }
}
