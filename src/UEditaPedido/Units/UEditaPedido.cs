using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;
using UListaClientes.Units;
using UListaCondicoes.Units;
using UListaItens.Units;
using UFinalizaPedido.Units;

namespace UEditaPedido.Units
{
  /// <summary>
  /// Keeps isAdding and OldPedido as internal static state that the whole assembly can reach, plus
  /// a private holder for one EditaPedido field.
  /// </summary>
  public sealed class UEditaPedido
  {
    internal static bool isAdding;
    /// <summary>
    /// Static, so a value set here persists for the life of the process until overwritten.
    /// </summary>
    internal static string OldPedido;

    private static class FormVariables
    {
      private static EditaPedido EditaPedido;
    }
  }
}
