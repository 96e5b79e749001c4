// Stand-in of the Unity engine for running the game's scripts on plain .NET: GameObject (components, active state, tags,
// layers, SendMessage) and SendMessageOptions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool isAsset;
		bool activeFlag = true;
		readonly Transform transformComponent;

		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.PrefabBuildDepth > 0;
			transformComponent = new Transform();
			transformComponent.Attach(this);
			components.Add(transformComponent);
			Engine.Register(this);
		}

		public Transform transform
		{
			get { return transformComponent; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// This stub accepts any string as a tag. Unity reports an error for a tag that is not
		/// defined in the project, whether it is set, compared or searched for.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		/// <summary>
		/// Unity accepts only layers 0 to 31 and reports an error otherwise, whereas this stub
		/// stores any int.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf
		{
			get { return activeFlag; }
		}

		public bool activeInHierarchy
		{
			get
			{
				var parent = transformComponent.parent;
				return activeFlag && ((object)parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		internal void SetActiveRaw(bool value)
		{
			activeFlag = value;
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			activeFlag = value;
			Engine.ActiveChanged(this, was);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (required.requiredType != null && GetComponent(required.requiredType) == null)
				{
					AddComponent(required.requiredType);
				}
			}
			var c = (Component)Activator.CreateInstance(componentType, true);
			AddExisting(c);
			Engine.ComponentAdded(c);
			return c;
		}

		internal void AddExisting(Component c)
		{
			c.Attach(this);
			components.Add(c);
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			Collect(this, list, false, false);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			var all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, list, true, includeInactive);
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (var t = transform; (object)t != null; t = t.parent)
			{
				if (t.gameObject.activeInHierarchy)
				{
					var c = t.gameObject.GetComponent(typeof(T));
					if (c != null)
					{
						return (T)(object)c;
					}
				}
			}
			return default(T);
		}

		static void Collect<T>(GameObject go, List<T> list, bool children, bool includeInactive)
		{
			if (children && !includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			foreach (var c in go.components)
			{
				if (c is T && !c.destroyed)
				{
					list.Add((T)(object)c);
				}
			}
			if (children)
			{
				foreach (var child in go.transform.ChildrenSnapshot())
				{
					Collect(child.gameObject, list, true, includeInactive);
				}
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			var all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects.FindAll(go => !go.destroyed && go.activeInHierarchy && go.tag == tag).ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		// Calls the method on every script of this object that has one: with the value when a one-parameter method
		// takes it, else the parameterless one.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed)
				{
					continue;
				}
				var type = c.GetType();
				var withValue = Engine.FindMethod(type, methodName, 1, value == null ? null : value.GetType());
				var plain = Engine.FindMethod(type, methodName, 0);
				if (value != null && withValue != null || value == null && plain == null && withValue != null)
				{
					Engine.Invoke(withValue, c, new[] { value });
				}
				else if (plain != null)
				{
					Engine.Invoke(plain, c, new object[0]);
				}
				else
				{
					continue;
				}
				received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
