// Stand-in for the iOS Native plugin's local notifications: scheduled notifications are kept in memory
// (the device's, so they outlive an app start) under ids counting up from 1, and logged.
using System.Collections.Generic;
using UnityEngine;

public class IOSNotificationController : ISN_Singleton<IOSNotificationController>
{
	private static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();
	private static int lastId;

	public int ScheduleNotification(int time, string message, bool sound, int badges)
	{
		int id = ++lastId;
		scheduled[id] = message;
		Debug.Log("iOS notification " + id + " scheduled in " + time + " s: " + message);
		return id;
	}

	public void CancelLocalNotificationById(int notificationId)
	{
		if (scheduled.Remove(notificationId))
		{
			Debug.Log("iOS notification " + notificationId + " cancelled");
		}
	}
}
