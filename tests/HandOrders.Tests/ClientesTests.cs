/*
 * Drives the client list through Ui on data files written before start. Each test opens the list
 * from the main menu and queues answers for the modal client forms and message boxes before the
 * click that opens them. It then checks the recorded messages and the Clientes file saved on
 * close. One test adds, validates, renames and deletes clients; the other covers search, the CPF
 * check, field formatting and a client's orders menu.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace HandOrders.Tests
{
	public class ClientesTests
	{
		[Fact]
		public void ClientsAreAddedEditedAndDeletedFromTheList()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start("Parametros", GerencialTests.Parametros);
				Ui.Menu(main, "MenuClientes");
				UListaClientes.ListaClientes list = Ui.Open<UListaClientes.ListaClientes>();
				// This step runs in the first modal client form. Its first save is refused with a
				// message box, which gets OK because no DialogResult waits in the script, and the
				// form stays open for the corrected second save.
				Ui.Answer(new System.Action<Form>(f =>
				{
					Ui.Type(f, "eCodigo", "0001");
					Ui.Type(f, "eNome", "Bruno");
					Ui.Type(f, "eEmail", "bruno@");
					Ui.Click(f, "bGRAVAR");
					Ui.Fill("bGRAVAR", "eEmail", "bruno@loja.com.br", "eCNPJ", "11.222.333/0001-81")(f);
				}));
				Ui.Click(list, "bNOVO");
				// eCNPJ takes the 11-digit CPF as well as a CNPJ, since only the e-mail message is
				// expected.
				Ui.Answer(Ui.Fill("bGRAVAR", "eCodigo", "0002", "eNome", "Ana", "eCNPJ", "52998224725"));
				Ui.Click(list, "bNOVO");
				Assert.Equal(new[] { "E-mail inválido!" }, Ui.Messages);

				// Rows are sorted by name: Ana (0002), Bruno (0001).
				Ui.Answer(Ui.Fill("bGRAVAR", "eNome", "Bruno Silva"));
				Ui.ClickRow(list, "DataGrid1", 1);
				// The Yes answers the confirmation that bEXCLUIR raises.
				Ui.Answer(Ui.Fill("bEXCLUIR"), DialogResult.Yes);
				Ui.ClickRow(list, "DataGrid1", 0);
				Assert.Equal("Excluir o cliente [0002]?", Ui.Messages[1]);
				// A new client refused for its code is not taken for the client that holds it.
				Ui.Answer(Ui.Fill("bGRAVAR", "eCodigo", "0001", "eNome", "Outro"));
				Ui.Click(list, "bNOVO");
				Assert.Equal("Código [0001] já cadastrado!", Ui.Messages[2]);
				string opened = null;
				// After Ana's delete, row 0 is the only client left.
				Ui.Answer(Ui.Read("eNome", t => opened = t));
				Ui.ClickRow(list, "DataGrid1", 0);
				Assert.Equal("Bruno Silva", opened);
				list.Close();
				main.Close();

				DataTable t = Ui.Saved("Clientes").Tables[0];
				Assert.Single(t.Rows);
				Assert.Equal("0001", t.Rows[0]["Codigo"]);
				Assert.Equal("Bruno Silva", t.Rows[0]["Nome"]);
				Assert.Equal("bruno@loja.com.br", t.Rows[0]["Email"]);
				Assert.Equal("11.222.333/0001-81", t.Rows[0]["CNPJ"]);
			});
		}
	
		[Fact]
		public void ClientSearchDocumentCheckPhoneFormatAndOrdersMenu()
		{
			Ui.Run(() =>
			{
				string rows = "";
				// Thirteen clients are written and no settings file; with these the list is
				// expected to disable New and show the search button.
				for (int i = 1; i <= 13; i++)
					rows += string.Format("<Clientes><Codigo>{0:0000}</Codigo><Nome>Cliente {0:00}</Nome><Situacao>Normal</Situacao></Clientes>", i);
				UAbertura.Abertura main = Ui.Start("Clientes", rows);
				Ui.Menu(main, "MenuClientes");
				UListaClientes.ListaClientes list = Ui.Open<UListaClientes.ListaClientes>();
				Assert.False(Ui.Get<Button>(list, "bNOVO").Enabled);
				Assert.True(Ui.Get<Button>(list, "bProcurar").Visible);

				// An exact code opens the client; part of a name only moves the grid to it.
				string opened = null;
				Ui.Answer(Ui.Read("eNome", t => opened = t));
				Ui.Type(list, "eChave", "0007");
				Ui.Click(list, "bProcurar");
				Assert.Equal("Cliente 07", opened);
				Ui.Type(list, "eChave", "te 12");
				Ui.Click(list, "bProcurar");
				// Rows sort by name, so Cliente 12 sits at index 11.
				Assert.Equal(11, Ui.Get<DataGrid>(list, "DataGrid1").CurrentRowIndex);
				Ui.Type(list, "eChave", "zzz");
				Ui.Click(list, "bProcurar");
				Assert.Equal(new[] { "Registro [zzz] não encontrado!" }, Ui.Messages);

				// A CPF whose first check digit is wrong is refused even when the second matches it.
				bool ordersOpened = false;
				Ui.Answer(new System.Action<Form>(f =>
				{
					// The digits 123456789 weighted 10 down to 2 sum to 210, which leaves
					// remainder 1 by 11, so the first check digit must be 0; 7 is what the second
					// digit comes to over the wrong 1.
					Ui.Type(f, "eCNPJ", "123.456.789-17");
					Ui.Click(f, "bGRAVAR");
					Ui.Type(f, "eCNPJ", "52998224725");
					// Leaving each box reformats it, as the saved 529.982.247-25 and 11-3333-4444
					// show.
					Ui.Leave(f, "eCNPJ", "eFone");
					Ui.Type(f, "eFone", "1133334444");
					Ui.Leave(f, "eFone", "eNome");
					// The orders menu of the client form opens a modal orders list, answered by
					// the second queued step.
					Ui.Menu(f, "MenuPedidos");
					Ui.Click(f, "bGRAVAR");
				}), new System.Action<Form>(f => { ordersOpened = f is UListaPedidos.ListaPedidos; f.Close(); }));
				Ui.ClickRow(list, "DataGrid1", 0);
				Assert.Equal("CPF inválido!", Ui.Messages[1]);
				Assert.True(ordersOpened);
				// Saving shows no message: only the search and CPF messages were recorded.
				Assert.Equal(2, Ui.Messages.Count);
				list.Close();
				main.Close();

				DataRow saved = Ui.Saved("Clientes").Tables[0].Select("Codigo = '0001'")[0];
				Assert.Equal("529.982.247-25", saved["CNPJ"]);
				Assert.Equal("11-3333-4444", saved["Fone"]);
			});
		}
	}
}
