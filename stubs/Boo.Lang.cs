// Stand-in for the Boo runtime library (Boo.Lang.dll) that UnityScript code calls; NuGet does not serve it.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's truth of a value: null and false are false, a number is true unless 0, a string unless empty
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool) value;
			if (value is string) return ((string) value).Length > 0;
			return !(value is IConvertible) || Convert.ToDouble(value) != 0;
		}
	}
}
