namespace Evsarix.Facebook
{
	/// <summary>
	/// Facebook exception.
	/// </summary>
	public class FacebookException : EvsarixException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Evsarix.Facebook.FacebookException"/> class.
		/// </summary>
		public FacebookException (string msg):base(msg)
		{
		}
	}
}
