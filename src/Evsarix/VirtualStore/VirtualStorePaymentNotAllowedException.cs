/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStorePaymentNotAllowedException: VirtualStoreException
	{
		public VirtualStorePaymentNotAllowedException (string msg) : base (msg)
		{
		}
	}
}
