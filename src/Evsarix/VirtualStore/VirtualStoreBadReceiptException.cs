/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStoreBadReceiptException : VirtualStoreException

	{
		public VirtualStoreBadReceiptException (string msg) : base (msg)
		{
		}
	}
}
