/*
 * The root controller of a loaded scene, as SceneLoader and AbstractSceneManager reach it through
 * the "SceneRoot" object: its name and context, what it depends on, its state and the steps of its
 * load and show sequence.
 */
using System.Collections;
using System.Collections.Generic;

public interface ISceneController
{
	string GetSceneName();

	object GetSceneContext();

	IEnumerator ChangeState(SceneState newState);

	List<string> GetDependentScenes();

	List<Subscene> GetDependentLocalSubscenes();

	List<string> GetDependentExternalSubscenes();

	IEnumerator OnSceneReady(object context);

	IEnumerator OnBeforeSceneShow(object context);

	IEnumerator OnAfterSceneShow(object context);

	IEnumerator OnBeforeSceneUnload(string newScenName);
}
