/*
 * Checks the licence dialog and the About screen of a copy started on empty data, which stays
 * unregistered.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HandOrders.Tests
{
	public class LicencaTests
	{
		[Fact]
		public void WrongAndEmptyKeysAreRefusedAndTheCopyStaysUnregistered()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start();
				// The licence file created at start is read here to prove that the refused keys
				// leave it unchanged.
				string before = File.ReadAllText(Ui.DataFile("Licenca"));
				string title = null;
				Ui.Answer(new System.Action<Form>(f =>
				{
					title = f.Text;
					Ui.Type(f, "eRegistro", "ABC123XYZ");
					Ui.Click(f, "bGRAVAR");
					// An empty key gets the same message as a wrong one.
					Ui.Type(f, "eRegistro", "");
					Ui.Click(f, "bGRAVAR");
					f.Close();
				}));
				// The licence dialog is modal; the queued step runs in it, and both of its message
				// boxes get OK.
				Ui.Click(main, "btnRegister");

				Assert.Equal("Licenciamento", title);
				Assert.Equal(new[] { "Registro inválido!", "Registro inválido!" }, Ui.Messages);
				Assert.False(UDados.Units.UDados.RegistroOk);
				Assert.True(Ui.Get<Label>(main, "lblRegister").Visible);
				Assert.True(Ui.Get<Button>(main, "btnRegister").Visible);
				Assert.Equal(before, File.ReadAllText(Ui.DataFile("Licenca")));
			});
		}

		[Fact]
		public void AboutShowsNameVersionAndCopyrightAndCloses()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start();
				Ui.Menu(main, "MenuSobre");
				USobre.Sobre about = Ui.Open<USobre.Sobre>();
				Assert.Equal("HandOrders", Ui.Get<Label>(about, "lblProduto").Text);
				Assert.Equal("Versão " + UDados.Units.UDados.strProductVersion, Ui.Get<Label>(about, "lblVersao").Text);
				Assert.Equal(UDados.Units.UDados.strProductCopyright, Ui.Get<Label>(about, "lblCopyright").Text);
				// About is not modal, so its OK button is clicked directly and must dispose the
				// form.
				Ui.Click(about, "bOK");
				Assert.True(about.IsDisposed);
			});
		}
	}
}
