using UnityEngine;
using System.Collections;

namespace Evsarix{
	public class EvsarixApiUnityMessage{
		public EvsarixApiUnityMessage(Hashtable msgDict){
			this.MsgDict = msgDict;
		}

		public Hashtable MsgDict{get; private set;}
		public string ApiMethod{
			get{
				if(null != this.MsgDict && MsgDict.ContainsKey("apiMethod")){
					return this.MsgDict["apiMethod"] as string;
				}else{
					return null;
				}
			}
		}
		public string Method{
			get{
				if(null != this.MsgDict && MsgDict.ContainsKey("method")){
					return this.MsgDict["method"] as string;
				}else{
					return null;
				}
			}
		}
		public Hashtable ApiPayload{
			get{
				if(null != MsgDict && MsgDict.ContainsKey("apiPayload")){
					return this.MsgDict["apiPayload"] as Hashtable;
				}else{
					return null;
				}
			}
		}
		/// <summary>
		/// Each entry's string becomes a EvsarixException message; entries that are not strings
		/// yield a null reason. A missing key returns null rather than an empty list.
		/// </summary>
		public ArrayList Exceptions{
			get{
				if(null != this.MsgDict && MsgDict.ContainsKey("exceptions")){
					ArrayList exceptions = new ArrayList();
					var exceptionsFromJson = this.MsgDict["exceptions"] as ArrayList;
					foreach(object exceptionFromJson in exceptionsFromJson){
						var reason = exceptionFromJson as string;
						exceptions.Add(new EvsarixException(reason));
					}
					return exceptions;

				}else{
					return null;
				}
			}
		}
	}
}
