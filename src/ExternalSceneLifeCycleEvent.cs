/// <summary>
/// Global event raised around an external scene's show and hide, carrying the open/close phase and
/// the scene's name.
/// </summary>
public class ExternalSceneLifeCycleEvent : GlobalGameEvent
{
	private string scene;
	private ExternalSceneLifeCycleEventType eventType;
	
	public ExternalSceneLifeCycleEvent (ExternalSceneLifeCycleEventType eventType, string scene)
	{
		this.eventType = eventType;
		this.scene = scene;
	}
	
	public ExternalSceneLifeCycleEventType GetEventType ()
	{
		return this.eventType;
	}
	
	public string GetScene ()
	{
		return scene;
	}
}
