/*
 * Drives the game-over panel: UpdateData casts the context and dispatches on the event name, the
 * score event fills the label, and an Ended state slides the panel in and, unless forced, runs
 * end-of-game bookkeeping. That bookkeeping updates the player's average and two wrapping
 * counters, then shows the rate prompt, shows an interstitial ad, or goes straight to the timer.
 * Each branch reaches startShowingTimer, either directly or later through the rate prompt's
 * OnClosed or the ad's destroyed event. After ShowingTime seconds the timer clicks the panel for
 * the player, and a Prepare state stops the timer and slides the panel back out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.Common.Ads.Responses;
using Assets.Scripts.CommonImpl.Ads;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using Assets.Scripts.GameCore;
using UnityEngine;

public class GameOverPanelSubsceneEvents
{
    public const string SetScoreValueEvent = "SetScoreValueEvent";
    public const string SetGameStateEvent = "SetGameStateEvent";
}

public class GameOverPanelSubsceneContext
{
    public int Score;
    public GameState GameState;
    /// <summary>
    /// When true, an Ended state still slides the panel in but skips the counters, ads and
    /// auto-click timer.
    /// </summary>
    public bool Force;
}


public class GameOverPanelSubsceneController : MonoBehaviour, ISubsceneObjectController
{
    /// <summary>
    /// One row of the ad-frequency table: when the player's average score is above Score, an
    /// interstitial is due every SessionsCount sessions.
    /// </summary>
    [Serializable]
    public class ShowAdsStep
    {
        public int Score;
        public int SessionsCount;
    }

    public UILabel ScoreLabel;
    public GameObject Content;
    public Collider GameOverCollider;

    public int SessionsSountForAvgScore;

    public List<ShowAdsStep> ShowAdsSteps;

    public int ShowRateStep;
    public RateController RateController;

    /// <summary>
    /// Horizontal slide distance: the panel moves right by this on Ended and left by the same
    /// amount on Prepare, so the two moves cancel.
    /// </summary>
    private float moveTo;

    public int ShowingTime;

    /// <summary>
    /// Cycled in order by getNextAdsType; the default list repeats its first entry twice before the
    /// third.
    /// </summary>
    public List<AdsType> AdsTypes = new List<AdsType>()
    {
        AdsType.Chartboost,
        AdsType.Chartboost,
        AdsType.Vungle
    };

    private bool firstGame = true;
    private int showRateCounter = 0;
    private int currentAdsType = -1;

    private IEnumerator showingCoroutine;

    /// <summary>
    /// This subscription makes a closed rate prompt start the timer. getAdsSessionsCount relies on
    /// the ascending sort to pick the highest threshold.
    /// </summary>
    private void Awake()
    {
        moveTo = App.LayoutW + 2;
        RateController.OnClosed += startShowingTimer;

        ShowAdsSteps.Sort((i, j) => i.Score.CompareTo(j.Score));
    }

    private void Start()
    {
        RateController.gameObject.SetActive(false);
    }

    public void UpdateData(string eventType, object contextObject)
    {
        var context = (GameOverPanelSubsceneContext) contextObject;
        switch (eventType)
        {
            case GameOverPanelSubsceneEvents.SetScoreValueEvent:
                onSetScoreValueEvent(context);
                break;
            case GameOverPanelSubsceneEvents.SetGameStateEvent:
                onSetGameStateEvent(context);
                break;
        }
    }

    private void onSetScoreValueEvent(GameOverPanelSubsceneContext context)
    {
        ScoreLabel.text = context.Score.ToString();
    }

    private void onSetGameStateEvent(GameOverPanelSubsceneContext context)
    {
        switch (context.GameState)
        {
            case GameState.Ended:
                // The slide-in runs on the SyncCode singleton, so the StopCoroutine call in
                // Prepare does not touch it.
                Singleton<SyncCode>.Instance.StartCoroutine(gameOverCoroutine());
                if (!context.Force)
                {
                    processGameEnd();
                }
                break;
            case GameState.Prepare:
                if (showingCoroutine != null)
                {
                    StopCoroutine(showingCoroutine);
                }
                Singleton<DebugController>.Instance.LogWarning("!!!!!!!!!!!!!!!!!!!!!!move to: " + new Vector3(-moveTo, 0, 0));
                Content.transform.localPosition += new Vector3(-moveTo, 0, 0);
                GameOverCollider.enabled = false;
                Content.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// The score is read back from the label, so SetScoreValueEvent must have set an integer before
    /// Ended arrives, or Int32.Parse throws. The average is updated first, so the new average
    /// chooses the period. Both counters wrap with modulo: with a period of 3, SessionsForAds goes
    /// 1, 2, 0, and an ad is due on the 0. A period or ShowRateStep of zero throws
    /// DivideByZeroException.
    /// </summary>
    private void processGameEnd()
    {
        var player = Singleton<Game>.Instance.Player;

        player.SessionsForAds++;
        showRateCounter++;

        player.UpdateAvgScore(Int32.Parse(ScoreLabel.text), SessionsSountForAvgScore);
        player.SessionsForAds = player.SessionsForAds % getAdsSessionsCount();
        showRateCounter = showRateCounter % ShowRateStep;

        if (!Singleton<Game>.Instance.Player.IsFirstGame)
        {
            // The rate prompt wins when both counters reach zero in the same session, and that ad
            // is skipped for the cycle.
            if (showRateCounter == 0 && !Singleton<Game>.Instance.Player.IsRated)
            {
                RateController.Show();
            }
            else if (player.SessionsForAds == 0)
            {
                Singleton<CreepAdsManager>.Instance.ShowCreepsInterstitial(getNextAdsType(), response =>
                {
                    if (response.IsSuccess)
                    {
                        // On success the timer waits for the ad to be destroyed; the handler
                        // removes itself before starting the timer.
                        Singleton<CreepAdsManager>.Instance.OnAdInterstitialDestroyed += CreepsAdsManager_OnAdInterstitialDestroyed;
                    }
                    else
                    {
                        startShowingTimer();
                    }
                });
            }
            else
            {
                startShowingTimer();
            }
        }
        else
        {
            startShowingTimer();
        }
    }

    /// <summary>
    /// Returns 3 if no step's Score is below the average. The steps are sorted ascending, so the
    /// last match is the highest threshold below the average: with steps 10→4 and 50→2, an average
    /// of 30 gives 4, 60 gives 2 and 5 gives 3.
    /// </summary>
    private int getAdsSessionsCount()
    {
        int result = 3;
        foreach (var showAdsStep in ShowAdsSteps)
        {
            if (showAdsStep.Score < Singleton<Game>.Instance.Player.AvgScore)
            {
                result = showAdsStep.SessionsCount;
            }
        }

        return result;
    }
    private void CreepsAdsManager_OnAdInterstitialDestroyed(AdsType adstype)
    {
        Singleton<CreepAdsManager>.Instance.OnAdInterstitialDestroyed -= CreepsAdsManager_OnAdInterstitialDestroyed;

        startShowingTimer();
    }

    private void startShowingTimer()
    {
        showingCoroutine = gameOverShowingCoroutine();
        StartCoroutine(showingCoroutine);
    }

    /// <summary>
    /// The click is sent only if the collider is enabled. The collider is on only after the
    /// slide-in has finished and before Prepare runs.
    /// </summary>
    private IEnumerator gameOverShowingCoroutine()
    {
        yield return new WaitForSeconds(ShowingTime);
        if (GameOverCollider.enabled)
        {
            GameOverCollider.gameObject.SendMessage("OnClick");
        }
    }

    /// <summary>
    /// The move right by moveTo is combined with a squash to 1.5 times the width and 0.8 times the
    /// height, then back to the saved scale. The collider is enabled only after the whole scenario
    /// completes, so the panel cannot be clicked while it slides.
    /// </summary>
    private IEnumerator gameOverCoroutine()
    {
        Content.SetActive(true);
        var scale = Content.transform.localScale;
        var item = new CompositeItem(
            new TweenMoveToScenarioItem(Content, Content.transform.localPosition + new Vector3(moveTo, 0, 0), 1f,
                EaseType.ElasticOut, TweenContext.LocalPoint),
            new SyncScenario(
                new TweenScaleToScenarioItem(Content,
                    new Vector3(scale.x*1.5f, scale.y*0.8f, scale.z),
                    0.5f, EaseType.ElasticOut),
                new TweenScaleToScenarioItem(Content, scale, 0.5f, EaseType.QuartOut)));
        item.Play();

        yield return Singleton<SyncCode>.Instance.ExecuteOperations(item);
        GameOverCollider.enabled = true;
    }

    /// <summary>
    /// Round robin that starts at index 0, because the counter starts at -1: with three types, the
    /// calls give 0, 1, 2, 0. An empty AdsTypes throws on the index.
    /// </summary>
    private AdsType getNextAdsType()
    {
        currentAdsType++;
        if (currentAdsType >= AdsTypes.Count)
        {
            currentAdsType = 0;
        }
        return AdsTypes[currentAdsType];
    }

    private void onGameOverEvent()
    {
        if (showingCoroutine != null)
        {
            StopCoroutine(showingCoroutine);
        }
        GameOverCollider.enabled = false;
    }
}
