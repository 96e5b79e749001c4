/*
 * Static factories that build lists of scenario items for common button animations: hide, show, an
 * idle stretch bounce and press feedback. Callers pass each list to Animate, and each list becomes
 * one scenario.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.CommonUI.AnimatedWidgets
{
    public static class AnimationsHelper
    {
        #region Common

        public static List<ISyncScenarioItem> Hide(List<GameObject> widgets, GameObject gameObject, Vector3 scale)
        {
            List<ISyncScenarioItem> items = new List<ISyncScenarioItem>(1);
            // The fade of all widgets to alpha 0 and the shrink to scale are wrapped in one
            // CompositeItem, so together they form the single step of this list.
            items.Add(new CompositeItem(
                new TweenFadeScenarioItem(widgets, 0, 0.2f, EaseType.Linear),
                new TweenScaleToScenarioItem(gameObject, scale, 0.2f, EaseType.SineOut)));
            return items;
        }

        public static List<ISyncScenarioItem> Show(List<GameObject> widgets, GameObject gameObject, Vector3 scale, List<float> defaultWidgetsAlpha, float waitTime)
        {
            List<ISyncScenarioItem> items = new List<ISyncScenarioItem>(2);
            // A wait of waitTime comes before the bounce to scale, giving a delayed entrance.
            items.Add(new TimeWaiterScenarioItem(waitTime));
            items.Add(new TweenScaleToScenarioItem(gameObject, scale, 0.5f, EaseType.BounceOut));
            return items;
        }

        public static List<ISyncScenarioItem> GetScaleBounceScenario(GameObject target, Vector3 yScale, Vector3 xScale, Vector3 defaultScale, float pause)
        {
            List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>(4);
            // Pause, stretch to yScale, stretch to xScale, then return to defaultScale, each tween
            // with timing 1f; StandardButtonWidget passes scales that grow one axis by
            // DefaultBounsScale.
            scenarioItems.Add(new TimeWaiterScenarioItem(pause));
            scenarioItems.Add(new TweenScaleToScenarioItem(target, yScale, 1f, EaseType.Linear));
            scenarioItems.Add(new TweenScaleToScenarioItem(target, xScale, 1f, EaseType.Linear));
            scenarioItems.Add(new TweenScaleToScenarioItem(target, defaultScale, 1f, EaseType.Linear));
            return scenarioItems;
        }

        public static List<ISyncScenarioItem> GetPressScenario(GameObject target, Vector3 scale, Vector3 defaultScale)
        {
            List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>(2);
            // Squash to scale with an elastic ease, then return to defaultScale with a bounce,
            // 0.5f each.
            scenarioItems.Add(new TweenScaleToScenarioItem(target, scale, 0.5f, EaseType.ElasticIn));
            scenarioItems.Add(new TweenScaleToScenarioItem(target, defaultScale, 0.5f, EaseType.BounceOut));
            return scenarioItems;
        }

        public static List<ISyncScenarioItem> GetPressUpScenario(GameObject target, Vector3 scale)
        {
            List<ISyncScenarioItem> scenarioItems = new List<ISyncScenarioItem>(1);
            scenarioItems.Add(new TweenScaleToScenarioItem(target, scale, 0.4f, EaseType.Linear));
            return scenarioItems;
        }
        #endregion
    }
}
