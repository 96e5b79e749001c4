/*
 * An external subscene that, on Awake, uses the substrate screenshot from SceneManager as its
 * background texture and sizes that texture and its fade sprite from the screen and base layout
 * sizes; it ignores subscene events.
 */
using System;
using UnityEngine;

public class SubstrateBackgoundSubsceneEvents
{
}

public class SubstrateBackgoundSubsceneContext
{
}

public class SubstrateBackgoundSubsceneController : ExternalSubscene, ISubsceneObjectController
{
	public UITexture Background;
	public DravonexSprite BackgroundFade;

	void Awake()
	{
		initializeSubstrateBackground();
	}

	public void UpdateData(String eventType, System.Object context)
	{
	}

	private void initializeSubstrateBackground()
	{
		Background.mainTexture = SceneManager.Instance.GetSubstrateScreenshot();
		Background.width = (int)App.ConvertY(App.GetScreenWidth());
		Background.height = (int)App.BaseLayoutH;
		BackgroundFade.Height = (int)App.ConvertY(App.GetScreenHeight());
	}

}
