/*
 * Typed reads from a Hashtable that never throw. Each method returns its fallback when the table
 * is null, the value is missing or null, or the cast fails.
 */
using System.Collections;

namespace Evsarix
{
	public static class HashTableUtilExtension
	{
		public static string OptString (this Hashtable table, string key, string fallback = null)
		{
			try {
				return table == null || table [key] == null ? fallback : (string)table [key];
			} catch {
				return fallback;
			}
		}

		public static int? OptInt (this Hashtable table, string key, int? fallback = null)
		{
			try {
				// The value must be a boxed double: it is unboxed and then truncated, so 3.9 gives
				// 3. A boxed int fails the unboxing and returns the fallback.
				return table == null || table [key] == null ? fallback : (int?)(double)table [key];
			} catch {
				return fallback;
			}
		}

		public static long? OptLong (this Hashtable table, string key, long? fallback = null)
		{
			try {
				// Same rule as OptInt: only a boxed double converts, truncated toward zero.
				return table == null || table [key] == null ? fallback : (long?)(double)table [key];
			} catch {
				return fallback;
			}
		}
		
		public static bool? OptBool (this Hashtable table, string key, bool? fallback = null)
		{
			try {
				// Only a boxed bool succeeds; a string such as "true" fails the cast and gives the
				// fallback.
				return table == null || table [key] == null ? fallback : (bool?)table [key];
			} catch {
				return fallback;
			}
		}

		public static double? OptDouble (this Hashtable table, string key, double? fallback = null)
		{
			try {
				// Unboxes directly, so a boxed int or long gives the fallback, not its numeric
				// value.
				return table == null || table [key] == null ? fallback : (double?)table [key];
			} catch {
				return fallback;
			}
		}

		public static Hashtable OptTable (this Hashtable table, string key, Hashtable fallback = null)
		{
			try {
				// OptTable and OptArray use "as", so a non-null value of another type returns
				// null, not the fallback.
				return table == null || table [key] == null ? fallback : table [key] as Hashtable;
			} catch {
				return fallback;
			}
		}
		
		public static ArrayList OptArray (this Hashtable table, string key, ArrayList fallback = null)
		{
			try {
				return table == null || table [key] == null ? fallback : table [key] as ArrayList;
			} catch {
				return fallback;
			}
		}
	}
}
