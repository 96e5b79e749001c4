/*
 * Event name that SubsceneManager sends to each loaded subscene's controllers after a load.
 */
using System;
using UnityEngine;

public class SubscenesMainEventModel
{
	public const String LOAD = "LoadSubsceneMainEvent";
}
