/*
 * Friend requests are not carried out on GameCircle: the constructor ignores userID and marks the
 * request complete and failed before the caller receives it.
 */
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users.Requests
{
    public class GCSocialFriendRequestRequest : SocialFriendRequestRequest<GCSocialUsersProvider,
    GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
    {

        #region SocialFriendRequestRequest's methods

        public GCSocialFriendRequestRequest(string userID, GCSocialUsersProvider provider) : base(provider)
        {
            IsSuccess = false;
            IsComplete = true;
        }
        #endregion
    }
}
