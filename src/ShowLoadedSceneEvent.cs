/// <summary>
/// Carries no data; while a load is in progress, raising it lets SceneLoader finish a load that was
/// deferred by showByEvent.
/// </summary>
public class ShowLoadedSceneEvent : GlobalGameEvent
{
	public ShowLoadedSceneEvent ()
	{
	}
}
