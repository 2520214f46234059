/*
 * Declares signatures only, with no behaviour: a method lookup by class reference and name that
 * reports success and yields a MemberInfo, plus free-notification, finalize and class-name
 * callbacks.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Borland.Delphi;

namespace Borland.Delphi
{
  public interface IProxySystemSupport
  {
    bool GetMethodAddress([TAliasType(typeof(ClassReference))] ClassReference AClass, [In] string AName, out MemberInfo ACode);
  }

  public delegate void TVCLFreeNotify(object AInstance);

  public interface IFreeNotify
  {
    void BeforeFree();
  }

  public delegate void _FinalizeHandler();

  public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
}
