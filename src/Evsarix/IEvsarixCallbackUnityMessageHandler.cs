/*
 * Takes a bridged callback message together with its target callback and processes it further.
 */
namespace Evsarix
{
	/// <summary>
	/// Additional handling to parse the payload. And process additional handling.
	/// </summary>
	public interface IEvsarixCallbackUnityMessageHandler{
		void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback);
	}
}
