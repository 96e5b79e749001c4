/*
 * Lets a widget play one SyncScenario at a time, with an optional default animation that restarts
 * whenever the current scenario ends on its own. Animate interrupts whatever is current, stores
 * the new scenario and plays it. The scenario's stop callback clears that reference and, if the
 * stop was not forced, calls AnimateDefault to build the subclass's default items again.
 * IsAnimateDefault switches that loop on or off.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AnimatedWidgetBase : MonoBehaviour
{
    bool isAnimateDefault = false;
    /// <summary>
    /// True only while the current scenario was started by AnimateDefault; the setter uses it to
    /// stop a default loop without cutting off other animations.
    /// </summary>
    bool isCurrentAnimationDefault = false;
    protected bool IsAnimateDefault
    {
        set
        {
            isAnimateDefault = value;
            if (value)
            {
                if (currentScenario == null)
                {
                    AnimateDefault();
                }
            }
            else if (isCurrentAnimationDefault && currentScenario != null)
            {
                currentScenario.Stop();
            }
        }
        get
        {
            return isAnimateDefault;
        }
    }
    SyncScenario currentScenario = null;

    protected abstract IList<ISyncScenarioItem> GetDefaultScenarioItems();

    protected virtual void Start()
    {
        AnimateDefault();
    }

    void OnDestroy()
    {
        if (currentScenario != null)
        {
            currentScenario.Stop();
        }
    }

    protected SyncScenario Animate(params ISyncScenarioItem[] scenarioItems)
    {
        return Animate((IList<ISyncScenarioItem>)scenarioItems);
    }

    protected virtual SyncScenario Animate(IList<ISyncScenarioItem> scenarioItems)
    {
        // On null or empty items nothing is interrupted, and the current scenario keeps playing.
        if (scenarioItems == null || scenarioItems.Count == 0)
        {
            return null;
        }

        isCurrentAnimationDefault = false;
        if (currentScenario != null)
        {
            currentScenario.Interrupt();
        }
        SyncScenario scenario = currentScenario = new SyncScenario(scenarioItems, onStoped);
        scenario.Play();
        return scenario;
    }

    void onStoped(SyncScenario scenario, bool force)
    {
        // Reports from a replaced scenario are ignored, so they cannot clear the new one or
        // restart the default loop.
        if (scenario == currentScenario)
        {
            currentScenario = null;
        }
        else
        {
            return;
        }

        if (!force)
        {
            AnimateDefault();
        }
    }

    protected void AnimateDefault()
    {
        if (!isAnimateDefault)
        {
            return;
        }

        Animate(GetDefaultScenarioItems());
        isCurrentAnimationDefault = true;
    }
}
