/// <summary>
/// Empty context the start screen controller creates for its lifecycle coroutines.
/// </summary>
public class StartScreenSceneContext
{
	public StartScreenSceneContext()
	{
	
	}
}
