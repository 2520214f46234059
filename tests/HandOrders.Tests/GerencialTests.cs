/*
 * Checks the representative and settings screens against data files written before start. The
 * representative's name must reach the opening screen label, and its modal form must show the
 * saved record. The settings form must show each saved value. Both screens are expected with their
 * save button disabled.
 */
using System.Windows.Forms;
using Xunit;

namespace HandOrders.Tests
{
	public class GerencialTests
	{
		/// <summary>Settings with client codes typed by the user and phones left as typed.</summary>
		public const string Parametros = "<Parametros><AutoCodCliente>false</AutoCodCliente><LargCodCliente>6</LargCodCliente><AutoCodCondicao>true</AutoCodCondicao><LargCodCondicao>2</LargCodCondicao><AutoCodProduto>true</AutoCodProduto><LargCodProduto>4</LargCodProduto><AutoNumPedido>true</AutoNumPedido><LargNumPedido>6</LargNumPedido><VerificaCNPJCPF>true</VerificaCNPJCPF><FormataTelefone>false</FormataTelefone><AutoPrecoUnidade>true</AutoPrecoUnidade><ControlaEstoque>true</ControlaEstoque><BonusUnidades>true</BonusUnidades></Parametros>";

		[Fact]
		public void RepresentativeShowsTheSavedRecordAndTheOpeningScreenItsName()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start("Consultor", "<Consultor><Id>RC7</Id><Nome>Rita Costa</Nome><Fone>11-3333-4444</Fone><Email>rita@vendas.com</Email><Site /></Consultor>");
				Assert.Equal("Rita Costa", Ui.Get<Label>(main, "txtConsultor").Text);
				string id = null, email = null;
				bool canSave = true;
				// The representative form opens modally, so this queued step reads its boxes and
				// closes it without saving.
				Ui.Answer(new System.Action<Form>(f =>
				{
					id = Ui.Get<TextBox>(f, "eId").Text;
					email = Ui.Get<TextBox>(f, "eEmail").Text;
					canSave = Ui.Get<Button>(f, "bGRAVAR").Enabled;
					f.Close();
				}));
				Ui.Menu(main, "MenuConsultor");
				Assert.Equal("RC7", id);
				Assert.Equal("rita@vendas.com", email);
				Assert.False(canSave);
				// Closing the form without saving leaves the opening screen label as it was.
				Assert.Equal("Rita Costa", Ui.Get<Label>(main, "txtConsultor").Text);
			});
		}

		[Fact]
		public void SettingsShowTheSavedValuesAndCannotBeSavedUnregistered()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start("Parametros", Parametros);
				Ui.Menu(main, "MenuParametros");
				// Settings open as a plain form rather than a modal one, so the test takes it from
				// the open forms.
				UParametros.Parametros settings = Ui.Open<UParametros.Parametros>();
				Assert.False(Ui.Get<CheckBox>(settings, "eAutoCodCliente").Checked);
				Assert.Equal("6", Ui.Get<TextBox>(settings, "eLargCodCliente").Text);
				Assert.False(Ui.Get<CheckBox>(settings, "eFormataTelefone").Checked);
				Assert.True(Ui.Get<CheckBox>(settings, "eBonusUnidades").Checked);
				// Start writes no licence file, so the copy runs unregistered, as LicencaTests
				// also checks.
				Assert.False(Ui.Get<Button>(settings, "bGRAVAR").Enabled);
			});
		}
	}
}
