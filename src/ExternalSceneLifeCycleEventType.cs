/// <summary>
/// Stages before and after opening and closing an external scene.
/// </summary>
public enum ExternalSceneLifeCycleEventType
{
	BEFORE_OPEN,
	AFTER_OPEN,
	BEFORE_CLOSE,
	AFTER_CLOSE,
}
