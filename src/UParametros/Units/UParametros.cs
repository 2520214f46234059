/*
 * Sealed class holding one static Parametros field inside a private nested class.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;

namespace UParametros.Units
{
  public sealed class UParametros
  {
    private static class FormVariables
    {
      private static Parametros Parametros;
    }
  }
}
