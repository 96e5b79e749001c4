/*
 * Supplies the Game Center user operations and keeps the state they share: the current user and a
 * cache of users keyed by ID. The constructor subscribes to Game Center's auth-finished event.
 * Each time that event fires, the current player is wrapped as the current user and this
 * provider's own OnAuthFinished event is raised, which authorize requests wait on.
 */
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users.Requests;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using System;

namespace Assets.Extensions.Dravonex.IOSNative.SocialProviders.Features.Users {
    public class GCSocialUsersProvider : SocialUsersProvider<GameCenterSocialPlatformProvider, IGameCenterSocialSettings> {
        #region Fields
        /// <summary>
        /// Null until an auth event reports a player, and reset to null when an auth event finds
        /// none.
        /// </summary>
        private SocialUser currentUser;
        /// <summary>
        /// GCSocialGetUsersRequest fills this cache and GetPlayerById reads it.
        /// </summary>
        private Dictionary<string, SocialUser> cachedUsers = new Dictionary<string, SocialUser>();
        #endregion

        public GCSocialUsersProvider(GameCenterSocialPlatformProvider platformProvider) 
            : base(platformProvider) {
            GameCenterManager.OnAuthFinished += onAuthFinished;
		}

        public event Action OnAuthFinished;

        #region Properties
        public SocialUser CurrentUser {
            get { return currentUser; }
            set { currentUser = value; }
        }

        public Dictionary<string, SocialUser> CachedUsers {
            get { return cachedUsers; }
            set { cachedUsers = value; }
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// onlyValidate is not passed on; the request decides from Game Center's init state whether
        /// to start sign-in.
        /// </summary>
        public override ISocialAuthorizeRequest Authorize(bool onlyValidate) {
            return new GCSocialAuthorizeRequest(this);
        }

        public override ISocialGetUsersRequest GetUsers(string[] userIDs) {
            return new GCSocialGetUsersRequest(userIDs, this);
        }

        public override ISocialGetUsersRequest GetFriends() {
            return new GCSocialGetFriendsRequest(this);
        }

        public override ISocialFriendRequestRequest FriendRequest(string userID) {
            return new GCSocialFriendRequestRequest(userID, this);
        }

        public override ISocialPostRequest Post(string text, UnityEngine.Texture2D texture) {
            return new GCSocialPostRequest(text, texture, this);
        }

        public override ISocialRateRequest Rate() {
            return new GCSocialRateRequest(this);
        }
        #endregion
        
        #region Callbacks

        private void onAuthFinished(ISN_Result isnResult) {
			// CurrentUser must be set before the event is raised, because authorize requests read
			// it in their handlers.
			CurrentUser = GameCenterManager.player == null ? null : new GCSocialUser(GameCenterManager.player);

			if (OnAuthFinished != null)
				OnAuthFinished();
		}

        #endregion

        public SocialUser GetPlayerById(string id) {
            // An unknown ID returns null rather than throwing.
            return cachedUsers.ContainsKey(id) ? cachedUsers[id] : null;
        }
    }
}
