/*
 * Fetching friends is not done here: the request completes at construction with IsSuccess false,
 * and Users always returns null, so callers must check IsSuccess before reading the list.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users.Requests
{
    public class GCSocialGetFriendsRequest : SocialGetUsersRequest<GCSocialUsersProvider,
        GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
    {

        #region SocialGetUsersRequest overrides

        public GCSocialGetFriendsRequest(GCSocialUsersProvider provider) : base(provider)
        {
            IsSuccess = false;
            IsComplete = true;
        }

        public override List<SocialUser> Users
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
