// Stand-in for the iOS Native plugin (Game Center): the outcome of loading the local player's score.
public class ISN_PlayerScoreLoadedResult : ISN_Result
{
	private readonly GCScore score;

	public ISN_PlayerScoreLoadedResult(GCScore score) : base(score != null)
	{
		this.score = score;
	}

	public GCScore loadedScore
	{
		get { return score; }
	}
}
