/*
 * Handles one named API method's response payload, or its failure with exceptions.
 */
using System.Collections;

namespace Evsarix{
	public interface IApiHandler{
		string GetApiMethod();
		
		void HandleResponse(Hashtable apiPayload);
		
		void HandlerFailure(Hashtable apiPayload,ArrayList exceptions);
	}
}
