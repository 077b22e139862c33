/*
 * Marks a callback object that can be registered with Evsarix.AddCallback; the callback interfaces
 * extend it.
 */
namespace Evsarix
{
	public interface IEvsarixCallback
	{
	}
}
