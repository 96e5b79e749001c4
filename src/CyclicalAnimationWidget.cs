/*
 * Repeats an iteration scenario until stopped, then plays a final scenario, and reports completion
 * as an ISyncOperation. StartAnimation builds both scenarios from subclass factories and runs the
 * loop as a coroutine on the SyncCode singleton. StopAnimation clears the flag and stops the
 * running iteration, so the loop exits and the final scenario plays; OnDestroy also stops the
 * final scenario.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dravonex;

public abstract class CyclicalAnimationWidget : MonoBehaviour, ISyncOperation
{
    protected abstract SyncScenario generateIterationScenario();
    protected abstract SyncScenario generateFinalAnimationScenario();

    private SyncScenario iterationScenario = null;
    private SyncScenario finalAnimationScenario = null;

    private bool cyclicalAnimation = false;

    public CyclicalAnimationWidgetStateType InitializeState = CyclicalAnimationWidgetStateType.INACTIVE;

    protected virtual void Awake()
    {
        if (InitializeState == CyclicalAnimationWidgetStateType.ACTIVE)
        {
            StartAnimation();
        }
    }

    protected void OnDestroy()
    {
        cyclicalAnimation = false;

        if (iterationScenario != null)
        {
            iterationScenario.Stop();
        }

        if (finalAnimationScenario != null)
        {
            finalAnimationScenario.Stop();
        }
    }

    public void StartAnimation()
    {
        iterationScenario = generateIterationScenario();
        finalAnimationScenario = generateFinalAnimationScenario();
        // The coroutine runs on the SyncCode object, so disabling this component does not halt it;
        // OnDestroy stops the scenarios instead.
        Singleton<SyncCode>.Instance.StartCoroutine(startAnimationCoroutine());
    }

    public void StopAnimation()
    {
        cyclicalAnimation = false;

        if (iterationScenario != null)
        {
            iterationScenario.Stop();
        }
    }

    public bool IsComplete()
    {
        // A widget that was never started counts as complete; otherwise both scenarios must be
        // done and the loop flag cleared.
        if (iterationScenario == null)
            return true;
        return iterationScenario.IsComplete() && finalAnimationScenario.IsComplete() && !cyclicalAnimation;
    }

    private IEnumerator startAnimationCoroutine()
    {
        cyclicalAnimation = true;
        while (cyclicalAnimation)
        {
            // The same scenario object is replayed on each pass.
            iterationScenario.Play();
            yield return Singleton<SyncCode>.Instance.ExecuteOperations(iterationScenario);
        }

        finalAnimationScenario.Play();
        yield return Singleton<SyncCode>.Instance.ExecuteOperations(finalAnimationScenario);
    }
}
