/// <summary>
/// Moments after a subscene panel has been shown or has faded out.
/// </summary>
public enum SubsceneLifeCycleEventType
{
	ON_AFTER_SUBSCENE_SHOW,
	ON_AFTER_SUBSCENE_FADE,
}
