/*
 * Declares a sealed class whose only member is a private nested static class holding one static
 * Abertura field, which is null until assigned and visible only inside that nested class.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UFerramentas.Units;
using ULicenciamento.Units;
using UListaPedidos.Units;
using UListaClientes.Units;
using UListaProdutos.Units;
using UListaCondicoes.Units;
using UTabelaPreco.Units;
using UResumo.Units;
using UConsultor.Units;
using UParametros.Units;
using USobre.Units;

namespace UAbertura.Units
{
  public sealed class UAbertura
  {
    private static class FormVariables
    {
      private static Abertura Abertura;
    }
  }
}
