// Stand-in of the Unity engine for running the game's scripts on plain .NET: Debug, writing each message to standard
// output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + Text(message));
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + Text(message));
		}

		public static void LogException(Exception exception)
		{
			LogError(exception.GetType().FullName + ": " + exception.Message + Environment.NewLine + exception.StackTrace);
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}
}
