/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStoreClientInvalidException: VirtualStoreException
	{
		public VirtualStoreClientInvalidException (string msg) : base (msg)
		{
		}
	}
}
