/*
 * Main runs a new Abertura as the main form and returns once that form closes.
 */
using System.Windows.Forms;

namespace HandOrders.Units
{
  public sealed class HandOrders
  {
    public static void Main()
    {
      Application.Run(new UAbertura.Abertura());
    }
  }
}
