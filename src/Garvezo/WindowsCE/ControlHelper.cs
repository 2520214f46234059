using System;
using System.Windows.Forms;

namespace Garvezo.WindowsCE
{
	/// <summary>
	/// Gives the designer code the control members that the handheld's controls lack.
	/// </summary>
	[Borland.Delphi.TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[Borland.Delphi.TClassHelperAttribute(typeof(System.Windows.Forms.Control))]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public class ControlHelper : Borland.Delphi.TClassHelperBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		public static void set_Name(Control Self, [System.Runtime.InteropServices.In] String Value)
		{
			Self.Name = Value;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void set_TabIndex(Control Self, [System.Runtime.InteropServices.In] Int32 Value)
		{
			Self.TabIndex = Value;
		}

		public static void SuspendLayout(Control Self)
		{
			Self.SuspendLayout();
		}

		public static void ResumeLayout(Control Self, Boolean performLayout)
		{
			Self.ResumeLayout(performLayout);
		}
	}

#pragma warning disable 618 // AutoScaleBaseSize is what the handheld's forms use.
	/// <summary>
	/// Reads and writes the scaling base size of the Form base class, under the forms' own
	/// AutoScaleBaseSize property.
	/// </summary>
	[Borland.Delphi.TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[Borland.Delphi.TClassHelperAttribute(typeof(System.Windows.Forms.Form))]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public class FormHelper : Borland.Delphi.TClassHelperBase
	{
		[System.Runtime.CompilerServices.SpecialName]
		public static System.Drawing.Size get_AutoScaleBaseSize(Form Self)
		{
			return Self.AutoScaleBaseSize;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void set_AutoScaleBaseSize(Form Self, [System.Runtime.InteropServices.In] System.Drawing.Size Value)
		{
			Self.AutoScaleBaseSize = Value;
		}
	}
#pragma warning restore 618

	/// <summary>
	/// Adds range support to the item collection of a menu.
	/// </summary>
	[Borland.Delphi.TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[Borland.Delphi.TClassHelperAttribute(typeof(System.Windows.Forms.Menu.MenuItemCollection))]
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	[System.CLSCompliantAttribute(false)]
	public class Menu_MenuItemCollectionHelper : Borland.Delphi.TClassHelperBase
	{
		/// <summary>
		/// Adds the items to the menu in array order.
		/// </summary>
		public static void AddRange(Menu.MenuItemCollection Self, MenuItem[] items)
		{
			Self.AddRange(items);
		}
	}
}
