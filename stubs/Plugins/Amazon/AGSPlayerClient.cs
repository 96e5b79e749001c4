// Stand-in of the Amazon GameCircle SDK: answers the local player request with the signed-in player.
using System;

public static class AGSPlayerClient
{
	public static event Action<AGSRequestPlayerResponse> RequestLocalPlayerCompleted;

	internal static void RequestLocalPlayer(Action<bool> callback)
	{
		SdkCallbacks.Run(delegate
		{
			AGSRequestPlayerResponse response = new AGSRequestPlayerResponse();
			response.player = AGSSocialLocalUser.currentPlayer;
			if (response.player == null) response.error = "not signed in";
			if (RequestLocalPlayerCompleted != null) RequestLocalPlayerCompleted(response);
			callback(!response.IsError());
		});
	}
}
