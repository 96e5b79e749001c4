/*
 * A toggle button that fades a Cross object, hiding it when Enable is true and showing it when
 * false. Its default list is empty, so no idle animation plays.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.CommonUI.Buttons;

public abstract class CreckButtonWidget : AnimatedWidgetBase
{
    public GameObject Cross;
    public float ShowHideCrossTime = 0.5f;

    protected abstract bool Enable { set; get; }

    void Awake()
    {
        // A near-zero duration sets the cross to match the starting state.
        animateCross(Enable, 0.01f);
    }

    void OnClick()
    {
        animateCross(Enable = !Enable, ShowHideCrossTime);
    }

    protected override IList<ISyncScenarioItem> GetDefaultScenarioItems()
    {
        return new ISyncScenarioItem[] { };
    }

    void animateCross(bool fade, float duration)
    {
        Animate(new TweenFadeScenarioItem(Cross.gameObject, fade ? 0 : 1, duration, EaseType.BackIn));
    }
}
