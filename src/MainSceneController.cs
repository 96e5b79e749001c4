/*
 * Controls the main play scene for both the scene framework and the CreepSceneLoader. On scene
 * ready it shows the game-over subscene and groups the Content objects by their UIRoot for
 * GetContent. Before show it registers the start screen, this scene and the game-over scene with
 * the loader, in that order. The ICreepScene hooks prepare the gate and game before showing and
 * start the game after. After showing it also starts the banner ad, except on the first game, and
 * retries ten seconds after each banner is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.Common.Ads;
using Assets.Scripts.CommonImpl.Ads;
using UnityEngine;

public class MainSceneSubscenes
{
    public const string MainSceneTopPanel = "MainSceneTopPanel";
    public const string GameOverPanel = "GameOverPanel";
}

public class MainSceneContext
{
    
}

public class MainSceneController : SceneController<MainSceneContext>, ICreepScene
{
    public List<Subscene> Subscenes;

    public GameController GameController;

    public GateController GateController;

    public List<GameObject> Content;

    /// <summary>
    /// Null until onSceneReady fills it, so GetContent returns null before then.
    /// </summary>
    private Dictionary<UIRoot, List<GameObject> > content;
    
    /// <summary>
    /// This scene has no buttons panel.
    /// </summary>
    ButtonsPanelController ICreepScene.GetButtonsPanel()
    {
        return null;
    }

    IEnumerator ICreepScene.BeforeHide(object context)
    {
        yield break;
    }

    IEnumerator ICreepScene.AfterHide(object context)
    {
        yield break;
    }

    IEnumerator ICreepScene.AfterShow(object context)
    {
        GameController.StartGame();
        yield break;
    }

    /// <summary>
    /// The gate is prepared before the game controller.
    /// </summary>
    IEnumerator ICreepScene.BeforeShow(object context)
    {
        GateController.PrepareGame();
        GameController.PrepareGame();
        yield break;
    }

    Dictionary<UIRoot, List<GameObject> > ICreepScene.GetContent()
    {
        return content;
    }

    void ICreepScene.SetActive(bool value)
    {
        gameObject.SetActive(value);
    }

    /// <summary>
    /// Only resuming shows the banner here, and it passes true, unlike the false used at scene show
    /// and on retry.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (!pauseStatus)
        {
            Singleton<CreepAdsManager>.Instance.ShowGoogleAdsBanner(true);
        }
    }

    public override string GetSceneName()
    {
        return "MainScene";
    }

    /// <summary>
    /// These are the two scenes that onBeforeSceneShow later fetches from ExternalScenesManager.
    /// </summary>
    protected override List<string> getExternalScenes()
    {
        var externalScenes = new List<string>();
        externalScenes.Add("ExternalGameOver");
        externalScenes.Add("ExternalStartScreen");

        return externalScenes;
    }

    protected override List<Subscene> getSubscenes()
    {
        return Subscenes;
    }

    protected override List<string> getExternalSubscenes()
    {
        return new List<string>();
    }

    protected override MainSceneContext getSceneContext()
    {
        return new MainSceneContext();
    }

    protected override IEnumerator onSceneReady(MainSceneContext context)
    {
        Singleton<DebugController>.Instance.Log("onBeforeSceneShowBefore");
        // Shows the game-over panel subscene almost at once, with a 0.01 duration.
        Singleton<SubsceneManager>.Instance.UpdateView(SubsceneViewActionType.SHOW, 0.01f, MainSceneSubscenes.GameOverPanel);
        Singleton<DebugController>.Instance.Log("onBeforeSceneShowAfter");

        content = new Dictionary<UIRoot, List<GameObject>>();
        foreach (var contentItem in Content)
        {
            // Objects without a UIRoot ancestor are logged and left out; the rest are grouped
            // under their root in Content order.
            var uiRoot = contentItem.GetComponentInParent<UIRoot>();
            if (uiRoot == null)
            {
                Singleton<DebugController>.Instance.LogError(
                    String.Format(
                        ">>>>>>>>>>>>>>>>>>>>>>>>>>>>content {0} have not parent uiRoot<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<",
                        contentItem.name));
                continue;
            }
            if (!content.ContainsKey(uiRoot))
            {
                content[uiRoot] = new List<GameObject>();
            }
            content[uiRoot].Add(contentItem);
        }


        // The results are discarded; these lines only read the two Instance properties during
        // setup.
        UIAudioPlayer.Instance.ToString();
        Singleton<AudioController>.Instance.ToString();

        yield return null;
    }

    protected override IEnumerator onBeforeSceneShow(MainSceneContext context)
    {
        // The order is start screen, main, game over; each external scene object must implement
        // ICreepScene or the cast throws.
        Singleton<CreepSceneLoader>.Instance.Initialize(new ICreepScene[] {(ICreepScene)Singleton<ExternalScenesManager>.Instance.GetExternalScene("ExternalStartScreen"), this, (ICreepScene)Singleton<ExternalScenesManager>.Instance.GetExternalScene("ExternalGameOver")});

        yield return null;
    }

    protected override IEnumerator onAfterSceneShow(MainSceneContext context)
    {
        Singleton<CreepSceneLoader>.Instance.OnAfterShow();

        Singleton<CreepAdsManager>.Instance.OnAdBannerDestroyed += onAdBannerDestroyed;
        if (!Singleton<Game>.Instance.Player.IsFirstGame)
        {
            Singleton<DebugController>.Instance.Log(string.Format("start show banner on start app"));

            Singleton<CreepAdsManager>.Instance.ShowGoogleAdsBanner(false);
        }
        yield return null;
    }

    protected override IEnumerator onBeforeSceneUnload(string newScenName)
    {
        yield return null;
    }
    
    private static void onAdBannerDestroyed(AdsType adstype)
    {
        // The retry runs on the SyncCode singleton, so deactivating this scene through
        // ICreepScene.SetActive does not cancel it.
        Singleton<SyncCode>.Instance.StartCoroutine(onAdBannerDestroyedCoroutine());
    }

    private static IEnumerator onAdBannerDestroyedCoroutine()
    {
        yield return new WaitForSeconds(10);
        Singleton<DebugController>.Instance.Log(string.Format("retry start show banner"));

        Singleton<CreepAdsManager>.Instance.ShowGoogleAdsBanner(false);
    }
}
