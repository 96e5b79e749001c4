// Stand-in of the Amazon GameCircle SDK: the local user; the signed-in player and the (empty) friend list.
using System.Collections.Generic;

public class AGSSocialLocalUser : AGSSocialUser
{
	public static AGSPlayer currentPlayer;
	public static List<AGSSocialUser> friendList = new List<AGSSocialUser>();
}
