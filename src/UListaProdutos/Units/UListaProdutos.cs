/*
 * Declares a sealed class whose private nested static class keeps one ListaProdutos field, null by
 * default.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UEditaProduto.Units;
using UFerramentas.Units;

namespace UListaProdutos.Units
{
  public sealed class UListaProdutos
  {
    private static class FormVariables
    {
      private static ListaProdutos ListaProdutos;
    }
  }
}
