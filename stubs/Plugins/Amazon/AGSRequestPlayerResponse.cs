// Stand-in of the Amazon GameCircle SDK: answer to the local player request.
public class AGSRequestPlayerResponse : AGSRequestResponse
{
	public AGSPlayer player;
}
