// Stand-in of the Unity engine for running the game's scripts on plain .NET: what Object.Instantiate does, a deep copy
// of a GameObject hierarchy whose references into the copied hierarchy point at the copy's counterparts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, bool> structsWithReferences = new Dictionary<Type, bool>();

		internal static Object Instantiate(Object original)
		{
			if ((object)original == null || original.destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var go = original as GameObject;
			var component = original as Component;
			if (go == null && component == null)
			{
				var copy = (Object)CopyFields(original, original.ShallowCopy(), new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = go ?? component.gameObject;
			Engine.Deferred(() =>
			{
				var pairs = new List<KeyValuePair<Component, Component>>();
				var copy = CopyTree(root, null, map, pairs);
				copy.name = root.name + "(Clone)";
				copy.transform.localPosition = root.transform.position;
				copy.transform.localRotation = root.transform.rotation;
				foreach (var pair in pairs)
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			});
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			var copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveRaw(source.activeSelf);
			copy.transform.SetParentRaw(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components)
			{
				if (c is Transform || c.destroyed)
				{
					continue;
				}
				var twin = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.AddExisting(twin);
				map[c] = twin;
				pairs.Add(new KeyValuePair<Component, Component>(c, twin));
			}
			foreach (var child in source.transform.ChildrenSnapshot())
			{
				CopyTree(child.gameObject, copy.transform, map, pairs);
			}
			return copy;
		}

		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(object);
		}

		// Copies the instance fields declared below the engine's base classes; [NonSerialized] fields and events keep what
		// the new object's constructor gave them.
		static object CopyFields(object source, object target, Dictionary<object, object> map)
		{
			for (var t = source.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (var field in t.GetFields(Fields))
				{
					if (field.IsNotSerialized || typeof(Delegate).IsAssignableFrom(field.FieldType))
					{
						continue;
					}
					field.SetValue(target, Copy(field.GetValue(source), field.GetValue(target), map));
				}
			}
			var behaviour = source as Behaviour;
			if (behaviour != null)
			{
				((Behaviour)target).enabledFlag = behaviour.enabledFlag;
			}
			return target;
		}

		/// <summary>
		/// A field whose type this method does not copy and Unity does not serialize, such as a
		/// Dictionary or a multidimensional array, keeps the new object's constructor value when
		/// that is not null. When it is null, the clone here shares the original's object, whereas
		/// Unity leaves such a field as its initializer made it, null here.
		/// </summary>
		static object Copy(object value, object fresh, Dictionary<object, object> map)
		{
			if (value == null || value is string || value is Type)
			{
				return value;
			}
			object mapped;
			if (!(value is ValueType) && map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			if (value is Object)
			{
				return value;
			}
			var type = value.GetType();
			if (type.IsValueType)
			{
				if (type.IsPrimitive || type.IsEnum || !HasReferences(type))
				{
					return value;
				}
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					field.SetValue(value, Copy(field.GetValue(value), null, map));
				}
				return value;
			}
			var array = value as Array;
			if (array != null && array.Rank == 1)
			{
				var copy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = copy;
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(Copy(array.GetValue(i), null, map), i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (var item in (IList)value)
				{
					copy.Add(Copy(item, null, map));
				}
				return copy;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(type))
			{
				var copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(type, true)
					: RuntimeHelpers.GetUninitializedObject(type);
				map[value] = copy;
				for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (var field in t.GetFields(Fields))
					{
						if (!field.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(field.FieldType))
						{
							field.SetValue(copy, Copy(field.GetValue(value), field.GetValue(copy), map));
						}
					}
				}
				return copy;
			}
			// Anything else (dictionaries, plain objects...): a per-instance one made by the constructor wins, else shared.
			return fresh ?? value;
		}

		static bool HasReferences(Type type)
		{
			bool result;
			if (!structsWithReferences.TryGetValue(type, out result))
			{
				structsWithReferences[type] = false;
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					var f = field.FieldType;
					if (!f.IsValueType || !f.IsPrimitive && !f.IsEnum && HasReferences(f))
					{
						result = true;
					}
				}
				structsWithReferences[type] = result;
			}
			return result;
		}
	}
}
