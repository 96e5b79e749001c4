/*
 * Slides a row of scenes sideways, with one scene on screen at a time. Initialize takes the
 * ordered scenes, shifts each scene's content one layout width left or right of the current index,
 * and hides their button panels. OnAfterShow then shows the current scene's panel and deactivates
 * all other scenes. OpenNext and OpenPrev move the index by one and run motion, which locks
 * colliders, calls the scenes' hide and show hooks, tweens both scenes' content together, and
 * unlocks. Init reads App layout values, so App's layout must be computed before it runs.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;

// Scene motion controller
public class CreepSceneLoader : Singleton<CreepSceneLoader>
{
    /// <summary>
    /// Ordered left to right; current indexes into this list and starts at 0.
    /// </summary>
    private List<ICreepScene> creepScenes = new List<ICreepScene>();
    private Vector3 moveToFitW;
    private Vector3 moveToFitH;
    private int current;

    protected override void Init(GameObject root)
    {
        // The shift is a width plus 2 units. UIRoots that fit width use the base width, and others
        // use the screen-derived LayoutW.
        moveToFitW = new Vector3(App.BaseLayoutW+2, 0, 0);
        moveToFitH = new Vector3(App.LayoutW+2, 0, 0);
    }

    /// <summary>
    /// Managed scenes init
    /// </summary>
    /// <param name="scenes"></param>
    public void Initialize(params ICreepScene[] scenes)
    {
        // An empty call returns early and keeps the previous scene list.
        if(scenes.Length == 0 )
            return;

        creepScenes = new List<ICreepScene>(scenes);

        for (int i = 0; i < creepScenes.Count; ++i)
        {
            foreach (KeyValuePair<UIRoot, List<GameObject>> kv in creepScenes[i].GetContent())
            {
                foreach (GameObject contentItem in kv.Value)
                {
                    // Scenes before the current index move left by one shift and scenes after it
                    // move right; the current scene stays where it is.
                    if(i < current)
                        contentItem.transform.localPosition -= moveTo(kv.Key, false);
                    else if(i > current)
                        contentItem.transform.localPosition += moveTo(kv.Key, true);
                }
            }

            if (creepScenes[i].GetButtonsPanel() != null)
                creepScenes[i].GetButtonsPanel().Hide();
        }
    }

    public void OnAfterShow()
    {
        if(creepScenes.Count > 0 && creepScenes[current].GetButtonsPanel() != null)
            creepScenes[current].GetButtonsPanel().Show();

        // Optimization:
        // Deactivate all inactive scenes
        for (int i = 0; i < creepScenes.Count; ++i)
        {
            if(i != current)
                creepScenes[i].SetActive(false);
        }
    }

    public Coroutine OpenNext(float waitTime, object nextContext = null, object prevContext = null)
    {
        // The index is incremented before motion starts, so current already names the new scene
        // during the animation. At the last scene the method returns null and nothing moves.
        return current >= creepScenes.Count - 1 ? null : StartCoroutine(motion(false, waitTime, creepScenes[current], creepScenes[++current], nextContext, prevContext));
    }

    public Coroutine OpenPrev(float waitTime, object nextContext = null, object prevContext = null)
    {
        return current == 0 ? null : StartCoroutine(motion(true, waitTime, creepScenes[current], creepScenes[--current], nextContext, prevContext));
    }

    /// <summary>
    /// positive is true for OpenPrev: everything moves +x, bringing the earlier scene in from its
    /// negative offset. OpenNext moves everything -x, bringing the later scene in from the right.
    /// </summary>
    private IEnumerator motion(bool positive, float waitTime, ICreepScene prev, ICreepScene next, object nextContext, object prevContext)
    {
        PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.LockAllColliders();

        yield return new WaitForSeconds(waitTime);

        // The next scene is activated first so its content is active in the hierarchy and gets
        // tweened in moveContent rather than jumped.
        next.SetActive(true);

        ButtonsPanelController buttonsPanel = prev.GetButtonsPanel();
        if (buttonsPanel != null)
            yield return buttonsPanel.Hide();

        yield return StartCoroutine(prev.BeforeHide(prevContext));
        yield return StartCoroutine(next.BeforeShow(nextContext));

        List<ISyncScenarioItem> items = new List<ISyncScenarioItem>(prev.GetContent().Count + next.GetContent().Count);

        items.AddRange(moveContent(prev, positive));
        items.AddRange(moveContent(next, positive));

        // All tweens run in one composite, so both scenes slide together over the 0.25 s each
        // tween takes.
        CompositeItem item = new CompositeItem(items);
        item.Play();

        yield return Singleton<SyncCode>.Instance.ExecuteOperations(item);

        yield return StartCoroutine(next.AfterShow(nextContext));
        yield return StartCoroutine(prev.AfterHide(prevContext));

        // The previous scene is deactivated only after its AfterHide hook has finished.
        prev.SetActive(false);

        buttonsPanel = next.GetButtonsPanel();
        if (buttonsPanel != null)
            yield return buttonsPanel.Show();

        PrefabSingleton<OverlieSingleton, OverlieSingleton.OverlieSingletonPrefabPath>.Instance.UnlockAllColliders();
    }

    private IEnumerable<ISyncScenarioItem> moveContent(ICreepScene scene, bool positive)
    {
        foreach(var kv in scene.GetContent())
        {
            foreach(GameObject contentItem in kv.Value)
            {
                // Inactive items are moved instantly, so they still end up at the correct offset
                // for later slides.
                if(!contentItem.activeInHierarchy)
                    contentItem.transform.localPosition += moveTo(kv.Key, positive);
                else
                    yield return new TweenMoveToScenarioItem(contentItem, contentItem.transform.localPosition + moveTo(kv.Key, positive), 0.25f, EaseType.Linear, TweenContext.LocalPoint);
            }
        }
    }

    private Vector3 moveTo(UIRoot uiRoot, bool positive)
    {
        // The same vector is used for both directions; only the sign changes.
        return (uiRoot.fitWidth ? moveToFitW : moveToFitH) * (positive ? 1 : -1);
    }

}
