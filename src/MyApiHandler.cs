/*
 * Handles responses for the API method named "myApi" by printing the payload as JSON in green; on
 * failure it prints only a tag and ignores the payload and exceptions.
 */
using Evsarix;
using System.Collections;

	public class MyApiHandler : IApiHandler
	{	
		private MyCallback.IColorizedOutput output;

		public MyApiHandler(MyCallback.IColorizedOutput output)
		{
			this.output = output;
		}

		public string GetApiMethod() {
			return "myApi";
		}

		public void HandleResponse(Hashtable apiPayload) {
			output.print("[HandleResponse] apiPayload = " + MiniJSON.jsonEncode(apiPayload), "green");
		}

		public void HandlerFailure(Hashtable apiPayload, ArrayList exceptions) {
			output.print("[HandlerFailure]", "green");
		}
	}
