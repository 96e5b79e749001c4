/// <summary>
/// Lifetime of listeners attached by StandardEventsModels: from Awake to OnDestroy, or from
/// OnEnable to OnDisable.
/// </summary>
public enum SubscriptionModel
{
	AWAKE_DESTROY,
	ENABLE_DISABLE,
}
