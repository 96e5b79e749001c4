/*
 * A screen as SliderSceneLoader slides it: its content grouped by UIRoot and its buttons panel.
 */
using System.Collections.Generic;
using UnityEngine;

public interface ISceneInfoProvider
{
	Dictionary<UIRoot, List<GameObject>> GetContent();

	ButtonsPanelController GetButtonsPanel();
}
