/*
 * Holds five internal static totals and counts, one double and four ints, that the assembly
 * shares; each starts at zero until assigned.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;

namespace UResumo.Units
{
  public sealed class UResumo
  {
    internal static double SumLiquido;
    internal static int SumCaixas;
    internal static int SumUnidades;
    internal static int CountPedidos;
    internal static int CountItens;

    private static class FormVariables
    {
      private static Resumo Resumo;
    }
  }
}
