/*
 * Keeps isAdding and OldCondicao as internal static state shared across the assembly, beside a
 * private holder for one EditaCondicao field.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;

namespace UEditaCondicao.Units
{
  public sealed class UEditaCondicao
  {
    internal static bool isAdding;
    internal static string OldCondicao;

    private static class FormVariables
    {
      private static EditaCondicao EditaCondicao;
    }
  }
}
