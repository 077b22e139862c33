/*
 * Holds the ad, usage and location opt-out flags and forwards each change to static methods of the
 * Java bridge class. The constructor only records the given values and makes no native call.
 */
using UnityEngine;

namespace Evsarix
{
	/// <summary>
	/// Opt out related API.
	/// </summary>
	public class OptOut
	{
		private static string OptoutBridgeClass = "evsarix.unity.androidbridge.core.EvsarixBridge";

		/// <summary>
		/// Initializes a new instance of the <see cref="Evsarix.OptOut"/> class.
		/// </summary>
		public OptOut (bool adTracking, bool usageTracking, bool locationTracking)
		{
			AdTracking = adTracking;
			UsageTracking = usageTracking;
			LocationTracking = locationTracking;
		}

		public void SetAdTracking(bool value){
			// The bridge is called only when the value differs from the stored one, so setting the
			// same value twice sends at most one call. The stored flag is updated before that
			// call.
			if (value != AdTracking) {
				AdTracking = value;
				new AndroidJavaClass (OptoutBridgeClass).CallStatic ("setOptOutAdTracking", value);
			}
		}

		public void SetUsageTracking(bool value){
			if (value != UsageTracking) {
				UsageTracking = value;
				new AndroidJavaClass (OptoutBridgeClass).CallStatic ("setOptOutUsageTracking", value);
			}
		}

		public void SetLocationTracking(bool value){
			if (value != LocationTracking) {
				LocationTracking = value;
				new AndroidJavaClass (OptoutBridgeClass).CallStatic ("setOptOutLocationTracking", value);
			}
		}

		public bool AdTracking {
			get;
			private set;
		}
		
		public bool UsageTracking {
			get;
			private set;
		}

		public bool LocationTracking {
			get;
			private set;
		}

		public override string ToString ()
		{
			return string.Format ("[OptOut: AdTracking={0}, UsageTracking={1}, LocationTracking={2}]", AdTracking, UsageTracking, LocationTracking);
		}
	}
}
