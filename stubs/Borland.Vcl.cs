// Stand-in for the Borland VCL for .NET units that the program calls (CFUtils, MarshalAs and the
// handheld's Windows memory API), written from their callers.
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	/// <summary>How a field is laid out in native memory.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class MarshalAsAttribute : Attribute
	{
		public UnmanagedType Value;
		public int SizeConst;
		public MarshalAsAttribute(UnmanagedType AValue) { Value = AValue; }
	}
}

namespace Borland.Vcl.Units
{
	public sealed class CFUtils
	{
		public static string SysErrorMessage(int ErrorCode)
		{
			return new System.ComponentModel.Win32Exception(ErrorCode).Message;
		}
	}
}

namespace Borland.VclCF.Units
{
	/// <summary>Plain stand-in for the handheld's virtual memory calls, on the process heap.</summary>
	public sealed class Windows
	{
		public static IntPtr VirtualAlloc(IntPtr lpAddress, uint dwSize, uint flAllocationType, uint flProtect)
		{
			return Marshal.AllocHGlobal((int)dwSize);
		}

		public static bool VirtualFree(IntPtr lpAddress, uint dwSize, uint dwFreeType)
		{
			if (lpAddress == IntPtr.Zero)
				return false;
			Marshal.FreeHGlobal(lpAddress);
			return true;
		}
	}
}
