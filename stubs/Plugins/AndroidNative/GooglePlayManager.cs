// Stand-in for the Android Native plugin's Google Play games manager: one local player; leaderboards are
// made by the host (AddLeaderboard, as the store console would, empty at each set-up) and keep the scores
// submitted in this run. Results arrive on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// No score reaches Google Play. Score loads fetch nothing and only report whether the player is
/// connected, online and the board exists.
/// </summary>
public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	private static readonly GooglePlayerTemplate localPlayer = new GooglePlayerTemplate("local-player", "Local Player");
	private static readonly Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard>();
	private bool leaderboardsLoaded;

	public static event Action<GP_GamesResult> ActionSoreSubmited;
	public static event Action<GooglePlayResult> ActionLeaderboardsLoaded;
	public static event Action<GooglePlayResult> ActionScoreRequestReceived;

	public static void AddLeaderboard(string id, string name)
	{
		boards[id] = new GPLeaderBoard(id, name);
	}

	public static bool IsLeaderboardsDataLoaded
	{
		get { return instance.leaderboardsLoaded; }
	}

	private static bool available
	{
		get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED && SdkCallbacks.Online; }
	}

	public GooglePlayerTemplate player
	{
		get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED ? localPlayer : null; }
	}

	public GooglePlayerTemplate GetPlayerById(string playerId)
	{
		return player != null && player.playerId == playerId ? player : null;
	}

	public GPLeaderBoard GetLeaderBoard(string leaderboardId)
	{
		GPLeaderBoard board;
		return leaderboardsLoaded && boards.TryGetValue(leaderboardId, out board) ? board : null;
	}

	public void LoadLeaderBoards()
	{
		SdkCallbacks.Run(() =>
		{
			bool success = available;
			if (success) leaderboardsLoaded = true;
			if (ActionLeaderboardsLoaded != null) ActionLeaderboardsLoaded(new GooglePlayResult(success));
		});
	}

	/// <summary>
	/// span, collection and maxResults are ignored here, though the plugin uses them to shape the
	/// query.
	/// </summary>
	public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan span, GPCollectionType collection, int maxResults)
	{
		loadScores(leaderboardId);
	}

	public void LoadTopScores(string leaderboardId, GPBoardTimeSpan span, GPCollectionType collection, int maxResults)
	{
		loadScores(leaderboardId);
	}

	private void loadScores(string leaderboardId)
	{
		SdkCallbacks.Run(() =>
		{
			bool success = available && boards.ContainsKey(leaderboardId);
			if (ActionScoreRequestReceived != null) ActionScoreRequestReceived(new GooglePlayResult(success));
		});
	}

	public void SubmitScoreById(string leaderboardId, long score)
	{
		SdkCallbacks.Run(() =>
		{
			bool success = available && boards.ContainsKey(leaderboardId);
			if (success) boards[leaderboardId].Submit(localPlayer.playerId, score);
			Debug.Log("Google Play games: score " + score + " for " + leaderboardId + (success ? " submitted" : " not submitted"));
			if (ActionSoreSubmited != null) ActionSoreSubmited(new GP_GamesResult(success));
		});
	}

	/// <summary>
	/// This only logs the board names, where the plugin opens the Google Play Games leaderboards
	/// screen.
	/// </summary>
	public void ShowLeaderBoardsUI()
	{
		List<string> names = new List<string>();
		foreach (GPLeaderBoard board in boards.Values) names.Add(board.Name);
		Debug.Log("Google Play games: would open the leaderboards UI (" + string.Join(", ", names.ToArray()) + ")");
	}
}
