/*
 * Hooks that SceneLoader runs before the old scene is destroyed and after the new scene is shown.
 */
using System;
using System.Collections;

using UnityEngine;

public abstract class SceneLoaderStrategy : MonoBehaviour
{
	private bool disposed;

	public abstract IEnumerator OnBeforeSceneLoad (String sceneName);

	public abstract IEnumerator OnAfterSceneLoad ();
}
