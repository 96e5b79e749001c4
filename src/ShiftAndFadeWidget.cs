/*
 * Repeating flicker for a widget, run on the SyncCode singleton while Active stays set. Each cycle
 * shifts the widget by ShiftVector, fades it out, snaps it back to its starting position and fades
 * it in. Active requests the loop to continue, and Animate shows whether the loop is still
 * running, so stopping waits for the current cycle to end.
 */
using System.Collections;
using Dravonex;
using UnityEngine;

public class ShiftAndFadeWidget : MonoBehaviour
{
    public Vector2 ShiftVector = new Vector2(20, 0);
    public float ShiftSpeedFactor = 0.5f;
    public float FadeSpeedFactor = 0.2f;
	public ShiftAndFadeWidgetStateType InitializeState = ShiftAndFadeWidgetStateType.INACTIVE;

    private bool Active = false;
    private bool Animate = false;

    protected void Awake()
    {
        // The state picked in the inspector decides whether flickering starts at Awake.
        this.SetFlickering(this.InitializeState == ShiftAndFadeWidgetStateType.ACTIVE);
    }

    protected void OnDestroy()
    {
        this.Active = false;
        // Clearing Animate as well makes a running cycle skip its remaining steps.
        this.Animate = false;
    }

    public bool IsFlickering()
    {
        return this.Active;
    }

    public void SetFlickering(bool status)
    {
        this.Active = status;
        // Passing false only clears Active; the loop still finishes its current cycle.
        if (this.Active)
        {
            Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(this.StartAnimation());
        }
    }

    public Coroutine StopFlickering()
    {
        return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(StopAnimation());
    }
        
    private IEnumerator StopAnimation()
    {
        this.Active = false;
        while (this.Animate)
        {
            yield return null;
        }
    }

    private IEnumerator StartAnimation()
    {
        // Any earlier loop is stopped and awaited first. Because StopFlickering clears Active, it
        // is set again before the new loop starts.
        yield return this.StopFlickering();

        this.Active = true;
        this.Animate = true;
        while (this.Active)
        {
            yield return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(this._DoAnimationIteration());
        }
        this.Animate = false;
    }

    private IEnumerator _DoAnimationIteration()
    {
        // The start position is stored only while animating, and every step re-checks Animate, so
        // a cleared flag cuts the cycle short.
        Vector3 pos = new Vector3(0f, 0f);
        if (this.Animate)
        {
            pos = base.gameObject.transform.localPosition;
        }
        
        if (this.Animate)
        {
            yield return Singleton<Dravonex.SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.ShiftBy(base.gameObject, new Vector3(this.ShiftVector.x, this.ShiftVector.y), this.ShiftSpeedFactor, EaseType.Linear, TweenContext.LocalPoint));
        }

        if (this.Animate)
        {
            yield return Singleton<Dravonex.SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.Fade(base.gameObject, 0f, this.FadeSpeedFactor, EaseType.Linear));
        }

        if (this.Animate)
        {
            base.gameObject.transform.localPosition = pos;
        }

        if (this.Animate)
        {
            // A 0.01 s fade restores full opacity almost at once before the next cycle.
            yield return Singleton<Dravonex.SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.Fade(base.gameObject, 1f, 0.01f, EaseType.Linear));
        }
    }
}
