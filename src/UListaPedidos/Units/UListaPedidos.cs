/*
 * Declares a sealed class whose private nested static class keeps one ListaPedidos field, null by
 * default.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UEditaPedido.Units;
using UFerramentas.Units;

namespace UListaPedidos.Units
{
  public sealed class UListaPedidos
  {
    private static class FormVariables
    {
      private static ListaPedidos ListaPedidos;
    }
  }
}
