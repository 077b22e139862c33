/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStoreAppStoreSkuNotAvailableException : VirtualStoreException
	{
		public VirtualStoreAppStoreSkuNotAvailableException (string msg) : base (msg)
		{
		}
	}
}
