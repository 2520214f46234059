using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using UDados.Units;
using Garvezo.WindowsCE;
using Borland.Vcl;

namespace UEditaProduto
{
	namespace Units
	{
		/// <summary>
		/// Holds the edit state shared between the product form's Load and its save and delete
		/// handlers. The fields are static, so only one product edit can be in progress at a time.
		/// </summary>
		public sealed class UEditaProduto
		{
            public static bool isAdding;
            /// <summary>
            /// This is the product key as it was when the form opened, and the delete confirmation
            /// shows it. It does not change when the user edits the code field.
            /// </summary>
            public static string OldProduto;
		}
	}
}
