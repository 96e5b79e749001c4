/// <summary>
/// Cloud initialization state; it tells clean success apart from initialization that ended with an
/// error.
/// </summary>
public enum CloudStatus
{
	Uninitialized,
	Initialized,
	InitializedWithError,
}
