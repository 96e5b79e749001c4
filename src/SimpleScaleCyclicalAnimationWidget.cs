/*
 * A pulsing scale animation whose peak adds amplitudeFactor to every axis of the starting scale.
 */
using UnityEngine;

public class SimpleScaleCyclicalAnimationWidget : CyclicalAnimationWidget {

    public float amplitudeFactor;
    public float inSpeedFactor;
    public float outSpeedFactor;
    public float inTimeout;
    public float outTimeout;
    public float finalAnimationSpeedFactor;

    private Vector3 sourceScale;

    protected override void Awake()
    {
        // Must come before base.Awake: with InitializeState ACTIVE, that call builds both
        // scenarios at once, and they read sourceScale.
        sourceScale = gameObject.transform.localScale;
        base.Awake();
    }

    protected override SyncScenario generateIterationScenario()
    {
        // The growth is additive, not proportional: source (2,2,2) with amplitude 0.1 peaks at
        // (2.1,2.1,2.1).
        Vector3 targetScale = new Vector3(sourceScale.x + amplitudeFactor, sourceScale.y + amplitudeFactor, sourceScale.z + amplitudeFactor);
        return new SimpleScaleCyclicalAnimationIterationScenario(gameObject, sourceScale, targetScale, 
            inSpeedFactor, outSpeedFactor, inTimeout, outTimeout);
    }

    protected override SyncScenario generateFinalAnimationScenario()
    {
        return new SimpleScaleCyclicalAnimationFinalScenario(gameObject, sourceScale, finalAnimationSpeedFactor);
    }
}
