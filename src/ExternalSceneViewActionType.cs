/// <summary>
/// View actions for an external scene: show or hide.
/// </summary>
public enum ExternalSceneViewActionType
{
	SHOW,
	HIDE,
}
