/*
 * Keeps isAdding, OldPedido and OldProduto as internal static fields shared assembly-wide, with a
 * private holder for an EditaItem field.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;
using UListaProdutos.Units;

namespace UEditaItem.Units
{
  public sealed class UEditaItem
  {
    internal static bool isAdding;
    internal static string OldPedido;
    internal static string OldProduto;

    private static class FormVariables
    {
      private static EditaItem EditaItem;
    }
  }
}
