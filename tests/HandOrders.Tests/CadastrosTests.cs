/*
 * End-to-end checks of the product and payment-condition registers and of the price table. Each
 * test opens the main form, reaches a list through its menu and works its dialogs. It then asserts
 * on the messages shown, grid positions, VTabela and the stored tables. Produto and Condicao build
 * the XML rows that seed a register. The last test switches the thread culture to pt-BR and puts
 * it back in a finally block.
 */
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HandOrders.Tests
{
	public class CadastrosTests
	{
		/// <summary>
		/// Builds one product row as XML. Every seeded product gets a case quantity of 10, and its
		/// price and status go in as text, such as "Liberado" or "Suspenso".
		/// </summary>
		static string Produto(string codigo, string descricao, string preco, string situacao)
		{
			return "<Produtos><Codigo>" + codigo + "</Codigo><Descricao>" + descricao + "</Descricao><QuantidadeCaixa>10</QuantidadeCaixa><PrecoCaixa>" + preco + "</PrecoCaixa><Situacao>" + situacao + "</Situacao></Produtos>";
		}

		/// <summary>
		/// Builds one payment-condition row as XML; the rate is text with a dot, as in "1.5".
		/// </summary>
		static string Condicao(string codigo, string condicao, string taxa)
		{
			return "<Condicoes><Codigo>" + codigo + "</Codigo><Condicao>" + condicao + "</Condicao><Taxa>" + taxa + "</Taxa></Condicoes>";
		}

		[Fact]
		public void ProductsAreAddedWithUnitPriceAndStockEditedDeletedAndSearched()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start();
				Ui.Menu(main, "MenuProdutos");
				UListaProdutos.ListaProdutos list = Ui.Open<UListaProdutos.ListaProdutos>();
				Ui.Answer(new System.Action<Form>(f =>
				{
					Ui.Click(f, "bGRAVAR");
					// Clicking GRAVAR before anything is filled raises the first expected message,
					// "Descrição inválida!". The 3 loose units then raise the confirmation, which
					// is answered Yes.
					Ui.Fill("bGRAVAR", "eDescricao", "Café", "eQuantidadeCaixa", "12", "ePrecoCaixa", "24.00", "eEstoqueCaixas", "10", "eEstoqueUnidades", "3")(f);
				}), DialogResult.OK, DialogResult.Yes);
				Ui.Click(list, "bNOVO");
				Ui.Answer(Ui.Fill("bGRAVAR", "eDescricao", "Açúcar", "eQuantidadeCaixa", "5", "ePrecoCaixa", "12.00", "eEstoqueCaixas", "4"));
				Ui.Click(list, "bNOVO");
				// Açúcar has no loose units and adds no confirmation, so exactly two messages are
				// expected.
				Assert.Equal(new[] { "Descrição inválida!", "Estoque Unidades será zerado, pois só o Estoque Caixas é relevante. Confirmar?" }, Ui.Messages);

				// Rows by description: Açúcar (0002), Café (0001).
				Ui.Answer(Ui.Fill("bGRAVAR", "ePrecoCaixa", "30.00"));
				// Row 1 is Café, which gets a case price of 30. Row 0, Açúcar, is then deleted,
				// which leaves Café as row 0.
				Ui.ClickRow(list, "DataGrid1", 1);
				Ui.Answer(Ui.Fill("bEXCLUIR"), DialogResult.Yes);
				Ui.ClickRow(list, "DataGrid1", 0);
				string opened = null;
				Ui.Answer(Ui.Read("eDescricao", t => opened = t));
				Ui.ClickRow(list, "DataGrid1", 0);
				Assert.Equal("Café", opened);
				list.Close();
				main.Close();

				// The stored values are text, which is why the prices go through decimal.Parse.
				DataTable t = Ui.Saved("Produtos").Tables[0];
				Assert.Single(t.Rows);
				Assert.Equal("0001", t.Rows[0]["Codigo"]);
				Assert.Equal(30m, decimal.Parse((string)t.Rows[0]["PrecoCaixa"]));
				// The unit price is derived from the case: 30.00 over 12 per case gives 2.5.
				Assert.Equal(2.5m, decimal.Parse((string)t.Rows[0]["PrecoUnidade"]));
				Assert.Equal("10", t.Rows[0]["EstoqueCaixas"]);
				// The 3 loose units entered for Café were zeroed after the Yes.
				Assert.Equal("0", t.Rows[0]["EstoqueUnidades"]);
			});
		}

		[Fact]
		public void ProductSearchOpensAnExactCode()
		{
			Ui.Run(() =>
			{
				string rows = "";
				// Thirteen products with codes 0001 to 0013 and descriptions Produto 01 to Produto
				// 13, so the order by description matches the order by code.
				for (int i = 1; i <= 13; i++)
					rows += Produto(i.ToString("0000"), "Produto " + i.ToString("00"), "10", "Liberado");
				UAbertura.Abertura main = Ui.Start("Produtos", rows);
				Ui.Menu(main, "MenuProdutos");
				UListaProdutos.ListaProdutos list = Ui.Open<UListaProdutos.ListaProdutos>();
				string opened = null;
				Ui.Answer(Ui.Read("eDescricao", t => opened = t));
				Ui.Type(list, "eChave", "0009");
				// "0009" matches a whole code, so the product opens and its description is read
				// back.
				Ui.Click(list, "bProcurar");
				Assert.Equal("Produto 09", opened);
				Ui.Type(list, "eChave", "to 11");
				Ui.Click(list, "bProcurar");
				// "to 11" is not a code and matches inside a description. Produto 11 is the
				// eleventh row, index 10, and no message is expected.
				Assert.Equal(10, Ui.Get<DataGrid>(list, "DataGrid1").CurrentRowIndex);
				Assert.Empty(Ui.Messages);
			});
		}

		[Fact]
		public void ConditionsAreAddedEditedDeletedAndSearched()
		{
			Ui.Run(() =>
			{
				UAbertura.Abertura main = Ui.Start();
				Ui.Menu(main, "MenuCondicoes");
				UListaCondicoes.ListaCondicoes list = Ui.Open<UListaCondicoes.ListaCondicoes>();
				Ui.Answer(new System.Action<Form>(f =>
				{
					Ui.Type(f, "eCondicao", "30 dias");
					Ui.Type(f, "eTaxa", "0");
					Ui.Click(f, "bGRAVAR");
					// A rate of 0 is refused with "Taxa inválida!" before 1.05 is accepted. The
					// 0.95 given to À vista passes, so a rate below 1 is allowed.
					Ui.Fill("bGRAVAR", "eTaxa", "1.05")(f);
				}));
				Ui.Click(list, "bNOVO");
				Ui.Answer(Ui.Fill("bGRAVAR", "eCondicao", "À vista", "eTaxa", "0.95"));
				Ui.Click(list, "bNOVO");
				Assert.Equal(new[] { "Taxa inválida!" }, Ui.Messages);

				// Rows by name: 30 dias (01), À vista (02).
				Ui.Answer(Ui.Fill("bGRAVAR", "eTaxa", "1.1"));
				// Row 0, 30 dias, gets rate 1.1; row 1, À vista, is deleted; row 0 then opens 30
				// dias.
				Ui.ClickRow(list, "gTabela", 0);
				Ui.Answer(Ui.Fill("bEXCLUIR"), DialogResult.Yes);
				Ui.ClickRow(list, "gTabela", 1);
				string opened = null;
				Ui.Answer(Ui.Read("eCondicao", t => opened = t));
				Ui.ClickRow(list, "gTabela", 0);
				Assert.Equal("30 dias", opened);
				list.Close();

				// The search, shown past a page of rows, opens an exact code and finds names in the shown order.
				string rows = "";
				// Conditions 03 to 15 together with 01 make 14 rows, sorted by name with 30 dias
				// first.
				for (int i = 3; i <= 15; i++)
					rows += Condicao(i.ToString("00"), "Prazo " + i.ToString("00"), "1");
				main.Close();
				Assert.Equal("1.1", Ui.Saved("Condicoes").Tables[0].Select("Codigo = '01'")[0]["Taxa"]);
				main = Ui.Start("Condicoes", Condicao("01", "30 dias", "1.1") + rows);
				Ui.Menu(main, "MenuCondicoes");
				list = Ui.Open<UListaCondicoes.ListaCondicoes>();
				Ui.Answer(Ui.Read("eCondicao", t => opened = t));
				Ui.Type(list, "eChave", "07");
				Ui.Click(list, "bProcurar");
				Assert.Equal("Prazo 07", opened);
				Ui.Type(list, "eChave", "azo 05");
				Ui.Click(list, "bProcurar");
				// The rows run 30 dias, Prazo 03, Prazo 04, Prazo 05, so the partial name "azo 05"
				// lands on index 3.
				Assert.Equal(3, Ui.Get<DataGrid>(list, "gTabela").CurrentRowIndex);
			});
		}

		[Fact]
		public void PriceTableUsesTheChosenRateAndSearchesTheShownRows()
		{
			// Run as the program's users run it, under a Brazilian locale, where the rate reads 1,5.
			CultureInfo culture = null;
			try
			{
				Ui.Run(() =>
				{
					culture = Thread.CurrentThread.CurrentCulture;
					Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
					// Rates are stored with a dot. A pt-BR parse of "1.5" would read 15, because
					// the dot is a group separator there. The expected price of 30 = 20 × 1.5
					// shows the rate is read with the dot as the decimal point.
					UAbertura.Abertura main = Ui.Start("Condicoes", Condicao("01", "30 dias", "1.5") + Condicao("02", "À vista", "1"),
						"Produtos", Produto("0001", "Arroz", "10", "Suspenso") + Produto("0002", "Feijão", "20", "Liberado") + Produto("0003", "Milho", "4", "Liberado"));
					Ui.Menu(main, "MenuPrecos");
					UTabelaPreco.TabelaPreco table = Ui.Open<UTabelaPreco.TabelaPreco>();
					DataGrid grid = Ui.Get<DataGrid>(table, "gTabela");
					// Arroz is Suspenso, so only the two Liberado products are in VTabela, with
					// Feijão first by name.
					Assert.Equal(2, UDados.Units.UDados.VTabela.Count);
					Assert.Equal(30m, UDados.Units.UDados.VTabela[0]["Preco"]);
					// The grid shows the same price formatted as pt-BR currency.
					Assert.Equal((30.0).ToString("C2"), grid[0, 1]);
					Ui.Get<ComboBox>(table, "eCondicao").SelectedIndex = 1;
					Ui.Pump();
					// Index 1 is À vista, with rate 1, which brings Feijão back to its case price
					// of 20.
					Assert.Equal(20m, UDados.Units.UDados.VTabela[0]["Preco"]);

					Ui.Type(table, "eChave", "Milho");
					Ui.Click(table, "bProcurar");
					// The shown rows are Feijão and Milho, so Milho is index 1.
					Assert.Equal(1, grid.CurrentRowIndex);
					Ui.Type(table, "eChave", "xyz");
					Ui.Click(table, "bProcurar");
					Ui.Type(table, "eChave", "Arroz");
					Ui.Click(table, "bProcurar");
					// Arroz exists but is suspended and not shown, so it is reported as not found,
					// like xyz, and the grid stays on Milho.
					Assert.Equal(new[] { "Registro [xyz] não encontrado!", "Registro [Arroz] não encontrado!" }, Ui.Messages);
					Assert.Equal(1, grid.CurrentRowIndex);
				});
			}
			finally
			{
				// Restores the culture captured at the start even when an assertion failed, so
				// pt-BR does not carry over into other tests.
				Ui.Run(() => Thread.CurrentThread.CurrentCulture = culture);
			}
		}
	}
}
