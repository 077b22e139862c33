/*
 * Exception type for takeover failures, built from a reason string.
 */
using Evsarix;

namespace Evsarix.Takeover {

	public class TakeoverException : EvsarixException {

		public TakeoverException(string str) : base(str) {}
	}
}
