/*
 * Wraps the Android app-state bridge: every static method fetches the Java bridge class through
 * ReferenceManager, calls the static Java method of matching name with the owner and, where used,
 * a name and value, and reads the string it returns. A null reply means there is nothing to
 * report. Otherwise the reply is parsed by ReturnValue, and when it asks for an exception and its
 * type is AppStateException, an AppStateException carrying Value as message is thrown. Get,
 * GetNames and ContainsName then take their result from Value when Type matches, falling back to
 * null, an empty list or false.
 */
using System;
using Evsarix.AndroidBridge;
using Evsarix.iOSBridge;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Evsarix.AppState
{
	public class AppState
	{
		public const string AnonymousOwner = "";
		public const string AppStateBridgeClass = "evsarix.unity.androidbridge.appstate.AppStateBridge";
		
		public AppState ()
		{
		}
		
		/// <summary>
		/// Returns the stored string, or null when the bridge replies null or with any type other
		/// than String. A reply that requests an exception of another type does not throw and goes
		/// on to the same type check.
		/// </summary>
		public static string Get(string owner, string name) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("get", new object[] {owner, name});
			
			if (returnValueString != null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException( returnValueObj.Value as string);
				}
				
				if (returnValueObj.Type.Equals("String"))
				{
					return returnValueObj.Value as string;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Set has no result; the reply only matters when it reports an AppStateException.
		/// </summary>
		public static void Set(string owner, string name, string value) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("set", new object[] {owner, name, value});
			
			if (returnValueString != null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException(returnValueObj.Value as string);
				}
			}
		}
		
		public static List<string> GetNames(string owner) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("getNames", new object[] {owner});
			// Created before the reply is read, so the caller gets an empty list, not null, when
			// the bridge replies null or with a non-matching type.
			List<string> nameList = new List<string>();
			
			if (returnValueString != null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException(returnValueObj.Value as string);
				}
				
				// Value holds JSON text for a list of strings, decoded by MiniJSON into an
				// ArrayList; for example ["a","b"] becomes the list a, b.
				if (returnValueObj.Type.Equals("List") && returnValueObj.SubType.Equals("String"))
				{
					ArrayList names = MiniJSON.jsonDecode(returnValueObj.Value as string) as ArrayList;
					foreach(object @object in names)
					{	
						// An element that is not a string is added as null, so the list keeps the
						// length of the decoded array.
						string name = @object as string;
						nameList.Add(name);
					}
				}
			}
			
			return nameList;
		}
		
		/// <summary>
		/// Returns false both when the name is absent and when the bridge gives no Boolean reply.
		/// </summary>
		public static bool ContainsName(string owner, string name) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("containsName", new object[] {owner, name});
			
			if (returnValueString != null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException(returnValueObj.Value as string);
				}
				
				if (returnValueObj.Type.Equals("Boolean"))
				{
					// Value must hold a boxed bool when Type is Boolean; the cast unboxes it.
					return (bool)returnValueObj.Value;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Save, Backup, Restore and Unset return nothing: they only call the bridge and turn an
		/// AppStateException reply into a thrown exception.
		/// </summary>
		public static void Save(string owner) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("save", new object[] {owner});
			
			if (returnValueString!=null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException(returnValueObj.Value as string);
				}
			}
			
		}
		
		public static void Backup(string owner) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("backup", new object[] {owner});
			
			if (returnValueString != null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException(returnValueObj.Value as string);
				}
			}
		}
		
		public static void Restore(string owner) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("restore", new object[] {owner});
			
			if (returnValueString != null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException(returnValueObj.Value as string);
				}
			}
		}
		
		public static void Unset(string owner, string name) {
			AndroidJavaClass appStateBridgeClass =  ReferenceManager.INSTANCE.GetAndroidJavaClass(AppStateBridgeClass);
			string returnValueString = appStateBridgeClass.CallStatic<string>("unset", new object[] {owner, name});
			
			if (returnValueString != null)
			{	
				ReturnValue returnValueObj = new ReturnValue(returnValueString);
				if (returnValueObj.ShouldThrowException == true && returnValueObj.Type.Equals("AppStateException"))
				{	
					throw new AppStateException(returnValueObj.Value as string);
				}
			}
		}
		
		
	}
}
