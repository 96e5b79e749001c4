// Stand-in for the Android Native plugin (Google Play games): the result code of a connection attempt.
public class GooglePlayConnectionResult
{
	private readonly string resultCode;

	public GooglePlayConnectionResult(string code)
	{
		resultCode = code;
	}

	public string code
	{
		get { return resultCode; }
	}
}
