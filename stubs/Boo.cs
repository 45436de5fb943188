// Stand-in for the Boo and UnityScript runtime helpers that the converted scripts call
// (Boo.Lang.Runtime.RuntimeServices and UnityScript.Lang.Extensions); no registry serves Boo.Lang.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The text of a followed by the text of b: enum names, numbers and strings.
		public static string op_Addition(object a, object b)
		{
			return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
		}

		public static bool EqualityOperator(object a, object b) { return Equals(a, b); }
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(string s) { return s.Length; }
	}
}
