/*
 * Sealed class whose private nested static class holds one ListaItens field, null until assigned.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UEditaItem.Units;
using UFerramentas.Units;

namespace UListaItens.Units
{
  public sealed class UListaItens
  {
    private static class FormVariables
    {
      private static ListaItens ListaItens;
    }
  }
}
