/*
 * Adds an Index property to Windows Forms MenuItem as a class helper. The static get_Index and
 * set_Index take the item explicitly. GetIndex and SetIndex cast the helper's FInstance to
 * MenuItem and forward to them.
 */
using System;
using System.Windows.Forms;

namespace Garvezo.WindowsCE
{
	[Borland.Delphi.TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[Borland.Delphi.TClassHelperAttribute(typeof(System.Windows.Forms.MenuItem))]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public class MenuItemHelper : Borland.Delphi.TClassHelperBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		[Borland.Delphi.TMethodAttribute(32)]
		public static System.Int32 get_Index(MenuItem Self)
		{
			// Returns -1 whatever Self is.
			return -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		[Borland.Delphi.TMethodAttribute(32)]
		public static void set_Index(MenuItem Self, [System.Runtime.InteropServices.In] Int32 Value)
		{
		}

		[Borland.Delphi.TMethodAttribute(129)]
		public void SetIndex([System.Runtime.InteropServices.In] Int32 Value)
		{
			// The cast throws InvalidCastException if FInstance is not a MenuItem.
			MenuItemHelper.set_Index((System.Windows.Forms.MenuItem)this.FInstance, Value);
		}

		[Borland.Delphi.TMethodAttribute(129)]
		public Int32 GetIndex()
		{
			return MenuItemHelper.get_Index((System.Windows.Forms.MenuItem)this.FInstance);
		}
	}

}
