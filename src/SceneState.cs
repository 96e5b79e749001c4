/// <summary>
/// A scene's mode: in the background behind an overlay, or active in front.
/// </summary>
public enum SceneState
{
	BackgroundMode,
	ActiveMode,
}
