// Stand-in of the Amazon GameCircle SDK: sign-in signs in the one local player when the device is online.
using System;
using UnityEngine;

/// <summary>
/// Sign-in makes a fixed local-player instead of an Amazon account, and Authenticate ignores the
/// user it is given.
/// </summary>
public class GameCircleSocial
{
	private static GameCircleSocial instance;
	private readonly AGSSocialLocalUser user = new AGSSocialLocalUser();

	public static GameCircleSocial Instance
	{
		get
		{
			if (instance == null) instance = new GameCircleSocial();
			return instance;
		}
	}

	public AGSSocialLocalUser localUser
	{
		get { return user; }
	}

	public void Authenticate(AGSSocialLocalUser user, Action<bool> callback)
	{
		SdkCallbacks.Run(delegate
		{
			if (!SdkCallbacks.Online)
			{
				Debug.Log("GameCircle: sign-in failed, offline");
				callback(false);
				return;
			}
			if (AGSSocialLocalUser.currentPlayer == null)
			{
				AGSPlayer player = new AGSPlayer();
				player.playerId = "local-player";
				player.alias = "Player";
				AGSSocialLocalUser.currentPlayer = player;
			}
			Debug.Log("GameCircle: signed in " + AGSSocialLocalUser.currentPlayer.alias);
			callback(true);
		});
	}

	public void RequestLocalPlayer(Action<bool> callback)
	{
		AGSPlayerClient.RequestLocalPlayer(callback);
	}

	public void RequestFriends(Action<bool> callback)
	{
		SdkCallbacks.Run(delegate { callback(AGSSocialLocalUser.currentPlayer != null); });
	}
}
