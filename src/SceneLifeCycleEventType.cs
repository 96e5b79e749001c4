/// <summary>
/// Stages of a scene load that SceneLoader announces: ready, before show and after show.
/// </summary>
public enum SceneLifeCycleEventType
{
	ON_SCENE_READY,
	ON_BEFORE_SCENE_SHOW,
	ON_AFTER_SCENE_SHOW,
}
