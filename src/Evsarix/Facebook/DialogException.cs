namespace Evsarix.Facebook{
	/// <summary>
	/// Facebook dialog cancelled exception.
	/// </summary>
	public class FacebookDialogCancelledException : FacebookDialogException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Evsarix.Facebook.FacebookDialogCancelledException"/> class.
		/// </summary>
		public FacebookDialogCancelledException (string msg):base(msg)
		{
		}
	}

	/// <summary>
	/// Facebook dialog exception.
	/// </summary>
	public class FacebookDialogException : FacebookException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Evsarix.Facebook.FacebookDialogException"/> class.
        /// </summary>
        public FacebookDialogException (string msg):base(msg)
        {
        }
    }
}
