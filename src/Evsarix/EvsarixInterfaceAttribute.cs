using System;

namespace Evsarix
{
	/// <summary>
	/// Read by EvsarixCallbackCenter on callback interfaces; IosProxyClass is not read there.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class EvsarixInterfaceAttribute:Attribute
	{
		public EvsarixInterfaceAttribute ()
		{
		}

		public string AndroidProxyClass{ get; set;}
		public string IosProxyClass{ get; set;}
		public string UnityHandlerClass{ get; set;}
	}
}
