// Stand-in for the Borland VCL for .NET unit Borland.Vcl.SysUtils: only the members that the
// program calls, written from their callers. Numbers and dates follow the current culture.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
	public sealed class SysUtils
	{
		public static string ShortDateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

		/// <summary>
		/// Delphi's Format: %s, %d (%.Nd pads with zeros to N digits), %g, %.Nf and %.Nm
		/// (currency), with %% for a percent sign.
		/// </summary>
		public static string Format(string AFormat, object[] Args)
		{
			StringBuilder Result = new StringBuilder();
			int Arg = 0;
			int i = 0;
			while (i < AFormat.Length)
			{
				char c = AFormat[i++];
				if (c != '%')
				{
					Result.Append(c);
					continue;
				}
				if (i < AFormat.Length && AFormat[i] == '%')
				{
					Result.Append('%');
					i++;
					continue;
				}
				int Precision = -1;
				if (i < AFormat.Length && AFormat[i] == '.')
				{
					int Start = ++i;
					while (i < AFormat.Length && char.IsDigit(AFormat[i]))
						i++;
					Precision = int.Parse(AFormat.Substring(Start, i - Start));
				}
				// Unlike Delphi's Format, this reads no width or argument index and no other kinds
				// such as %e, %n, %u or %x; all of those raise EConvertError here.
				if (i >= AFormat.Length || Arg >= Args.Length)
					throw new EConvertError("Format '" + AFormat + "' invalid or incompatible with argument");
				char Kind = char.ToLowerInvariant(AFormat[i++]);
				object Value = Args[Arg++];
				// As in Delphi, %d takes only an integer and %g, %f and %m only a floating-point value.
				bool Whole = Value is int || Value is long;
				if (Kind != 's' && Whole != (Kind == 'd'))
					throw new EConvertError("Format '" + AFormat + "' invalid or incompatible with argument");
				switch (Kind)
				{
					case 's':
						Result.Append(Convert.ToString(Value));
						break;
					case 'd':
						Result.Append(Convert.ToInt64(Value).ToString(Precision > 0 ? "D" + Precision : "D"));
						break;
					case 'g':
						Result.Append(Convert.ToDouble(Value).ToString("G" + (Precision > 0 ? Precision : 15)));
						break;
					case 'f':
						Result.Append(Convert.ToDouble(Value).ToString("F" + (Precision >= 0 ? Precision : 2)));
						break;
					case 'm':
						Result.Append(Convert.ToDouble(Value).ToString("C" + (Precision >= 0 ? Precision : 2)));
						break;
					default:
						throw new EConvertError("Format '" + AFormat + "' invalid or incompatible with argument");
				}
			}
			return Result.ToString();
		}

		/// <summary>Removes spaces and control characters at both ends.</summary>
		public static string Trim(string S)
		{
			if (S == null)
				return "";
			int First = 0;
			int Last = S.Length - 1;
			while (First <= Last && S[First] <= ' ')
				First++;
			while (Last >= First && S[Last] <= ' ')
				Last--;
			return S.Substring(First, Last - First + 1);
		}

		/// <summary>Encloses S in Quote, doubling every Quote inside it.</summary>
		public static string QuotedStr(string S, char Quote)
		{
			string q = Quote.ToString();
			return q + (S ?? "").Replace(q, q + q) + q;
		}

		public static string IncludeTrailingPathDelimiter(string S)
		{
			if (S.Length > 0 && S[S.Length - 1] == Path.DirectorySeparatorChar)
				return S;
			return S + Path.DirectorySeparatorChar;
		}

		public static string ChangeFileExt(string FileName, string Extension)
		{
			return Path.ChangeExtension(FileName, Extension);
		}

		public static bool DeleteFile(string FileName)
		{
			if (!File.Exists(FileName))
				return false;
			// A file that exists but cannot be deleted throws here, whereas Delphi's DeleteFile
			// returns false.
			File.Delete(FileName);
			return true;
		}

		public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
		{
			if (Format == TFloatFormat.ffGeneral)
				return Value.ToString("G" + Precision);
			// Every format other than ffGeneral comes out as plain fixed, unlike Delphi's
			// ffExponent, ffNumber and ffCurrency.
			return Value.ToString("F" + Digits);
		}

		public static bool TryStrToInt(string S, out int Value)
		{
			// Only decimal digits are accepted, unlike Delphi's StrToInt, which also reads
			// hexadecimal such as $1F.
			return int.TryParse(Trim(S), NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture, out Value);
		}

		public static int StrToInt(string S)
		{
			int Value;
			if (!TryStrToInt(S, out Value))
				throw new EConvertError("'" + S + "' is not a valid integer value");
			return Value;
		}

		public static int StrToIntDef(string S, int Default)
		{
			int Value;
			return TryStrToInt(S, out Value) ? Value : Default;
		}

		public static bool TryStrToFloat(string S, out double Value)
		{
			return double.TryParse(Trim(S), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.CurrentCulture, out Value);
		}

		public static double StrToFloat(string S)
		{
			double Value;
			if (!TryStrToFloat(S, out Value))
				throw new EConvertError("'" + S + "' is not a valid floating point value");
			return Value;
		}

		public static double StrToFloatDef(string S, double Default)
		{
			double Value;
			return TryStrToFloat(S, out Value) ? Value : Default;
		}

		public static bool StrToBoolDef(string S, bool Default)
		{
			return StrToBoolDef(S, Default, false);
		}

		/// <summary>
		/// "True" or "False" in any case; unless TextOnly, a number also counts, zero being false.
		/// Anything else gives Default.
		/// </summary>
		public static bool StrToBoolDef(string S, bool Default, bool TextOnly)
		{
			string t = Trim(S);
			if (string.Compare(t, bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0)
				return true;
			if (string.Compare(t, bool.FalseString, StringComparison.OrdinalIgnoreCase) == 0)
				return false;
			double Number;
			if (!TextOnly && TryStrToFloat(t, out Number))
				return Number != 0;
			return Default;
		}

		public static TDateTime StrToDate(string S)
		{
			DateTime Value;
			if (!DateTime.TryParseExact(Trim(S), ShortDateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out Value)
				&& !DateTime.TryParse(Trim(S), CultureInfo.CurrentCulture, DateTimeStyles.None, out Value))
				throw new EConvertError("'" + S + "' is not a valid date");
			return (TDateTime)Value.Date.ToOADate();
		}

		public static TDateTime StrToDateDef(string S, TDateTime Default)
		{
			try
			{
				return StrToDate(S);
			}
			catch (EConvertError)
			{
				return Default;
			}
		}

		public static void DateTimeToString(ref string Result, string Format, TDateTime DateTime)
		{
			// Format is read as a .NET format string, unlike Delphi, where m stands for month and
			// n for minutes.
			Result = global::System.DateTime.FromOADate(DateTime).ToString(Format, CultureInfo.CurrentCulture);
		}
	}
}
