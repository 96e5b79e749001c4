// Stand-in of the Amazon GameCircle SDK: answer to a scores request.
using System.Collections.Generic;

public class AGSRequestScoresResponse : AGSRequestResponse
{
	public List<AGSScore> scores;
}
