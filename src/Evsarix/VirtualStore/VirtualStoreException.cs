/*
 * Base type of the VirtualStore exception subtypes here; it only forwards the message to
 * EvsarixException.
 */
namespace Evsarix.VirtualStore {

	public class VirtualStoreException : EvsarixException {

		public VirtualStoreException(string str) : base(str) {}

	}
}
