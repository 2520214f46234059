/*
 * Exercises the orders screens through Ui on seeded data files. It covers the list, the modal
 * order form, its item list and item form, and the client, condition and product pickers. It also
 * covers finishing with export, duplication, deletion with stock returned, and the period summary.
 * Ui hands out queued steps in order, so each test queues one step per modal form in the order the
 * forms will open. It then checks the recorded messages and the files saved on close. Helpers
 * build order and item rows as a saved Pedidos file holds them and read decimals back from the
 * saved XML.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HandOrders.Tests
{
	public class PedidosTests
	{
		/// <summary>
		/// Two active clients, 0001 Ana and 0002 Bruno, so Ana also comes first by name.
		/// </summary>
		const string Clientes = "<Clientes><Codigo>0001</Codigo><Nome>Ana Lima</Nome><Situacao>Normal</Situacao></Clientes><Clientes><Codigo>0002</Codigo><Nome>Bruno Souza</Nome><Situacao>Normal</Situacao></Clientes>";
		/// <summary>
		/// Both conditions carry a rate of 1.1; only the second is marked special.
		/// </summary>
		const string Condicoes = "<Condicoes><Codigo>01</Codigo><Condicao>30 dias</Condicao><Taxa>1.1</Taxa><Vendor>false</Vendor><Especial>false</Especial></Condicoes><Condicoes><Codigo>02</Codigo><Condicao>Especial</Condicao><Taxa>1.1</Taxa><Vendor>false</Vendor><Especial>true</Especial></Condicoes>";
		/// <summary>
		/// Café comes 10 to a box and may be split into units, while Açúcar comes 5 to a box and
		/// may not. Stock starts at 20 boxes and 5 units of Café and 10 boxes of Açúcar.
		/// </summary>
		const string Produtos = "<Produtos><Codigo>0001</Codigo><Descricao>Café</Descricao><QuantidadeCaixa>10</QuantidadeCaixa><Fraciona>true</Fraciona><PrecoCaixa>50</PrecoCaixa><Situacao>Liberado</Situacao><EstoqueCaixas>20</EstoqueCaixas><EstoqueUnidades>5</EstoqueUnidades></Produtos>"
			+ "<Produtos><Codigo>0002</Codigo><Descricao>Açúcar</Descricao><QuantidadeCaixa>5</QuantidadeCaixa><Fraciona>false</Fraciona><PrecoCaixa>20</PrecoCaixa><Situacao>Liberado</Situacao><EstoqueCaixas>10</EstoqueCaixas><EstoqueUnidades>0</EstoqueUnidades></Produtos>";

		/// <summary>
		/// One order row on condition 01 with no discount, so the gross and net totals both equal
		/// the given total; data is a yyyy-MM-dd date completed to midnight.
		/// </summary>
		static string Pedido(string numero, string data, string cliente, string nome, string total)
		{
			return "<Pedidos><Numero>" + numero + "</Numero><Data>" + data + "T00:00:00</Data><Consultor /><Cliente>" + cliente + "</Cliente><Nome>" + nome + "</Nome><OrdemCompra /><Condicao>01</Condicao><Descricao>30 dias</Descricao><TotalBruto>" + total + "</TotalBruto><Desconto>0</Desconto><TotalLiquido>" + total + "</TotalLiquido><Observacao /></Pedidos>";
		}

		/// <summary>
		/// One item row priced as Café under the 1.1 rate, whatever the product: 50 × 1.1 = 55 a
		/// box and 55 / 10 = 5.5 a unit. The total is taken as given.
		/// </summary>
		static string Item(string pedido, string produto, string descricao, int caixas, int unidades, string total)
		{
			return "<Itens><Pedido>" + pedido + "</Pedido><Produto>" + produto + "</Produto><Descricao>" + descricao + "</Descricao><PrecoBase>55</PrecoBase><Desconto>0</Desconto><PrecoCaixa>55</PrecoCaixa><PrecoUnitario>5.5</PrecoUnitario><Caixas>" + caixas + "</Caixas><Unidades>" + unidades + "</Unidades><Total>" + total + "</Total><Bonus>0</Bonus></Itens>";
		}

		/// <summary>Ana's order of November with two items and Bruno's of December with one.</summary>
		static readonly string DoisPedidos = Pedido("000001", "2026-11-10", "0001", "Ana Lima", "143") + Pedido("000002", "2026-12-02", "0002", "Bruno Souza", "55")
			+ Item("000001", "0001", "Café", 2, 3, "126.5") + Item("000001", "0002", "Açúcar", 1, 0, "16.5") + Item("000002", "0001", "Café", 1, 0, "55");

		/// <summary>
		/// Casts the saved value to string and parses it with the invariant culture, so "193.05"
		/// reads as 193.05 on any machine.
		/// </summary>
		static decimal Number(DataRow row, string column)
		{
			return decimal.Parse((string)row[column], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// First row of the table that matches the filter; a filter with no match throws, which
		/// fails the test.
		/// </summary>
		static DataRow Row(DataSet data, string table, string filter)
		{
			return data.Tables[table].Select(filter)[0];
		}

		[Fact]
		public void AnOrderIsEnteredWithItemsFinishedAndExported()
		{
			Ui.Run(() =>
			{
				// No settings file is written, yet the order is numbered 000001 and the sold
				// quantities come off stock.
				UAbertura.Abertura main = Ui.Start("Clientes", Clientes, "Condicoes", Condicoes, "Produtos", Produtos);
				Ui.Menu(main, "MenuPedidos");
				UListaPedidos.ListaPedidos list = Ui.Open<UListaPedidos.ListaPedidos>();
				// Five steps in the order their forms open: the order form, the item list it
				// opens, two item forms from that list, and then the finish form opened after the
				// item list closes.
				Ui.Answer(
					new Action<Form>(f =>
					{
						// Saving before a client is chosen raises Cliente inválido!, which gets OK
						// because an Action heads the script.
						Ui.Click(f, "bGRAVAR");
						Ui.Type(f, "eCliente", "0001");
						Ui.Click(f, "bCliente");
						Ui.Type(f, "eCondicao", "01");
						Ui.Click(f, "bCondicao");
						Ui.Type(f, "eOrdemCompra", "OC-7");
						Ui.Click(f, "bITENS");
						Ui.Click(f, "bFinalizar");
					}),
					new Action<Form>(f =>
					{
						Ui.Click(f, "bNOVO");
						Ui.Click(f, "bNOVO");
						f.Close();
					}),
					new Action<Form>(f =>
					{
						Ui.Type(f, "eProduto", "0001");
						Ui.Click(f, "bProduto");
						// 2 boxes at 55 plus 3 units at 5.5 come to 126.5.
						Ui.Fill("bGRAVAR", "eCaixas", "2", "eUnidades", "3")(f);
					}),
					new Action<Form>(f =>
					{
						Ui.Type(f, "eProduto", "0002");
						Ui.Click(f, "bProduto");
						// Zero boxes is refused with Quantidade inválida!; then 4 boxes at 20 ×
						// 1.1 = 22 come to 88.
						Ui.Type(f, "eCaixas", "0");
						Ui.Click(f, "bGRAVAR");
						Ui.Fill("bGRAVAR", "eCaixas", "4")(f);
					}),
					Ui.Fill("bOK", "eDesconto", "10", "eObservacao", "Entregar cedo"));
				Ui.Click(list, "bNOVO");
				Assert.Equal("Cliente inválido!", Ui.Messages[0]);
				Assert.Equal("Quantidade inválida!", Ui.Messages[1]);
				// Finishing writes the order to its own export file, named by the order number.
				Assert.Equal("Arquivo " + Ui.DataFile("000001") + " pronto para uso!", Ui.Messages[2]);
				list.Close();
				main.Close();

				DataSet saved = Ui.Saved("Pedidos");
				DataRow order = Row(saved, "Pedidos", "Numero = '000001'");
				Assert.Equal("Ana Lima", order["Nome"]);
				Assert.Equal("30 dias", order["Descricao"]);
				Assert.Equal("OC-7", order["OrdemCompra"]);
				Assert.Equal(214.5m, Number(order, "TotalBruto"));
				Assert.Equal(193.05m, Number(order, "TotalLiquido"));
				Assert.Equal("Entregar cedo", order["Observacao"]);
				DataRow cafe = Row(saved, "Itens", "Produto = '0001'");
				Assert.Equal(55m, Number(cafe, "PrecoCaixa"));
				Assert.Equal(5.5m, Number(cafe, "PrecoUnitario"));
				Assert.Equal(126.5m, Number(cafe, "Total"));
				Assert.Equal(88m, Number(Row(saved, "Itens", "Produto = '0002'"), "Total"));
				DataSet stock = Ui.Saved("Produtos");
				// Stock falls by what was sold: Café goes from 20 to 18 boxes and from 5 to 2
				// units, and Açúcar goes from 10 to 6 boxes.
				Assert.Equal("18", Row(stock, "Produtos", "Codigo = '0001'")["EstoqueCaixas"]);
				Assert.Equal("2", Row(stock, "Produtos", "Codigo = '0001'")["EstoqueUnidades"]);
				Assert.Equal("6", Row(stock, "Produtos", "Codigo = '0002'")["EstoqueCaixas"]);
				DataSet export = Ui.Saved("000001");
				// The export file holds the order in a table named Pedido, not Pedidos, along with
				// its two items.
				Assert.Equal(2, export.Tables["Itens"].Rows.Count);
				Assert.Equal(193.05m, Number(export.Tables["Pedido"].Rows[0], "TotalLiquido"));
			});
		}

		[Fact]
		public void ItemDiscountIsAppliedAndItemsSaveWithBonusOff()
		{
			Ui.Run(() =>
			{
				// Same as GerencialTests.Parametros except for automatic 4-wide client codes,
				// phone formatting on and bonus units off.
				string parametros = "<Parametros><AutoCodCliente>true</AutoCodCliente><LargCodCliente>4</LargCodCliente><AutoCodCondicao>true</AutoCodCondicao><LargCodCondicao>2</LargCodCondicao><AutoCodProduto>true</AutoCodProduto><LargCodProduto>4</LargCodProduto><AutoNumPedido>true</AutoNumPedido><LargNumPedido>6</LargNumPedido><VerificaCNPJCPF>true</VerificaCNPJCPF><FormataTelefone>true</FormataTelefone><AutoPrecoUnidade>true</AutoPrecoUnidade><ControlaEstoque>true</ControlaEstoque><BonusUnidades>false</BonusUnidades></Parametros>";
				// Order 000001 for Ana is moved to the special condition 02 and has no items,
				// while order 000002 for Bruno has one Café item, so the item list must keep the
				// two apart.
				string pedidos = Pedido("000001", "2026-12-01", "0001", "Ana Lima", "0").Replace("<Condicao>01</Condicao>", "<Condicao>02</Condicao>")
					+ Pedido("000002", "2026-12-02", "0002", "Bruno Souza", "110") + Item("000002", "0001", "Café", 2, 0, "110");
				UAbertura.Abertura main = Ui.Start("Parametros", parametros, "Clientes", Clientes, "Condicoes", Condicoes, "Produtos", Produtos, "Pedidos", pedidos);
				string total = null;
				Ui.Menu(main, "MenuPedidos");
				UListaPedidos.ListaPedidos list = Ui.Open<UListaPedidos.ListaPedidos>();
				// Steps: the order form opened from row 0, its item list, and the item form opened
				// by New.
				Ui.Answer(
					new Action<Form>(f =>
					{
						Ui.Click(f, "bITENS");
						f.Close();
					}),
					new Action<Form>(f =>
					{
						// This order has no items yet, while another order has one.
						Ui.ClickRow(f, "gTabela", 0);
						Ui.Click(f, "bNOVO");
						f.Close();
					}),
					new Action<Form>(f =>
					{
						Ui.Type(f, "eProduto", "0001");
						Ui.Click(f, "bProduto");
						Ui.Type(f, "eCaixas", "2");
						// A 10% item discount turns 55 a box into 49.5 and 5.5 a unit into 4.95,
						// so 2 boxes total 99.
						Ui.Type(f, "eDesconto", "10");
						Ui.Leave(f, "eDesconto", "eCaixas");
						total = Ui.Get<Control>(f, "eTotal").Text;
						Ui.Fill("bGRAVAR", "eUnidades", "0")(f);
					}));
				Ui.ClickRow(list, "gTabela", 0);
				// With bonus units off, saving the item raises no message box.
				Assert.Empty(Ui.Messages);
				// The prices and total follow the discount as soon as it is typed.
				Assert.Equal(99.0.ToString("F2"), total);
				list.Close();
				main.Close();

				DataSet saved = Ui.Saved("Pedidos");
				DataRow item = Row(saved, "Itens", "Pedido = '000001'");
				Assert.Equal(10m, Number(item, "Desconto"));
				Assert.Equal(55m, Number(item, "PrecoBase"));
				Assert.Equal(49.5m, Number(item, "PrecoCaixa"));
				Assert.Equal(4.95m, Number(item, "PrecoUnitario"));
				Assert.Equal(99m, Number(item, "Total"));
				// The order's gross total follows its single item.
				Assert.Equal(99m, Number(Row(saved, "Pedidos", "Numero = '000001'"), "TotalBruto"));
			});
		}

		[Fact]
		public void OrdersAndItemsAreSearched()
		{
			Ui.Run(() =>
			{
				string pedidos = "", itens = "";
				// Orders 000001 to 000013 all belong to Bruno except 000009, which belongs to Ana;
				// each totals 55.
				for (int i = 1; i <= 13; i++)
					pedidos += Pedido(i.ToString("000000"), "2026-12-01", "0002", i == 9 ? "Ana Lima" : "Bruno Souza", "55");
				// Order 000001 gets 13 items, P01 to P13, and order 000002 gets Sal grosso, which
				// the search of the first order's items must not find.
				for (int i = 1; i <= 13; i++)
					itens += Item("000001", "P" + i.ToString("00"), "Produto " + i.ToString("00"), 1, 0, "55");
				itens += Item("000002", "X01", "Sal grosso", 1, 0, "55");
				// A condition only for vendor clients sorts first: the picker lists it, but it is not offered to Bruno.
				string condicoes = "<Condicoes><Codigo>99</Codigo><Condicao>A prazo vendor</Condicao><Taxa>1</Taxa><Vendor>true</Vendor><Especial>false</Especial></Condicoes>";
				for (int i = 1; i <= 12; i++)
					condicoes += "<Condicoes><Codigo>" + i.ToString("00") + "</Codigo><Condicao>Prazo " + i.ToString("00") + "</Condicao><Taxa>1</Taxa><Vendor>false</Vendor><Especial>false</Especial></Condicoes>";
				UAbertura.Abertura main = Ui.Start("Clientes", Clientes, "Condicoes", condicoes, "Produtos", Produtos, "Pedidos", pedidos + itens);
				Ui.Menu(main, "MenuPedidos");
				UListaPedidos.ListaPedidos list = Ui.Open<UListaPedidos.ListaPedidos>();
				DataGrid orders = Ui.Get<DataGrid>(list, "gTabela");

				// A name part moves the grid to that order; an exact number opens it.
				Ui.Type(list, "eChave", "Ana");
				Ui.Click(list, "bProcurar");
				// Ana's order 000009 is found at index 8, so the list is in number order, not name
				// order.
				Assert.Equal(8, orders.CurrentRowIndex);
				string opened = null;
				int found = -1, foundByName = -1, condition = -1;
				Ui.Answer(
					new Action<Form>(f =>
					{
						// With an empty code, bCondicao opens the condition picker, which is
						// answered by the next step.
						Ui.Type(f, "eCondicao", "");
						Ui.Click(f, "bCondicao");
						f.Close();
					}),
					new Action<Form>(f =>
					{
						Ui.Type(f, "eChave", "azo 05");
						Ui.Click(f, "bProcurar");
						// Prazo 05 sits at index 5 only because the vendor condition takes index
						// 0, ahead of Prazo 01 to 12.
						condition = Ui.Get<DataGrid>(f, "gTabela").CurrentRowIndex;
						f.Close();
					}));
				// Row 2 is order 000003, one of Bruno's.
				Ui.ClickRow(list, "gTabela", 2);
				Assert.Equal(5, condition);
				Ui.Answer(
					new Action<Form>(f =>
					{
						opened = Ui.Get<TextBox>(f, "eNumero").Text;
						Ui.Click(f, "bITENS");
						f.Close();
					}),
					new Action<Form>(f =>
					{
						Ui.Type(f, "eChave", "P07");
						Ui.Click(f, "bProcurar");
						// P07 lands on index 6 and the name part uto 11 on index 10; Sal is not
						// found because it belongs to another order.
						found = Ui.Get<DataGrid>(f, "gTabela").CurrentRowIndex;
						Ui.Type(f, "eChave", "uto 11");
						Ui.Click(f, "bProcurar");
						foundByName = Ui.Get<DataGrid>(f, "gTabela").CurrentRowIndex;
						Ui.Type(f, "eChave", "Sal");
						Ui.Click(f, "bProcurar");
						f.Close();
					}));
				// The exact number opens the order form, which is answered by the first step
				// queued just above.
				Ui.Type(list, "eChave", "000001");
				Ui.Click(list, "bProcurar");
				Assert.Equal("000001", opened);
				Assert.Equal(6, found);
				Assert.Equal(10, foundByName);
				Assert.Equal(new[] { "Registro [Sal] não encontrado!" }, Ui.Messages);
			});
		}

		[Fact]
		public void HiddenClientsAndProductsAreNotPickedWhileOrdering()
		{
			Ui.Run(() =>
			{
				string clientes = "", produtos = "";
				for (int i = 1; i <= 14; i++)
				{
					// Client 0005, Empório Sul, is inactive and product 0008, Sabão, is suspended;
					// the other 13 of each are active.
					clientes += string.Format("<Clientes><Codigo>{0:0000}</Codigo><Nome>{1}</Nome><Situacao>{2}</Situacao></Clientes>", i, i == 5 ? "Empório Sul" : "Cliente " + i.ToString("00"), i == 5 ? "Inativo" : "Normal");
					produtos += string.Format("<Produtos><Codigo>{0:0000}</Codigo><Descricao>{1}</Descricao><QuantidadeCaixa>10</QuantidadeCaixa><Fraciona>false</Fraciona><PrecoCaixa>50</PrecoCaixa><Situacao>{2}</Situacao><EstoqueCaixas>20</EstoqueCaixas></Produtos>", i, i == 8 ? "Sabão" : "Produto " + i.ToString("00"), i == 8 ? "Suspenso" : "Liberado");
				}
				UAbertura.Abertura main = Ui.Start("Clientes", clientes, "Condicoes", Condicoes, "Produtos", produtos, "Pedidos", Pedido("000001", "2026-12-01", "0001", "Cliente 01", "0"));
				Ui.Menu(main, "MenuPedidos");
				UListaPedidos.ListaPedidos list = Ui.Open<UListaPedidos.ListaPedidos>();
				string cliente = null, produto = null;
				bool clientPickerOpen = false, productPickerOpen = false;
				// Steps: order form, client picker, item list, item form and product picker; each
				// picker opens from an empty code.
				Ui.Answer(
					new Action<Form>(f =>
					{
						Ui.Type(f, "eCliente", "");
						Ui.Click(f, "bCliente");
						cliente = Ui.Get<TextBox>(f, "eCliente").Text;
						Ui.Click(f, "bITENS");
						f.Close();
					}),
					new Action<Form>(f =>
					{
						// The inactive client is found neither by code nor by name, and the picker
						// stays open; the exact code 0003 then puts that client into the order
						// form.
						Ui.Type(f, "eChave", "0005");
						Ui.Click(f, "bProcurar");
						Ui.Type(f, "eChave", "Empório");
						Ui.Click(f, "bProcurar");
						clientPickerOpen = f.Visible;
						Ui.Type(f, "eChave", "0003");
						Ui.Click(f, "bProcurar");
					}),
					new Action<Form>(f =>
					{
						Ui.Click(f, "bNOVO");
						f.Close();
					}),
					new Action<Form>(f =>
					{
						Ui.Type(f, "eProduto", "");
						Ui.Click(f, "bProduto");
						produto = Ui.Get<TextBox>(f, "eProduto").Text;
						f.Close();
					}),
					new Action<Form>(f =>
					{
						// Likewise the suspended product is not found by its code, and 0003 is
						// picked instead.
						Ui.Type(f, "eChave", "0008");
						Ui.Click(f, "bProcurar");
						productPickerOpen = f.Visible;
						Ui.Type(f, "eChave", "0003");
						Ui.Click(f, "bProcurar");
					}));
				Ui.ClickRow(list, "gTabela", 0);
				Assert.Equal(new[] { "Registro [0005] não encontrado!", "Registro [Empório] não encontrado!", "Registro [0008] não encontrado!" }, Ui.Messages.GetRange(0, 3));
				Assert.True(clientPickerOpen);
				Assert.True(productPickerOpen);
				Assert.Equal("0003", cliente);
				Assert.Equal("0003", produto);
			});
		}

		[Fact]
		public void OrdersAreDuplicatedAndDeletedWithStockReturned()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start("Clientes", Clientes, "Condicoes", Condicoes, "Produtos", Produtos, "Pedidos", DoisPedidos);
				Ui.Menu(main, "MenuPedidos");
				UListaPedidos.ListaPedidos list = Ui.Open<UListaPedidos.ListaPedidos>();
				// The duplication is confirmed with the queued Yes, and the completion message
				// that follows gets OK.
				Ui.Answer(new Action<Form>(f => Ui.Menu(f, "MenuDuplicar")), DialogResult.Yes);
				Ui.ClickRow(list, "gTabela", 0);
				Assert.Equal("Duplicação concluída. Novo pedido [000003] gerado com sucesso!", Ui.Messages[1]);
				// Deleting order 000002 raises two message boxes, and both get Yes; the first is
				// the confirmation.
				Ui.Answer(Ui.Fill("bEXCLUIR"), DialogResult.Yes, DialogResult.Yes);
				Ui.ClickRow(list, "gTabela", 1);
				Assert.Equal("Excluir o pedido [000002]?", Ui.Messages[2]);
				list.Close();

				// Bruno has no order left; clicking his empty list of orders does nothing.
				Ui.Menu(main, "MenuClientes");
				UListaClientes.ListaClientes clients = Ui.Open<UListaClientes.ListaClientes>();
				int shown = -1;
				Ui.Answer(new Action<Form>(f => { Ui.Menu(f, "MenuPedidos"); f.Close(); }),
					new Action<Form>(f => { shown = UDados.Units.UDados.VTabela.Count; Ui.ClickRow(f, "gTabela", 0); f.Close(); }));
				// Clients sort by name, so row 1 is Bruno; his client form opens his orders list
				// modally.
				Ui.ClickRow(clients, "DataGrid1", 1);
				Assert.Equal(0, shown);
				clients.Close();
				main.Close();

				DataSet saved = Ui.Saved("Pedidos");
				// What remains is 000001 and its copy 000003, which has both items and the same
				// 143 gross total.
				Assert.Equal(2, saved.Tables["Pedidos"].Rows.Count);
				DataRow copy = Row(saved, "Pedidos", "Numero = '000003'");
				Assert.Equal("0001", copy["Cliente"]);
				Assert.Equal(143m, Number(copy, "TotalBruto"));
				Assert.Equal(2, saved.Tables["Itens"].Select("Pedido = '000003'").Length);
				Assert.Empty(saved.Tables["Itens"].Select("Pedido = '000002'"));
				DataSet stock = Ui.Saved("Produtos");
				// Café: 20 - 2 (copy) + 1 (returned); units 5 - 3; Açúcar: 10 - 1.
				Assert.Equal("19", Row(stock, "Produtos", "Codigo = '0001'")["EstoqueCaixas"]);
				Assert.Equal("2", Row(stock, "Produtos", "Codigo = '0001'")["EstoqueUnidades"]);
				Assert.Equal("9", Row(stock, "Produtos", "Codigo = '0002'")["EstoqueCaixas"]);
			});
		}

		[Fact]
		public void SummaryCountsAndTotalsThePeriod()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start("Clientes", Clientes, "Condicoes", Condicoes, "Produtos", Produtos, "Pedidos", DoisPedidos);
				Ui.Menu(main, "MenuResumo");
				UResumo.Resumo summary = Ui.Open<UResumo.Resumo>();
				// Over all orders: 2 orders holding 3 items.
				Assert.StartsWith("Pedidos: 2;", Ui.Get<Label>(summary, "txtPedidos").Text);
				Assert.StartsWith("Itens: 3;", Ui.Get<Label>(summary, "txtItens").Text);
				// Per order: net (143 + 55) / 2 = 99, items 3 / 2 = 1.5, boxes (2 + 1 + 1) / 2 = 2
				// and units 3 / 2 = 1.5, with both halves shown as 1.
				Assert.Equal("Média/Pedido: $(99.00) I(1) C(2) U(1)", Ui.Get<Label>(summary, "txtMediaPedidos").Text);

				// Dates are typed in the ShortDateFormat of the VCL SysUtils unit.
				Ui.Type(summary, "eDataI", new DateTime(2026, 11, 1).ToString(Borland.Vcl.Units.SysUtils.ShortDateFormat));
				Ui.Type(summary, "eDataF", new DateTime(2026, 11, 30).ToString(Borland.Vcl.Units.SysUtils.ShortDateFormat));
				Ui.Click(summary, "bOK");
				string period = Ui.Get<Label>(summary, "txtMediasPeriodo").Text;
				// Only the November order falls in the period: 143 gross and net, and 2 items with
				// 2 + 1 boxes and 3 + 0 units.
				Assert.StartsWith("Pedidos: 1; B(" + 143.0.ToString("C2") + ") L(" + 143.0.ToString("C2") + ")\rItens: 2; C(3) U(3)", period);
				// A start date after the end date is refused.
				Ui.Type(summary, "eDataI", new DateTime(2026, 12, 1).ToString(Borland.Vcl.Units.SysUtils.ShortDateFormat));
				Ui.Click(summary, "bOK");
				Assert.Equal(new[] { "Período inválido!" }, Ui.Messages);
			});
		}
	}
}
