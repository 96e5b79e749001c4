// Stand-in for the iOS Native plugin: the outcome of an SDK call.
public class ISN_Result
{
	private readonly bool success;

	public ISN_Result(bool success)
	{
		this.success = success;
	}

	public bool IsSucceeded
	{
		get { return success; }
	}

	public bool IsFailed
	{
		get { return !success; }
	}
}
