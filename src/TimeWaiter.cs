/*
 * A sync operation that completes after a set number of seconds: Continue starts a waiting
 * coroutine on SyncCode, which then marks the operation complete.
 */
using System.Collections;
using UnityEngine;
using Dravonex;

public class TimeWaiter : ISyncOperation
{
	private float timeToWait;
	private bool isComplete;

	public TimeWaiter(float timeToWait)
	{
		this.timeToWait = timeToWait;
	}
	
	public void Continue()
	{
		Singleton<SyncCode>.Instance.StartCoroutine(process());
	}
	
	public void Pause()
	{
		DebugController.Instance.LogError("--------------------------------->Can't pause TimeWaiter!");
	}
	
	/// <summary>
	/// Stop only sets the flag early; a running wait still ends later and sets the flag again.
	/// </summary>
	public void Stop()
	{
		isComplete = true;
	}
	
	public bool IsComplete()
	{
		return isComplete;
	}
	 
	private IEnumerator process()
	{
		yield return new WaitForSeconds(timeToWait);
		isComplete = true;
	}
	
}
