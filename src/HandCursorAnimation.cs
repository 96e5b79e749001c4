/*
 * Base for hand-cursor animations. Animate runs a coroutine on the SyncCode singleton that stops
 * any running tap animation and waits for it. It then activates the cursor and waits for a
 * TweenPerformer fade, and only then runs the subclass's animateImpl. Subclasses supply only
 * animateImpl, so each one starts on a shown cursor with no tap running.
 */
using System.Collections;
using UnityEngine;
using Dravonex;

public abstract class HandCursorAnimation {

	protected HandCursorAnimation() {

	}

	public Coroutine Animate (HandCursor handCursor) {
		return Singleton<SyncCode>.Instance.StartCoroutine(AnimateCoroutine(handCursor));
	}

	private IEnumerator AnimateCoroutine (HandCursor handCursor)
	{
		Singleton<DebugController>.Instance.LogError(
			"HandCursorAnimation.AnimateCoroutine()");

		HandCursorClickAnimationWidget clickAnimation = handCursor.GetComponent<HandCursorClickAnimationWidget>();
		clickAnimation.StopAnimation ();
		// Waiting here lets the click widget finish stopping before the cursor is shown again.
		yield return Singleton<SyncCode>.Instance.ExecuteOperations(clickAnimation);

		Singleton<DebugController>.Instance.LogError(
			"HandCursorAnimation.AnimateCoroutine() - show");

		handCursor.gameObject.SetActive(true);
		yield return Singleton<SyncCode>.Instance.ExecuteOperations(
			Singleton<TweenPerformer>.Instance.Fade(handCursor.gameObject, 1f, 0.4f, EaseType.Linear));

		Singleton<DebugController>.Instance.LogError(
			"HandCursorAnimation.AnimateCoroutine() - start animation");

		yield return Singleton<SyncCode>.Instance.StartCoroutine(animateImpl (handCursor));
    }

    /// <summary>
    /// The Coroutine returned by Animate completes when this routine does.
    /// </summary>
    protected abstract IEnumerator animateImpl(HandCursor handCursor);

}
