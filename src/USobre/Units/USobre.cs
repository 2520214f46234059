/*
 * Sealed class holding one static Sobre field in a private nested class.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;

namespace USobre.Units
{
  public sealed class USobre
  {
    private static class FormVariables
    {
      private static Sobre Sobre;
    }
  }
}
