/*
 * CurrRec and isLoaded are internal static state shared in the assembly, starting at 0 and false.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;

namespace UTabelaPreco.Units
{
  public sealed class UTabelaPreco
  {
    internal static int CurrRec;
    internal static bool isLoaded;

    private static class FormVariables
    {
      private static TabelaPreco TabelaPreco;
    }
  }
}
