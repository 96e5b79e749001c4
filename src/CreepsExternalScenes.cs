/// <summary>
/// Holds scene names for the external start and game-over screens as constants.
/// </summary>
public class CreepsExternalScenes 
{
    public const string ExternalStartScreen = "ExternalStartScreen";
    public const string ExternalGameOver = "ExternalGameOver";
}
