/*
 * An additively loaded scene that ExternalScenesManager keeps beside the main scene: its name,
 * subscenes and root object, the ready step, and showing and hiding it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IExternalSceneController
{
	string GetSceneName();

	List<Subscene> GetSubscenes();

	List<string> GetExternalSubscenes();

	IEnumerator OnSceneReady();

	IEnumerator Show(object context);

	IEnumerator Hide(object context);

	bool IsActive();

	GameObject GetSceneObject();
}
