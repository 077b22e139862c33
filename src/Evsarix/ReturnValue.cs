using System;
using System.Collections;

namespace Evsarix
{
	/// <summary>
	/// Represents what returned from Evsarix native plat-form.
	/// Sdk will always return a ReturnValue when interacting with native platform.
	/// </summary>
	public class ReturnValue
	{
		private Hashtable table;

		public ReturnValue (string str)
		{
			// Invalid JSON or a non-object top level leaves table null; the Opt helpers then
			// return their fallbacks.
			table = MiniJSON.jsonDecode(str) as Hashtable;
		}

		public bool? ShouldThrowException{
			get{
				// Defaults to false, so a missing flag never reports an exception.
				return table.OptBool("shouldThrowException", false);
			}
		}

		public string Type{
			get{
				return table.OptString("type");
			}
		}

		public string SubType{
			get{
				return table.OptString("subType");
			}
		}

		public object Value{
			get{
				try{
					// Indexing a null table throws and is caught, giving null.
					return table["value"];
				}catch{
					return null;
				}
			}
		}

		public string StringifiedValue{
			get{
				try{
					return this.Value as string;
				}catch{
					return null;
				}
			}
		}

		public override string ToString ()
		{
			return string.Format ("[ReturnValue: ShouldThrowException={0}, Type={1}, SubType={2}, Value={3}]", ShouldThrowException, Type, SubType, Value);
		}
	}
}
