using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dravonex;

/// <summary>
/// Base. Loader. Scenes. 
/// </summary>
public class AbstractSceneManager : MonoBehaviour 
{
    /// <summary>
    /// The context history manager. 
    /// </summary>
    private static Dictionary <string, object> ContextHistory = new Dictionary<string, object>();

    /// <summary>
    /// The scene loader manager.
    /// </summary>
    private SceneLoader SceneLoader;

    /// <summary>
    /// The transition history.
    /// </summary>
    private ScenesTransitionStack TransitionStack = new ScenesTransitionStack();

    #region MonoBehaviour methods

    private void Awake()
    {
        // Content Script gameobject
        this.SceneLoader = gameObject.AddComponent<SceneLoader>();
    }

    #endregion
    
    #region context menu

    /// <summary>
    /// Returns the current scene depth
    /// </summary>
    public int GetSceneDepth()
    {
        return this.TransitionStack.GetDepth();
    }

    /// <summary>
    /// Returns the name of current loaded scene
    /// </summary>
    public string GetCurrentSceneName()
    {
        return this.SceneLoader.GetCurrentSceneName();
    }

    /// <summary>
    /// Returns the name of the previous scene in the transition history
    /// </summary>
    public string GetPreviousSceneName()
    {
        return this.TransitionStack.Pick();
    }

    /// <summary>
    /// Unloads all
    /// </summary>
    /// <returns>The all.</returns>
    public Coroutine UnLoadAll()
    {
        return StartCoroutine (this.SceneLoader.UnLoadAll ());
    }

    /// <summary>
    /// Returns the current scene context
    /// </summary>
    public object GetCurrentSceneContext()
    {
        ISceneController scene = GetCurrentSceneController();
        if (scene != null)
        {
            return scene.GetSceneContext();
        }
        return null;
    }

    /// <summary>
    /// Loads general scene before loading specific scene
    /// </summary>
    public Coroutine BeforeLoadScene(string sceneName)
    {
        if (sceneName == null)
        {
            sceneName = this.TransitionStack.Pick();
        }

        return this.SceneLoader.BeforeLoadScene(sceneName);
    }

    /// <summary>
    /// The previous scene.
    /// </summary>
    /// <returns>The previous scene.</returns>
    public Coroutine LoadPreviousScene(object context, SceneLoaderStrategy sceneLoaderStrategy, bool showByEvent)
    {
        string name = this.TransitionStack.Pull();

        if (name == null)
        {
            Singleton<DebugController>.Instance.LogError("SceneManager fatal error: previous scene is null!");
        }

        if (context == null)
        {
            context = GetSceneLastContext(name);
        }

        return StartCoroutine (LoadSceneCoroutine (name, context, sceneLoaderStrategy, showByEvent));
    }

    /// <summary>
    /// The LoadScene.
    /// </summary>
    /// <returns>The scene.</returns>
    /// <param name="sceneName">Scene name.</param>
    public Coroutine LoadScene(string sceneName, object context, SceneLoaderStrategy sceneLoaderStrategy, bool showByEvent)
    {
        return StartCoroutine (LoadSceneCoroutine (sceneName, context, sceneLoaderStrategy, showByEvent));
    }

    /// <summary>
    /// Clear instance.
    /// </summary>
    public void Clear()
    {
        ContextHistory.Clear();
        
        this.TransitionStack.Clear();
    }

    /// <summary>
    /// Changes current scene state
    /// </summary>
    /// <param name="newState">New state.</param>
    public Coroutine SetCurrentSceneState(SceneState newState)
    {
        return Singleton<SyncCode>.Instance.StartCoroutine(this.SceneLoader.SetCurrentSceneState(newState));
    }

    #endregion

    #region private methods

    /// <summary>
    /// Returns the scene context
    /// </summary>
    /// <param name="sceneName">Scene name.</param>
    public object GetSceneLastContext(string sceneName)
    {
        if (sceneName == null)
        {
            return null;
        }
        if (ContextHistory.ContainsKey(sceneName))
        {
            return ContextHistory[sceneName];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The LoadSceneCoroutine.
    /// </summary>
    /// <returns>The scene coroutine.</returns>
    /// <param name="sceneName">Scene name.</param>
    private IEnumerator LoadSceneCoroutine(string sceneName, object context, SceneLoaderStrategy sceneLoaderStrategy, bool showByEvent)
    {
        if (sceneName == null || this.SceneLoader.IsLoading ())
        {
            yield break;
        }

        this.SaveSceneLastContext();
        this.TransitionStack.Push (sceneName);

        yield return this.SceneLoader.LoadScene (sceneName, context, sceneLoaderStrategy, showByEvent);
    }

    /// <summary>
    /// Saves the scene context in the dictionary
    /// </summary>
    private void SaveSceneLastContext()
    {
        ISceneController scene = GetCurrentSceneController();
        if (scene != null)
        {
            if (ContextHistory.ContainsKey(scene.GetSceneName()))
            {
                ContextHistory[scene.GetSceneName()] = scene.GetSceneContext();
            }
            else
            {
                ContextHistory.Add(scene.GetSceneName(), scene.GetSceneContext());
            }
        }
    }

    /// <summary>
    /// Returns the current scene controller
    /// </summary>
    /// <returns>The current scene controller.</returns>
    private static ISceneController GetCurrentSceneController()
    {
        GameObject sceneRoot = GameObject.FindGameObjectWithTag("SceneRoot");
        
        if (null == sceneRoot)
        {
            Singleton<DebugController>.Instance.LogError("SceneLoader fatal error: can't load cur scene");
            return null;
        }

        return (ISceneController)sceneRoot.GetComponent(typeof(ISceneController));
    }
    #endregion
}
