using System;
using System.Collections.Generic;
using Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users.Requests;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Features.Users.Requests;

namespace Assets.Extensions.Dravonex.AndroidNative.SocialProviders.Features.Users
{
	/// <summary>
	/// Creates the Google Play user requests and tracks the signed-in player. The constructor
	/// subscribes to the static connection events. A state change to connected sets CurrentUser to
	/// a wrapper of the manager's player, a change to disconnected sets it to null, and both raise
	/// OnAuthFinished, which GPSocialAuthorizeRequest waits on. CachedUsers maps IDs to users;
	/// GPSocialGetUsersRequest fills it and GetPlayerById reads it. Each request method only
	/// constructs a request object, which does its own work.
	/// </summary>
	public class GPSocialUsersProvider :
		SocialUsersProvider<GooglePlaySocialPlatformProvider, IGooglePlaySocialSettings>
	{
		public GPSocialUsersProvider(GooglePlaySocialPlatformProvider platformProvider) : base(platformProvider)
		{
			// No code here detaches these handlers, so every provider instance keeps receiving
			// connection events.
			GooglePlayConnection.ActionConnectionResultReceived += onConnectionResultReceived;
			GooglePlayConnection.ActionConnectionStateChanged += onConnectionStateChanged;
		}

		/// <summary>
		/// Raised on both connect and disconnect; listeners tell the two apart by whether
		/// CurrentUser is null.
		/// </summary>
		public event Action OnAuthFinished;
		private SocialUser currentUser;
		private Dictionary<string, SocialUser> cachedUsers = new Dictionary<string, SocialUser>();

		public SocialUser CurrentUser
		{
			get { return currentUser; }
			set { currentUser = value; }
		}

		public Dictionary<string, SocialUser> CachedUsers
		{
			get { return cachedUsers; }
			set { cachedUsers = value; }
		}

		public override ISocialAuthorizeRequest Authorize(bool onlyValidate)
		{
			return new GPSocialAuthorizeRequest(onlyValidate, this);
		}

		public override ISocialGetUsersRequest GetUsers(string[] userIDs)
		{
			return new GPSocialGetUsersRequest(userIDs, this);
		}

		public override ISocialGetUsersRequest GetFriends()
		{
			return new GPSocialGetFriendsRequest(this);
		}

		public override ISocialFriendRequestRequest FriendRequest(string userID)
		{
			return new GPSocialFriendRequestRequest(userID, this);
		}

		public override ISocialPostRequest Post(string text, UnityEngine.Texture2D texture)
		{
			return new GPSocialPostRequest(text, texture, this);
		}

		public override ISocialRateRequest Rate()
		{
			return new GPSocialRateRequest(this);
		}

		private void onConnectionResultReceived(GooglePlayConnectionResult result)
		{
			Singleton<DebugController>.Instance.Log(string.Format("Google Play connection result {0}", result.code));
		}

		private void onConnectionStateChanged(GPConnectionState state)
		{
			// Any other state only gets logged and leaves CurrentUser unchanged.
			switch (state)
			{
				case GPConnectionState.STATE_CONNECTED:
					CurrentUser = new GPSocialUser(GooglePlayManager.instance.player);
					if (OnAuthFinished != null)
					{
						OnAuthFinished();
					}
					break;
				case GPConnectionState.STATE_DISCONNECTED:
					CurrentUser = null;
					if (OnAuthFinished != null)
					{
						OnAuthFinished();
					}
					break;
			}
			Singleton<DebugController>.Instance.Log(string.Format("Google play Connection state changed to {0}", state));
		}

		public SocialUser GetPlayerById(string id)
		{
			// An ID not in the cache gives null instead of throwing; a null ID makes the
			// dictionary lookup throw.
			return cachedUsers.ContainsKey(id) ? cachedUsers[id] : null;
		}
	}
}
