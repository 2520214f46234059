/*
 * Declares a sealed class whose private nested static class keeps one ListaCondicoes field, null
 * by default.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UEditaCondicao.Units;
using UFerramentas.Units;

namespace UListaCondicoes.Units
{
  public sealed class UListaCondicoes
  {
    private static class FormVariables
    {
      private static ListaCondicoes ListaCondicoes;
    }
  }
}
