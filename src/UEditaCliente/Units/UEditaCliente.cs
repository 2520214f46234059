/*
 * Exposes three internal static fields that any code in the assembly can read and set, plus a
 * private holder for one EditaCliente field.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;
using UListaPedidos.Units;

namespace UEditaCliente.Units
{
  public sealed class UEditaCliente
  {
    internal static bool isAdding;
    internal static string OldCliente;
    internal static string TipoDoc;

    private static class FormVariables
    {
      private static EditaCliente EditaCliente;
    }
  }
}
