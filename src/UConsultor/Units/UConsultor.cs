/*
 * Sealed class whose private nested static class keeps one Consultor field, null until assigned.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;

namespace UConsultor.Units
{
  public sealed class UConsultor
  {
    private static class FormVariables
    {
      private static Consultor Consultor;
    }
  }
}
