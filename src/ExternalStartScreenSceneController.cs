/*
 * Drives the start-screen scene: it groups its UI content under the UIRoot each item sits in,
 * plays the menu music and handles transitions through the ICreepScene hooks. Before hiding, it
 * locks spawning, waits for the end of the frame, puts a camera screenshot into BackCreepsScreen
 * and disables the creep camera. After hiding, it fades the menu theme out and starts the gameplay
 * theme. After showing, it reverses this: it clears the screenshot, re-enables camera, container
 * and spawning, and cross-fades back to the menu theme. The button handlers log the click and
 * forward it to the scene loader, social manager or gadget manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;
using Assets.Scripts.CommonImpl.Gadgets;
using Assets.Scripts.CommonImpl.Gadgets.Billing;
using Random = UnityEngine.Random;

public class ExternalStartScreenSceneController : ExternalSceneController<ExternalStartScreenSceneContext>, ICreepScene
{
    public SpawnController SpawnController;
    public List<GameObject> Content;
    public ButtonsPanelController ButtonsPanel;
    public UITexture BackCreepsScreen;
    public GameObject CreepsContainer;
    public Camera CreepsCamera;
    private Dictionary<UIRoot, List<GameObject>> content;
    private readonly List<Subscene> subscenes = new List<Subscene>();
    private readonly List<string> externalSubscenes = new List<string>();

    IEnumerator ICreepScene.BeforeHide(object context)
    {
        SpawnController.Lock(true);
		// Waiting for the end of the frame means the screenshot is taken after the frame has
		// finished rendering.
		yield return new WaitForEndOfFrame();
		BackCreepsScreen.mainTexture = Singleton<ScreenshotMaker>.Instance.GetCamerasScreenshot();
        Singleton<ScreenshotMaker>.Instance.UpdateScreenshotTexture();
        CreepsCamera.enabled = false;
    }

    IEnumerator ICreepScene.AfterHide(object context)
    {
        // The menu theme is animated to 0 over 0.25 with a linear ease, with a Callback on the
        // audio object naming Stop and MenuTheme, while the gameplay theme is played with 1f.
        PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.Animate("MenuTheme", 0f, 0.25f, EaseType.Linear, new Callback(PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.gameObject, "Stop", "MenuTheme"));
        PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.Play("GameplayTheme", 1f);
        yield break;
    }

    IEnumerator ICreepScene.BeforeShow(object context)
    {
        yield break;
    }

    IEnumerator ICreepScene.AfterShow(object context)
    {
        // Asks Unity to unload assets that loaded objects no longer reference.
        Resources.UnloadUnusedAssets();
        BackCreepsScreen.mainTexture = null;
        CreepsCamera.enabled = true;
        CreepsContainer.SetActive(true);
        SpawnController.Lock(false);
        // The menu theme is started with 0f and then animated to 1f over 0.25, while the gameplay
        // theme is animated to 0 with a Callback naming Stop and GameplayTheme.
        PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.Play("MenuTheme", 0f);
        PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.Animate("MenuTheme", 1f, 0.25f, EaseType.Linear, null);
        PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.Animate("GameplayTheme", 0f, 0.25f, EaseType.Linear, new Callback(PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.gameObject, "Stop", "GameplayTheme"));
		yield break;
    }

    Dictionary<UIRoot, List<GameObject>> ICreepScene.GetContent()
    {
        return content;
    }

    void ICreepScene.SetActive(bool value)
    {
        gameObject.SetActive(value);
    }

    private void onStartButtonClick()
    {
        Singleton<DebugController>.Instance.Log("StartScreenSceneController.onStartButtonClick()");
        // OpenNext is given 0.6 and no context, unlike the game-over path, which passes an
        // ExternalGameOverSceneContext.
        Singleton<CreepSceneLoader>.Instance.OpenNext(0.6f, null, null);
    }

    private void onLeadreboardClick()
    {
        Singleton<DebugController>.Instance.Log("StartScreenSceneController.onLeadreboardClick()");
        Singleton<CreepSocialManager>.Instance.ShowLeaderboards();
    }

    private void onRemoveAdsClick()
    {
        Singleton<DebugController>.Instance.Log("StartScreenSceneController.onRemoveAdsClick()");
        Singleton<CreepGadgetManager>.Instance.BuyItem(ProductType.RemoveAds);
    }

    private void onRestorePurchasesClick()
    {
        Singleton<DebugController>.Instance.Log("StartScreenSceneController.onRestorePurchasesClick()");
        Singleton<CreepGadgetManager>.Instance.RestorePurchases();
    }

    public override string GetSceneName()
    {
        return "ExternalStartScreen";
    }

    protected override List<Subscene> getSubscenes()
    {
        return this.subscenes;
    }

    protected override List<string> getExternalSubscenes()
    {
        return this.externalSubscenes;
    }

    protected override ExternalStartScreenSceneContext getSceneContext()
    {
        return new ExternalStartScreenSceneContext();
    }

    protected override IEnumerator onSceneReady()
    {
        // Items are grouped by the parent UIRoot that GetComponentInParent finds, and items
        // without one are logged and left out, so GetContent returns only grouped items and
        // returns null until this method has run.
        content = new Dictionary<UIRoot, List<GameObject>>();
        foreach (var contentItem in Content)
        {
            var uiRoot = contentItem.GetComponentInParent<UIRoot>();
            if (uiRoot == null)
            {
                Singleton<DebugController>.Instance.LogError(string.Format(">>>>>>>>>>>>>>>>>>>>>>>>>>>>content {0} have not parent uiRoot<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<",
                        contentItem.name));
                continue;
            }
            if (!content.ContainsKey(uiRoot))
            {
                content[uiRoot] = new List<GameObject>();
            }
            content[uiRoot].Add(contentItem);
        }

        PrefabSingleton<CreepsAudio, CreepsAudio.CreepsAudioSingletonPrefabPath>.Instance.Play("MenuTheme", 1f);
        // The height is scaled by BaseLayoutRatio / LayoutRatio and rounded up; for example, 1000
        // with ratios 1.5 and 1.2 becomes 1250.
        BackCreepsScreen.height = (int)(Math.Ceiling(BackCreepsScreen.height * App.BaseLayoutRatio / App.LayoutRatio));
        yield break;
    }

    protected override IEnumerator show(ExternalStartScreenSceneContext context)
    {
        yield break;
    }

    protected override IEnumerator hide(ExternalStartScreenSceneContext context)
    {
        yield break;
    }

    public ButtonsPanelController GetButtonsPanel()
    {
        return ButtonsPanel;
    }
}
