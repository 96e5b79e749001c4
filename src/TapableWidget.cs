using UnityEngine;
using System.Collections;
using Dravonex;

/// <summary>
/// The simple widget that scale his all UITweener components by tap
/// </summary>
public class TapableWidget : MonoBehaviour
{
    public GameObject ScaleTarget;
    // A value contained the state of animation
    private bool coroutineAnimation = false;

    /// <summary>
    /// Table of sounds for the "Parent"
    /// </summary>
    public SoundType Sound = SoundType.None;


    /// <summary>
    /// Constants of scale animation intensity
    /// </summary>
    private const float ScaleFactor = 0.05f;
    private const float ScaleInTime = 0.15f;
    private const float ScaleOutTime = 0.05f;


    private void Awake()
    {
        if (null == ScaleTarget)
            ScaleTarget = gameObject;
    }

    /// <summary>
    /// Event produce animation
    /// </summary>
    private void OnClick()
    {
        AnimateTap();
    }

    public void AnimateTap()
    {
        if(!coroutineAnimation)
            Singleton<SyncCode>.Instance.StartCoroutine(onClickCoroutine());
    }

    /// <summary>
    /// This coroutine is controlling  animation in accordance with the specified settings
    /// </summary>
    /// <returns></returns>
    private IEnumerator onClickCoroutine()
    {
        coroutineAnimation = true;
		//Proceed media
        SoundHelper.PlaySound(UIAudioPlayer.Instance, this.Sound);
        Vector3 scale = ScaleTarget.transform.localScale;
        yield return Singleton<SyncCode>.Instance.ExecuteOperations(
            Singleton<TweenPerformer>.Instance.ScaleBy (ScaleTarget,  new Vector3(ScaleFactor, ScaleFactor, ScaleFactor), ScaleInTime, EaseType.QuadIn));

        yield return Singleton<SyncCode>.Instance.ExecuteOperations(
            Singleton<TweenPerformer>.Instance.ScaleTo(ScaleTarget, scale, ScaleOutTime, EaseType.Linear));
        coroutineAnimation = false;
    }
}
