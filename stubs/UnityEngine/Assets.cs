// Stand-in of the Unity engine for running the game's scripts on plain .NET: TextAsset and ScriptableObject.
using System;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string content;
		readonly byte[] data;

		internal TextAsset(string text, byte[] bytes)
		{
			content = text;
			data = bytes;
		}

		public string text
		{
			get { return content; }
		}

		public byte[] bytes
		{
			get { return data; }
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			return (ScriptableObject)Activator.CreateInstance(type, true);
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}
	}
}
