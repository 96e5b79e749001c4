/*
 * Base component for objects the tutorial addresses by id: it registers with InteractiveUIManager
 * on Awake, unregisters on destroy, and raises a CLICK event on click.
 */
using UnityEngine;

public abstract class InteractiveUIObject
    : MonoBehaviour
{
    public Vector2 Pivot;
    
    public abstract string GetID();
    
    public Vector3 GetPivot()
    {
        return new Vector3(Pivot.x, Pivot.y, 0.0f);
    }
    
	public void Reregister()
    {
        Singleton<InteractiveUIManager>.Instance.Register(this);
    }

    /// <summary>
    /// Overrides must call base or the object never registers, and GetID must already be non-null
    /// here.
    /// </summary>
    protected virtual void Awake()
    {
        Singleton<InteractiveUIManager>.Instance.Register(this);
	}

	protected void OnDestroy()
    {
        if (null != Singleton<InteractiveUIManager>.Instance)
        {
            Singleton<InteractiveUIManager>.Instance.Unregister(this);
        }
	}

    protected void OnClick()
    {
        GlobalEventManager.Instance.Raise(new InteractiveUIActionEvent(GetID(), InteractiveUIActionEventType.CLICK));
    }
}
