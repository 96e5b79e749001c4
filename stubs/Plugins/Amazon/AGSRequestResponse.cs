// Stand-in of the Amazon GameCircle SDK: base of the request responses.
public class AGSRequestResponse
{
	public string error;

	public bool IsError()
	{
		return !string.IsNullOrEmpty(error);
	}
}
