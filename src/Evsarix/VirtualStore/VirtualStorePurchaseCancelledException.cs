/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore {

	public class VirtualStorePurchaseCancelledException : VirtualStoreException {

		public VirtualStorePurchaseCancelledException(string str) : base(str) {}

	}
}
