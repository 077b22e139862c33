/*
 * Model objects handed to callbacks. BridgedObject holds the id of an object kept by the Android
 * object manager. When a wrapper is finalized, it posts a releaseObject call for that id to the
 * main thread through EvsarixGameObject. Message, its TextMessage subclass and NewAppVersion are
 * such wrappers. Attachment, GeoIPLocation and DeviceId are plain value holders filled from
 * decoded JSON tables.
 */
using UnityEngine;
using System.Collections;
using System;
namespace Evsarix{
	public abstract class BridgedObject{
		public BridgedObject(String objectId){
			this.ObjectId = objectId;
		}
		public string ObjectId{ get; private set; }
		/// <summary>
		/// Finalizers run on the garbage collector's finalizer thread, so the bridge call is queued
		/// with RunOnMainThread instead of being made directly here. The release happens only once
		/// the wrapper is collected, not when a callback finishes with it.
		/// </summary>
		~BridgedObject(){
			EvsarixGameObject.CurrentInstance.RunOnMainThread(()=>{
				var objectManager = new AndroidJavaClass(EvsarixConstant.AndroidObjectManagerClassName).CallStatic<AndroidJavaObject>("getInstance");
				objectManager.Call("releaseObject", ObjectId);
			});
		}
	}
	public class Attachment{
		public Attachment(string url, string checksum, string fileName, Hashtable cargo){
			this.Url = url;
			this.Checksum = checksum;
			this.FileName = fileName;
			this.Cargo = cargo;
		}
		public string Url{get; private set;}
		public string Checksum{get; private set;}
		public string FileName{ get; private set;}
		public Hashtable Cargo{get; private set;}
		/// <summary>
		/// Uses the same keys that MessageUnityMessageHandler reads for attachments. Hashtable.Add
		/// accepts null values, so absent fields are kept as null entries.
		/// </summary>
		public Hashtable ToTable(){
			var table = new Hashtable();
			table.Add("fileName", this.FileName);
			table.Add("url", this.Url);
			table.Add("cargo", this.Cargo);
			table.Add("checksum", this.Checksum);
			return table;
		}
		public override string ToString ()
		{
			return string.Format ("[Attachment: Url={0}, Checksum={1}, FileName={2}, Cargo={3}]", Url, Checksum, FileName, Cargo);
		}
	}
	/// <summary>
	/// Dates are raw longs as received, and the message handlers set them to 0 when the native side
	/// omits them.
	/// </summary>
	public class Message:BridgedObject{
		public Message(string objectId,
		               string source,
		               Hashtable cargo,
		               Attachment attachment,
		               Hashtable data,
		               long createDate,
		               long expireDate,
		               MessageType messageType,
		               string msgId):base(objectId){
			this.Source = source;
			this.Cargo = cargo;
			this.Attachment = attachment;
			this.Data = data;
			this.CreateDate = createDate;
			this.ExpireDate = expireDate;
			this.MessageType = messageType;
			this.MessageId = msgId;
			
		}
		public string Source{ get; private set;}
		public Hashtable Cargo{ get; private set;}
		public Hashtable Data{ get; private set;}
		public Attachment Attachment{ get; private set;}
		public long CreateDate{ get; private set;}
		public long ExpireDate{ get; private set;}
		public string MessageId{get; private set;}
		public MessageType MessageType{get; private set;}
		public override string ToString ()
		{
			return string.Format ("[Message: Source={0}, Cargo={1}, Attachment={2}, createDate={3}, expireDate={4}, msgId={5}, MessageType={6}]", Source, Cargo, Attachment, CreateDate, ExpireDate, MessageId, MessageType);
		}
	}
	public class GeoIPLocation{
		public GeoIPLocation(){}
		public string Country{ get; set; }
		public string City{ get; set; }
		public string Region{ get; set; }
		public override string ToString ()
		{
			return string.Format ("[GeoIPLocation: Country={0}, City={1}, Region={2}]", Country, City, Region);
		}
	}
	public class DeviceId{
		public DeviceId(){}
		public string AndroidId { get; set; }
		public string InstallId { get; set; }
		public string Mac { get; set; }
		public string Odin1 { get; set; }
		public string OpenUdid { get; set; }
		public string SerialNo { get; set; }
		public string TelephonyDeviceId { get; set; }
		public string Idfa { get; set; }
		/// <summary>
		/// Nullable so that a missing idfaTrack stays distinct from false.
		/// </summary>
		public bool? IdfaTrack { get; set; }
		public string Idfv { get; set; }

		public override string ToString ()
		{
			return string.Format ("[DeviceId: AndroidId={0}, InstallId={1}, Mac={2}, Odin1={3}, OpenUdid={4}, SerialNo={5}, TelephonyDeviceId={6}, Idfa={7}, IdfaTrack={8}, Idfv={9}]", AndroidId, InstallId, Mac, Odin1, OpenUdid, SerialNo, TelephonyDeviceId, Idfa, IdfaTrack, Idfv);
		}
	}
	
}
