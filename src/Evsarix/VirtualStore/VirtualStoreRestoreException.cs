/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStoreRestoreException : VirtualStoreException
	{

		public VirtualStoreRestoreException (string msg) : base (msg)
		{
		}
	}
}
