/// <summary>
/// One step for ApplyViewActionsSequence, naming the scene, whether to show or hide it, and an
/// optional context passed on to its controller.
/// </summary>
public class ExternalSceneViewAction
{
	public string SceneName;
	public ExternalSceneViewActionType ActionType;
	public object Context;

	public ExternalSceneViewAction ()
	{
	}

	public ExternalSceneViewAction (string sceneName, ExternalSceneViewActionType actionType)
	{
		this.SceneName = sceneName;
		this.ActionType = actionType;
		this.Context = null;
	}

	public ExternalSceneViewAction (string sceneName, ExternalSceneViewActionType actionType, object context)
	{
		this.SceneName = sceneName;
		this.ActionType = actionType;
		this.Context = context;
	}
}
