/*
 * Exception type for the AppEvent area that only passes a message string on to EvsarixException.
 */
namespace Evsarix.AppEvent
{
	public class AppEventException : EvsarixException
	{
		public AppEventException(string str):base(str)
		{
			
		}
	}
}
