/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStoreProductNotAvailableException : VirtualStoreException
	{
		public VirtualStoreProductNotAvailableException (string msg) : base (msg)
		{
		}
	}
}
