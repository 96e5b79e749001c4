/*
 * Resolves user IDs to social users synchronously. It checks the provider's cache first; otherwise
 * it wraps Game Center's player template and caches the result. IDs with no template are skipped,
 * so the result can be shorter than the input, and the request always succeeds.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users.Requests {
    public class GCSocialGetUsersRequest : SocialGetUsersRequest<GCSocialUsersProvider, GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        #region Fields
        private List<SocialUser> users;
        #endregion

        public GCSocialGetUsersRequest(string[] userIDs, GCSocialUsersProvider provider) 
            : base(provider) {
            users = new List<SocialUser>();
            foreach (string userId in userIDs) {
                if (provider.CachedUsers.ContainsKey(userId)) {
                    users.Add(provider.CachedUsers[userId]);
                    continue;
                }
                GameCenterPlayerTemplate template = GameCenterManager.GetPlayerById(userId);
                if (template == null)
                    continue;

                SocialUser player = new GCSocialUser(template);
                // A repeated input ID finds this entry on its second pass, so Add never meets a
                // duplicate key and that user appears twice in the result.
                provider.CachedUsers.Add(userId, player);
                users.Add(player);
            }
			IsSuccess = true;
			IsComplete = true;
		}

		#region Properties
        public override List<SocialUser> Users
        {
            get { return users; }
        }
        #endregion
    }
}
