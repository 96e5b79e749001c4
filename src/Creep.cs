/*
 * Moves a pooled creep in a straight line at constant speed for a set duration inside FixedUpdate,
 * advancing its tail each step, and calls a release callback once the duration runs out.
 * StartMotion sets the velocity to moveVector / duration and unpauses. StopMotion halts the creep
 * and resets the tail. Start assigns UV corners to four vertices of the view mesh and tints every
 * vertex of the optional bottom mesh.
 */
using System;
using UnityEngine;

public class Creep : MonoBehaviour
{
    public Tail Tail;

	public bool IsMoving;
	public bool IsPaused;

	public MeshFilter View;

    public MeshFilter BottomCreep;
    public Color BottomCreepColor;
	
	private Vector3 motionSpeed;
	private Action<Creep> release;
	private float motionDuration;

    public int XNum;

    private float particleTime;

    void Awake()
    {
        Tail.Init();
        Tail.ToStart();
    }
    void Start()
    {
        Mesh mesh = View.mesh;

        Vector2[] uv = new Vector2[mesh.vertexCount];
        // Only vertices 6, 7, 10 and 11 get UV corners, and all others stay at (0,0), so the view
        // mesh needs at least 12 vertices.
        uv[6] = new Vector2(0, 1);
        uv[7] = new Vector2(1, 1);
        uv[10] = new Vector2(0, 0);
        uv[11] = new Vector2(1, 0);

        mesh.uv = uv;

        if (BottomCreep == null)
        {
            return;
        }
        var bottomColors = new Color[BottomCreep.mesh.vertexCount];
        for (int i = 0; i < bottomColors.Length; i++)
        {
            bottomColors[i] = BottomCreepColor;
        }
        BottomCreep.mesh.colors = bottomColors;
    }

	void FixedUpdate()
	{
		if (IsPaused)
		{
			return;
		}
		if (!IsMoving)
		{
			return;
		}

	    Tail.UpdateTail();

		transform.localPosition += motionSpeed*Time.deltaTime;
		motionDuration -= Time.deltaTime;
		if (motionDuration <= 0 && release != null)
		{
			release(this);
		}
	}

    public void StartMotion(Action<Creep> releaseAction, Vector3 moveVector, float duration)
    {
        IsMoving = true;
        PauseMove(false);
        // For example, moveVector (0,-1000,0) over 2 seconds gives (0,-500,0) per second.
        motionSpeed = moveVector/duration;
        motionDuration = duration;
        release = releaseAction;
    }

	public void StopMotion()
	{
		IsMoving = false;
        Tail.ToStart();
	}

	public void PauseMove(bool state)
	{
		IsPaused = state;
	}
}
