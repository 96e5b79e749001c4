// Stand-in for the iOS Native plugin's Game Center manager: init() signs in the one local player (when the
// device is online; each app start begins signed out); leaderboards are made by the host (AddLeaderboard, as
// App Store Connect would, empty at each set-up) and keep the scores submitted in this run. Results arrive on
// a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameCenterManager : MonoBehaviour
{
	private static readonly GameCenterPlayerTemplate localPlayer = new GameCenterPlayerTemplate("local-player", "Local Player");
	private static readonly Dictionary<string, GCLeaderBoard> boards = new Dictionary<string, GCLeaderBoard>();
	private static GameCenterManager session;
	private bool inited;
	private GameCenterPlayerTemplate authedPlayer;

	public static event Action<ISN_Result> OnAuthFinished;
	public static event Action<ISN_PlayerScoreLoadedResult> OnPlayerScoreLoaded;
	public static event Action<ISN_Result> OnScoresListLoaded;
	public static event Action<ISN_Result> OnScoreSubmited;

	public static void AddLeaderboard(string id, string name)
	{
		boards[id] = new GCLeaderBoard(id, name);
	}

	private static GameCenterManager current
	{
		get
		{
			if (session == null)
			{
				GameObject go = new GameObject("GameCenterManager");
				DontDestroyOnLoad(go);
				session = go.AddComponent<GameCenterManager>();
			}
			return session;
		}
	}

	public static bool IsInited
	{
		get { return current.inited; }
	}

	public static bool IsPlayerAuthed
	{
		get { return current.authedPlayer != null; }
	}

	public static GameCenterPlayerTemplate player
	{
		get { return current.authedPlayer; }
	}

	private static bool available
	{
		get { return IsPlayerAuthed && SdkCallbacks.Online; }
	}

	public static void init()
	{
		SdkCallbacks.Run(() =>
		{
			bool online = SdkCallbacks.Online;
			if (online)
			{
				current.inited = true;
				current.authedPlayer = localPlayer;
			}
			Debug.Log("Game Center: " + (online ? "signed in " + localPlayer.displayName : "sign-in failed, offline"));
			if (OnAuthFinished != null) OnAuthFinished(new ISN_Result(online));
		});
	}

	public static GameCenterPlayerTemplate GetPlayerById(string playerID)
	{
		return player != null && player.playerId == playerID ? player : null;
	}

	public static GCLeaderBoard GetLeaderBoard(string id)
	{
		GCLeaderBoard board;
		return boards.TryGetValue(id, out board) ? board : null;
	}

	/// <summary>
	/// The time span and collection are ignored here: the one stored score answers every scope.
	/// </summary>
	public static void loadCurrentPlayerScore(string leaderboardId, GCBoardTimeSpan timeSpan, GCCollectionType collection)
	{
		SdkCallbacks.Run(() =>
		{
			GCLeaderBoard board = GetLeaderBoard(leaderboardId);
			GCScore score = null;
			if (available && board != null)
			{
				score = board.Load(localPlayer.playerId) ?? new GCScore(leaderboardId, localPlayer.playerId, "0", 0);
			}
			if (OnPlayerScoreLoaded != null) OnPlayerScoreLoaded(new ISN_PlayerScoreLoadedResult(score));
		});
	}

	/// <summary>
	/// The range and both scopes are ignored, and the loaded scores go into no scores collection,
	/// while the plugin fills the board's collection with the requested entries.
	/// </summary>
	public static void loadScore(string leaderboardId, int from, int to, GCBoardTimeSpan timeSpan, GCCollectionType collection)
	{
		SdkCallbacks.Run(() =>
		{
			GCLeaderBoard board = GetLeaderBoard(leaderboardId);
			bool success = available && board != null;
			if (success) board.Load(localPlayer.playerId);
			if (OnScoresListLoaded != null) OnScoresListLoaded(new ISN_Result(success));
		});
	}

	public static void reportScore(long score, string leaderboardId)
	{
		SdkCallbacks.Run(() =>
		{
			GCLeaderBoard board = GetLeaderBoard(leaderboardId);
			bool success = available && board != null;
			if (success) board.Submit(localPlayer.playerId, score);
			Debug.Log("Game Center: score " + score + " for " + leaderboardId + (success ? " submitted" : " not submitted"));
			if (OnScoreSubmited != null) OnScoreSubmited(new ISN_Result(success));
		});
	}

	/// <summary>
	/// Only logs the leaderboard names, whereas the plugin opens Game Center's leaderboard view.
	/// </summary>
	public static void showLeaderBoards()
	{
		List<string> names = new List<string>();
		foreach (GCLeaderBoard board in boards.Values) names.Add(board.Name);
		Debug.Log("Game Center: would open the leaderboards (" + string.Join(", ", names.ToArray()) + ")");
	}
}
