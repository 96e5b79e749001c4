// Stand-in of the Chartboost SDK: a named ad location; one instance per name.
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		private static readonly Dictionary<string, CBLocation> locations = new Dictionary<string, CBLocation>();

		private readonly string name;

		private CBLocation(string name)
		{
			this.name = name;
		}

		public static CBLocation locationFromName(string name)
		{
			CBLocation location;
			if (!locations.TryGetValue(name, out location))
			{
				location = new CBLocation(name);
				locations[name] = location;
			}
			return location;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
