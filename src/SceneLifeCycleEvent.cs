/// <summary>
/// Global event carrying only the scene lifecycle point that has been reached.
/// </summary>
public class SceneLifeCycleEvent : GlobalGameEvent
{
	private SceneLifeCycleEventType type;

	public SceneLifeCycleEvent (SceneLifeCycleEventType type)
	{
		this.type = type;
	}

	public SceneLifeCycleEventType GetEventType ()
	{
		return type;
	}
}
