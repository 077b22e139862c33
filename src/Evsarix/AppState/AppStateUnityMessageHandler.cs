/*
 * Turns native callback messages about app-state backup, restore and conflict into calls on an
 * IAppStateCallback, and defines the exceptions those calls carry. HandleMessage picks a case by
 * the message's Method and ignores callbacks that do not implement IAppStateCallback. The backup
 * and restore cases read an owner string and an optional exception table. ToException maps that
 * table by name to a typed exception, which is then narrowed with `as` to the type the callback
 * method takes. The conflict case builds an AppStateConflict from a nested table instead.
 */
using UnityEngine;
using System.Collections;
namespace Evsarix.AppState{
	public class AppStateUnityMessageHandler:IEvsarixCallbackUnityMessageHandler{
		public AppStateUnityMessageHandler(){}
		/// <summary>
		/// A null table yields null, which the callback then receives as its exception argument.
		/// The reason string is passed through unchanged.
		/// </summary>
		public AppStateException ToException(Hashtable e){
			if(null != e){
				var name = e.OptString("name");
				var reason = e.OptString("reason");
				// The "Evsarix" prefix is stripped before matching, so an incoming
				// "EvsarixAppStateRestoreException" reaches the first label of each pair; any
				// unknown name falls back to the base AppStateException.
				switch(name.Replace("Evsarix", string.Empty)){
				case "AppStateRestoreException":
				case "EvsarixAppStateRestoreException":
					return new AppStateRestoreException(reason);
				case "AppStateBackupException":
				case "EvsarixAppStateBackupException":
					return new AppStateBackupException(reason);
				case "AppStateBackupConflictException":
				case "EvsarixAppStateBackupConflictException":
					return new AppStateBackupConflictException(reason);
				case "AppStateTimeoutException":
				case "EvsarixAppStateTimeoutException":
					return new AppStateTimeoutException(reason);
				default:
					return new AppStateException(reason);
				}
			}else{
				return null;
			}
		}
		public void HandleMessage(EvsarixCallbackUnityMessage evsarixUnityMessage, IEvsarixCallback evsarixCallback){
			if(evsarixCallback is IAppStateCallback){
				var appStateCallback = evsarixCallback as IAppStateCallback;
				
				switch(evsarixUnityMessage.Method){
				case "onAppStateBackup":{
					var owner = evsarixUnityMessage.Params.OptString("owner", string.Empty);
					var exception = ToException(evsarixUnityMessage.Params.OptTable("exception"));
					
					// The `as` cast keeps only AppStateBackupException and its subclass
					// AppStateBackupConflictException. For example, a name that maps to
					// AppStateTimeoutException, or an unknown name that yields the base
					// AppStateException, arrives here as null.
					appStateCallback.OnAppStateBackup(owner, exception as AppStateBackupException);
				}break;
				case "onAppStateRestore":{
					var owner = evsarixUnityMessage.Params.OptString("owner", string.Empty);
					var exception = ToException(evsarixUnityMessage.Params.OptTable("exception"));
					
					// Only AppStateRestoreException survives this cast. Any other mapped type
					// reaches the callback as null.
					appStateCallback.OnAppStateRestore(owner,exception as AppStateRestoreException);
				}break;
				case "onAppStateConflict":{
					var owner = evsarixUnityMessage.Params.OptString("owner", string.Empty);
					var e = evsarixUnityMessage.Params.OptTable("appStateConflict");
					
					var appStateConflict = new AppStateConflict(e.OptString("objectId"),
					                e.OptString("deviceName"),
					                e.OptBool("hasData"),
					                new System.DateTime((long)(double)e["lastModified"]),
					                e.OptTable("data"));
					appStateCallback.OnAppStateConflict(owner, appStateConflict);
				}break;
				}
			}
		}
	}
	
	/// <summary>
	/// Because this derives from AppStateBackupException, a conflict reported on a backup still
	/// passes the cast in the onAppStateBackup case.
	/// </summary>
	public class AppStateBackupConflictException: AppStateBackupException{
		public AppStateBackupConflictException(string msg):base(msg){}
	}
	
	public class AppStateBackupException: AppStateException{
		public AppStateBackupException(string msg):base(msg){}
	}
	
	public class AppStateException: EvsarixException{
		public AppStateException(string msg):base(msg){}
	}
	
	public class AppStateRestoreException: AppStateException{
		public AppStateRestoreException(string msg):base(msg){}
	}
	
	public class AppStateTimeoutException: AppStateException{
		public AppStateTimeoutException(string msg):base(msg){}
	}	
}
