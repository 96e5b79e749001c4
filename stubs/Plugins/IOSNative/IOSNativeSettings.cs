// Stand-in for the iOS Native plugin's settings asset: Apple id and the in-app product ids the store lists.
using System.Collections.Generic;
using UnityEngine;

public class IOSNativeSettings : ScriptableObject
{
	private static IOSNativeSettings instance;

	public string AppleId = string.Empty;
	public List<string> InAppProducts = new List<string>();
	public bool SendFakeEventsInEditor;

	public static IOSNativeSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new IOSNativeSettings();
			}
			return instance;
		}
	}
}
