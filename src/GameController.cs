/*
 * Runs a round of play as an IGateListener: each passed creep adds one to the score and pushes the
 * new value to the top panel, the game-over panel and the stickers, and a hit ends the game.
 * SetGameState is the hub: it stores the state, pauses spawning, gates and background unless the
 * state is Started, notifies both panels and updates banner ads and stickers. PrepareGame resets
 * score, spawner and background and enters Prepare. In a player's first game the swipe hint is
 * shown and the first MoveGateEvent starts play; otherwise StartGame starts it directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.CommonImpl.Ads;
using UnityEngine;
using Random = UnityEngine.Random;

public class GameController : MonoBehaviour, IGateListener
{
	public SpawnController SpawnController;
	public GateController GateController;
	public BackgroundController BackgroundController;
	public float SwipeHelpingTime;
	public GameObject SwipeHalper;

    public StikerCollection Stikers;

    public bool IsPaused = true;
    public GameState GameState;

    private int score;

    void Awake()
    {
        // The MoveGateEvent subscription is tied to this object through
        // SubscriptionModel.AWAKE_DESTROY.
        StandardEventsModels.LoadSubscriptionModel(gameObject, SubscriptionModel.AWAKE_DESTROY,
            new GlobalGameEventListener<MoveGateEvent>(onMoveGateEvent));
    }

    #region IGateListener
    public void OnPassed(Creep creep)
    {
        setScore(score + 1);
	}

    public void OnHit(Creep creep)
    {
        SetGameState(global::GameState.Ended, false);
    }
    #endregion

    private void onMoveGateEvent(MoveGateEvent e)
    {
        // Only the first game uses a gate move to start the round; in later games or other states
        // the event is ignored and StartGame starts play instead.
        if (GameState != global::GameState.Prepare || !Singleton<Game>.Instance.Player.IsFirstGame)
        {
            return;
        }
        Singleton<TweenPerformer>.Instance.Fade(SwipeHalper, 0, 0.5f, EaseType.Linear);
        SetGameState(global::GameState.Started, false);
    }

    private void onGameOverEvent()
    {
        if (GameState != global::GameState.Ended)
        {
            return;
        }
        SyncCode.Instance.StartCoroutine(gameOverCoroutine());
    }

    public void PrepareGame()
	{
        setScore(0);

        SpawnController.Restart();
		BackgroundController.Prepare();

	    SetGameState(global::GameState.Prepare, false);
        if (Singleton<Game>.Instance.Player.IsFirstGame)
		{
            // The hint fades in over 0.01 seconds, and onMoveGateEvent fades it out over 0.5
            // seconds.
            Singleton<TweenPerformer>.Instance.Fade(SwipeHalper, 1, 0.01f, EaseType.Linear);
		}
	}

	public void StartGame()
	{
        // In a first game this does nothing, and the round waits in Prepare for a gate move.
        if (!Singleton<Game>.Instance.Player.IsFirstGame)
        {
            SetGameState(global::GameState.Started, false);
        }
	}

    public void SetPause(bool value)
    {
        IsPaused = value;

        SpawnController.Lock(value);
        GateController.Lock(value);
        BackgroundController.PauseMove(value);
    }

    public void SetGameState(GameState state, bool force)
    {
        GameState = state;

        // Every state other than Started pauses, so Prepare and Ended both lock the spawner and
        // gates and pause the background.
        SetPause(state != global::GameState.Started);
        Singleton<SubsceneManager>.Instance.FireSubsceneEvent("SetGameStateEvent",
            new GameOverPanelSubsceneContext { GameState = GameState, Force = force }, "GameOverPanel");
        Singleton<SubsceneManager>.Instance.FireSubsceneEvent("SetGameState",
            new TopPanelSubsceneContext { GameState = GameState }, "MainSceneTopPanel");

        switch (GameState)
        {
            case global::GameState.Started:
                if (!Singleton<Game>.Instance.Player.IsFirstGame)
                {
                    DebugController.Instance.Log(String.Format("start show banner after first game"));
                    Singleton<CreepAdsManager>.Instance.ShowGoogleAdsBanner(false);
                }
                break;
            case global::GameState.Ended:
                // The first-game flag flips on the first Ended, so later rounds skip the swipe
                // hint and are started by StartGame.
                if (Singleton<Game>.Instance.Player.IsFirstGame)
                {
                    Singleton<Game>.Instance.Player.IsFirstGame = false;
                }
                Stikers.Release();
                Singleton<CreepAdsManager>.Instance.UpdateBanner();
                break;
        }
    }

    IEnumerator gameOverCoroutine()
    {
        Singleton<DebugController>.Instance.Log("onGameOverEvent " + score);

        // The old maximum is read before TryUpdateMaxScore so the next scene can compare the new
        // score against it.
        long lastMaxScore = Singleton<Game>.Instance.Player.MaxScore;
        Singleton<Game>.Instance.Player.TryUpdateMaxScore(score, true);

        // UI input is blocked across the end-of-frame wait and unblocked right after the
        // screenshot is taken.
        Singleton<InteractiveUIManager>.Instance.BlockUI();
        yield return new WaitForEndOfFrame();
        var screenshot = Singleton<ScreenshotMaker>.Instance.GetCamerasScreenshot();
        Singleton<InteractiveUIManager>.Instance.UnblockUI();

        Singleton<CreepSceneLoader>.Instance.OpenNext(0.6f, new ExternalGameOverSceneContext
        {
            LastMaxScore = lastMaxScore,
            Screenshot = screenshot,
            Score = score
        }, null);
    }

    private void setScore(int value)
    {
        score = value;

        Singleton<SubsceneManager>.Instance.FireSubsceneEvent("SetScoreValue",
            new TopPanelSubsceneContext { Score = score }, "MainSceneTopPanel");
        Singleton<SubsceneManager>.Instance.FireSubsceneEvent("SetScoreValueEvent",
            new GameOverPanelSubsceneContext { Score = score }, "GameOverPanel");

        // Stickers receive every score value, including the 0 set by PrepareGame.
        Stikers.TryShow(score);
    }
}
