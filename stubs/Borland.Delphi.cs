// Stand-in for the Borland Delphi for .NET runtime (Borland.Delphi namespace): only the
// attributes, metaclass types and helpers that the program calls, written from their callers.
using System;
using System.Runtime.CompilerServices;

namespace Borland.Delphi
{
	/// <summary>Names the Delphi unit that a type came from.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TUnitNameAttribute : Attribute
	{
		public string UnitName;
		public TUnitNameAttribute(string AUnitName) { UnitName = AUnitName; }
	}

	/// <summary>Marks a class as a helper of the given type.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class TClassHelperAttribute : Attribute
	{
		public Type HelpedType;
		public TClassHelperAttribute(Type AType) { HelpedType = AType; }
	}

	public enum MethodKind : uint
	{
		mkProcedure = 0,
		mkSafeProcedure = 1,
	}

	/// <summary>Records the kind of a method as the compiler saw it.</summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public class TMethodAttribute : Attribute
	{
		public uint Flags;
		public TMethodAttribute(uint AFlags) { Flags = AFlags; }
		public TMethodAttribute(MethodKind AKind) { Flags = (uint)AKind; }
	}

	/// <summary>Names the type that a parameter or field stands for.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class TAliasTypeAttribute : Attribute
	{
		public Type AliasType;
		public TAliasTypeAttribute(Type AType) { AliasType = AType; }
	}

	/// <summary>Metaclass: a class reference that knows its type and its parent class.</summary>
	public class MetaClass
	{
		public RuntimeTypeHandle FInstanceTypeHandle;
		public MetaClass FClassParent;
	}

	/// <summary>A class reference handed to runtime support.</summary>
	public class ClassReference : MetaClass
	{
	}

	/// <summary>Marks an enum as a subrange type.</summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public class TSubrangeAttribute : Attribute
	{
		public class MetaClass : Borland.Delphi.MetaClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(TSubrangeAttribute).TypeHandle; }
		}
	}

	/// <summary>Records the inclusive unsigned range and base type of a subrange enum.</summary>
	[AttributeUsage(AttributeTargets.Enum)]
	public class TUInt32SubrangeAttribute : TSubrangeAttribute
	{
		public uint MinValue;
		public uint MaxValue;
		public Type BaseType;
		public TUInt32SubrangeAttribute(uint AMinValue, uint AMaxValue, Type ABaseType)
		{
			MinValue = AMinValue;
			MaxValue = AMaxValue;
			BaseType = ABaseType;
		}
	}

	/// <summary>Base of class helpers: the instance that the helper works on.</summary>
	public class TClassHelperBase
	{
		public object FInstance;
	}

	public class TObjectHelper
	{
		/// <summary>Delphi's Free: disposes the object when it is disposable.</summary>
		public static void Free(object Self)
		{
			IDisposable d = Self as IDisposable;
			if (d != null)
				d.Dispose();
		}
	}

	public class TRuntimeHelpersHelper
	{
		public static void RunClassConstructor(RuntimeTypeHandle AType)
		{
			RuntimeHelpers.RunClassConstructor(AType);
		}
	}

	public class TArrayHelper
	{
		public static void Copy(Array ASource, Array ADest, int ALength)
		{
			Array.Copy(ASource, ADest, ALength);
		}
	}

	/// <summary>Delphi date and time: days since 30 December 1899, the fraction being the time.</summary>
	public struct TDateTime
	{
		private double FValue;

		public static TDateTime TheDate()
		{
			return (TDateTime)DateTime.Today.ToOADate();
		}

		public static explicit operator TDateTime(double AValue)
		{
			TDateTime Result;
			Result.FValue = AValue;
			return Result;
		}

		public static implicit operator double(TDateTime AValue)
		{
			return AValue.FValue;
		}
	}

	public class TDateTimeHelper
	{
		public static double ToOADate(ref DateTime Self)
		{
			return Self.ToOADate();
		}

		public static DateTime FromOADate(double AValue)
		{
			return DateTime.FromOADate(AValue);
		}
	}
}
