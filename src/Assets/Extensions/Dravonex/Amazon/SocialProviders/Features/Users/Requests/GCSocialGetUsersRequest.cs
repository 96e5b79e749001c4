/*
 * Resolves user IDs to SocialUser objects, taking those already in the provider's CachedUsers and
 * fetching the rest through the GameCircle friend list. The constructor splits the IDs into found
 * users and needLoad. If nothing is missing or no user is signed in, it completes at once with the
 * cached entries only. Otherwise RequestFriends runs, every returned friend is written to the
 * cache, and friends whose IDs are in needLoad are added to users.
 */
using System;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users.Requests
{
    public class GCSocialGetUsersRequest : SocialGetUsersRequest<GCSocialUsersProvider,
        GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
    {

        #region Private members

        private List<SocialUser> users;
        private bool isSubscribed = false;
        #endregion

        #region SocialGetUsersRequest overrides

        public GCSocialGetUsersRequest(string[] userIDs, GCSocialUsersProvider provider) : base(provider)
        {

            users = new List<SocialUser>();
            List<string> needLoad = new List<string>();
            foreach (string userID in userIDs)
            {
                if (provider.CachedUsers.ContainsKey(userID))
                {
                    users.Add(provider.CachedUsers[userID]);
                }
                else needLoad.Add(userID);
            }

            // Missing IDs are not fetched without a signed-in user; e.g. IDs [a, b] with only a
            // cached give Users [a] and IsSuccess true.
            if (needLoad.Count == 0 || Provider.CurrentUser == null)
            {
                IsSuccess = true;
                IsComplete = true;
                return;
            }


            GameCircleSocial.Instance.RequestFriends(delegate (bool success)
            {
                if (!success)
                {
                    IsSuccess = true;
                    IsComplete = true;
                    return;
                }

                foreach (var friend in AGSSocialLocalUser.friendList)
                {
                    SocialUser user = new GCSocialUser(friend.player);
                    provider.CachedUsers[user.ID] = user;
                    // IDs that are neither cached nor in the friend list stay in needLoad and
                    // never appear in Users.
                    if (needLoad.Contains(user.ID))
                    {
                        users.Add(user);
                        needLoad.Remove(user.ID);
                    }
                }

                IsSuccess = true;
                IsComplete = true;
            });
        }

        public override List<SocialUser> Users
        {
            get
            {
                return users;
            }
        }
        #endregion
    }
}
