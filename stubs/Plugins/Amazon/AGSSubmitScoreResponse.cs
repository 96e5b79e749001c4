// Stand-in of the Amazon GameCircle SDK: answer to a score submission.
public class AGSSubmitScoreResponse : AGSRequestResponse
{
}
