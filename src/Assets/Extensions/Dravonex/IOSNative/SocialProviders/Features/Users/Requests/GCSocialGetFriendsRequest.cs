/*
 * Fetching friends is not offered for Game Center. The request fails during construction and
 * reports no user list.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users.Requests {
    public class GCSocialGetFriendsRequest : SocialGetUsersRequest<GCSocialUsersProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        public GCSocialGetFriendsRequest(GCSocialUsersProvider provider) 
            : base(provider) {
            IsSuccess = false;
            IsComplete = true;
        }

        public override List<SocialUser> Users
        {
            // Callers reading Users get null here, not an empty list, and must handle it.
            get { return null; }
        }
    }
}
