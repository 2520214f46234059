// Stand-in for the Borland Delphi for .NET runtime unit Borland.Delphi.System: only the members
// that the program calls, written from their callers.
using System.Runtime.InteropServices;
using System.Text;

namespace Borland.Delphi.Units
{
	public sealed class System
	{
		/// <summary>The exception object being handled, published by exception handlers.</summary>
		public static object ev;

		/// <summary>Ordinal string comparison: 0 when equal, below 0 when A sorts first.</summary>
		public static int ff(string A, string B)
		{
			return string.CompareOrdinal(A ?? "", B ?? "");
		}

		/// <summary>1-based position of SubStr in S, 0 when absent.</summary>
		public static int Pos(string SubStr, string S)
		{
			if (string.IsNullOrEmpty(SubStr) || S == null)
				return 0;
			return S.IndexOf(SubStr, global::System.StringComparison.Ordinal) + 1;
		}

		public static double Int(double X)
		{
			return global::System.Math.Truncate(X);
		}

		public static double Frac(double X)
		{
			return X - global::System.Math.Truncate(X);
		}

		/// <summary>Resource-string look-up; no resources are shipped, so the key is given back.</summary>
		public static string ew(global::System.Type AUnit, string AKey)
		{
			return AKey;
		}

		public static string WideStringOf(byte[] Value)
		{
			return Encoding.Unicode.GetString(Value);
		}

		public static byte[] WideBytesOf(string Value)
		{
			return Encoding.Unicode.GetBytes(Value);
		}

		public static int GetLastError()
		{
			return Marshal.GetLastWin32Error();
		}
	}
}
