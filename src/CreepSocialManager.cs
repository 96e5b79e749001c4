/*
 * Drives the game's social features on top of the generic SocialManager: authorization, showing
 * leaderboards, posting, rating and syncing the best score. A successful authorization on any
 * platform chains into updateScoreCoroutine. That coroutine fetches each authorized platform's
 * Score leaderboard, reads the player's stored score there, and uploads the local max score where
 * it is missing or lower. ShowLeaderboards and Post run under the overlay's waiting request, and
 * showing leaderboards first authorizes the main platform. Rating marks the player as rated up
 * front and lets the response confirm or undo that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Common.SocialPlatforms;
using Assets.Scripts.Common.SocialPlatforms.Features.Leaderboards;
using Assets.Scripts.Common.SocialPlatforms.Features.Users;
using Assets.Scripts.Common.SocialPlatforms.Responses;
using Assets.Scripts.CommonImpl.SocialPlatforms;
using UnityEngine;
using Platforms = Assets.Scripts.CommonImpl.SocialPlatforms.Platforms;

public class CreepSocialManager : SocialManager<CreepSocialManager>
{
    public void Authorize(bool onlyValidate)
    {
        // Authorizes on every available platform with no per-response callback; a success still
        // triggers the score sync.
        StartCoroutine(authorizeCoroutine(onlyValidate, null, GetAvailablePlatforms()));
    }

    /// <summary>
    /// Collects the user of each platform that authorized, then starts the score sync for them
    /// without waiting for it. If none succeeded, nothing more happens.
    /// </summary>
    private IEnumerator authorizeCoroutine(bool onlyValidate, Action<SocialResponseWithItem<SocialUser>> action, params SocialPlatformType[] platformTypes)
    {
        var authorizeSuccess = new Dictionary<SocialPlatformType, SocialUser>();

        yield return StartCoroutine(Authorize((responses) =>
        {
            DebugController.Instance.Log(string.Format("Try authorize on {0} platforms", responses.Count));
            foreach (SocialResponseWithItem<SocialUser> response in responses)
            {
                DebugController.Instance.Log(string.Format("authorize[{0}] is {1}", response.PlatformType,
                                                            (response.IsSuccess ? "succeeded" : "failed")));

                if (action != null)
                {
                    action(response);
                }

                if (response.IsSuccess)
                {
                    // Dictionary.Add throws if one platform reports twice, so each platform type
                    // is expected at most once per batch.
                    authorizeSuccess.Add(response.PlatformType, response.Item);
                }
            }
        }, onlyValidate, platformTypes));

        if (authorizeSuccess.Count == 0)
        {
            yield break;
        }
        StartCoroutine(updateScoreCoroutine(authorizeSuccess));
    }


    public void ShowLeaderboards()
    {
        StartCoroutine(showLeaderboardsCoroutine(MainPlatformType));
    }

    private IEnumerator showLeaderboardsCoroutine(SocialPlatformType platformType)
    {
        using (PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.WaitingRequest())
        {
            DebugController.Instance.Log(string.Format("Try showLeaderboard on {0}", platformType));

            bool authorizeSuccess = false;
            // Authorizes only the main platform with full, not validate-only, authorization. The
            // callback keeps the outcome of the last response, which with one platform is its only
            // one.
            yield return StartCoroutine(authorizeCoroutine(false, response => { authorizeSuccess = response.IsSuccess; },
                                                           platformType));

            if (!authorizeSuccess)
            {
                yield break;
            }
            yield return
                StartCoroutine(ShowLeaderboards(
                    response => DebugController.Instance.Log(string.Format("showLeaderboard[{0}] is {1}", response.PlatformType,
                                                                           (response.IsSuccess
                                                                                ? "succeeded"
                                                                                : "failed"))),
                    platformType));

        }
    }

    public void Post(string text, Texture2D screenshot)
    {
        StartCoroutine(postCoroutine(text, screenshot, GetAvailablePlatforms()));
    }

    private IEnumerator postCoroutine(string text, Texture2D screenshot, params SocialPlatformType[] platformTypes)
    {
        // The post runs inside the overlay's waiting request, which ends when this using block
        // exits.
        using (PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.WaitingRequest())
        {
            yield return StartCoroutine(Post(text, screenshot, (responses) =>
            {
                foreach (SocialResponse response in responses)
                {
                    DebugController.Instance.Log(string.Format("post[{0}] is {1}", response.PlatformType,
                                                               (response.IsSuccess ? "succeeded" : "failed")));
                }
            }, platformTypes));
        }
    }

    private IEnumerator updateScoreCoroutine(Dictionary<SocialPlatformType, SocialUser> authorizeSuccess)
    {
        // Keeps only platforms whose settings implement ICreepSocialSettings and map a Score
        // leaderboard, since later steps index that entry directly.
        var authorizeForLeaderboard = new Dictionary<SocialPlatformType, ICreepSocialSettings>();
        foreach (SocialPlatformType type in authorizeSuccess.Keys)
        {
            ICreepSocialSettings settings = GetSettings(type) as ICreepSocialSettings;
            if (settings == null)
            {
                continue;
            }
            if (!settings.LeaderBoardIDs.ContainsKey(Platforms.GameCenter.LeaderboardType.Score))
            {
                continue;
            }
            authorizeForLeaderboard[type] = settings;
        }
        if (authorizeForLeaderboard.Count == 0)
        {
            yield break;
        }

        var leaderboardsForAuthorize = new List<SocialLeaderboard>();
        yield return
            StartCoroutine(GetLeaderboards(
                responses =>
                {
                    foreach (SocialResponseWithItems<SocialLeaderboard> response in responses)
                    {
                        DebugController.Instance.Log(string.Format("getLeaderboards[{0}] is {1}", response.PlatformType,
                                                                   (response.IsSuccess ? "succeeded" : "failed")));
                        if (!response.IsSuccess)
                        {
                            continue;
                        }
                        foreach (SocialLeaderboard item in response.Items)
                        {
                            // Of each platform's leaderboards, only the one whose ID equals that
                            // platform's configured Score ID is kept.
                            if (item.LeaderboardID != authorizeForLeaderboard[response.PlatformType].LeaderBoardIDs[
                                Platforms.GameCenter.LeaderboardType.Score])
                            {
                                continue;
                            }
                            leaderboardsForAuthorize.Add(item);
                        }
                    }
                },
                authorizeForLeaderboard.Keys));

        if (leaderboardsForAuthorize.Count == 0)
        {
            yield break;
        }

        var leaderboardsForUpdate = new List<SocialLeaderboard>();

        // One scenario is made per kept leaderboard and each is played at once, so all score
        // requests run together. The coroutine then yields on ExecuteOperations over them before
        // reading leaderboardsForUpdate.
        var syncOperations = new Dravonex.ISyncOperation[leaderboardsForAuthorize.Count];
        for (int i = 0; i < leaderboardsForAuthorize.Count; ++i)
        {
            // Declared inside the loop, so each callback captures its own leaderboard rather than
            // the last one.
            SocialLeaderboard item = leaderboardsForAuthorize[i];

            var scenario = new CoroutineScenarioItem(GetScores(response =>
            {
                DebugController.Instance.Log(string.Format("getScores[{0}] is {1}", response.PlatformType,
                                                           (response.IsSuccess ? "succeeded" : "failed")));
                long? score = null;
                if (response.IsSuccess)
                {
                    // If several scores come back, the last parsed value wins; long.Parse throws
                    // on a value that is not a whole number.
                    foreach (SocialScore s in response.Items)
                    {
                        score = long.Parse(s.Value);
                        DebugController.Instance.Log(string.Format("score[{0}] = {1}", item.PlatformType, score));
                    }
                }

                // When TryUpdateMaxScore accepts the remote score, the whole kept list becomes the
                // update list. After that the counts are equal, so the Count check below stops any
                // further single adds.
                if (score.HasValue && Singleton<Game>.Instance.Player.TryUpdateMaxScore(score.Value, false))
                {
                    leaderboardsForUpdate = leaderboardsForAuthorize;
                }
                else
                {
                    if (leaderboardsForUpdate.Count < leaderboardsForAuthorize.Count)
                    {
                        // A platform is queued when it has no score or its score is below the
                        // local max. For example, a remote 120 against a local 150 is uploaded,
                        // while 150 against 150 is not.
                        if (!score.HasValue || score < Singleton<Game>.Instance.Player.MaxScore)
                        {
                            leaderboardsForUpdate.Add(item);
                        }
                    }
                }
            }, item, new string[] { authorizeSuccess[item.PlatformType].ID }), true);
            scenario.Play();
            syncOperations[i] = scenario;
        }

        yield return Dravonex.SyncCodeExtensions.ExecuteOperations(Singleton<Dravonex.SyncCode>.Instance, syncOperations);

        if (leaderboardsForUpdate.Count == 0)
        {
            yield break;
        }

        foreach (SocialLeaderboard item in leaderboardsForUpdate)
        {
            // Uploads the local max score as text to each queued leaderboard on its own platform;
            // these coroutines are started without waiting.
            StartCoroutine(UpdateScore(item.LeaderboardID, Singleton<Game>.Instance.Player.MaxScore.ToString(), response =>
            {
                DebugController.Instance.Log(string.Format("updateScore[{0}] is {1}", response.PlatformType,
                                                           (response.IsSuccess ? "succeeded" : "failed")));
            }, item.PlatformType));
        }
    }

    public Coroutine Rate()
    {
        return StartCoroutine(rateCoroutine(MainPlatformType));
    }

    private IEnumerator rateCoroutine(SocialPlatformType platformType)
    {
        // Runs as soon as rateCoroutine is called, because this method has no yield and just
        // returns the base Rate enumerator. The callback later sets IsRated to whether rating
        // succeeded.
        Singleton<Game>.Instance.Player.IsRated = true;
        return Rate(response =>
        {
            Singleton<Game>.Instance.Player.IsRated = response.IsSuccess;
            DebugController.Instance.Log(string.Format("Rate[{0}] is {1}", response.PlatformType, response.IsSuccess ? "succeeded" : "failed"));
        }, platformType);
    }
}
