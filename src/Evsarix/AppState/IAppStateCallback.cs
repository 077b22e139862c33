using System;

using Evsarix.Bridges;

namespace Evsarix.AppState{
	/// <summary>
	/// Callback for AppState.
	/// </summary>
	[EvsarixInterface(
		AndroidProxyClass = "evsarix.unity.androidbridge.appstate.AppStateCallbackProxy",
		IosProxyClass = "EvsarixUnityAppStateCallbackProxy",
		UnityHandlerClass = "Evsarix.AppState.AppStateUnityMessageHandler")]
	public interface IAppStateCallback:IEvsarixCallback{

		/// <summary>
		/// Process AppState backup.
		/// </summary>
		/// <param name="owner">Identity owner.</param>
		/// <param name="exception">App state exception.</param>
		void OnAppStateBackup(string owner,AppStateBackupException exception);

		/// <summary>
		/// Process AppState restore.
		/// </summary>
		/// <param name="owner">Identity owner.</param>
		/// <param name="exception">Exception that encountered if any</param>
		void OnAppStateRestore(string owner,AppStateRestoreException exception);

		/// <summary>
		/// Process AppState conflict.
		/// </summary>
		/// <param name="owner">Identity owner.</param>
		/// <param name="appStateConflict">AppState conflict.</param>
		void OnAppStateConflict(string owner,AppStateConflict appStateConflict);
	}
}
