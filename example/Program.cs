// Starts the game as the device would, then reads one command a line from standard input.
using System;
using System.IO;
using Assets.Scripts.Common.PlatformConfigurations;

namespace CreepsExample
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var platform = PlatformType.GooglePlay;
			var offline = false;
			var dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".creeps-example");
			// Arguments are read left to right. "--platform" counts only when a next argument
			// exists and parses, case-insensitively, as a PlatformType; "--data" needs a next
			// argument. Any other word, or a flag without its value, falls to the usage line and
			// exit code 2.
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--platform" when i + 1 < args.Length && Enum.TryParse(args[i + 1], true, out platform):
						i++;
						break;
					case "--offline":
						offline = true;
						break;
					case "--data" when i + 1 < args.Length:
						// The pre-increment consumes the directory argument, so the loop doesn't
						// read it again as a flag.
						dataDir = args[++i];
						break;
					default:
						Console.Error.WriteLine("usage: dotnet run --project example -- [--platform GooglePlay|IOS|Amazon|Windows] [--offline] [--data DIR]");
						return 2;
				}
			}
			CreepsHost.Start(platform, offline, dataDir);
			Console.WriteLine("ready; commands: " + CreepsHost.Commands);
			string line;
			// ReadLine returns null at end of input.
			while ((line = Console.ReadLine()) != null)
			{
				if (!CreepsHost.Execute(line))
				{
					return 0;
				}
			}
			// When input ends without a quit, running "quit" still takes the host's
			// pause-then-quit path.
			CreepsHost.Execute("quit");
			return 0;
		}
	}
}
