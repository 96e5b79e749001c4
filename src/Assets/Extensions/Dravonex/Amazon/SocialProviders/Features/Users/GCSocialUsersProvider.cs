/*
 * Manages the GameCircle signed-in user. It stores the current user on the platform provider,
 * caches known users by ID, hands out request objects for the user features, and raises
 * OnAuthFinished when an authentication attempt ends. AuthorizeInternal starts the flow by setting
 * a flag and calling Authenticate. onAuthenticated then fetches the local player, retries once, or
 * reports failure, and onRequestLocalPlayer fills CurrentUser and the cache. A separate handler on
 * the SDK's local-player event can also set CurrentUser.
 */
using System;
using System.Collections.Generic;
using Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users.Requests;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;
using UnityEngine;

namespace Assets.Extensions.Dravonex.Amazon.SocialProviders.Features.Users
{
        public class GCSocialUsersProvider : SocialUsersProvider<GameCircleSocialPlatformProvider, IGameCircleSocialSettings>
        {
                /// <summary>
                /// Keyed by player ID. GetPlayerById reads from it, and a failed authentication
                /// clears it.
                /// </summary>
                private Dictionary<string, SocialUser> cachedUsers = new Dictionary<string, SocialUser>();
                /// <summary>
                /// True while an authentication started by AuthorizeInternal is pending. It decides
                /// whether a failure retries or reports.
                /// </summary>
                private bool authByRequest;

                public GCSocialUsersProvider(GameCircleSocialPlatformProvider platformProvider) : base(platformProvider)
                {
                        // This handler is attached to a static SDK event, so it runs for any
                        // local-player answer, not only for ones this class asks for.
                        AGSPlayerClient.RequestLocalPlayerCompleted += onRequestLocalPlayerCompleted;
                }

                public event Action OnAuthFinished;

                public SocialUser CurrentUser
                {
                        get { return PlatformProvider.CurrentUser; }
                        set { PlatformProvider.CurrentUser = value; }
                }

                public Dictionary<string, SocialUser> CachedUsers
                {
                        get { return cachedUsers; }
                        set { cachedUsers = value; }
                }

                public override ISocialAuthorizeRequest Authorize(bool onlyValidate)
                {
                        return new GCSocialAuthorizeRequest(onlyValidate, this);
                }

                public override ISocialGetUsersRequest GetUsers(string[] userIDs)
                {
                        return new GCSocialGetUsersRequest(userIDs, this);
                }

                public override ISocialGetUsersRequest GetFriends()
                {
                        return new GCSocialGetFriendsRequest(this);
                }

                public override ISocialFriendRequestRequest FriendRequest(string userID)
                {
                        return new GCSocialFriendRequestRequest(userID, this);
                }

                public override ISocialPostRequest Post(string text, Texture2D texture)
                {
                        return new GCSocialPostRequest(text, texture, this);
                }

                public override ISocialRateRequest Rate()
                {
                        return new GCSocialRateRequest(this);
                }

                private void onRequestLocalPlayerCompleted(AGSRequestPlayerResponse response)
                {
                        if (!response.IsError())
                        {
                                // On error the previous CurrentUser is kept, but listeners are
                                // still told that the attempt ended.
                                CurrentUser = new GCSocialUser(response.player);
                        }

                        if (OnAuthFinished != null)
                        {
                                OnAuthFinished();
                        }
                }

                private void onServiceNotReady(string error)
                {
                        CurrentUser = null;
                        if (OnAuthFinished != null)
                        {
                                OnAuthFinished();
                        }
                }

                private void onAuthenticated(bool success)
                {
                        // The flag is copied into a local and cleared first, so a retry started
                        // below can set it again for its own attempt.
                        bool authByRequest = this.authByRequest;
                        this.authByRequest = false;

                        if (!success)
                        {
                                CurrentUser = null;
                                cachedUsers.Clear();

                                // A failure that was not requested retries once through
                                // AuthorizeInternal. Because that call sets the flag, a second
                                // failure takes the else branch and reports instead of looping.
                                if (!authByRequest)
                                {
                                        AuthorizeInternal();
                                }
                                else
                                {
                                        if (OnAuthFinished != null)
                                        {
                                                OnAuthFinished();
                                        }
                                }
                                return;
                        }
                        // A success that was not requested does nothing more and raises no event.
                        if (authByRequest)
                        {
                                GameCircleSocial.Instance.RequestLocalPlayer(onRequestLocalPlayer);
                        }
                }

                private void onRequestLocalPlayer(bool success)
                {
                        if (success)
                        {
                                CurrentUser = new GCSocialUser(AGSSocialLocalUser.currentPlayer);
                                // Dictionary.Add throws if this ID is already cached, for example
                                // after a second successful sign-in with no failure in between.
                                cachedUsers.Add(CurrentUser.ID, CurrentUser);
                        }
                        else
                        {
                                cachedUsers.Clear();
                        }
                        if (OnAuthFinished != null)
                        {
                                OnAuthFinished();
                        }
                }

                public void AuthorizeInternal()
                {
                        // The flag is set before Authenticate so that a callback which runs
                        // synchronously already sees it.
                        authByRequest = true;
                        GameCircleSocial.Instance.Authenticate(GameCircleSocial.Instance.localUser, onAuthenticated);
                }

                public SocialUser GetPlayerById(string id)
                {
                        // Returns null for an unknown ID, and a null id makes ContainsKey throw.
                        return cachedUsers.ContainsKey(id) ? cachedUsers[id] : null;
                }
        }
}
