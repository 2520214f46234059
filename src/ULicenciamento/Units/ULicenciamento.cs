/*
 * Sealed class with a private nested static class holding one static Licenciamento field.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;
using USobre.Units;

namespace ULicenciamento.Units
{
  public sealed class ULicenciamento
  {
    private static class FormVariables
    {
      private static Licenciamento Licenciamento;
    }
  }
}
