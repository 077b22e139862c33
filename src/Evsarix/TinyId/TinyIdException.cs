/*
 * Exception type for tiny-id failures, built from a reason string.
 */
using Evsarix;

namespace Evsarix.TinyId {

	public class TinyIdException : EvsarixException {
		
		public TinyIdException(string str) : base(str) {}

	}

}
