/*
 * Wraps one registered object with the camera found over it at registration, and switches its
 * input between a proxy collider and its normal state. Orthographic objects get their own proxy
 * collider added or removed. Perspective objects go through one shared setter, and restoring one
 * clears it by passing null.
 */
using UnityEngine;

public class RegisteredInteractiveUIObject
{
    /// <summary>
    /// Captured once in the constructor; if the object moves under another camera, it must be
    /// re-registered for IsOrthoGraphic to follow.
    /// </summary>
    private Camera InitialStateCamera;
    private InteractiveUIObject InteractiveUIObject;
    
    public RegisteredInteractiveUIObject(InteractiveUIObject obj)
    {
        InteractiveUIObject = obj;
        InitialStateCamera = obj.gameObject.GetRelevantCameraByHierarchy();
    }
    
    public void SetInitialState()
    {
        if (IsOrthoGraphic())
        {
            OverlieSingleton.Instance.RemoveOrthoGraphicProxyCollider(InteractiveUIObject.gameObject);   
        }
        else
        {
            OverlieSingleton.Instance.SetPerspectiveProxyCollider(null);   
        }
    }
    
    public void SetOverlie(params ProxyColliderActions[] actions)
    {
        if (IsOrthoGraphic())
        {
            OverlieSingleton.Instance.AddOrthoGraphicProxyCollider(InteractiveUIObject.gameObject, actions);   
        }
        else
        {
            OverlieSingleton.Instance.SetPerspectiveProxyCollider(InteractiveUIObject.gameObject, actions);   
        }                    
    }
    
    public InteractiveUIObject GetInteractiveUIObject()
    {
        return InteractiveUIObject;
    }
    
    public bool IsOrthoGraphic()
    {
        return InitialStateCamera.isOrthoGraphic;        
    }
}
