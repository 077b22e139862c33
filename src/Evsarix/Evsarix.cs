/*
 * Central entry point: the lazily created Evsarix singleton receives JSON messages from the native
 * side and routes them either to the callback center or to registered API handlers. It also wraps
 * static bridge calls for opt-out, device ids, cargo, geo-IP and readiness. HandleMessage decodes
 * with MiniJSON and picks the route by the "type" field. AppUnityMessageHandler and
 * MessageUnityMessageHandler test a callback against each interface they know and dispatch on
 * Method. API handlers must be registered before replies arrive, because replies for an unknown
 * apiMethod are dropped.
 */
using System;
using UnityEngine;
using System.Collections;
using Evsarix;
namespace Evsarix{
	public class AppUnityMessageHandler: IEvsarixCallbackUnityMessageHandler{
		public AppUnityMessageHandler(){}

		/// <summary>
		/// The interface checks are separate ifs, not else-if, so one callback object that
		/// implements several interfaces is tested against each.
		/// </summary>
		public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback){
			if(evsarixCallback is IAppLaunchCallback){
				var launchCallback = evsarixCallback as IAppLaunchCallback;
				switch(evsarixUnityMessage.Method){
				case "onAppLaunch":{
					// Even with a 0L default the result is nullable, hence the `??` fallbacks when
					// calling OnAppLaunch.
					var lastLaunchTs = evsarixUnityMessage.Params.OptLong("lastLaunchTs",0L);
					var totalLaunches = evsarixUnityMessage.Params.OptInt("totalLaunches");
					var isNewDay = evsarixUnityMessage.Params.OptBool("isNewDay");
		
					
					launchCallback.OnAppLaunch(lastLaunchTs ?? 0L, totalLaunches ?? 0, isNewDay ?? false);
					break;
				}
				}
			}
			
			if(evsarixCallback is IUnauthorizedAccessCallback){
				var unauth = evsarixCallback as IUnauthorizedAccessCallback;
				switch (evsarixUnityMessage.Method) {
				case "onAccessDeny":
					unauth.OnAccessDeny ();
					break;
				}
			}
			if (evsarixCallback is IOptOutChangeCallback) {
				var optoutchange = evsarixCallback as IOptOutChangeCallback;
				switch(evsarixUnityMessage.Method){
				case "onOptOutChange":
					optoutchange.OnOptOutChange();
					break;
				}
			}

		}
	}

	public class MessageUnityMessageHandler: IEvsarixCallbackUnityMessageHandler{
		public MessageUnityMessageHandler(){}
		
		public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback){
			// The untyped and text cases read the same fields in the same way; they differ only in
			// whether a Message or a TextMessage is built.
			if(evsarixCallback is IUntypedMessagecallback){
				var untypedCallback = evsarixCallback as IUntypedMessagecallback;
				switch(evsarixUnityMessage.Method){
				case "onUntypedMessageReceive":{
					var messageTable = evsarixUnityMessage.Params.OptTable("message");
					var objectId = messageTable.OptString("objectId");
					var source = messageTable.OptString("source");
					var cargo = messageTable.OptTable("cargo");
					var attachmentTable = messageTable.OptTable("attachment");
					var data = messageTable.OptTable("data");
					var createDate = messageTable.OptLong("createDate");
					var expireDate = messageTable.OptLong("expireDate");
					var messageType = messageTable.OptString("msgType");
					var msgId = messageTable.OptString("msgId");
					
					
					// The case of msgType is ignored. A name not in MessageType throws
					// ArgumentException, and the callback is not invoked.
					var mType = (MessageType)Enum.Parse(typeof(MessageType), messageType, true);
					
					var attachment = new Attachment(
						attachmentTable.OptString("url"),
						attachmentTable.OptString("checksum"),
						attachmentTable.OptString("fileName"),
						attachmentTable.OptTable("cargo"));
					
					
					var msg = new Message(objectId,
					                      source,
					                      cargo,
					                      attachment,
					                      data,
					                      createDate?? 0L,
					                      expireDate ?? 0L,
					                      mType,
					                      msgId);
					
					
					untypedCallback.OnUntypedMessageReceive(msg);  
					break;
				}
				}
			}
			
			if(evsarixCallback is ITextMessageCallback){
				var textMsgCallback = evsarixCallback as ITextMessageCallback;
				switch(evsarixUnityMessage.Method){
				case "onTextMessageReceive":{
					var messageTable = evsarixUnityMessage.Params.OptTable("message");
					var objectId = messageTable.OptString("objectId");
					var source = messageTable.OptString("source");
					var cargo = messageTable.OptTable("cargo");
					var attachmentTable = messageTable.OptTable("attachment");
					var data = messageTable.OptTable("data");
					var createDate = messageTable.OptLong("createDate");
					var expireDate = messageTable.OptLong("expireDate");
					var messageType = messageTable.OptString("msgType");
					var msgId = messageTable.OptString("msgId");
					
					
					var mType = (MessageType)Enum.Parse(typeof(MessageType), messageType, true);

					var attachment = new Attachment(
										attachmentTable.OptString("url"),
										attachmentTable.OptString("checksum"),
										attachmentTable.OptString("fileName"),
										attachmentTable.OptTable("cargo"));
					
					
					var msg = new TextMessage(objectId,
					                          source,
					                          cargo,
					                          attachment,
					                          data,
					                          createDate?? 0L,
					                          expireDate ?? 0L,
					                          mType,
					                          msgId);
					
					
					
					textMsgCallback.OnTextMessageReceive(msg);  
					break;
				}
				}
			}


		}
	}
	public class TextMessage:Message{
		const string TextMessageBridgeClass = "evsarix.unity.androidbridge.core.EvsarixBridge$TextMessage";
		
		public TextMessage(string objectId,
		                   string source,
		                   Hashtable cargo,
		                   Attachment attachment,
		                   Hashtable data,
		                   long createDate,
		                   long expireDate,
		                   MessageType messageType,
		                   string msgId):base(objectId,source,cargo,attachment,data,createDate,expireDate,messageType, msgId){
		}
		/// <summary>
		/// The text is not stored in C#. Each call asks the bridge for it by ObjectId, and
		/// defaultString is passed through to the bridge.
		/// </summary>
		public string GetText(string defaultString){
			return ReferenceManager.INSTANCE.GetAndroidJavaClass(TextMessageBridgeClass).CallStatic<string>("getText", ObjectId, defaultString);
		}
		public override string ToString()
		{
			return "[TextMessage] [base]" + base.ToString();
		}
	}
	public class Evsarix{
		public const string AndroidEvsarixBridgeClass = "evsarix.unity.androidbridge.core.EvsarixBridge";
		public const string Version = "4.2.0";
		private EvsarixCallbackCenter evsarixCallbackCenter;
		private EvsarixApiRegistry evsarixApiRegistry;
		/// <summary>
		/// Created on first access to Instance, so every static method shares one callback center
		/// and one API registry.
		/// </summary>
		private static Evsarix evsarix;
		public Evsarix(){
			this.evsarixCallbackCenter = new EvsarixCallbackCenter();
			this.evsarixApiRegistry = new EvsarixApiRegistry();
		}
		public static Evsarix Instance{
			get{ 
				if(Evsarix.evsarix == null){
					Evsarix.evsarix = new Evsarix();
				}
				return Evsarix.evsarix;
			}
		}
		public static void AddCallback(IEvsarixCallback evsarixCallback, params string[] events){
			Instance.evsarixCallbackCenter.AddCallback(evsarixCallback,events);
		}
		public static void RemoveCallback(IEvsarixCallback evsarixCallback, params string[] events){
			Instance.evsarixCallbackCenter.RemoveCallback(evsarixCallback, events);
		}
		/// <summary>
		/// Messages with no "type" key, or with a type other than "callback" or "api", are ignored.
		/// A new API handler is created per message because it holds no state, and all lookup state
		/// lives in evsarixApiRegistry.
		/// </summary>
		public void HandleMessage(String message){
			var msgDict = MiniJSON.jsonDecode(message) as Hashtable;
			if(msgDict.ContainsKey("type")){
				string type = msgDict["type"] as string;
				if("callback".Equals(type)){
					var callbackMessage = new EvsarixCallbackUnityMessage(msgDict);
					this.evsarixCallbackCenter.HandleUnityMessage(callbackMessage);	
				}else if("api".Equals(type)){
					var apiMessage = new EvsarixApiUnityMessage(msgDict);
					var apiHandler = new EvsarixApiUnityMessageHandler();
					apiHandler.HandleMessage(apiMessage, this.evsarixApiRegistry);
				}
			}
		}
		public static OptOut GetOptOut(){
			return Evsarix.Instance.getOptOut ();
		}
		public OptOut getOptOut(){
			string optOutJsonString = ReferenceManager.INSTANCE.GetAndroidJavaClass(AndroidEvsarixBridgeClass).CallStatic<string>("getOptOut");
			
			var optoutTable = MiniJSON.jsonDecode(optOutJsonString) as Hashtable;
			
			// Each flag falls back to false, so `.Value` is read on a value with a default.
			var o = new OptOut(optoutTable.OptBool("adTracking", false).Value,
			                   optoutTable.OptBool("usageTracking", false).Value,
			                   optoutTable.OptBool("locationTracking", false).Value);
			return o;
			
		}
		public static DeviceId GetDeviceId(){
			return Evsarix.Instance.getDeviceId ();
		}
		public DeviceId getDeviceId(){
			string deviceIdJsonString = ReferenceManager.INSTANCE.GetAndroidJavaClass(AndroidEvsarixBridgeClass).CallStatic<string>("getDeviceId");
			
			var deviceIdTable = MiniJSON.jsonDecode(deviceIdJsonString) as Hashtable;
			
			// IdfaTrack stays a nullable bool, unlike the opt-out flags, so an absent value
			// remains distinct from false.
			var deviceId = new DeviceId(){
				InstallId = deviceIdTable.OptString("installId"),
				AndroidId = deviceIdTable.OptString("androidId"),
				Mac = deviceIdTable.OptString("mac"),
				Odin1 = deviceIdTable.OptString("odin1"),
				OpenUdid = deviceIdTable.OptString("openUdid"),
				SerialNo = deviceIdTable.OptString("serialNo"),
				TelephonyDeviceId = deviceIdTable.OptString("telephonyDeviceId"),
				Idfa = deviceIdTable.OptString("idfa"),
				IdfaTrack = deviceIdTable.OptBool("idfaTrack"),
				Idfv = deviceIdTable.OptString("idfv")
			};
			return deviceId;
		}
		public static bool IsReady{
			get{
				return Evsarix.Instance.isReady;
			}

		}
		/// <summary>
		/// Not cached: every read makes a fresh bridge call.
		/// </summary>
		public bool isReady{
			get{
				return ReferenceManager.INSTANCE.GetAndroidJavaClass(AndroidEvsarixBridgeClass).CallStatic<bool>("isReady");
			}
		}
		public static Hashtable GetCargo(){
			return Evsarix.Instance.getCargo ();
		}
		public Hashtable getCargo(){
			string cargoJsonString = ReferenceManager.INSTANCE.GetAndroidJavaClass(AndroidEvsarixBridgeClass).CallStatic<string>("getCargo");
			// The `as` cast returns null when the decoded JSON is not an object.
			return MiniJSON.jsonDecode(cargoJsonString) as Hashtable;
		}
		public static GeoIPLocation GetGeoIPLocation(){
			return Evsarix.Instance.getGeoIPLocation ();
		}
		public GeoIPLocation getGeoIPLocation(){
			string geoIPLocationJsonString = ReferenceManager.INSTANCE.GetAndroidJavaClass(AndroidEvsarixBridgeClass).CallStatic<string>("getGeoIPLocation");
			
			var geoIPTable = MiniJSON.jsonDecode(geoIPLocationJsonString) as Hashtable;
			
			// The location sits under a nested "GeoIPLocation" key. When that table comes back
			// null, the method returns null rather than an empty location.
			var geoipLocation = geoIPTable.OptTable("GeoIPLocation");
			
			if(null != geoipLocation){
				return new GeoIPLocation(){
					City = geoipLocation.OptString("city"),
					Region = geoipLocation.OptString("region"),
					Country = geoipLocation.OptString("country")
				};
			}else{
				return null;
			}
		}
		

		
		//Api:
		public static void RegisterApiHandler(IApiHandler apiHandler){
			Evsarix.Instance.evsarixApiRegistry.RegisterApiHandler(apiHandler);
		}
		public static void ExecuteApi(string method, Hashtable @params){

			// Params are sent as JSON text. Replies return through HandleMessage with type "api"
			// and reach the handler registered for the same apiMethod.
			ReferenceManager.INSTANCE.GetAndroidJavaClass(AndroidEvsarixBridgeClass).CallStatic("executeApi", method, MiniJSON.jsonEncode(@params));
		}
	}
	
	
	public class EvsarixApiRegistry{
		private Hashtable apiHandlers = new Hashtable();
		public EvsarixApiRegistry(){}
		/// <summary>
		/// A handler with a null method is ignored. The bridge is told first, and then the handler
		/// is stored. A second handler for the same method makes Hashtable.Add throw
		/// ArgumentException after the bridge call has already been made.
		/// </summary>
		public void RegisterApiHandler(IApiHandler apiHandler){
			string method = apiHandler.GetApiMethod();
			if(null != method){
				ReferenceManager.INSTANCE.GetAndroidJavaClass(Evsarix.AndroidEvsarixBridgeClass).CallStatic("registerApiHanlder", method);
				apiHandlers.Add(method, apiHandler);
			}
		}
		/// <summary>
		/// Returns null for an unregistered method, which the API message handler treats as nothing
		/// to do.
		/// </summary>
		public IApiHandler GetApiHandler(string apiMethod){
			if(apiHandlers.Contains(apiMethod)){
				return apiHandlers[apiMethod] as IApiHandler;
			}else {
				return null;
			}
		}
	}
	
	public class EvsarixApiUnityMessageHandler{
		public EvsarixApiUnityMessageHandler(){}
		/// <summary>
		/// The message is dropped without error when it has no apiMethod, when no handler is
		/// registered, or when Method is neither handleResponse nor handleFailure.
		/// </summary>
		public void HandleMessage(EvsarixApiUnityMessage evsarixApiUnityMessage, EvsarixApiRegistry evsarixApiRegistry){
			if(null != evsarixApiUnityMessage.ApiMethod){
				IApiHandler apiHandler = evsarixApiRegistry.GetApiHandler(evsarixApiUnityMessage.ApiMethod);
				if(null != apiHandler){
					switch(evsarixApiUnityMessage.Method){
					case "handleResponse":
						apiHandler.HandleResponse(evsarixApiUnityMessage.ApiPayload);
						break;
					case "handleFailure":
						apiHandler.HandlerFailure(evsarixApiUnityMessage.ApiPayload, evsarixApiUnityMessage.Exceptions);
						break;
					}
				}
			}
		}
	}
}
