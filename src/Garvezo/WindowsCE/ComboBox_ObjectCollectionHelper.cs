using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using System.Windows.Forms;

namespace Garvezo.WindowsCE
{
	/// <summary>
	/// Adds range support to the item collection of a combo box.
	/// </summary>
	[ComVisible(false)]
	[TUnitName("Garvezo.WindowsCE.ClassHelpers")]
	[CLSCompliant(false)]
	[TClassHelper(typeof(System.Windows.Forms.ComboBox.ObjectCollection))]
	public class ComboBox_ObjectCollectionHelper : TClassHelperBase
	{
		/// <summary>
		/// Adds an array of objects to the list.
		/// </summary>
		[TMethod(MethodKind.mkSafeProcedure)]
		static public void AddRange(ComboBox.ObjectCollection Self, Object[] items)
		{
			// A null array is rejected before anything is added, so the collection is never left
			// partly filled by a null argument.
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}
			foreach (Object s in items)
			{
				// Items are added one at a time in array order, so they keep that order in the
				// list.
				Self.Add(s);
			}
		}

		[TMethod(MethodKind.mkSafeProcedure)]
		public void AddRange(Object[] items)
		{
			// Instance form of the same operation, applied to the wrapped collection.
			AddRange(FInstance as ComboBox.ObjectCollection, items);
		}
	}
}
