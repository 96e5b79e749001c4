/*
 * Proxy collider that mirrors a source collider's size, center, camera-relative position, rotation
 * and total scale. It forwards press, click and drag messages to the source only for the allowed
 * actions. Drag deltas can be held to one axis, either always or only for the first drag after a
 * press.
 */
using System.Collections.Generic;
using UnityEngine;

public class OverlieProxyCollider : MonoBehaviour
{
    public BoxCollider ProxyCollider;
    private BoxCollider sourceCollider;
    private HashSet<ProxyColliderActions> proxyActions;
    private bool firstDragAction;
    
    public void SetSource(BoxCollider sourceCollider, params ProxyColliderActions[] actions)
    {
        this.sourceCollider = sourceCollider;
        ProxyCollider.size = sourceCollider.size;
        ProxyCollider.center = sourceCollider.center;
		gameObject.SetCameraRelativePositionVector(sourceCollider.gameObject.GetCameraRelativePositionVector());
        gameObject.transform.rotation = sourceCollider.transform.rotation;
        gameObject.transform.localScale = sourceCollider.gameObject.GetTotalScale();
        // Null or empty actions fall back to CLICK, DRAG and PRESS; SetSource must run before any
        // input message arrives, since proxyActions is null until then.
        proxyActions = actions != null && actions.Length > 0 ? new HashSet<ProxyColliderActions>(actions) : getDefaultProxyActions();
    }
    
    protected void OnPress(bool isDown)
    {
        if (proxyActions.Contains(ProxyColliderActions.PRESS))
        {
            // RequireReceiver makes Unity log an error if the source has no receiver for the
            // message.
            sourceCollider.gameObject.SendMessage("OnPress", isDown, SendMessageOptions.RequireReceiver);    
        }
        // Set on every press, whatever the allowed actions, so the START_DRAG filters apply afresh
        // after each press.
        firstDragAction = isDown;
    }

    protected void OnClick()
    {
        if (proxyActions.Contains(ProxyColliderActions.CLICK))
        {
            sourceCollider.gameObject.SendMessage("OnClick", null, SendMessageOptions.RequireReceiver);
        }
    }

    protected void OnDrag(Vector2 delta)
    {
        if (proxyActions.Contains(ProxyColliderActions.DRAG))
        {
            if (proxyActions.Contains(ProxyColliderActions.ONLY_HORIZONTAL))
            {
                delta.y = 0.0f;
            }
            if (proxyActions.Contains(ProxyColliderActions.ONLY_VERTICAL))
            {
                delta.x = 0.0f;
            }
            // With ONLY_HORIZONTAL_START_DRAG, a press and then a drag of (3, 5) sends (3, 0) and
            // clears the flag, so the next (3, 5) passes unchanged. If both START_DRAG flags are
            // set, the horizontal one clears the flag first and the vertical one never applies.
            if (proxyActions.Contains(ProxyColliderActions.ONLY_HORIZONTAL_START_DRAG) && firstDragAction)
            {
                delta.y = 0.0f;
                firstDragAction = false;
            }
            if (proxyActions.Contains(ProxyColliderActions.ONLY_VERTICAL_START_DRAG) && firstDragAction)
            {
                delta.x = 0.0f;
                firstDragAction = false;
            }
            sourceCollider.gameObject.SendMessage("OnDrag", delta, SendMessageOptions.RequireReceiver);
        }
    }

    private HashSet<ProxyColliderActions> getDefaultProxyActions()
    {
        return new HashSet<ProxyColliderActions>()
        {
            ProxyColliderActions.CLICK,
            ProxyColliderActions.DRAG,
            ProxyColliderActions.PRESS
        };        
    }

    private string generateHexGameObjectName(GameObject obj)
    {
        return "null";
    }
}
