namespace Evsarix
{
	/// <summary>
	/// Class that collects all constant that needed during call java bridge.
	/// </summary>
	public class EvsarixConstant
	{
		/// <summary>
		/// Java class whose static getInstance returns the native object registry used by
		/// ReferenceManager.
		/// </summary>
		public const string AndroidObjectManagerClassName = "evsarix.unity.androidbridge.core.ObjectManager";
		public EvsarixConstant ()
		{
		}
	}
}
