/*
 * Shows one popup sticker once per game, when the score reaches NeedScore. It fades in with the
 * color from the callback, bounces, shrinks back to its starting scale while fading out, then
 * deactivates. Release makes it ready to show again.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using Dravonex;
using UnityEngine;

public class Stiker : MonoBehaviour
{
    public delegate Color GetColorEventHandler();

    public int NeedScore;
    public UISprite BackgroundSprite;
    public UILabel Text;

    public List<SoundType> Sounds;

    private bool isShowed;

    private List<GameObject> content;

    private SyncScenario scenario;

    /// <summary>
    /// The color callback runs only when the sticker actually shows, so the caller's color sequence
    /// advances once per shown sticker. Alpha starts at 0 for the fade-in.
    /// </summary>
    public void TryShow(int currentScore, GetColorEventHandler colorGetter)
    {
        if (isShowed || currentScore < NeedScore)
        {
            return;
        }
        
        isShowed = true;
        
        var color = colorGetter();
        color.a = 0;
        BackgroundSprite.color = color;

        gameObject.SetActive(true);

        StartCoroutine(showCoroutine());
    }

    private IEnumerator showCoroutine()
    {
        if (content == null)
        {
            content = new List<GameObject>(2);
            content.Add(BackgroundSprite.gameObject);
            content.Add(Text.gameObject);
        }

        // transform.localScale is read while the scenario is built, before the scale-up, so the
        // last step returns to the starting scale that StikerCollection set.
        scenario =
            new SyncScenario(
                new CompositeItem(
                    new TweenScaleToScenarioItem(gameObject, new Vector3(1, 1, 1), 0.2f, EaseType.Linear),
                    new TweenFadeScenarioItem(content, 1f, 0.2f, EaseType.Linear),
                    new CoroutineScenarioItem(playSound())),
                new CompositeItem(new SyncScenario(AnimationsHelper.GetPressScenario(gameObject,
                    new Vector3(1.2f, 0.9f, 1), new Vector3(1, 1, 1)))),
                new CompositeItem(
                    new TweenScaleToScenarioItem(gameObject, transform.localScale, 0.2f, EaseType.Linear),
                    new TweenFadeScenarioItem(content, 0f, 0.2f, EaseType.Linear)));

        scenario.Play();
        yield return this.ExecuteOperations(scenario);
        gameObject.SetActive(false);
    }

    private IEnumerator playSound()
    {
        // Random.Range with ints excludes the upper bound, so every index in the list can be
        // picked; an empty list plays nothing.
        if (Sounds.Count > 0)
        {
            SoundHelper.PlaySound(UIAudioPlayer.Instance, Sounds[Random.Range(0, Sounds.Count)]);
        }
        yield break;
    }

    /// <summary>
    /// Deactivating stops this component's running showCoroutine, and the scenario is stopped if
    /// unfinished. Both alphas are zeroed so the next show fades in from clear.
    /// </summary>
    public void Release()
    {
        isShowed = false;
        gameObject.SetActive(false);
        if (scenario != null)
        {
            if (!scenario.IsComplete())
            {
                scenario.Stop();
            }
            scenario = null;
        }
        var color = Text.color;
        color.a = 0;
        Text.color = color;

        color = BackgroundSprite.color;
        color.a = 0;
        BackgroundSprite.color = color;
    }
}
