// Stand-in for the Android Native plugin's settings asset: the in-app product ids the store lists.
using System.Collections.Generic;
using UnityEngine;

public class AndroidNativeSettings : ScriptableObject
{
	private static AndroidNativeSettings instance;

	public List<string> InAppProducts = new List<string>();

	public static AndroidNativeSettings Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AndroidNativeSettings();
			}
			return instance;
		}
	}
}
