/*
 * Resolves a type name first with Type.GetType, then by loading each assembly referenced by the
 * executing assembly and querying it, and returns null when none has the type.
 */
using System;
using System.Reflection;

namespace Evsarix
{
	public class Reflection
	{
		public Reflection ()
		{
		}

		public static Type getType(string typeName){
			Type type = Type.GetType (typeName);
			if (type != null)
				return type;

			AssemblyName[] referencedAssemblies = Assembly.GetExecutingAssembly ().GetReferencedAssemblies ();
			foreach (AssemblyName assemName in referencedAssemblies) {
				Assembly dynamicAssembly = Assembly.Load (assemName);
				if (dynamicAssembly != null) {
					type = dynamicAssembly.GetType (typeName);
					if (type != null) {
						return type;
					}
				}
			}

			return null;
		}
	}
}
