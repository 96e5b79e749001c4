/*
 * Slides a rate prompt in and out. It starts one BaseLayoutW to the left; Show slides it right by
 * that distance, and closing slides it back, deactivates it and raises OnClosed. isOpened keeps
 * Show and close from repeating. All colliders are locked through OverlieSingleton while either
 * slide runs.
 */
using Dravonex;
using Assets.Scripts.CommonImpl;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RateController : MonoBehaviour
{
    private Vector3 moveTo;

    public event Action OnClosed;

    private void Awake()
    {
        moveTo = new Vector3(App.BaseLayoutW, 0, 0);
        gameObject.transform.localPosition -= moveTo;
    }

    /// <summary>
    /// Runs on the SyncCode singleton and returns the Coroutine so a caller can yield on it.
    /// </summary>
    public Coroutine Show()
    {
        return Singleton<SyncCode>.Instance.StartCoroutine(showCoroutine());
    }

    private bool isOpened = false;

    private IEnumerator showCoroutine()
    {
        if (isOpened)
        {
            yield break;
        }
        // Set before the slide so that a second Show during the animation exits early.
        isOpened = true;
        gameObject.SetActive(true);

        PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.LockAllColliders();

        var items = new List<ISyncScenarioItem>();
        items.Add(new TweenMoveToScenarioItem(gameObject, gameObject.transform.localPosition + moveTo, 0.7f, EaseType.ElasticInOut, TweenContext.LocalPoint));

        var scenario = new SyncScenario(items);
        scenario.Play();

        yield return Singleton<SyncCode>.Instance.ExecuteOperations(scenario);

        PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.UnlockAllColliders();
    }

    /// <summary>
    /// wait is null for the close button; for the rate button it is the Rate() coroutine, which
    /// finishes before the slide-out starts. OnClosed fires only after a real close, not when the
    /// prompt was already closed.
    /// </summary>
    private IEnumerator closeCoroutine(Coroutine wait)
    {
        if (!isOpened)
        {
            yield break;
        }
        isOpened = false;

        PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.LockAllColliders();

        if (wait != null)
        {
            yield return wait;
        }

        var items = new List<ISyncScenarioItem>();
        items.Add(new TweenMoveToScenarioItem(gameObject, gameObject.transform.localPosition - moveTo, 0.7f, EaseType.ElasticInOut, TweenContext.LocalPoint));

        var scenario = new SyncScenario(items);
        scenario.Play();

        yield return Singleton<SyncCode>.Instance.ExecuteOperations(scenario);

        gameObject.SetActive(false);

        PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.UnlockAllColliders();
        if (OnClosed != null)
        {
            OnClosed();
        }
    }

    private void onCloseButtonClick()
    {
        Singleton<SyncCode>.Instance.StartCoroutine(closeCoroutine(null));
    }

    private void onRateButtonClick()
    {
        Singleton<SyncCode>.Instance.StartCoroutine(closeCoroutine(Singleton<CreepSocialManager>.Instance.Rate()));
    }
}
