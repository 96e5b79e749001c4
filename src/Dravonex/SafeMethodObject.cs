/*
 * Runs a chain of coroutines on SyncCode one after another. ProcessMethod runs the current one to
 * its end, then switches to whatever was assigned to Method in the meantime, and stops when
 * nothing was assigned.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Dravonex
{
	
	class SafeMethodObject
	{
		private String id;
		private IEnumerator currentMethod;
		private IEnumerator nextMethod;		
		
		public SafeMethodObject(String id, IEnumerator method)
		{
			this.id = id;
			this.currentMethod = method;
		}
		
		public String Id
		{
			get
			{
				return id;
			}		
			set
			{
				id = value;
			}
		}
		
		public IEnumerator ProcessMethod()
		{
			while (currentMethod != null)
			{
				yield return Singleton<SyncCode>.Instance.StartCoroutine(currentMethod);			
				currentMethod = (nextMethod != null) ? nextMethod : null;
				nextMethod = null;
			}
		}
		
		public IEnumerator Method
		{
			get
			{
				return currentMethod;
			}
			// Assigning queues the next coroutine instead of replacing the running one; a second
			// assignment before the current one ends overwrites the queued one.
			set
			{
				nextMethod = value;
			}
		}
	}
}
