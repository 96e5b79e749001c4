// Stand-in of the Amazon GameCircle SDK: a social user.
public class AGSSocialUser
{
	public AGSPlayer player;
}
