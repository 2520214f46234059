/*
 * OkFim is public static, so code in any assembly can read or set it, and it starts false.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;

namespace UFinalizaPedido.Units
{
  public sealed class UFinalizaPedido
  {
    public static bool OkFim;

    private static class FormVariables
    {
      private static FinalizaPedido FinalizaPedido;
    }
  }
}
