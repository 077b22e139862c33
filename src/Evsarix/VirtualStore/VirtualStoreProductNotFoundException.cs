/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStoreProductNotFoundException: VirtualStoreException
	{
		public VirtualStoreProductNotFoundException (string msg) : base (msg)
		{
		}
	}
}
