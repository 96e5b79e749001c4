/// <summary>
/// Holds the names of two scenes as string constants.
/// </summary>
public class Scenes {
	public const string MAIN = "MainScene";
	public const string START_SCREEN = "StartScreen";
}
