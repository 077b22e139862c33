namespace Evsarix.Facebook{
	/// <summary>
	/// Facebook session cancelled exception is thrown when user cancelled Facebook session operation.
	/// </summary>
	public class FacebookSessionCancelledException : FacebookSessionException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Evsarix.Facebook.FacebookSessionCancelledException"/> class.
		/// </summary>
		public FacebookSessionCancelledException (string msg):base(msg)
		{
		}
	}

	/// <summary>
	/// Facebook session exception.
	/// </summary>
	public class FacebookSessionException : FacebookException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Evsarix.Facebook.FacebookSessionException"/> class.
        /// </summary>
        public FacebookSessionException (string msg):base(msg)
        {
        }
    }
}
