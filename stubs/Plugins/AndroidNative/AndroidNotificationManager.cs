// Stand-in for the Android Native plugin's local notifications: scheduled notifications are kept in memory
// (the device's, so they outlive an app start) under ids counting up from 1, and logged.
using System.Collections.Generic;
using UnityEngine;

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	private static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();
	private static int lastId;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		int id = ++lastId;
		scheduled[id] = title + ": " + message;
		Debug.Log("Android notification " + id + " scheduled in " + seconds + " s: " + scheduled[id]);
		return id;
	}

	public void CancelLocalNotification(int id, bool clearFromPrefs)
	{
		if (scheduled.Remove(id))
		{
			Debug.Log("Android notification " + id + " cancelled");
		}
	}
}
