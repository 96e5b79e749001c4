// Stand-in of the Amazon GameCircle SDK: leaderboards keep the best score of each player submitted in this run.
// The host sets the boards up, as the store console would, with AddLeaderboard (empty at each set-up).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Nothing is sent to Amazon's servers, so each answer holds only the scores kept in memory here.
/// Ranked sorts them highest first and writes each rank into the stored AGSScore objects. Because
/// List.Sort is not stable, tied scores get ranks in no fixed order.
/// </summary>
public static class AGSLeaderboardsClient
{
	private static readonly List<AGSLeaderboard> leaderboards = new List<AGSLeaderboard>();
	private static readonly Dictionary<string, Dictionary<string, AGSScore>> scores = new Dictionary<string, Dictionary<string, AGSScore>>();

	public static event Action<AGSRequestLeaderboardsResponse> RequestLeaderboardsCompleted;
	public static event Action<AGSRequestScoresResponse> RequestScoresCompleted;
	public static event Action<AGSRequestScoreForPlayerResponse> RequestScoreForPlayerCompleted;
	public static event Action<AGSSubmitScoreResponse> SubmitScoreCompleted;

	public static void AddLeaderboard(string id, string name)
	{
		AGSLeaderboard leaderboard = new AGSLeaderboard();
		leaderboard.id = id;
		leaderboard.name = name;
		leaderboards.RemoveAll(delegate(AGSLeaderboard l) { return l.id == id; });
		leaderboards.Add(leaderboard);
		scores[id] = new Dictionary<string, AGSScore>();
	}

	public static void RequestLeaderboards()
	{
		SdkCallbacks.Run(delegate
		{
			AGSRequestLeaderboardsResponse response = new AGSRequestLeaderboardsResponse();
			response.leaderboards = new List<AGSLeaderboard>(leaderboards);
			if (RequestLeaderboardsCompleted != null) RequestLeaderboardsCompleted(response);
		});
	}

	public static void SubmitScore(string leaderboardId, long score)
	{
		SdkCallbacks.Run(delegate
		{
			AGSSubmitScoreResponse response = new AGSSubmitScoreResponse();
			AGSPlayer player = AGSSocialLocalUser.currentPlayer;
			if (player == null) response.error = "not signed in";
			else if (!scores.ContainsKey(leaderboardId)) response.error = "no leaderboard " + leaderboardId;
			else
			{
				AGSScore best;
				if (!scores[leaderboardId].TryGetValue(player.playerId, out best) || score > best.scoreValue)
				{
					best = new AGSScore();
					best.player = player;
					best.scoreValue = score;
					scores[leaderboardId][player.playerId] = best;
				}
			}
			Debug.Log("GameCircle: score " + score + " for " + leaderboardId + (response.IsError() ? " not submitted (" + response.error + ")" : " submitted"));
			if (SubmitScoreCompleted != null) SubmitScoreCompleted(response);
		});
	}

	public static void RequestScores(string leaderboardId, LeaderboardScope scope)
	{
		SdkCallbacks.Run(delegate
		{
			AGSRequestScoresResponse response = new AGSRequestScoresResponse();
			response.scores = Ranked(leaderboardId);
			if (response.scores == null) response.error = "no leaderboard " + leaderboardId;
			if (RequestScoresCompleted != null) RequestScoresCompleted(response);
		});
	}

	public static void RequestScoreForPlayer(string leaderboardId, string playerId, LeaderboardScope scope)
	{
		SdkCallbacks.Run(delegate
		{
			AGSRequestScoreForPlayerResponse response = new AGSRequestScoreForPlayerResponse();
			response.playerId = playerId;
			List<AGSScore> ranked = Ranked(leaderboardId);
			AGSScore found = ranked == null ? null : ranked.Find(delegate(AGSScore s) { return s.player.playerId == playerId; });
			if (found == null) response.error = "no score of " + playerId + " on " + leaderboardId;
			else
			{
				response.rank = found.rank;
				response.score = found.scoreValue;
			}
			if (RequestScoreForPlayerCompleted != null) RequestScoreForPlayerCompleted(response);
		});
	}

	/// <summary>
	/// This only logs the board names, where the GameCircle SDK shows its own leaderboards overlay.
	/// </summary>
	public static void ShowLeaderboardsOverlay()
	{
		List<string> names = new List<string>();
		foreach (AGSLeaderboard leaderboard in leaderboards) names.Add(leaderboard.name);
		Debug.Log("GameCircle: opens the leaderboards overlay (" + string.Join(", ", names.ToArray()) + ")");
	}

	private static List<AGSScore> Ranked(string leaderboardId)
	{
		if (!scores.ContainsKey(leaderboardId)) return null;
		List<AGSScore> ranked = new List<AGSScore>(scores[leaderboardId].Values);
		ranked.Sort(delegate(AGSScore a, AGSScore b) { return b.scoreValue.CompareTo(a.scoreValue); });
		for (int i = 0; i < ranked.Count; i++) ranked[i].rank = i + 1;
		return ranked;
	}
}
