/*
 * Runs a coroutine on the given behaviour that waits, one frame at a time, until every non-null
 * operation in the list reports complete. It never starts the operations, so callers play them
 * first and yield the returned Coroutine to wait. All three overloads reach the same polling loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dravonex
{
	public static class SyncCodeExtensions
	{
		public static Coroutine ExecuteOperations(this MonoBehaviour behaviour, List<TweenObject> operations)
		{
			return behaviour.StartCoroutine(WaitSyncOperations(operations.ToArray()));
		}
		
		public static Coroutine ExecuteOperations(this MonoBehaviour behaviour, params ISyncOperation[] operations)
		{
			return behaviour.StartCoroutine(WaitSyncOperations(operations));
		}
		
		public static Coroutine ExecuteOperations(this MonoBehaviour behaviour, IList<ISyncOperation> operations)
		{
			return behaviour.StartCoroutine(WaitSyncOperations(operations));
		}
		
		private static IEnumerator WaitSyncOperations(IList<ISyncOperation> operations)
		{
			while (IsOperationsInProgress(operations))
			{
				yield return null;
			}
		}
		
		/// <summary>
		/// A null list, an empty one or one holding only nulls counts as finished, so the coroutine
		/// ends on its first step without waiting a frame.
		/// </summary>
		private static bool IsOperationsInProgress(IList<ISyncOperation> operations)
		{
			if (operations == null)
			{
				return false;
			}
			
			for (int i = 0; i < operations.Count; i++)
			{
				if (operations[i] != null)
				{
					if (!operations[i].IsComplete())
					{
						return true;
					}
				}
			}
			
			return false;
		}
	}
}
