/*
 * Implements a System.Double helper whose TryParse turns a failed parse into a false result with
 * Value 0, plus an EConvertError exception type with a metaclass that builds it by constructor
 * signature. While TryParse returns false it briefly stores the caught exception in
 * Borland.Delphi.Units.System.ev and clears it again in a finally block.
 */
using System;

namespace Borland.Delphi
{
	[System.CLSCompliantAttribute(false)]
	[Borland.Delphi.TUnitName("Borland.Delphi.System")]
	[Borland.Delphi.TClassHelperAttribute(typeof(System.Double))]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class TDoubleHelper
	{
		[Borland.Delphi.TMethodAttribute(38)]
		public static bool TryParse(System.String S, System.Globalization.NumberStyles Style, System.IFormatProvider Provider, [System.Runtime.InteropServices.Out] out System.Double Value)
		{
			try
			{
				// Any exception from Double.Parse, such as bad format or a null S, goes to the
				// catch block instead of reaching the caller.
				Value = System.Double.Parse(S, Style, Provider);

				return true;
			}
			catch(System.Exception E)
			{
				// A thrown object that does not derive from Exception arrives wrapped, so it is
				// unwrapped and ev holds the object actually thrown.
				if(E is System.Runtime.CompilerServices.RuntimeWrappedException)
				{
					System.Runtime.CompilerServices.RuntimeWrappedException wrapped = (System.Runtime.CompilerServices.RuntimeWrappedException)E;
					Borland.Delphi.Units.System.ev = wrapped.WrappedException;
				}
				else
				{
					Borland.Delphi.Units.System.ev = E;
				}

				// The out parameter must be assigned on every path, so a failed parse reports 0.
				Value = 0;

				try
				{
					return false;
				}
				finally
				{
					// This runs after the false result is set, so ev is null again by the time the
					// caller sees false.
					Borland.Delphi.Units.System.ev = null;
				}
			}
		}
	}

	[Borland.Delphi.TUnitName("Borland.Delphi.System")]
	public class EConvertError : System.Exception
	{
		static EConvertError()
		{
		}

		public EConvertError() : base()
		{
		}

		public EConvertError([System.Runtime.InteropServices.In] System.String message) : base(message)
		{
		}

		public EConvertError([System.Runtime.InteropServices.In] System.String message, [System.Runtime.InteropServices.In] System.Exception innerException) : base(message, innerException)
		{
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaEConvertError : Borland.Delphi.MetaClass
		{
			public MetaEConvertError() : base()
			{
				// Records EConvertError's type handle so the metaclass identifies the type its
				// Create overloads build.
				FInstanceTypeHandle = typeof(EConvertError).TypeHandle;
			}

			/// <summary>
			/// One shared metaclass instance is created when the type initializes.
			/// </summary>
			public static readonly EConvertError.MetaEConvertError Instance = new EConvertError.MetaEConvertError();

			public virtual System.Object Create()
			{
				EConvertError Result = new EConvertError();
				return Result;
			}

			public virtual System.Object Create([System.Runtime.InteropServices.In] System.String message)
			{
				EConvertError Result = new EConvertError(message);
				return Result;
			}

			public virtual System.Object Create([System.Runtime.InteropServices.In] System.String message, [System.Runtime.InteropServices.In] System.Exception innerException)
			{
				EConvertError Result = new EConvertError(message, innerException);
				return Result;
			}
		}
	}

}
