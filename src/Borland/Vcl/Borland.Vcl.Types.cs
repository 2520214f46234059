/*
 * Declares plain types only: a two-string comparison callback, byte-sized enums for date-part
 * order and float format, a record of one string, and a subrange enum over 1 to 2147483647.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  public delegate bool TCompareTextProc(string AText, string AOther);

  internal enum DateOrder : byte
  {
    doMDY = 0,
    doDMY = 1,
    doYMD = 2,
  }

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

  [TSubrange]
  [TUInt32Subrange(1u, 2147483647u, typeof(uint))]
  public enum TSoundexLength : uint
  {
    MinValue = 1u,
    MaxValue = 2147483647u,
  }
}
