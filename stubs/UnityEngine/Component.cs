// Stand-in of the Unity engine for running the game's scripts on plain .NET: Component, Behaviour and MonoBehaviour
// (coroutines included).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;
		internal bool enabledSent;

		internal void Attach(GameObject go)
		{
			owner = go;
		}

		internal override string GetName()
		{
			return (object)owner == null ? base.GetName() : owner.name;
		}

		internal override void SetName(string value)
		{
			if ((object)owner == null)
			{
				base.SetName(value);
			}
			else
			{
				owner.name = value;
			}
		}

		// What an engine component does when its object becomes active or inactive.
		internal virtual void EngineEnabled()
		{
		}

		internal virtual void EngineDisabled()
		{
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return (object)owner == null ? null : owner.transform; }
		}

		public ParticleSystem particleSystem
		{
			get { return owner.GetComponent<ParticleSystem>(); }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		/// <summary>
		/// Any tag string is simply compared, without the error Unity reports for a tag that is not
		/// defined in the project.
		/// </summary>
		public bool CompareTag(string tag)
		{
			return owner.CompareTag(tag);
		}

		public void SendMessage(string methodName)
		{
			owner.SendMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
				{
					return;
				}
				enabledFlag = value;
				Engine.BehaviourEnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Coroutines.Start(this, routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Coroutines.Stop(this, routine);
		}
	}
}
