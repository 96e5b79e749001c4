/*
 * Base for MonoBehaviour singletons that are initialised by an Init message sent once the instance
 * exists, carrying the GameObject that holds it.
 */
using UnityEngine;

public abstract class SingletonImpl : MonoBehaviour
{	
	// Make sure to call this when creating singleton in OnLoad.
	// It will be send to prevent late initializations. Usually
	// it looks like: singleton.SendMessage("Init", singleton, SendMessageOptions.DontRequireReceiver);
	// If You change the method name or signature - reflect it in _Source/Singleton.cs.
	protected abstract void Init(GameObject root);
}
