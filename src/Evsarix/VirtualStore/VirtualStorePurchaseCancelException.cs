/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStorePurchaseCancelException: VirtualStoreException

	{
		public VirtualStorePurchaseCancelException (string msg) : base (msg)
		{
		}
	}
}
