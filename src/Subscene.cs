/*
 * Describes one named group of UI panels, controller objects and popup declarations, plus runtime
 * flags for active and external. The parameterless constructor marks the group local, and the
 * four-argument one, used by ExternalSubscene, marks it external.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Subscene
{
	public string SubsceneName;
	public List<UIPanel> Objects;
	public List<GameObject> Controllers;
	public List<PopupDeclaration> Popups;
	
	private bool Active;
	private bool External;
	
	public Subscene()
	{
		External = false;
	}
	
	public Subscene(
		string subsceneName,
		List<UIPanel> objects,
		List<GameObject> controllers,
		List<PopupDeclaration> popups)
	{
		SubsceneName = subsceneName;
		Objects = objects;
		Controllers = controllers;
		Popups = popups;
		External = true;
	}
	
	public bool IsActive()
	{
		return Active;
	}
	
	public void SetActive(bool status)
	{
		Active = status;
	}
	
	public bool IsExternal()
	{
		return External;
	}

}
