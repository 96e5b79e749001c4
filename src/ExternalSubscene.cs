/*
 * A component on an external subscene prefab that lists its panels, controllers and popups;
 * GetSubscene wraps these same lists in an external Subscene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExternalSubscene : MonoBehaviour 
{
	public string SubsceneName;
	public List<UIPanel> Objects;
	public List<GameObject> Controllers;
	public List<PopupDeclaration> Popups;

	public Subscene GetSubscene()
	{
		return new Subscene(SubsceneName, Objects, Controllers, Popups);
	}


}
