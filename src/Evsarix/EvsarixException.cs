using System;

namespace Evsarix {
	/// <summary>
	/// Generic Evsarix Exception
	/// </summary>
	public class EvsarixException : Exception
	{
		/// <summary>
		/// Base type for the SDK's own errors, so callers can catch all of them at once.
		/// </summary>
		public EvsarixException(string str):base(str){}
	}
}
