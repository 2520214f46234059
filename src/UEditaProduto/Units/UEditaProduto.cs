using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;

namespace UEditaProduto.Units
{
  /// <summary>
  /// Unit holder for the product editor and its shared state.
  /// </summary>
  public sealed class UEditaProduto
  {
    /// <summary>
    /// True while adding a product rather than editing one.
    /// </summary>
    internal static bool isAdding;
    /// <summary>
    /// The product key as it was when the form opened, which the delete confirmation shows. It
    /// does not change when the user edits the code field.
    /// </summary>
    internal static string OldProduto;

    private static class FormVariables
    {
      private static EditaProduto EditaProduto;
    }
  }
}
