/*
 * Pauses and resumes play around a GameController. Pausing, by button or when the app goes to
 * background, shows the overlay, menu and stop button and pauses the game. Resuming runs a
 * countdown of PauseTime ticks before unpausing. Stopping cancels any countdown, restores the idle
 * UI and ends the game. curPauseFalseCoroutine is non-null only while a countdown runs, and all
 * three paths check or clear it.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using UnityEngine;

public class PauseController : MonoBehaviour
{
    public GameController GameController;

    public GameObject PauseTrueButton;
    public GameObject PauseFalseButton;
    public GameObject Overlay;
    public GameObject PauseMenu;
    public GameObject StopButton;

    public UILabel PauseTimerLabel;

    public int PauseTime;

    public SoundType SoundOnSecond;

    private IEnumerator curPauseFalseCoroutine;

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            onPauseTrueButtonClick();
        }
    }

    private void onPauseTrueButtonClick()
    {
        // While a countdown runs the game is still paused, so the state check is skipped and the
        // countdown is cancelled instead. Otherwise a pause is ignored if the game is already
        // paused or not Started.
        if (curPauseFalseCoroutine == null)
        {
            if (GameController.IsPaused || GameController.GameState != GameState.Started)
            {
                return;
            }
        }
        else
        {
            StopCoroutine(curPauseFalseCoroutine);
        }
        curPauseFalseCoroutine = null;

        PauseTimerLabel.gameObject.SetActive(false);
        PauseTrueButton.SetActive(false);
        PauseFalseButton.SetActive(true);
        Overlay.SetActive(true);
        StopButton.SetActive(true);
        PauseMenu.SetActive(true);
        GameController.SetPause(true);
    }


    private void onPauseFalseButtonClick()
    {
        curPauseFalseCoroutine = pauseFalseCoroutine();
        StartCoroutine(curPauseFalseCoroutine);
    }

    private void onStopButtonClick()
    {
        StartCoroutine(stopCoroutine());
    }

    /// <summary>
    /// The label counts down from PauseTime: with 3 it shows 3, 2, 1. Each tick resets the label to
    /// full alpha and 0.1 scale, plays its grow, wait and fade scenario with a sound, and waits for
    /// it to finish. A PauseTime of 0 or less unpauses at once.
    /// </summary>
    private IEnumerator pauseFalseCoroutine()
    {
        PauseFalseButton.SetActive(false);
        PauseTimerLabel.gameObject.SetActive(true);
        PauseMenu.SetActive(true);

        for (int i = 0; i < PauseTime; i++)
        {
            var items = new List<ISyncScenarioItem>();

            PauseTimerLabel.text = (PauseTime - i).ToString();
            PauseTimerLabel.alpha = 1;
            PauseTimerLabel.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            var scale = new TweenScaleToScenarioItem(PauseTimerLabel.gameObject, new Vector3(1, 1, 1), 0.3f,
                EaseType.Linear);
            var wait = new TimeWaiterScenarioItem(0.2f);
            var fade = new TweenFadeScenarioItem(PauseTimerLabel.gameObject, 0f, 0.5f, EaseType.Linear);

            items.Add(scale);
            items.Add(wait);
            items.Add(fade);

            var countScenario = new SyncScenario(items);
            countScenario.Play();

            SoundHelper.PlaySound(UIAudioPlayer.Instance, SoundOnSecond);

            yield return this.ExecuteOperations(countScenario);
        }

        pauseFalseEnd();
    }

    /// <summary>
    /// Clearing the reference lets the next pause go through the state check again.
    /// PauseFalseButton stays hidden here; pausing shows it again.
    /// </summary>
    private void pauseFalseEnd()
    {
        PauseTimerLabel.gameObject.SetActive(false);
        Overlay.SetActive(false);
        PauseTrueButton.SetActive(true);
        GameController.SetPause(false);
        StopButton.SetActive(false);
        PauseMenu.SetActive(false);

        curPauseFalseCoroutine = null;
    }

    /// <summary>
    /// The countdown is stopped before pauseFalseEnd so it cannot unpause later. Ended is then set
    /// with true as the second argument, and the previous scene opens over 0.6.
    /// </summary>
    private IEnumerator stopCoroutine()
    {
        Singleton<DebugController>.Instance.LogWarning("stopCoroutine()");

        if (curPauseFalseCoroutine != null)
        {
            StopCoroutine(curPauseFalseCoroutine);
        }
        PauseFalseButton.SetActive(false);
        pauseFalseEnd();

        GameController.SetGameState(GameState.Ended, true);

        yield return Singleton<CreepSceneLoader>.Instance.OpenPrev(0.6f);
    }
}
