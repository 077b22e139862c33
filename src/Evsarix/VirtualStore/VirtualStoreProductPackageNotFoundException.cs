/*
 * VirtualStoreException subtype that adds only a distinct type; the message passes straight
 * through.
 */
namespace Evsarix.VirtualStore
{
	public class VirtualStoreProductPackageNotFoundException : VirtualStoreException
	{
		public VirtualStoreProductPackageNotFoundException (string msg) : base (msg)
		{
		}
	}
}
