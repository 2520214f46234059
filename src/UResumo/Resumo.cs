/*
 * Builds a summary screen from the UDados tables (TClientes, TCondicoes, TProdutos, TPedidos,
 * TItens), then lets the user get order and item totals for a date range. Resumo_Load resets the
 * shared totals in Units.UResumo, fills both date boxes with today's date, and writes each table's
 * row count plus a breakdown from the matching Stats method. StatsPedidos and StatsItens store
 * their sums and counts in Units.UResumo. The load handler calls them before it builds the two
 * average lines, which read those values. bOK_Click repeats the order and item totals using
 * DataTable.Select filters limited to the chosen dates and writes them to txtMediasPeriodo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace UResumo
{
	public partial class Resumo : System.Windows.Forms.Form
	{
		public Resumo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent sets this to (5, 13). Both accessors pass through FormHelper, not
		/// the base Form.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}

		private void Resumo_Load(object sender, EventArgs e)
		{
			{
				// The totals are zeroed so that a table with no rows still leaves defined values.
				// StatsPedidos and StatsItens overwrite them below.
				Units.UResumo.SumLiquido = 0.0d;
				Units.UResumo.SumCaixas = 0;
				Units.UResumo.SumUnidades = 0;
				Units.UResumo.CountPedidos = 0;
				Units.UResumo.CountItens = 0;
				this.txtAguarde.Text = "Aguarde...";
				// Both boxes get today's date in ShortDateFormat, so the default period is a
				// single day.
				TDateTime vDate = TDateTime.TheDate();
				string vStr = default;
				SysUtils.DateTimeToString(ref vStr, SysUtils.ShortDateFormat, vDate);
				this.eDataI.Text = vStr;
				vDate = TDateTime.TheDate();
				vStr = default;
				SysUtils.DateTimeToString(ref vStr, SysUtils.ShortDateFormat, vDate);
				this.eDataF.Text = vStr;
				// 
				// Clientes
				// 
				UDados.Units.UDados.AbreClientes();
				// The count is read only after AbreClientes has run. StatsClientes then iterates
				// the same rows.
				this.txtClientes.Text = SysUtils.Format("Clientes: %d", new object[] { UDados.Units.UDados.TClientes.Rows.Count });
				this.txtClientes.Text = this.txtClientes.Text + "; " + this.StatsClientes();
				// 
				// Condições
				// 
				UDados.Units.UDados.AbreCondicoes();
				this.txtCondicoes.Text = SysUtils.Format("Condições: %d", new object[] { UDados.Units.UDados.TCondicoes.Rows.Count });
				this.txtCondicoes.Text = this.txtCondicoes.Text + "; " + this.StatsCondicoes();
				// 
				// Produtos
				// 
				UDados.Units.UDados.AbreProdutos();
				this.txtProdutos.Text = SysUtils.Format("Produtos: %d", new object[] { UDados.Units.UDados.TProdutos.Rows.Count });
				this.txtProdutos.Text = this.txtProdutos.Text + "; " + this.StatsProdutos();

				// 
				// pedidos
				// 
				UDados.Units.UDados.AbrePedidos();

				// TItens is counted below without an Abre call of its own in this handler.
				this.txtPedidos.Text = SysUtils.Format("Pedidos: %d", new object[] { UDados.Units.UDados.TPedidos.Rows.Count });
				this.txtPedidos.Text = this.txtPedidos.Text + "; " + this.StatsPedidos();
				// 
				// Itens
				// 
				this.txtItens.Text = SysUtils.Format("Itens: %d", new object[] { UDados.Units.UDados.TItens.Rows.Count });
				// StatsItens sets SumCaixas, SumUnidades and CountItens, which the averages below
				// need.
				this.txtItens.Text = this.txtItens.Text + "; " + this.StatsItens();
				// The guard avoids dividing by zero. If there are no orders, the label keeps its
				// designer text. The item, box and unit averages are integer divisions and are
				// truncated: 7 items over 2 orders shows I(3). SumLiquido is a double, so the
				// money average keeps its fraction.
				if (Units.UResumo.CountPedidos > 0)
				{
					this.txtMediaPedidos.Text = SysUtils.Format("Média/Pedido: $(%.2f) I(%d) C(%d) U(%d)", new object[] { Units.UResumo.SumLiquido / Units.UResumo.CountPedidos, Units.UResumo.CountItens / Units.UResumo.CountPedidos, Units.UResumo.SumCaixas / Units.UResumo.CountPedidos, Units.UResumo.SumUnidades / Units.UResumo.CountPedidos });
				}
				if (Units.UResumo.CountItens > 0)
				{
					this.txtMediaItens.Text = SysUtils.Format("Média/Item: $(%.2f) C(%d) U(%d)", new object[] { Units.UResumo.SumLiquido / Units.UResumo.CountItens, Units.UResumo.SumCaixas / Units.UResumo.CountItens, Units.UResumo.SumUnidades / Units.UResumo.CountItens });
				}
				this.txtAguarde.Text = "Selecione o período de amostragem:";
			}
		}
		
		/// <summary>
		/// This only shows a message. e.Cancel is not set, so focus can still leave the box with
		/// unparsable text. bOK_Click then falls back to today's date through StrToDateDef.
		/// </summary>
		private void eDataI_Validating(object sender, CancelEventArgs e)
		{
			{
				try
				{
					SysUtils.StrToDate(this.eDataI.Text);
				}
				catch (Exception)
				{
					MessageBox.Show("Data inválida!", "Erro");
				}
			}
		}
		
		private void eDataF_Validating(object sender, CancelEventArgs e)
		{
			{
				try
				{
					SysUtils.StrToDate(this.eDataF.Text);
				}
				catch (Exception)
				{
					MessageBox.Show("Data inválida!", "Erro");
				}
			}
		}
		
		private void bOK_Click(object sender, EventArgs e)
		{
			{
				// Text that cannot be parsed becomes today's date. The result is converted to
				// DateTime through FromOADate so it can be compared and formatted.
				DateTime DataI = TDateTimeHelper.FromOADate(SysUtils.StrToDateDef(this.eDataI.Text, TDateTime.TheDate()));
				DateTime DataF = TDateTimeHelper.FromOADate(SysUtils.StrToDateDef(this.eDataF.Text, TDateTime.TheDate()));
				// Equal dates are accepted, which gives a one-day period.
				if (DataF >= DataI)
				{
					this.txtAguarde.Text = "Aguarde...";
					this.txtMediasPeriodo.Text = "";
					// Pedidos
					var Filtro = "Data >= #" + DataI.ToString(CultureInfo.InvariantCulture) + "# AND " + "Data <= #" + DataF.ToString(CultureInfo.InvariantCulture) + "#";
					var Bruto = 0.0d;
					var Liquido = 0.0d;
					var I = 0;
					// The filter uses DataColumn expression syntax, with dates written in
					// invariant culture between # marks. This keeps the expression independent of
					// the device's date format.
					var Pedidos = UDados.Units.UDados.TPedidos.Select(Filtro);
					this.txtMediasPeriodo.Text = SysUtils.Format("Pedidos: %d", new object[] { Pedidos == null ? 0 : Pedidos.Length });
					// If the result is null, the upper bound becomes -1 and the loop does not run.
					for (I = 0; I <= (Pedidos == null ? 0 : Pedidos.Length) - 1; I++)
					{
						// A value that is not numeric adds 0 instead of raising an error.
						Bruto = Bruto + SysUtils.StrToFloatDef(Pedidos[I]["TotalBruto"].ToString(), 0.0);
						Liquido = Liquido + SysUtils.StrToFloatDef(Pedidos[I]["TotalLiquido"].ToString(), 0.0);
					}
					this.txtMediasPeriodo.Text = this.txtMediasPeriodo.Text + "; " + SysUtils.Format("B(%.2m) L(%.2m)", new object[] { Bruto, Liquido });
					// Itens
					Filtro = "Parent(ItensPedido).Data >= #" + DataI.ToString(CultureInfo.InvariantCulture) + "# AND " + "Parent(ItensPedido).Data <= #" + DataF.ToString(CultureInfo.InvariantCulture) + "#";
					// This selects from the relation's child table and filters on the parent
					// order's Data through ItensPedido. Items are included or left out according
					// to the date of their order.
					var Itens = UDados.Units.UDados.ItensPedido.ChildTable.Select(Filtro);
					this.txtMediasPeriodo.Text = this.txtMediasPeriodo.Text + "\r" + SysUtils.Format("Itens: %d", new object[] { Itens == null ? 0 : Itens.Length });
					int Caixas = 0;
					int Unidades = 0;
					for (I = 0; I <= (Itens == null ? 0 : Itens.Length) - 1; I++)
					{
						// RItens ends up pointing at the last matched item.
						UDados.Units.UDados.RItens = Itens[I];
						Caixas = Caixas + SysUtils.StrToIntDef(Itens[I]["Caixas"].ToString(), 0);
						Unidades = Unidades + SysUtils.StrToIntDef(Itens[I]["Unidades"].ToString(), 0);
					}
					this.txtMediasPeriodo.Text = this.txtMediasPeriodo.Text + "; " + SysUtils.Format("C(%d) U(%d)", new object[] { Caixas, Unidades });
					// These averages use the period counts rather than the shared Units.UResumo
					// totals. They follow the same truncation as in Resumo_Load, and each line is
					// added only when its divisor is above zero. "\r" starts a new line in the
					// multi-line label.
					if ((Pedidos == null ? 0 : Pedidos.Length) > 0)
					{
						this.txtMediasPeriodo.Text = this.txtMediasPeriodo.Text + "\r" + SysUtils.Format("Média/Pedido: $(%.2f) I(%d) C(%d) U(%d)", new object[] { Liquido / (Pedidos == null ? 0 : Pedidos.Length), (Itens == null ? 0 : Itens.Length) / (Pedidos == null ? 0 : Pedidos.Length), Caixas / (Pedidos == null ? 0 : Pedidos.Length), Unidades / (Pedidos == null ? 0 : Pedidos.Length) });
					}
					if ((Itens == null ? 0 : Itens.Length) > 0)
					{
						this.txtMediasPeriodo.Text = this.txtMediasPeriodo.Text + "\r" + SysUtils.Format("Média/Item: $(%.2f) C(%d) U(%d)", new object[] { Liquido / (Itens == null ? 0 : Itens.Length), Caixas / (Itens == null ? 0 : Itens.Length), Unidades / (Itens == null ? 0 : Itens.Length) });
					}
					this.txtAguarde.Text = "Selecione o período de amostragem:";
				}
				else
				{
					// This is reached only when the end date is earlier than the start date.
					// Nothing is recalculated.
					MessageBox.Show("Período inválido!", "Erro");
				}
			}
		}
		
		protected override void Dispose(bool Disposing)
		{
			if ((Disposing && this.Components != null))
			{
				this.Components.Dispose();
			}
			base.Dispose(Disposing);
		}
	
		/// <summary>
		/// Counts four categories in Contagem: Vendor true, and Situacao equal to "Normal",
		/// "Bloqueado" or "Inativo". A row can be counted both as V and in one Situacao bucket.
		/// Other Situacao values are not counted. Example result: "V(3) N(10) B(1) I(2)". Trim
		/// removes the leading space that the loop adds.
		/// </summary>
		internal string StatsClientes()
		{
			string Stats = "";
			int[] Contagem = new int[4];
			for (int i = 0; i <= 3; i++)
			{
				Contagem[i] = 0;
			}
			for (int I = 0; I <= UDados.Units.UDados.TClientes.Rows.Count - 1; I++)
			{
				// Each row is stored in the shared RClientes field, which is left on the last row
				// afterwards.
				UDados.Units.UDados.RClientes = UDados.Units.UDados.TClientes.Rows[I];
				if (UDados.Units.UDados.RClientes != null)
				{
					// A missing or non-boolean value counts as false.
					if (SysUtils.StrToBoolDef(UDados.Units.UDados.RClientes["Vendor"].ToString(), false, false))
					{
						Contagem[0] = Contagem[0] + 1;
					}
					if (UDados.Units.UDados.RClientes["Situacao"].ToString() == "Normal")
					{
						Contagem[1] = Contagem[1] + 1;
					}
					if (UDados.Units.UDados.RClientes["Situacao"].ToString() == "Bloqueado")
					{
						Contagem[2] = Contagem[2] + 1;
					}
					if (UDados.Units.UDados.RClientes["Situacao"].ToString() == "Inativo")
					{
						Contagem[3] = Contagem[3] + 1;
					}
				}
			}
			for (int I = 0; I <= 3; I++)
			{
				Stats = Stats + " ";
				switch (I)
				{
					case 0:
						Stats = Stats + "V";
						break;
					case 1:
						Stats = Stats + "N";
						break;
					case 2:
						Stats = Stats + "B";
						break;
					case 3:
						Stats = Stats + "I";
						break;
				}
				Stats = Stats + "(" + System.Convert.ToString(Contagem[I]) + ")";
			}
			return SysUtils.Trim(Stats);
		}
		
		/// <summary>
		/// Vendor and Especial are counted independently, so one row can raise both counts. Example
		/// result: "V(2) E(1)".
		/// </summary>
		internal string StatsCondicoes()
		{
			string Stats = "";
			int[] Contagem = new int[2];
			for (int i = 0; i <= 1; i++)
			{
				Contagem[i] = 0;
			}
			for (int I = 0; I <= UDados.Units.UDados.TCondicoes.Rows.Count - 1; I++)
			{
				UDados.Units.UDados.RCondicoes = UDados.Units.UDados.TCondicoes.Rows[I];
				if (UDados.Units.UDados.RCondicoes != null)
				{
					if (SysUtils.StrToBoolDef(UDados.Units.UDados.RCondicoes["Vendor"].ToString(), false, false))
					{
						Contagem[0] = Contagem[0] + 1;
					}
					if (SysUtils.StrToBoolDef(UDados.Units.UDados.RCondicoes["Especial"].ToString(), false, false))
					{
						Contagem[1] = Contagem[1] + 1;
					}
				}
			}
			for (int I = 0; I <= 1; I++)
			{
				Stats = Stats + " ";
				switch (I)
				{
					case 0:
						Stats = Stats + "V";
						break;
					case 1:
						Stats = Stats + "E";
						break;
				}
				Stats = Stats + "(" + System.Convert.ToString(Contagem[I]) + ")";
			}
			return SysUtils.Trim(Stats);
		}
		
		/// <summary>
		/// The loops run from 1 to 3 and index Contagem[I - 1]. Situacao values other than the
		/// three listed are not counted, so L+S+P can be less than Rows.Count.
		/// </summary>
		internal string StatsProdutos()
		{
			string Stats = "";
			int[] Contagem = new int[3];
			for (int i = 1; i <= 3; i++)
			{
				Contagem[i - 1] = 0;
			}
			for (int I = 0; I <= UDados.Units.UDados.TProdutos.Rows.Count - 1; I++)
			{
				UDados.Units.UDados.RProdutos = UDados.Units.UDados.TProdutos.Rows[I];
				if (UDados.Units.UDados.RProdutos != null)
				{
					if (UDados.Units.UDados.RProdutos["Situacao"].ToString() == "Liberado")
					{
						Contagem[0] = Contagem[0] + 1;
					}
					if (UDados.Units.UDados.RProdutos["Situacao"].ToString() == "Suspenso")
					{
						Contagem[1] = Contagem[1] + 1;
					}
					if (UDados.Units.UDados.RProdutos["Situacao"].ToString() == "Pouco Estoque")
					{
						Contagem[2] = Contagem[2] + 1;
					}
				}
			}
			for (int I = 1; I <= 3; I++)
			{
				Stats = Stats + " ";
				switch (I)
				{
					case 1:
						Stats = Stats + "L";
						break;
					case 2:
						Stats = Stats + "S";
						break;
					case 3:
						Stats = Stats + "P";
						break;
				}
				Stats = Stats + "(" + System.Convert.ToString(Contagem[I - 1]) + ")";
			}
			return SysUtils.Trim(Stats);
		}
		
		/// <summary>
		/// Sums TotalBruto and TotalLiquido over all rows and formats them as money with two
		/// decimals. It stores SumLiquido and CountPedidos so that Resumo_Load can compute the
		/// order and item averages.
		/// </summary>
		internal string StatsPedidos()
		{
			double vBruto = 0.0;
			double vLiquido = 0.0;
			for (int I = 0; I <= UDados.Units.UDados.TPedidos.Rows.Count - 1; I++)
			{
				UDados.Units.UDados.RPedidos = UDados.Units.UDados.TPedidos.Rows[I];
				if (UDados.Units.UDados.RPedidos != null)
				{
					vBruto = vBruto + SysUtils.StrToFloatDef(UDados.Units.UDados.RPedidos["TotalBruto"].ToString(), 0.0);
					vLiquido = vLiquido + SysUtils.StrToFloatDef(UDados.Units.UDados.RPedidos["TotalLiquido"].ToString(), 0.0);
				}
			}
			Units.UResumo.SumLiquido = vLiquido;
			// CountPedidos is the full row count, even though the sums skip null rows.
			Units.UResumo.CountPedidos = UDados.Units.UDados.TPedidos.Rows.Count;
			var Stats = SysUtils.Format("B(%.2m) L(%.2m)", new object[] { vBruto, vLiquido });
			return Stats;
		}
		
		/// <summary>
		/// Sums Caixas and Unidades, treating non-integer text as 0. It publishes these sums and
		/// the row count for the averages in Resumo_Load. Example result: "C(12) U(30)".
		/// </summary>
		internal string StatsItens()
		{
			int vCaixas = 0;
			int vUnidades = 0;
			for (int I = 0; I <= UDados.Units.UDados.TItens.Rows.Count - 1; I++)
			{
				UDados.Units.UDados.RItens = UDados.Units.UDados.TItens.Rows[I];
				if (UDados.Units.UDados.RItens != null)
				{
					vCaixas = vCaixas + SysUtils.StrToIntDef(UDados.Units.UDados.RItens["Caixas"].ToString(), 0);
					vUnidades = vUnidades + SysUtils.StrToIntDef(UDados.Units.UDados.RItens["Unidades"].ToString(), 0);
				}
			}
			// These must be set before Resumo_Load reads them for the average lines.
			Units.UResumo.SumCaixas = vCaixas;
			Units.UResumo.SumUnidades = vUnidades;
			Units.UResumo.CountItens = UDados.Units.UDados.TItens.Rows.Count;
			var Stats = SysUtils.Format("C(%d) U(%d)", new object[] { vCaixas, vUnidades });
			return Stats;
		}
	}
}
