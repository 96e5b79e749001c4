/// <summary>
/// Which answer closed a dialog, including the rate, remind and decline choices.
/// </summary>
public enum AndroidDialogResult
{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5,
}
