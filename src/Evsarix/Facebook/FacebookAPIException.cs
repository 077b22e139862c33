namespace Evsarix.Facebook
{
	/// <summary>
	/// Facebook API exception.
	/// </summary>
	public class FacebookApiException : FacebookException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Evsarix.Facebook.FacebookApiException"/> class.
        /// </summary>
        public FacebookApiException (string message):base(message)
        {
        }
    }
}
