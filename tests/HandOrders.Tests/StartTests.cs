/*
 * Starts the program on empty data and checks the opening screen of an unregistered copy and the
 * files it creates. It also checks that each main menu item opens its screen without any message.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HandOrders.Tests
{
	public class StartTests
	{
		[Fact]
		public void OpeningScreenShowsUnregisteredCopyAndEveryMenuOpensItsScreen()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start();
				Assert.StartsWith("Versão ", Ui.Get<Label>(main, "lblVersion").Text);
				Assert.Contains("Galvitix", Ui.Get<Label>(main, "lblCopyright").Text);
				Assert.Equal("HandOrders WM", Ui.Get<Label>(main, "txtConsultor").Text);
				Assert.True(Ui.Get<Label>(main, "lblRegister").Visible);
				Assert.True(Ui.Get<Button>(main, "btnRegister").Visible);
				Assert.True(File.Exists(Ui.DataFile("Licenca")));
				Assert.True(File.Exists(Ui.DataFile("Consultor")));

				string[] menus = { "MenuPedidos", "MenuClientes", "MenuProdutos", "MenuCondicoes", "MenuPrecos", "MenuResumo", "MenuParametros", "MenuSobre", "MenuConsultor" };
				foreach (string m in menus)
				{
					int before = Application.OpenForms.Count;
					Ui.Menu(main, m);
					// The representative form is modal, and with no step queued Ui closes it at
					// once, so the count of open forms does not grow.
					if (m != "MenuConsultor")
						Assert.Equal(before + 1, Application.OpenForms.Count);
				}
				Assert.Empty(Ui.Messages);
			});
		}
	}
}
