/*
 * Drives the loading overlay: a full-height screenshot, a fade layer and a two-part progress bar.
 * Awake sizes and hides the overlay and subscribes to load-stage events. ShowProgessbar resets the
 * bar and fades it in, stage events raise a fill target, and Update steps both bars toward that
 * target each frame until HideProgessbar fades them out.
 */
using Dravonex;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingWidget : MonoBehaviour
{
    /// <summary>
    /// The fill step per frame, so filling from 0 to 1 takes 50 frames.
    /// </summary>
    private const float fillDelta = 0.02f;

    public UITexture Screenshot;
    public DravonexSprite Fade;
    public UISprite LeftLoading;
    public UISprite RightLoading;
    public UISprite LoadingBackground;

    private bool fill;
    private int stage;
    private float fillAmount;

    private void Awake()
    {
        // Sized to the full converted screen height and moved up by half of it; hidden until a
        // load shows it.
        Fade.Height = (int)App.ConvertY(App.GetScreenHeight());
        Fade.transform.localPosition = new Vector3(0f, Fade.Height / 2);
        Fade.gameObject.SetActive(false);

        Screenshot.height = (int)App.ConvertY(App.GetScreenHeight());
        Screenshot.width = (int)App.BaseLayoutW;
        Screenshot.transform.localPosition = new Vector3(0f, Screenshot.height / 2);
        Screenshot.gameObject.SetActive(false);

        StandardEventsModels.LoadSubscriptionModel(gameObject, SubscriptionModel.ENABLE_DISABLE,
                                                        new GlobalGameEventListener<SceneLoadStageEvent>(onSceneLoadStageEvent));

        StartCoroutine(HideProgessbar());
    }

    private void onSceneLoadStageEvent(SceneLoadStageEvent e)
    {
        ShowProgessbarStage(e.GetStage());
    }

    private void Update()
    {
        // showCoroutine sets stage to 0, so nothing fills until an event with stage 3 or higher
        // arrives.
        if (fill && stage > 0)
        {
            if (LeftLoading.fillAmount < fillAmount)
            {
                // Steps of 0.02 can overshoot the target slightly; for example, 0.49 becomes 0.51
                // against a target of 0.5.
                LeftLoading.fillAmount += fillDelta;
            }
            if (RightLoading.fillAmount < fillAmount)
            {
                RightLoading.fillAmount += fillDelta;
            }
            // Filling stops only at stage 10 with both bars full; below that, Update keeps
            // checking every frame.
            if (LeftLoading.fillAmount >= 1 && RightLoading.fillAmount >= 1 && stage == 10)
            {
                fill = false;
            }
        }
    }

    public void ShowProgessbar()
    {
        LeftLoading.fillAmount = 0f;
        RightLoading.fillAmount = 0f;

        LeftLoading.alpha = 0;
        RightLoading.alpha = 0;
        LoadingBackground.alpha = 0;

        LeftLoading.gameObject.SetActive(true);
        RightLoading.gameObject.SetActive(true);
        LoadingBackground.gameObject.SetActive(true);

        Singleton<SyncCode>.Instance.StartCoroutine(showCoroutine());
    }

    public void ShowProgessbarStage(int stage)
    {
        // Stages 0 and 1 are ignored. Stage s maps to a target of (s - 2) * 0.1, so stage 7
        // targets 0.5 and stage 12 targets 1.0.
        if (stage > 1)
        {
            this.stage = stage - 2;
            fillAmount = this.stage * 0.1f;
        }
    }

    public IEnumerator HideProgessbar()
    {
        TweenPerformer tl = Singleton<TweenPerformer>.Instance;
        var list = new List<GameObject>();
        list.Add(LeftLoading.gameObject);
        list.Add(RightLoading.gameObject);
        list.Add(LoadingBackground.gameObject);

        yield return tl.Fade(list, 0f, 0.35f, EaseType.Linear);
        yield return null;
    }

    private IEnumerator showCoroutine()
    {
        stage = 0;
        fill = true;
        TweenPerformer tl = Singleton<TweenPerformer>.Instance;
        var list = new List<GameObject>();
        list.Add(LeftLoading.gameObject);
        list.Add(RightLoading.gameObject);
        list.Add(LoadingBackground.gameObject);

        // The fade-in is started but not awaited, so this coroutine ends after one frame.
        tl.Fade(list, 1f, 0.3f, EaseType.Linear);
        yield return null;
    }
}
