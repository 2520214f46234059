/*
 * Declares a sealed class whose private nested static class keeps one ListaClientes field, null by
 * default.
 */
using Garvezo.WindowsCE.Units;
using UDados.Units;
using UEditaCliente.Units;
using UFerramentas.Units;

namespace UListaClientes.Units
{
  public sealed class UListaClientes
  {
    private static class FormVariables
    {
      private static ListaClientes ListaClientes;
    }
  }
}
