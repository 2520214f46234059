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
    internal static string OldProduto;

    private static class FormVariables
    {
      private static EditaProduto EditaProduto;
    }
  }
}
