/*
 * Frame-driven panel movement. Each PopupMoveAction holds the displacement still to apply to a
 * group of panels, plus a per-axis speed. Each Update, PopupMover advances every queued action
 * once until its remaining displacement is zero, then invokes its callback and drops it. Several
 * actions advance side by side.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupMoveAction
{
    private List<UIPanel> Panels;
    /// <summary>
    /// Remaining signed displacement, shrinking toward zero as the action advances.
    /// </summary>
    private Vector2 DeltaPosition;
    private Vector2 Speed;
    private Callback Callback;
    /// <summary>
    /// Signs are captured once at construction, so each step keeps the original direction while
    /// DeltaPosition shrinks.
    /// </summary>
    private int SignX;
    private int SignY;

    /// <summary>
    /// Speed of 2 units per second per axis when no speed is given.
    /// </summary>
    private Vector2 DEFAULT_SPEED = new Vector2(2f, 2f);

    public PopupMoveAction(List<UIPanel> panels, Vector2 deltaPosition, Vector2 speed, Callback callback) : this(panels, deltaPosition, speed)
    {
        this.Callback = callback;
    }
    
    public PopupMoveAction(List<UIPanel> panels, Vector2 deltaPosition, Vector2 speed) : this(panels, deltaPosition)
    {
        this.Speed = speed;
    }

    public PopupMoveAction(List<UIPanel> panels, Vector2 deltaPosition, Callback callback) : this(panels, deltaPosition)
    {
        this.Speed = DEFAULT_SPEED;
        this.Callback = callback;
    }

    public PopupMoveAction(List<UIPanel> panels, Vector2 deltaPosition)
    {
        this.Panels = panels;
        this.DeltaPosition = deltaPosition;
        this.SignX = Math.Sign(deltaPosition.x);
        this.SignY = Math.Sign(deltaPosition.y);
        this.Speed = DEFAULT_SPEED;
        this.Callback = null;
    }
    
    public bool UpdatePosition(float deltaTime)
    {
        if (IsComplete())
        {
            return true;
        }
        float dx = deltaTime * Speed.x;
        float dy = deltaTime * Speed.y;
        // Example: remaining (10, -3), speed (40, 40) and deltaTime 0.1 give a step of 4 per axis.
        // x moves +4 and 6 remains; y would overshoot, so it moves the full -3 and becomes 0.
        float restDeltaX = Mathf.Abs(this.DeltaPosition.x) - dx;
        float restDeltaY = Mathf.Abs(this.DeltaPosition.y) - dy;
        this._UpdatePanelsPosition(
            restDeltaX < 0 ? this.DeltaPosition.x : dx * this.SignX,
            restDeltaY < 0 ? this.DeltaPosition.y : dy * this.SignY
        );
        // Overshooting axes are set to exactly 0, which lets IsComplete compare floats with ==.
        this.DeltaPosition = new Vector2(restDeltaX < 0 ? 0 : restDeltaX * this.SignX, restDeltaY < 0 ? 0: restDeltaY * this.SignY);
        
        return IsComplete();
    }

    public bool IsComplete()
    {
        return this.DeltaPosition.x == 0 && 0 == this.DeltaPosition.y;
    }

    public Callback GetCallback()
    {
        return this.Callback;
    }

    private void _UpdatePanelsPosition(float deltaX, float deltaY)
    {
        foreach (UIPanel panel in this.Panels)
        {
            panel.gameObject.transform.localPosition = new Vector3(
                panel.gameObject.transform.localPosition.x + deltaX, 
                panel.gameObject.transform.localPosition.y + deltaY, 
                panel.gameObject.transform.localPosition.z
            );
        }
    }
}

/// <summary>
/// Компонент передвигающий попапы не тяжелым способом.
/// </summary>
public class PopupMover : MonoBehaviour {    
    private List<PopupMoveAction> MoveActions = new List<PopupMoveAction>();
        
	void Update ()
    {
        for (int i = 0; i < this.MoveActions.Count; ++i)
        {
            if (this.MoveActions[i].UpdatePosition(DravonexTime.DeltaTime))
            {
                if (this.MoveActions[i].GetCallback() != null)
                    this.MoveActions[i].GetCallback().Invoke();
                // i is decremented after removal so the action that shifts into this slot is not
                // skipped.
                this.MoveActions.RemoveAt(i--);
            }
        }
	}

    public bool IsMoveProgress()
    {
        return this.MoveActions.Count > 0;
    }

    public void AddMoveAction(PopupMoveAction action)
    {
        this.MoveActions.Add(action);
    }
}
