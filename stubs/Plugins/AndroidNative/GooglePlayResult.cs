// Stand-in for the Android Native plugin (Google Play games): the outcome of a load call.
public class GooglePlayResult
{
	private readonly bool success;

	public GooglePlayResult(bool success)
	{
		this.success = success;
	}

	public bool isSuccess
	{
		get { return success; }
	}
}
