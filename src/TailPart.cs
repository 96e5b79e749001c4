/*
 * Animates one tail segment along a straight line. Once its negative start delay has run out, its
 * local position moves by speed times elapsed time and wraps every duration, while its vertex
 * alpha fades from about 0.83 down to a floor of 0.1. ToStart resets the time and position and
 * makes every vertex fully transparent.
 */
using System.Linq;
using UnityEngine;

public class TailPart : MonoBehaviour
{
    private float time;
    private float duration;
    private Vector3 speed;
    private float startWaiting;

    private Mesh mesh;

    private Vector3 startPosition;
    private float startTime;

    public void Init(float startTime, float duration, Vector3 speed)
    {
        this.startTime = startTime;
        this.duration = duration;
        this.speed = speed;
        startPosition = transform.localPosition;

        mesh = GetComponent<MeshFilter>().mesh;
        var uv = new Vector2[mesh.vertexCount];
        for (int i = 0; i < uv.Length; i++)
        {
            uv[i] = new Vector2(1, 1);
        }

        mesh.uv = uv;
    }

    public void ToStart()
    {
        time = startTime;
        transform.localPosition = startPosition;
        var clr = new Color(1f, 1f, 1f, 0f);

        var clrs = new Color[mesh.vertexCount];
        for (int i = 0; i < clrs.Length; i++)
        {
            clrs[i] = clr;
        }
        mesh.colors = clrs;
    }

    public void UpdatePart()
    {
        time += Time.deltaTime;

        // While time is still negative, the part stays hidden at its start position from ToStart.
        if (time < 0)
        {
            return;
        }

        // Time wraps with %; for example, duration 2 and time 2.3 give 0.3, so the part jumps back
        // near its start and repeats.
        time = time%duration;
        transform.localPosition = startPosition + speed*time;
        
        // At time 0 the alpha is 1 / 1.2, about 0.83, and it falls linearly until the 0.1 floor
        // takes over near the end of the cycle.
        var clr = new Color(1f, 1f, 1f, Mathf.Max((duration - time)/duration/1.2f, 0.1f));
        var clrs = new Color[mesh.vertexCount];
        for (int i = 0; i < clrs.Length; i++)
        {
            clrs[i] = clr;
        }
        mesh.colors = clrs;
    }
}
