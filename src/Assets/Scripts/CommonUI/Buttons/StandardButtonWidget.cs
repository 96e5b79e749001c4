/*
 * Builds a button on AnimatedWidgetBase with an optional idle stretch bounce, a squash on press,
 * scripted show and hide sequences, and an optional callback fired on click. Awake caches the
 * resting scale and each widget's alpha, and the press, bounce, hide and show targets are computed
 * from them. A press stores its sound coroutine so that a later click can wait for the sound
 * before it invokes the callback.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.CommonUI.AnimatedWidgets;
using UnityEngine;

namespace Assets.Scripts.CommonUI.Buttons
{
    public class StandardButtonWidget : AnimatedWidgetBase
    {
        #region FIelds

        public float StartWaiteTime;
        public float PressScale = 0.05f;
        public SoundType PressSound = SoundType.None;
        public float DefaultBounsScale = 1.07f;
        public float StartScale = 0.8f;
        public float PauseForDefaultAnimate = 0.5f;
        public bool IsAnimatePress = true;
        public bool DefaultAnimate = false;

        public List<GameObject> Widgets;

        public GameObject CallbackObject;
        public string CallbackMethod;
        public bool WaiteSound = false;

        private Vector3 defaultScale;
        private List<float> defaultWidgetsAlpha;

        private Callback callback;

        private Coroutine soundCoroutine;

        #endregion

        #region Base

        void Awake()
        {
            defaultScale = gameObject.transform.localScale;
            
            // When DefaultAnimate is true, this already starts the bounce because no scenario is
            // current yet; the base Start then calls AnimateDefault again, which interrupts and
            // restarts it.
            IsAnimateDefault = DefaultAnimate;
            defaultWidgetsAlpha = new List<float>(Widgets.Count);
            // A widget without a UIWidget makes GetComponent return null and the alpha read throw;
            // the object name is logged and the exception rethrown, so the rest of Awake,
            // including the callback setup, is skipped.
            try
            {
                foreach (GameObject widget in Widgets)
                {
                    defaultWidgetsAlpha.Add(widget.GetComponent<UIWidget>().alpha);
                }
            }
            catch (System.Exception)
            {

                Singleton<DebugController>.Instance.LogError(gameObject.name);
                throw;
            }


            // The callback exists only when both target and method are set; otherwise OnClick does
            // nothing.
            if (CallbackObject != null && !string.IsNullOrEmpty(CallbackMethod))
            {
                callback = new Callback(CallbackObject, CallbackMethod);
            }
        }
        #endregion

        #region Input

        void OnPress(bool isPressed)
        {
            if (IsAnimatePress && isPressed)
            {
                AnimatePress();
                soundCoroutine = SoundHelper.PlaySound(UIAudioPlayer.Instance, PressSound);
            }
        }

        void OnClick()
        {
            if (callback == null)
                return;

            StartCoroutine(startCallbackCoroutine());
        }

        private IEnumerator startCallbackCoroutine()
        {
            // With WaiteSound set, the callback waits for the sound coroutine from the latest
            // press.
            if (WaiteSound && soundCoroutine != null)
            {
                yield return soundCoroutine;
            }

            callback.Invoke();
        }

        #endregion

        #region Animated

        protected override IList<ISyncScenarioItem> GetDefaultScenarioItems()
        {
            if (!DefaultAnimate)
            {
                // An empty list makes Animate return null, so no default loop plays.
                return new ISyncScenarioItem[0];
            }

            // Example: with defaultScale (1,1,1) and DefaultBounsScale 1.07, yScale is (1,1.07,1)
            // and xScale is (1.07,1,1).
            Vector3 yScale = defaultScale;
            yScale.y *= DefaultBounsScale;
            Vector3 xScale = defaultScale;
            xScale.x *= DefaultBounsScale;

            return AnimationsHelper.GetScaleBounceScenario(gameObject, yScale, xScale, defaultScale, PauseForDefaultAnimate);
        }

        public SyncScenario AnimatePress()
        {
            // Widens x and flattens y by half as much: PressScale 0.05 on (1,1,1) gives
            // (1.05,0.975,1).
            Vector3 scale = new Vector3(
                defaultScale.x * (1 + PressScale),
                defaultScale.y * (1 - PressScale * 0.5f),
                defaultScale.z);
            return Animate(AnimationsHelper.GetPressScenario(gameObject, scale, defaultScale));
        }

        public SyncScenario Hide()
        {
            // Turning the default loop off first stops a running default scenario and keeps the
            // end of the hide from restarting the bounce.
            IsAnimateDefault = false;
            return Animate(AnimationsHelper.Hide(Widgets, gameObject, defaultScale * StartScale));
        }

        public SyncScenario Show()
        {
            // The default loop resumes when the show scenario ends unforced; if nothing was
            // playing, the loop this starts is interrupted at once by the Animate call below.
            IsAnimateDefault = true;

            List<ISyncScenarioItem> firstScenarioWaitScenarioItems = new List<ISyncScenarioItem>(Widgets.Count);
            for (int i = 0; i < Widgets.Count; i++)
            {
                firstScenarioWaitScenarioItems.Add(new TweenFadeScenarioItem(Widgets[i], i < defaultWidgetsAlpha.Count ? defaultWidgetsAlpha[i] : 1, 0.3f, EaseType.Linear));
            }
            CompositeItem objectAppearCompositeItem = new CompositeItem(firstScenarioWaitScenarioItems);

            List<ISyncScenarioItem> waiterWithAppearItems = new List<ISyncScenarioItem>(2);
            waiterWithAppearItems.Add(new TimeWaiterScenarioItem(StartWaiteTime));
            waiterWithAppearItems.Add(objectAppearCompositeItem);
            // This fade runs as its own scenario outside currentScenario, so later Animate calls
            // do not interrupt it; widgets past the saved alpha list fade to 1. Its wait equals
            // the show scenario's wait, so fade and scale begin after the same delay.
            new SyncScenario(waiterWithAppearItems).Play();


            //Scenario для появления кнопки со скейлом
            return Animate(AnimationsHelper.Show(Widgets, gameObject, defaultScale, defaultWidgetsAlpha, StartWaiteTime));
        }
        #endregion
    }
}
