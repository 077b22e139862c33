/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStorePaymentInvalidException: VirtualStoreException
	{
		public VirtualStorePaymentInvalidException (string msg) : base (msg)
		{
		}
	}
}
