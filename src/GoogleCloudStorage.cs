/*
 * CloudStorage whose operations do nothing; GetStatus always reports Initialized, so
 * DravonexCloudManager's status checks always pass.
 */
using System;
using UnityEngine;

public class GoogleCloudStorage : CloudStorage
{
	public GoogleCloudStorage() { }

	public override void Init() { }

	public override CloudStatus GetStatus()
	{
		return CloudStatus.Initialized;
	}

	public override void SetString(string key, string val) { }

	public override void SetFloat(string key, float val) { }

	public override void SetData(string key, byte[] val) { }

	public override void RequestDataForKey(string key, Type expectedType)
	{
	}
}
