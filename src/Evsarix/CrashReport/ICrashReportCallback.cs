using Evsarix.Bridges;

namespace Evsarix.CrashReport{
	/// <summary>
	/// Callback for crash report.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.crashreport.CrashReportCallbackProxy",
		IosProxyClass = "EvsarixUnityCrashReportCallbackProxy",
		UnityHandlerClass = "Evsarix.CrashReport.CrashReportUnityMessageHandler")]
	public interface ICrashReportCallback:IEvsarixCallback{
		
		/// <summary>
		/// Call on previous session crash.
		/// </summary>
		void OnPreviousSessionCrash();
	}
}
