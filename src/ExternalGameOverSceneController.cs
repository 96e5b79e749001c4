/*
 * Game over screen that plugs into CreepSceneLoader as an ICreepScene. onSceneReady groups the
 * inspector-assigned Content objects by their parent UIRoot, which the loader uses to choose the
 * slide distance, and preloads the score font. When the scene slides in, BeforeShow stores the
 * screenshot and score and shows the previous best. AfterShow then starts the count-up, while
 * BeforeHide stops it and AfterHide restarts the gameplay music. Private handlers post a share
 * message, return to the previous scene, or open the leaderboards.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;

// Game over scene context
public class ExternalGameOverSceneContext
{
    public int Score;
    public Texture2D Screenshot;
    public long LastMaxScore;
}

// Game over scene
public class ExternalGameOverSceneController : ExternalSceneController<ExternalGameOverSceneContext>, ICreepScene
{
    /// <summary>
    /// {0} is filled with the stored score when sharing.
    /// </summary>
    private const string _I_MISSED_CREEPS_AND_YOU = "I missed {0} creeps! And you?";
    public ButtonsPanelController ButtonsPanel;
    public List<GameObject> Content;
    public ScoreController ScoreController;

    private Texture2D screenshot;
    private long curScore;
    private Dictionary<UIRoot, List<GameObject>> content;

    IEnumerator ICreepScene.BeforeHide(object context)
    {
        ScoreController.Stop();
        yield break;
    }

    /// <summary>
    /// Called after hided
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    IEnumerator ICreepScene.AfterHide(object context)
    {
        CreepsAudio.Instance.Play("GameplayTheme", 1);
        yield break;
    }

    IEnumerator ICreepScene.BeforeShow(object context)
    {
        // The context given to OpenNext or OpenPrev must be an ExternalGameOverSceneContext,
        // otherwise this cast throws.
        ExternalGameOverSceneContext gameOverContext = (ExternalGameOverSceneContext) context;

        screenshot = gameOverContext.Screenshot;
        curScore = gameOverContext.Score;
        // Shows the old best and a score of 0 before the slide, so the count-up in AfterShow
        // starts from a reset label.
        ScoreController.ChangeScore(gameOverContext.LastMaxScore);
        SoundHelper.PlaySound(UIAudioPlayer.Instance, SoundType.ScoresAppear);
        yield break;
    }

    IEnumerator ICreepScene.AfterShow(object context)
    {
        ExternalGameOverSceneContext gameOverContext = (ExternalGameOverSceneContext) context;

        ScoreController.UpdateScore(gameOverContext.Score, gameOverContext.LastMaxScore);
        yield break;
    }

    Dictionary<UIRoot, List<GameObject>> ICreepScene.GetContent()
    {
        // Stays null until onSceneReady has built the grouping.
        return content;
    }

    void ICreepScene.SetActive(bool value)
    {
        gameObject.SetActive(value);
    }

    private void Awake ()
	{
	}

    public override string GetSceneName()
    {
        return "ExternalGameOver";
    }

    protected override List<Subscene> getSubscenes()
    {
        return new List<Subscene>();
    }

    protected override List<string> getExternalSubscenes()
    {
        return new List<string>();
    }

    protected override ExternalGameOverSceneContext getSceneContext()
    {
        return new ExternalGameOverSceneContext();
    }

    protected override IEnumerator onSceneReady()
    {
        content = new Dictionary<UIRoot, List<GameObject>>();

        // Предварительная обработка контекстов для скейлинга
        foreach (GameObject contentItem in Content)
        {
            // GetComponentInParent also checks the item itself, then its ancestors.
            UIRoot uiRoot = contentItem.GetComponentInParent<UIRoot>();

            // Contextu losted parent
            if (uiRoot == null)
            {
                Singleton<DebugController>.Instance.LogError(string.Format(">>>>>>>>>>>>>>>>>>>>>>>>>>>>content {0} have not parent uiRoot<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<", contentItem.name));
                continue;
            }

            // Creates one list per UIRoot on first sight, so items under the same root share a
            // group.
            if (!content.ContainsKey(uiRoot))
                content[uiRoot] = new List<GameObject>();

            content[uiRoot].Add(contentItem);
        }

        ScoreController.LoadFont();
        // Waits one frame after preparing content and the font.
        yield return null;
    }

    protected override IEnumerator show(ExternalGameOverSceneContext context)
    {
        yield break;
    }

    protected override IEnumerator hide(ExternalGameOverSceneContext context)
    {
        yield break;
    }

    private void onShareEvent()
    {
        Singleton<DebugController>.Instance.LogWarning("onShareEvent()");
        // Uses the score stored in BeforeShow, not the animated label value.
        Singleton<CreepSocialManager>.Instance.Post(string.Format(_I_MISSED_CREEPS_AND_YOU, curScore), screenshot);
    }

    private void onTryAgainEvent()
    {
        Singleton<DebugController>.Instance.LogWarning("onTryAgainEvent()");
        // Waits 0.6 s before sliding back; nothing happens if this is already the first scene.
        Singleton<CreepSceneLoader>.Instance.OpenPrev(0.6f);
    }

    private void onShowLeaderboard()
    {
        Singleton<CreepSocialManager>.Instance.ShowLeaderboards();
    }

    public ButtonsPanelController GetButtonsPanel()
    {
        return ButtonsPanel;
    }
}
