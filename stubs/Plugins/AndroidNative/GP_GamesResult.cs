// Stand-in for the Android Native plugin (Google Play games): the outcome of a games call.
public class GP_GamesResult
{
	private readonly bool success;

	public GP_GamesResult(bool success)
	{
		this.success = success;
	}

	public bool isSuccess
	{
		get { return success; }
	}
}
