/*
 * Empty singleton behaviour that lives across scenes and hosts the coroutines of code that has no
 * behaviour of its own: tweens, scenario items, waiters and managers start them here.
 */
using UnityEngine;

namespace Dravonex
{
	public class SyncCode : Singleton<SyncCode>
	{
		protected SyncCode()
		{
		}

		protected override void Init(GameObject root)
		{
		}
	}
}
