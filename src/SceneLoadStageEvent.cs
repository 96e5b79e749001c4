/// <summary>
/// Reports the numbered stage, 1 to 12, that a SceneLoader load has reached.
/// </summary>
public class SceneLoadStageEvent : GlobalGameEvent
{
    private int Stage;

    public SceneLoadStageEvent (int stage)
	{
		this.Stage = stage;
	}

	public int GetStage ()
	{
		return Stage;
	}
}
