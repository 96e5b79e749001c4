/*
 * Builds the Chartboost location list once in the constructor and exposes it only through the
 * explicit ICAdsSettings.Locations property.
 */
using Assets.Scripts.Common.Ads.Types.Chartboost;
using ChartboostSDK;
using System.Collections.Generic;

namespace Assets.Scripts.CommonImpl.Ads.Types.Chartboost
{
	/// <summary>
	/// Creep chartboost ads settings.
	/// </summary>
	public class CreepCAdsSettings : ICAdsSettings
	{
		private readonly List<CBLocation> locations;

		/// <summary>
		/// Registers ten locations named by the strings 1 to 10, and the list keeps that order.
		/// </summary>
		public CreepCAdsSettings()
		{
			var locations = new List<CBLocation>();
			locations.Add (CBLocation.locationFromName ("1"));
			locations.Add (CBLocation.locationFromName ("2"));
			locations.Add (CBLocation.locationFromName ("3"));
			locations.Add (CBLocation.locationFromName ("4"));
			locations.Add (CBLocation.locationFromName ("5"));
			locations.Add (CBLocation.locationFromName ("6"));
			locations.Add (CBLocation.locationFromName ("7"));
			locations.Add (CBLocation.locationFromName ("8"));
			locations.Add (CBLocation.locationFromName ("9"));
			locations.Add (CBLocation.locationFromName ("10"));
			this.locations = locations;
		}

		/// <summary>
		/// The same list instance is returned on every read, so all callers share any change made
		/// to it, and it is reachable only through an ICAdsSettings reference.
		/// </summary>
		List<CBLocation> ICAdsSettings.Locations
		{
			get
			{
				return locations;
			}
		}
	}
}
