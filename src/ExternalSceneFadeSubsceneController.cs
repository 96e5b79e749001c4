/*
 * An external subscene that sizes its fade sprite and the sprite's collider to the base layout
 * height on Awake; it ignores subscene events.
 */
using System;
using UnityEngine;

public class ExternalSceneFadeSubsceneEvents
{
}

public class ExternalSceneFadeSubsceneContext
{
}

public class ExternalSceneFadeSubsceneController : ExternalSubscene, ISubsceneObjectController
{
	public DravonexSprite Fade;

	void Awake()
	{
		Fade.Height = (int)App.BaseLayoutH;
		Fade.GetComponent<BoxCollider>().size = new Vector3(4000, App.BaseLayoutH);
	}

	public void UpdateData(String eventType, System.Object context)
	{
	}
}
