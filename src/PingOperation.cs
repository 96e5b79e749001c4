/*
 * Sync operation that pings a fixed host and completes when the ping finishes or its time budget
 * runs out; IsSuccess is true only if the ping finished in time.
 */
using System.Collections;
using Dravonex;
using UnityEngine;

public class PingOperation : ISyncOperation
{
    private const string pingAddress = "8.8.8.8";
    private const float waitingTime = 2.0f;

    private Ping ping;
    private bool isComplete;
    private bool isSuccess;
    private float timeLeft;

    public PingOperation()
    {
        isComplete = false;
        isSuccess = false;
        timeLeft = waitingTime;
    }

    public bool IsSuccess
    {
        get { return isSuccess; }
    }

    public void Start()
    {
        ping = new Ping(pingAddress);
        Singleton<SyncCode>.Instance.StartCoroutine(processOperation());
    }

    private IEnumerator processOperation()
    {
        while (true)
        {
            // Recomputed before the exit check, so a timeout leaves it false. With a 2.0 budget
            // and frames of 0.016, about 125 frames pass before timing out.
            isSuccess = ping != null && ping.isDone;
            timeLeft -= DravonexTime.DeltaTime;

            if (ping == null || ping.isDone || timeLeft <= 0.0f)
            {
                isComplete = true;
                yield break;
            }
            yield return new WaitForEndOfFrame();
        }            
    }

    public bool IsComplete()
    {
        return isComplete;
    }
}
