/*
 * One horizontally slidable Creeps screen as CreepSceneLoader drives it: its content grouped by
 * UIRoot, its buttons panel, the hooks awaited before and after it is shown or hidden, and its
 * activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface ICreepScene
{
	Dictionary<UIRoot, List<GameObject>> GetContent();

	ButtonsPanelController GetButtonsPanel();

	IEnumerator BeforeHide(object context);

	IEnumerator AfterHide(object context);

	IEnumerator BeforeShow(object context);

	IEnumerator AfterShow(object context);

	void SetActive(bool value);
}
