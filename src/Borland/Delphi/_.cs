using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Borland.Delphi;

namespace Borland.Delphi
{
  /// <summary>
  /// Lets runtime support look up a method on a class reference by name.
  /// </summary>
  public interface IProxySystemSupport
  {
    /// <summary>
    /// Returns whether the name was found; ACode carries the member when it was.
    /// </summary>
    bool GetMethodAddress([TAliasType(typeof(ClassReference))] ClassReference AClass, [In] string AName, out MemberInfo ACode);
  }

  /// <summary>
  /// Callback raised with the instance that is being freed.
  /// </summary>
  public delegate void TVCLFreeNotify(object AInstance);

  /// <summary>
  /// Implemented by objects that must act just before they are freed.
  /// </summary>
  public interface IFreeNotify
  {
    void BeforeFree();
  }

  public delegate void _FinalizeHandler();

  /// <summary>
  /// Returns the class name to use for a type, given a suggested name.
  /// </summary>
  public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
}

namespace Borland.Vcl
{
  /// <summary>
  /// Text comparison callback returning whether the two strings match.
  /// </summary>
  public delegate bool TCompareTextProc(string AText, string AOther);

  /// <summary>
  /// Order of day, month and year in a date; byte-sized to stay compact.
  /// </summary>
  internal enum DateOrder : byte
  {
    doMDY = 0,
    doDMY = 1,
    doYMD = 2,
  }

  /// <summary>
  /// Float-to-text formatting modes; values are fixed and must not be reordered.
  /// </summary>
  public enum TFloatFormat : byte
  {
    ffGeneral = 0,
    ffExponent = 1,
    ffFixed = 2,
    ffNumber = 3,
    ffCurrency = 4,
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct StringRecord
  {
    public string S;
  }

  /// <summary>
  /// Range type for a length from 1 up to Int32.MaxValue, so zero is not a valid length.
  /// </summary>
  [TSubrange]
  [TUInt32Subrange(1u, 2147483647u, typeof(uint))]
  public enum TSoundexLength : uint
  {
    MinValue = 1u,
    MaxValue = 2147483647u,
  }
}

namespace UFerramentas
{
  /// <summary>
  /// States of the email address parser, ordered from the start of the local part to the domain.
  /// </summary>
  internal enum EmailParserState : byte
  {
    STATE_BEGIN = 0,
    STATE_ATOM = 1,
    STATE_QTEXT = 2,
    STATE_QCHAR = 3,
    STATE_QUOTE = 4,
    STATE_LOCAL_PERIOD = 5,
    /// <summary>
    /// Entered after a period in the domain, where a subdomain must follow.
    /// </summary>
    STATE_EXPECTING_SUBDOMAIN = 6,
    STATE_SUBDOMAIN = 7,
    STATE_HYPHEN = 8,
  }
}
