// Stand-in for the Android Native plugin's Google Play games connection: connect() signs in the one local
// player (when the device is online) and reports the new state on a later frame. Each app start begins
// signed out (the state lives on the singleton, which a new start makes anew).
using System;
using UnityEngine;

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	private GPConnectionState connectionState = GPConnectionState.STATE_DISCONNECTED;

	public static event Action<GPConnectionState> ActionConnectionStateChanged;
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public static GPConnectionState state
	{
		get { return instance.connectionState; }
	}

	public void connect()
	{
		SdkCallbacks.Run(() =>
		{
			bool online = SdkCallbacks.Online;
			connectionState = online ? GPConnectionState.STATE_CONNECTED : GPConnectionState.STATE_DISCONNECTED;
			Debug.Log("Google Play games: " + (online ? "signed in " + GooglePlayManager.instance.player.name : "sign-in failed, offline"));
			if (ActionConnectionResultReceived != null) ActionConnectionResultReceived(new GooglePlayConnectionResult(online ? "SUCCESS" : "NETWORK_ERROR"));
			if (ActionConnectionStateChanged != null) ActionConnectionStateChanged(connectionState);
		});
	}
}
