/*
 * Keeps a registry of interactive UI objects keyed by the string form of their id, and drives the
 * tutorial overlay through that registry. Objects add themselves on Awake and leave when
 * destroyed. A caller locks the interface with BlockUI and exempts chosen ids, which get proxy
 * colliders through their registered entry. UnblockUI later restores every exempted id before
 * unlocking. OverlieObjects tracks which ids hold proxies so they can all be restored at once, and
 * hand-cursor clicks and drags run as coroutines on SyncCode using the same ids.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;

public class InteractiveUIManager : Singleton<InteractiveUIManager>
{
    /// <summary>
    /// Every lookup uses id.ToString(), so an enum value or number finds the entry registered under
    /// the matching string.
    /// </summary>
    Dictionary<string, RegisteredInteractiveUIObject> InteractiveUIObjects
        = new Dictionary<string, RegisteredInteractiveUIObject>();

    /// <summary>
    /// Ids that currently have a proxy collider; being a set, overlaying the same id twice records
    /// it once.
    /// </summary>
    HashSet<string> OverlieObjects
        = new HashSet<string>();
    
    public InteractiveUIManager()
    {
    }
    
    protected override void Init(GameObject root)
    {
    }
    
    /// <summary>
    /// Replaces any entry already under this id, so calling it again rebuilds the entry and
    /// recaptures the object's camera; objects whose id is null are never registered.
    /// </summary>
    public void Register(InteractiveUIObject obj)
    {
        if (obj.GetID() == null)
        {
            return;
        }
        Unregister(obj);
        InteractiveUIObjects.Add(obj.GetID(), new RegisteredInteractiveUIObject(obj));   
    }
    
    public void Unregister(InteractiveUIObject obj)
    {
        if (obj.GetID() != null && InteractiveUIObjects.ContainsKey(obj.GetID()))
        {        
            InteractiveUIObjects.Remove(obj.GetID());
        }   
    }
    
    /// <summary>
    /// Re-registering rebuilds the entry with the camera the object now sits under; unknown ids are
    /// ignored.
    /// </summary>
    public void ReregisterObjectById(object id)
    {
        if (IsExist(id))
        {
            InteractiveUIObjects[id.ToString()].GetInteractiveUIObject().Reregister();   
        }        
    }
    
    /// <summary>
    /// Sets the pivot that GetPivot returns before re-registering; nothing happens for an unknown
    /// id.
    /// </summary>
    public void ReregisterObjectById(object id, Vector2 pivot)
    {
        if (IsExist(id))
        {
            InteractiveUIObjects[id.ToString()].GetInteractiveUIObject().Pivot = pivot;
            InteractiveUIObjects[id.ToString()].GetInteractiveUIObject().Reregister();   
        }        
    }
    
    /// <summary>
    /// True only when every id is registered; with no ids at all it returns true.
    /// </summary>
    public bool IsExist(params object[] ids)
    {
        foreach (var id in ids)
        {
            if (!InteractiveUIObjects.ContainsKey(id.ToString()))
            {
                return false;
            }    
        }
        return true;            
    }
    
    public GameObject GetGameObjectById(object id)
    {
        if (IsExist(id))
        {
            return InteractiveUIObjects[id.ToString()].GetInteractiveUIObject().gameObject;
        }
        return null;
    }
    
    /// <summary>
    /// Restores each overlaid object to its normal collider state, then forgets them all.
    /// </summary>
    public void SetInitialState()
    {
        foreach (var id in OverlieObjects)
        {
            // An object destroyed while overlaid has left the registry already.
            if (InteractiveUIObjects.ContainsKey(id))
            {
                InteractiveUIObjects[id].SetInitialState();
            }
        }
        OverlieObjects.Clear();
    }
    
    /// <summary>
    /// Unknown ids are only logged and skipped, and unlike BlockUI this does not lock the other
    /// colliders.
    /// </summary>
    public void SetArrayOverlie(List<string> ids, params ProxyColliderActions[] proxyActions)
    {
        Singleton<DebugController>.Instance.LogError(">>>>>>>>>>>>>>> InteractiveUIManager.SetOverlie()");
        foreach (var id in ids)
        {
            if (InteractiveUIObjects.ContainsKey(id))
            {
                Singleton<DebugController>.Instance.LogError(">>>>>>>>>>>>>>> InteractiveUIManager.SetOverlie() if !!!!!!!!!!!!!!!!!!!!! id = " + id);
                InteractiveUIObjects[id].SetOverlie(proxyActions);   
                OverlieObjects.Add(id);
            }
            else
            {
                Singleton<DebugController>.Instance.LogError(">>>>>>>>>>>>>>> InteractiveUIManager.SetOverlie() else !!!!!!!!!!!!!!!!!!!!! id = " + id);
            }
        }        
    }
    
    public void BlockUI()
    {
        OverlieSingleton.Instance.LockAllColliders();
    }
    
    /// <summary>
    /// Locks every collider first, then gives the exempted ids proxy colliders limited to the given
    /// actions, so only they keep taking input; unregistered ids stay locked.
    /// </summary>
    public void BlockUI(object[] exceptIds, params ProxyColliderActions[] proxyActions)
    {
        OverlieSingleton.Instance.LockAllColliders();
        foreach (object id in exceptIds)
        {
            if (InteractiveUIObjects.ContainsKey(id.ToString()))
            {
                InteractiveUIObjects[id.ToString()].SetOverlie(proxyActions);   
                OverlieObjects.Add(id.ToString());
            }            
        }
    }
    
    /// <summary>
    /// Proxies are removed before the colliders are unlocked.
    /// </summary>
    public void UnblockUI()
    {
        SetInitialState();
        OverlieSingleton.Instance.UnlockAllColliders();
    }
    
    public void SetOverlie(object id, params ProxyColliderActions[] proxyActions)
    {
        if (InteractiveUIObjects.ContainsKey(id.ToString()))
        {
            InteractiveUIObjects[id.ToString()].SetOverlie(proxyActions);   
            OverlieObjects.Add(id.ToString());
        }
    }
    
    /// <summary>
    /// Restores one id and drops it from the overlaid set; unknown ids are ignored.
    /// </summary>
    public void UnsetOverlie(object id)
    {
        if (InteractiveUIObjects.ContainsKey(id.ToString()))
        {
            InteractiveUIObjects[id.ToString()].SetInitialState();
            OverlieObjects.Remove(id.ToString());
        }
    }

    public Coroutine ClickByHandCursor(object id, HandCursorDirectionType direction)
    {
        return Singleton<SyncCode>.Instance.StartCoroutine(clickByHandCursorCoroutine(id, direction));
    }

    public Coroutine DragAndDropByHandCursor(object sourceId, object targetId, HandCursorDirectionType direction)
    {
        return Singleton<SyncCode>.Instance.StartCoroutine(dragAndDropByHandCursorCoroutine(sourceId, targetId, direction));
    }

    public Coroutine HideHandCursor()
    {
        return Singleton<SyncCode>.Instance.StartCoroutine(HideHandCursorCoroutine());
    }

    /// <summary>
    /// The cursor type follows the camera the object is under at call time, not the camera captured
    /// at registration; an unknown id ends the coroutine at once with no animation.
    /// </summary>
    private IEnumerator clickByHandCursorCoroutine(object id, HandCursorDirectionType direction)
    {
        if (InteractiveUIObjects.ContainsKey(id.ToString()))
        {
            var interactiveObject = InteractiveUIObjects[id.ToString()].GetInteractiveUIObject();
            var handCursor = interactiveObject.gameObject.GetRelevantCameraByHierarchy().isOrthoGraphic
                ? OverlieSingleton.Instance.GetOrthoGraphicHandCursor()
                : OverlieSingleton.Instance.GetPerspectiveHandCursor();
            
            Singleton<DebugController>.Instance.LogError("@@@@@@@@@@@@@@@@@@@@@@@@@@ clickByHandCursorCoroutine, InteractiveUIObjects.ContainsKey = " + id + ", interactiveObject = " + interactiveObject.name);
            
            handCursor.Bind(interactiveObject, direction);
            yield return new HandCursorClickAnimation().Animate(handCursor);
        }
    }

    private IEnumerator dragAndDropByHandCursorCoroutine(object sourceId, object targetId, HandCursorDirectionType direction)
    {
        // Both ids must be registered or nothing animates; the cursor is chosen from the source's
        // camera and bound to the source before animating toward the target.
        if (InteractiveUIObjects.ContainsKey(sourceId.ToString()) && InteractiveUIObjects.ContainsKey(targetId.ToString()))
        {
            InteractiveUIObject sourceObject = InteractiveUIObjects[sourceId.ToString()].GetInteractiveUIObject();
            InteractiveUIObject targetObject = InteractiveUIObjects[targetId.ToString()].GetInteractiveUIObject();
            var handCursor = sourceObject.gameObject.GetRelevantCameraByHierarchy().isOrthoGraphic
                ? OverlieSingleton.Instance.GetOrthoGraphicHandCursor()
                : OverlieSingleton.Instance.GetPerspectiveHandCursor();
            
            handCursor.Bind(sourceObject, direction);
            yield return new HandCursorDragAndDropAnimation(sourceObject, targetObject).Animate(handCursor);
        }
    }

    /// <summary>
    /// Picks the orthographic cursor if it is active in the hierarchy, else the perspective one;
    /// click and drag animations are stopped and awaited before the fade, and the cursor is
    /// deactivated only after the fade finishes.
    /// </summary>
    public IEnumerator HideHandCursorCoroutine()
    {
        var handCursor = OverlieSingleton.Instance.GetOrthoGraphicHandCursor().gameObject.activeInHierarchy
            ? OverlieSingleton.Instance.GetOrthoGraphicHandCursor()
            : OverlieSingleton.Instance.GetPerspectiveHandCursor();

        handCursor.GetComponent<HandCursorClickAnimationWidget>().StopAnimation();
        yield return Singleton<SyncCode>.Instance.ExecuteOperations(handCursor.GetComponent<HandCursorClickAnimationWidget>());
        
        handCursor.GetComponent<HandCursorDragAndDropAnimationWidget>().StopAnimation();
        yield return Singleton<SyncCode>.Instance.ExecuteOperations(handCursor.GetComponent<HandCursorDragAndDropAnimationWidget>());
        
        yield return Singleton<SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.Fade(handCursor.gameObject, 0.0f, 0.2f, EaseType.Linear));
        handCursor.gameObject.SetActive(false);
    }
}
