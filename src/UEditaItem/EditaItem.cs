/*
 * Shows a form that adds one item to an order or edits or deletes an existing item, working on
 * rows, tables and flags held as statics in UDados. On load, the values of PedidoEU and ProdutoEU
 * choose between adding and editing, and the fields are filled from RItens or cleared. The product
 * button looks up or lists products and fills in description, stock and prices. The validating
 * handlers and ValidaRegistro recompute box price, unit price and total. GRAVAR writes the fields
 * back to RItens and moves stock in with "E" before the save and out with "S" after it. Every
 * close, including the ones after saving or deleting, calls AtualizaBaseDados.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
namespace UEditaItem
{
	[Borland.Delphi.TUnitName("UEditaItem")]
	public class EditaItem : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container Components = null;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Label Label2;
		/// <summary>
		/// A label rather than a text box: the base price is only shown, and AtualizaPrecos derives
		/// the box price from it.
		/// </summary>
		private System.Windows.Forms.Label ePrecoBase;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.TextBox eProduto;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.TextBox eDesconto;
		private System.Windows.Forms.Button bGRAVAR;
		/// <summary>
		/// Editable, but AtualizaPrecos overwrites it from the base price and discount, and
		/// ValidaRegistro does so again before every save.
		/// </summary>
		private System.Windows.Forms.TextBox ePrecoCaixa;
		private System.Windows.Forms.Label Label5;
		private System.Windows.Forms.TextBox ePrecoUnitario;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.Label Label7;
		private System.Windows.Forms.TextBox eUnidades;
		private System.Windows.Forms.TextBox eCaixas;
		private System.Windows.Forms.Button bEXCLUIR;
		private System.Windows.Forms.Button bProduto;
		private System.Windows.Forms.Label eDescricao;
		private System.Windows.Forms.Label Label8;
		/// <summary>
		/// Shows the computed total only; CalculaItem rewrites it and GRAVAR reads it back into the
		/// row.
		/// </summary>
		private System.Windows.Forms.Label eTotal;
		private System.Windows.Forms.Label txtBonus;
		private System.Windows.Forms.TextBox eBonus;
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.Label txtEstoque;
		private System.Windows.Forms.Label eEstoque;
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Label1 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			ePrecoBase = new System.Windows.Forms.Label();
			Label3 = new System.Windows.Forms.Label();
			eProduto = new System.Windows.Forms.TextBox();
			Label4 = new System.Windows.Forms.Label();
			eDesconto = new System.Windows.Forms.TextBox();
			bGRAVAR = new System.Windows.Forms.Button();
			ePrecoCaixa = new System.Windows.Forms.TextBox();
			Label5 = new System.Windows.Forms.Label();
			ePrecoUnitario = new System.Windows.Forms.TextBox();
			Label6 = new System.Windows.Forms.Label();
			eCaixas = new System.Windows.Forms.TextBox();
			Label7 = new System.Windows.Forms.Label();
			eUnidades = new System.Windows.Forms.TextBox();
			bEXCLUIR = new System.Windows.Forms.Button();
			bProduto = new System.Windows.Forms.Button();
			eDescricao = new System.Windows.Forms.Label();
			Label8 = new System.Windows.Forms.Label();
			eTotal = new System.Windows.Forms.Label();
			txtBonus = new System.Windows.Forms.Label();
			eBonus = new System.Windows.Forms.TextBox();
			MainMenu1 = new System.Windows.Forms.MainMenu();
			txtEstoque = new System.Windows.Forms.Label();
			eEstoque = new System.Windows.Forms.Label();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			// 
			// Label1
			// 
			Label1.Location = new System.Drawing.Point(5, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label1, "Label1");
			Label1.Size = new System.Drawing.Size(75, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label1, 0);
			Label1.Text = "Produto";
			// 
			// Label2
			// 
			Label2.Location = new System.Drawing.Point(80, 85);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label2, "Label2");
			Label2.Size = new System.Drawing.Size(75, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label2, 4);
			Label2.Text = "Preço Base";
			// 
			// ePrecoBase
			// 
			ePrecoBase.Location = new System.Drawing.Point(80, 103);
			Garvezo.WindowsCE.ControlHelper.set_Name(ePrecoBase, "ePrecoBase");
			ePrecoBase.Size = new System.Drawing.Size(70, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(ePrecoBase, 5);
			ePrecoBase.Text = "ePrecoBase";
			// 
			// Label3
			// 
			Label3.Location = new System.Drawing.Point(155, 85);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label3, "Label3");
			Label3.Size = new System.Drawing.Size(75, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label3, 6);
			Label3.Text = "%Desconto";
			// 
			// eProduto
			// 
			eProduto.Location = new System.Drawing.Point(80, 5);
			eProduto.MaxLength = 20;
			Garvezo.WindowsCE.ControlHelper.set_Name(eProduto, "eProduto");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eProduto, 1);
			eProduto.Text = "eProduto";
			eProduto.TextChanged += new System.EventHandler(eProduto_TextChanged);
			// 
			// Label4
			// 
			Label4.Location = new System.Drawing.Point(80, 125);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label4, "Label4");
			Label4.Size = new System.Drawing.Size(70, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label4, 8);
			Label4.Text = "Caixa";
			// 
			// eDesconto
			// 
			eDesconto.Location = new System.Drawing.Point(155, 100);
			Garvezo.WindowsCE.ControlHelper.set_Name(eDesconto, "eDesconto");
			eDesconto.Size = new System.Drawing.Size(50, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eDesconto, 7);
			eDesconto.Text = "eDesconto";
			eDesconto.Validating += new System.ComponentModel.CancelEventHandler(eDesconto_Validating);
			// 
			// bGRAVAR
			// 
			bGRAVAR.Location = new System.Drawing.Point(5, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(bGRAVAR, "bGRAVAR");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bGRAVAR, 20);
			bGRAVAR.Text = "GRAVAR";
			bGRAVAR.Click += new System.EventHandler(bGRAVAR_Click);
			// 
			// ePrecoCaixa
			// 
			ePrecoCaixa.Location = new System.Drawing.Point(80, 140);
			ePrecoCaixa.MaxLength = 12;
			Garvezo.WindowsCE.ControlHelper.set_Name(ePrecoCaixa, "ePrecoCaixa");
			ePrecoCaixa.Size = new System.Drawing.Size(70, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(ePrecoCaixa, 11);
			ePrecoCaixa.Text = "ePrecoCaixa";
			// 
			// Label5
			// 
			Label5.Location = new System.Drawing.Point(155, 125);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label5, "Label5");
			Label5.Size = new System.Drawing.Size(70, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label5, 9);
			Label5.Text = "Unidade";
			// 
			// ePrecoUnitario
			// 
			ePrecoUnitario.Location = new System.Drawing.Point(155, 140);
			ePrecoUnitario.MaxLength = 12;
			Garvezo.WindowsCE.ControlHelper.set_Name(ePrecoUnitario, "ePrecoUnitario");
			ePrecoUnitario.Size = new System.Drawing.Size(70, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(ePrecoUnitario, 12);
			ePrecoUnitario.Text = "ePrecoUnitario";
			// 
			// Label6
			// 
			Label6.Location = new System.Drawing.Point(5, 140);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label6, "Label6");
			Label6.Size = new System.Drawing.Size(75, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label6, 10);
			Label6.Text = "Preço";
			// 
			// eCaixas
			// 
			eCaixas.Location = new System.Drawing.Point(80, 165);
			eCaixas.MaxLength = 5;
			Garvezo.WindowsCE.ControlHelper.set_Name(eCaixas, "eCaixas");
			eCaixas.Size = new System.Drawing.Size(45, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eCaixas, 14);
			eCaixas.Text = "eCaixas";
			eCaixas.Validating += new System.ComponentModel.CancelEventHandler(eCaixas_Validating);
			// 
			// Label7
			// 
			Label7.Location = new System.Drawing.Point(5, 165);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label7, "Label7");
			Label7.Size = new System.Drawing.Size(75, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label7, 13);
			Label7.Text = "Quantidade";
			// 
			// eUnidades
			// 
			eUnidades.Location = new System.Drawing.Point(155, 165);
			eUnidades.MaxLength = 5;
			Garvezo.WindowsCE.ControlHelper.set_Name(eUnidades, "eUnidades");
			eUnidades.Size = new System.Drawing.Size(45, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eUnidades, 15);
			eUnidades.Text = "eUnidades";
			eUnidades.Validating += new System.ComponentModel.CancelEventHandler(eUnidades_Validating);
			// 
			// bEXCLUIR
			// 
			bEXCLUIR.Location = new System.Drawing.Point(85, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(bEXCLUIR, "bEXCLUIR");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bEXCLUIR, 21);
			bEXCLUIR.Text = "EXCLUIR";
			bEXCLUIR.Click += new System.EventHandler(bEXCLUIR_Click);
			// 
			// bProduto
			// 
			bProduto.Location = new System.Drawing.Point(185, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(bProduto, "bProduto");
			bProduto.Size = new System.Drawing.Size(25, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bProduto, 2);
			bProduto.Text = "...";
			bProduto.Click += new System.EventHandler(bProduto_Click);
			// 
			// eDescricao
			// 
			eDescricao.Location = new System.Drawing.Point(5, 30);
			Garvezo.WindowsCE.ControlHelper.set_Name(eDescricao, "eDescricao");
			eDescricao.Size = new System.Drawing.Size(225, 50);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eDescricao, 3);
			eDescricao.Text = "eDescricao";
			// 
			// Label8
			// 
			Label8.Location = new System.Drawing.Point(5, 215);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label8, "Label8");
			Label8.Size = new System.Drawing.Size(75, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label8, 18);
			Label8.Text = "Total";
			// 
			// eTotal
			// 
			eTotal.Location = new System.Drawing.Point(80, 215);
			Garvezo.WindowsCE.ControlHelper.set_Name(eTotal, "eTotal");
			eTotal.Size = new System.Drawing.Size(100, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eTotal, 19);
			eTotal.Text = "eTotal";
			// 
			// txtBonus
			// 
			txtBonus.Location = new System.Drawing.Point(5, 190);
			Garvezo.WindowsCE.ControlHelper.set_Name(txtBonus, "txtBonus");
			txtBonus.Size = new System.Drawing.Size(145, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(txtBonus, 16);
			txtBonus.Text = "Bônus/Trocas (grátis)";
			// 
			// eBonus
			// 
			eBonus.Location = new System.Drawing.Point(155, 190);
			eBonus.MaxLength = 5;
			Garvezo.WindowsCE.ControlHelper.set_Name(eBonus, "eBonus");
			eBonus.Size = new System.Drawing.Size(45, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eBonus, 17);
			eBonus.Text = "eBonus";
			eBonus.Validating += new System.ComponentModel.CancelEventHandler(eBonus_Validating);
			// 
			// txtEstoque
			// 
			txtEstoque.Location = new System.Drawing.Point(5, 85);
			Garvezo.WindowsCE.ControlHelper.set_Name(txtEstoque, "txtEstoque");
			txtEstoque.Size = new System.Drawing.Size(70, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(txtEstoque, 22);
			txtEstoque.Text = "Estoque";
			// 
			// eEstoque
			// 
			eEstoque.Location = new System.Drawing.Point(5, 103);
			Garvezo.WindowsCE.ControlHelper.set_Name(eEstoque, "eEstoque");
			eEstoque.Size = new System.Drawing.Size(70, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eEstoque, 23);
			eEstoque.Text = "eEstoque";
			// 
			// EditaItem
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(eEstoque);
			this.Controls.Add(txtEstoque);
			this.Controls.Add(eProduto);
			this.Controls.Add(eDesconto);
			this.Controls.Add(ePrecoCaixa);
			this.Controls.Add(ePrecoUnitario);
			this.Controls.Add(eCaixas);
			this.Controls.Add(eUnidades);
			this.Controls.Add(eBonus);
			this.Controls.Add(Label1);
			this.Controls.Add(bProduto);
			this.Controls.Add(eDescricao);
			this.Controls.Add(ePrecoBase);
			this.Controls.Add(Label2);
			this.Controls.Add(Label3);
			this.Controls.Add(Label4);
			this.Controls.Add(Label5);
			this.Controls.Add(Label6);
			this.Controls.Add(Label7);
			this.Controls.Add(txtBonus);
			this.Controls.Add(eTotal);
			this.Controls.Add(Label8);
			this.Controls.Add(bGRAVAR);
			this.Controls.Add(bEXCLUIR);
			this.Menu = MainMenu1;
			this.MinimizeBox = false;
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "EditaItem");
			this.Text = "Item";
			this.Closing += new System.ComponentModel.CancelEventHandler(EditaItem_Closing);
			this.Load += new System.EventHandler(EditaItem_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}
		#endregion
		/// <summary>
		/// Sets the form's mode and fills its fields from the shared parameter, condition and item
		/// rows.
		/// </summary>
		private void EditaItem_Load(object sender, System.EventArgs e)
					{
						// The caption shows the order being edited, for example "#123".
						Text = "#" + System.Convert.ToString(UDados.Units.UDados.PedidoEU);
						// PEGA PARAMETROS PARA DIVERSOS USOS:
						// Especial //TABLA DE PREÇO:
						// ControlaEstoque
						// BonusUnidades
						UDados.Units.UDados.AbreParametros();
						// SE CONDIÇÃO INFORMADA FOR ESPECIAL DIGITA DESCONTO:
						if (UDados.Units.UDados.ProcuraCondicao(UDados.Units.UDados.CondicaoEU))
						{
							// Only when the order's condition is found does the discount field
							// follow its "Especial" flag; otherwise the field keeps its designed
							// visibility.
							eDesconto.Visible = ((bool) UDados.Units.UDados.RCondicoes["Especial"]);
							Label3.Visible = eDesconto.Visible;
						}
						// SE ESTOQUE A SER CONTROLADO:
						txtEstoque.Visible = ((bool) UDados.Units.UDados.RParametros["ControlaEstoque"]);
						// Both stock controls follow the same "ControlaEstoque" parameter.
						eEstoque.Visible = ((bool) UDados.Units.UDados.RParametros["ControlaEstoque"]);
						// SE CONDIÇÃO ORDENADA O PREÇO É PEGO PELOS ITENS:
						ePrecoUnitario.Enabled = false;
						// SE BÔNUS/TROCAS for USADO
						txtBonus.Visible = ((bool) UDados.Units.UDados.RParametros["BonusUnidades"]);
						// When bonus is off the field is hidden, and ValidaRegistro later forces
						// it to "0".
						eBonus.Visible = ((bool) UDados.Units.UDados.RParametros["BonusUnidades"]);
						// CARREGA ITENS DE PEDIDO PARA ALTERAÇÃO / ADIÇÃO:
						UDados.Units.UDados.AbreProdutos();
						// The form is in adding mode when the order value is non-empty and the
						// product value is empty, judged by comparing each against "". Editing
						// needs RItens to already point at the item's row.
						UEditaItem.Units.UEditaItem.isAdding = (Borland.Delphi.Units.System.ff(UDados.Units.UDados.PedidoEU, "") != 0) && (Borland.Delphi.Units.System.ff(UDados.Units.UDados.ProdutoEU, "") == 0);
						// OldProduto is the name the delete prompt shows.
						UEditaItem.Units.UEditaItem.OldPedido = UDados.Units.UDados.PedidoEU;
						UEditaItem.Units.UEditaItem.OldProduto = UDados.Units.UDados.ProdutoEU;
						// SE ADICIONANDO PRODUTOS HABILITADO:
						eProduto.Enabled = UEditaItem.Units.UEditaItem.isAdding;
						// The lookup button exists only when adding, and delete only when editing.
						bProduto.Visible = UEditaItem.Units.UEditaItem.isAdding;
						bEXCLUIR.Visible = ! UEditaItem.Units.UEditaItem.isAdding;
						// INICIALIZA VARIAVEIS:
						if (UEditaItem.Units.UEditaItem.isAdding)
						{
							// Product is cleared first. Setting it raises eProduto_TextChanged,
							// which clears description, stock and base price anyway.
							eProduto.Text = "";
							eDescricao.Text = "";
							ePrecoBase.Text = "";
							eDesconto.Text = "";
							ePrecoCaixa.Text = "";
							ePrecoUnitario.Text = "";
							eCaixas.Text = "";
							eUnidades.Text = "";
							// Bonus starts at "0" rather than empty, so the bonus check in
							// ValidaRegistro passes when the field is hidden or untouched.
							eBonus.Text = "0";
							eTotal.Text = "";

						}
						else if (UDados.Units.UDados.RItens != null)
						{
							// Product must be set before description and base price. Its
							// TextChanged handler clears those two labels, so the reverse order
							// would lose them.
							eProduto.Text = System.Convert.ToString(UDados.Units.UDados.RItens["Produto"]);
							eDescricao.Text = System.Convert.ToString(UDados.Units.UDados.RItens["Descricao"]);
							// Stored values that do not parse become 0 and are shown with two
							// decimals, for example 12.5 shows as "12.50".
							ePrecoBase.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RItens["PrecoBase"].ToString(), 0.000000)});
							eDesconto.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RItens["Desconto"].ToString(), 0.000000)});
							ePrecoCaixa.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RItens["PrecoCaixa"].ToString(), 0.000000)});
							ePrecoUnitario.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RItens["PrecoUnitario"].ToString(), 0.000000)});
							// Quantities are whole numbers and are shown without decimals.
							eCaixas.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RItens["Caixas"].ToString(), 0)});
							eUnidades.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RItens["Unidades"].ToString(), 0)});
							eBonus.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RItens["Bonus"].ToString(), 0)});
							eTotal.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RItens["Total"].ToString(), 0.000000)});
						}
						// SE ACRESCENTANDO ITENS:
						// VERIFICA SE CONDIÇÃO PODE DAR DESCONTO, SE NÃO ZERA:
						if (! eDesconto.Visible)
							eDesconto.Text = "0";
						// SE PRODUTO NÃO FRACIONA UNIDADE OCULTA
						FracionaCaixa();
					}

		/// <summary>
		/// Saves the item only after ValidaRegistro has passed all its checks.
		/// </summary>
		private void bGRAVAR_Click(object sender, System.EventArgs e)
					{
						// ValidaRegistro also recomputes prices and total, so the row gets freshly
						// derived values.
						if (ValidaRegistro())
						{
							try
							{
								// A new row is created but joins TItens only after its fields are
								// filled.
								if (UEditaItem.Units.UEditaItem.isAdding)
								{
									UDados.Units.UDados.RItens = UDados.Units.UDados.TItens.NewRow();
								}
								// ATUALIZA ESTOQUE COM QUANTIDADE ORIGINAL:
								else
									UDados.Units.UDados.AtualizaEstoque("E");
									// The else before this covers only the stock call, so this
									// null check runs in both modes. When editing, the stock of
									// the old quantities goes back in ("E") before the row is
									// overwritten.
									if (UDados.Units.UDados.RItens != null)
									{
										// The row is tied to the current order, and each numeric
										// field falls back to 0 when its text does not parse.
										UDados.Units.UDados.RItens["Pedido"] = UDados.Units.UDados.PedidoEU;
										UDados.Units.UDados.RItens["Produto"] = eProduto.Text;
										UDados.Units.UDados.RItens["Descricao"] = eDescricao.Text;
										UDados.Units.UDados.RItens["PrecoBase"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(ePrecoBase.Text, 0.000000);
										UDados.Units.UDados.RItens["Desconto"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(eDesconto.Text, 0.000000);
										UDados.Units.UDados.RItens["PrecoCaixa"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(ePrecoCaixa.Text, 0.000000);
										UDados.Units.UDados.RItens["PrecoUnitario"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(ePrecoUnitario.Text, 0.000000);
										UDados.Units.UDados.RItens["Caixas"] = Borland.Vcl.Units.SysUtils.StrToIntDef(eCaixas.Text, 0);
										UDados.Units.UDados.RItens["Unidades"] = Borland.Vcl.Units.SysUtils.StrToIntDef(eUnidades.Text, 0);
										UDados.Units.UDados.RItens["Bonus"] = Borland.Vcl.Units.SysUtils.StrToIntDef(eBonus.Text, 0);
										UDados.Units.UDados.RItens["Total"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(eTotal.Text, 0.000000);
										// Adding the row to TItens is where a duplicate product
										// raises the ConstraintException that the catch reports.
										if (UEditaItem.Units.UEditaItem.isAdding)
											UDados.Units.UDados.TItens.Rows.Add(UDados.Units.UDados.RItens);
									}
								// The save runs before the stock update, and the flag tells the
								// rest of the program that the order changed.
								UDados.Units.UDados.GravaItens();
								UDados.Units.UDados.hasChanged = true;


								// Takes the new quantities out of stock, so an edit nets to the
								// change in quantity.
								UDados.Units.UDados.AtualizaEstoque("S");

								// Closing raises EditaItem_Closing and so AtualizaBaseDados.
								Close();
							}
							catch (System.Exception E)
							{
								// A new row that joined the table before the failure is taken out
								// again; an edited item takes back out of stock what was returned
								// above. A duplicate product is reported as such and any other
								// failure with its own message. The form then stays open.
								if (UEditaItem.Units.UEditaItem.isAdding && UDados.Units.UDados.RItens.RowState == System.Data.DataRowState.Added)
									UDados.Units.UDados.TItens.Rows.Remove(UDados.Units.UDados.RItens);
								else if (! UEditaItem.Units.UEditaItem.isAdding)
									UDados.Units.UDados.AtualizaEstoque("S");
								// For a duplicate the product code appears in the message, for
								// example "Produto [ABC] já cadastrado!".
								MessageBox.Show(E is System.Data.ConstraintException ? Borland.Vcl.Units.SysUtils.Format("Produto [%s] já cadastrado!", new object[] {eProduto.Text}) : E.Message, "Erro");
							}
						}
					}

		/// <summary>
		/// Deletes the edited item after a confirmation whose default answer is No (Button2).
		/// </summary>
		private void bEXCLUIR_Click(object sender, System.EventArgs e)
					{
						if (PodeExcluir())
						{
							// The answer is kept in the shared UDados.Resposta field.
							UDados.Units.UDados.Resposta = MessageBox.Show(Borland.Vcl.Units.SysUtils.Format("Excluir o item [%s]?", new object[] {UEditaItem.Units.UEditaItem.OldProduto}), "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
							if ((UDados.Units.UDados.Resposta == DialogResult.Yes) && (UDados.Units.UDados.RItens != null))
							{
								// Stock of the item goes back in before its row is removed, then
								// the items are saved.
								UDados.Units.UDados.AtualizaEstoque("E");
								UDados.Units.UDados.TItens.Rows.Remove(UDados.Units.UDados.RItens);
								UDados.Units.UDados.GravaItens();
								UDados.Units.UDados.hasChanged = true;

								Close();
							}
						}
					}

		/// <summary>
		/// Resolves the typed product. When its description is not found, it opens the product
		/// list. It then fills stock and prices for whatever product ended up in ProdutoEU.
		/// </summary>
		private void bProduto_Click(object sender, System.EventArgs e)
					{
						// TRATA DIGITAÇÃO DO PRODUTO:
						// SE PRODUTO VAZIO:
						if (Borland.Delphi.Units.System.ff(eProduto.Text, "") != 0)
						{
							// PegaProduto's result is used as the description; an empty result
							// counts as "not found".
							eDescricao.Text = UDados.Units.UDados.PegaProduto(eProduto.Text);
						}
						else
							eDescricao.Text = "";
							// SE PRODUTO A SER ORDERNADO NÃO FOI ACHADO:
						if (Borland.Delphi.Units.System.ff(eDescricao.Text, "") != 0)
						{
							// A found product becomes the chosen one directly, without opening the
							// list.
							UDados.Units.UDados.ProdutoEU = eProduto.Text;
						}
						else
						{
							UDados.Units.UDados.ProdutoEU = "";
							eEstoque.Text = "";
							ePrecoBase.Text = "";
							// The list dialog runs modally with isOrdering set. A pick is read
							// back through ProdutoEU, which is cleared first so that cancelling
							// leaves it empty.
							UDados.Units.UDados.isOrdering = true;
							UListaProdutos.ListaProdutos FormListaProdutos = new UListaProdutos.ListaProdutos();
							FormListaProdutos.ShowDialog();
							FormListaProdutos.Dispose();
						}
						// SE UM PRODUTO FOI ESCOLHIDO:
						if (Borland.Delphi.Units.System.ff(UDados.Units.UDados.ProdutoEU, "") != 0)
						{
							// Assigning a different text raises TextChanged, which empties the
							// description, so the next check fetches it again.
							eProduto.Text = UDados.Units.UDados.ProdutoEU;
							if (Borland.Delphi.Units.System.ff(eDescricao.Text, "") == 0)
							{
								eDescricao.Text = UDados.Units.UDados.PegaProduto(eProduto.Text);
							}
							// SE PRODUTO A SER VENDIDO FOR ACHADO:
							if (UDados.Units.UDados.ProcuraProduto(UDados.Units.UDados.ProdutoEU))
							{
								// Stock is shown as boxes, plus loose units only when there are
								// more than zero, for example "12 3" or just "12".
								eEstoque.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueCaixas"].ToString(), 0)});
								if (Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueUnidades"].ToString(), 0) > 0)
									eEstoque.Text = eEstoque.Text + Borland.Vcl.Units.SysUtils.Format(" %d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueUnidades"].ToString(), 0)});
							}
							// The base price comes from the product and the order's condition.
							// AtualizaPrecos, FracionaCaixa and CalculaItem then run in that
							// order, because each reads fields the one before it sets.
							ePrecoBase.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {UDados.Units.UDados.CalculaPrecoBase(eProduto.Text, UDados.Units.UDados.CondicaoEU)});
							AtualizaPrecos();
							// SE PRODUTO NÃO FRACIONADO OCULTA PARTE:
							FracionaCaixa();
							CalculaItem();
						}


						//SE PRODUTO A SER VENDIDO FOR ACHADO:

						if(Borland.Delphi.Units.System.ff(eDescricao.Text, "") != 0 && UDados.Units.UDados.ProcuraProduto(eProduto.Text))
						{
							if(Borland.Delphi.Units.System.ff(UDados.Units.UDados.RProdutos["Embalagem"].ToString(), "") != 0)
							{
								eDescricao.Text = eDescricao.Text + " " + "(" + UDados.Units.UDados.RProdutos["Embalagem"].ToString() + ")";
							}
							// A box size of 1, or one that does not parse, adds no "c/" suffix.
							if(Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["QuantidadeCaixa"].ToString(), 0) > 1)
							{
								eDescricao.Text = eDescricao.Text + " c/" + Borland.Vcl.Units.SysUtils.Format("%d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["QuantidadeCaixa"].ToString(), 0)});




							}

							eEstoque.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueCaixas"].ToString(), 0)});
							if (Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueUnidades"].ToString(), 0) > 0)
								eEstoque.Text = eEstoque.Text + Borland.Vcl.Units.SysUtils.Format(" %d", new object[] {Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueUnidades"].ToString(), 0)});
						}
					}

		/// <summary>
		/// Any edit of the product code clears the values that belonged to the previous code.
		/// </summary>
		private void eProduto_TextChanged(object sender, System.EventArgs e)
					{
						// ZERA DADOS DO EDIT PRODUTO:
						eDescricao.Text = "";
						eEstoque.Text = "";
						ePrecoBase.Text = "";
					}

		/// <summary>
		/// A bad value is reported, but focus is not held. The total is still recomputed, with text
		/// that does not parse counted as 0.
		/// </summary>
		private void eUnidades_Validating(object sender, System.ComponentModel.CancelEventArgs e)
					{
						// CONSIDERA SOMENTE VALORES POSITIVOS:
						if ((! Borland.Vcl.Units.SysUtils.TryStrToInt(eUnidades.Text, out UDados.Units.UDados.iValue)) || (UDados.Units.UDados.iValue < 0))
						{
							MessageBox.Show("Quantidade Unidades inválida!", "Erro");
						}
						CalculaItem();
					}

		private void eCaixas_Validating(object sender, System.ComponentModel.CancelEventArgs e)
					{
						// CONSIDERA SOMENTE VALORES POSITIVOS:
						if ((! Borland.Vcl.Units.SysUtils.TryStrToInt(eCaixas.Text, out UDados.Units.UDados.iValue)) || (UDados.Units.UDados.iValue < 0))
						{
							MessageBox.Show("Quantidade Caixas inválida!", "Erro");
						}
						CalculaItem();
					}

		/// <summary>
		/// Accepts 0 to 100 inclusive. Unlike the quantity handlers, this one also refreshes the
		/// box and unit prices before the total.
		/// </summary>
		private void eDesconto_Validating(object sender, System.ComponentModel.CancelEventArgs e)
					{
						// CONSIDERA SOMENTE VALORES ENTRE 0 E 100 (PERCENTUAL):
						if ((! Borland.Vcl.Units.SysUtils.TryStrToFloat(eDesconto.Text, out UDados.Units.UDados.dValue)) || (UDados.Units.UDados.dValue < 0) || (UDados.Units.UDados.dValue > 100))
						{
							MessageBox.Show("Desconto inválido!", "Erro");
						}
						AtualizaPrecos();
						CalculaItem();
					}

		/// <summary>
		/// Only reports; the total does not depend on bonus.
		/// </summary>
		private void eBonus_Validating(object sender, System.ComponentModel.CancelEventArgs e)
					{
						// CONSIDERA SOMENTE VALORES POSITIVOS:
						if ((! Borland.Vcl.Units.SysUtils.TryStrToInt(eBonus.Text, out UDados.Units.UDados.iValue)) || (UDados.Units.UDados.iValue < 0))
						{
							MessageBox.Show("Quantidade Bônus/Trocas inválida!", "Erro");
						}
					}

		/// <summary>
		/// Runs on every close, whether after saving, after deleting or without either.
		/// </summary>
		private void EditaItem_Closing(object sender, System.ComponentModel.CancelEventArgs e)
					{
						// ATUALIZA PARTE FOCADA:
						// TabelaPrecosFoco (EDITA ITENS DO PEDIDO)
						// ListaProdutosFoco (EDITA ITENS DO PEDIDO)
						UDados.Units.UDados.AtualizaBaseDados();
					}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (Components != null)
				{
					Components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		/// <summary>
		/// Total is box price times boxes plus unit price times units, with text that does not
		/// parse counted as 0. For example 8.50 × 3 + 0.75 × 4 = 28.50.
		/// </summary>
		internal void CalculaItem()
					{
						eTotal.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(ePrecoCaixa.Text, 0.000000)*Borland.Vcl.Units.SysUtils.StrToIntDef(eCaixas.Text, 0)+Borland.Vcl.Units.SysUtils.StrToFloatDef(ePrecoUnitario.Text, 0.000000)*Borland.Vcl.Units.SysUtils.StrToIntDef(eUnidades.Text, 0)});
					}

		/// <summary>
		/// The box price is the base price less the discount percent, for example 10.00 with 15
		/// gives 8.50. The unit price comes from CalculaPrecoUnidade, given that box price and the
		/// product's box size.
		/// </summary>
		internal void AtualizaPrecos()
					{
						ePrecoCaixa.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(ePrecoBase.Text, 0.000000)*(1-(Borland.Vcl.Units.SysUtils.StrToFloatDef(eDesconto.Text, 0.000000)/100))});
						// The box size defaults to 1 when the stored value does not parse, and is
						// 0 when the product is not found.
						int quantidadeCaixa = (UDados.Units.UDados.ProcuraProduto(eProduto.Text)) ? Borland.Vcl.Units.SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["QuantidadeCaixa"].ToString(), 1) : 0;
					// The box price goes from text through a float into a Decimal, and is rounded
					// to two places once more on display.
					ePrecoUnitario.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] {UDados.Units.UDados.CalculaPrecoUnidade(new Decimal((float) Borland.Vcl.Units.SysUtils.StrToFloatDef(ePrecoCaixa.Text, 0.000000)), quantidadeCaixa)});
					}

		/// <summary>
		/// When the product is found, the units field is visible only if the product allows
		/// fractional sales. When it is not found, visibility stays as it was.
		/// </summary>
		internal void FracionaCaixa()
					{
						// SE PRODUTO NÃO FRACIONADO OCULTA PARTE:
					if (UDados.Units.UDados.ProcuraProduto(eProduto.Text))
					{
						eUnidades.Visible = ((bool) UDados.Units.UDados.RProdutos["Fraciona"]);
					}
					// Hidden units are forced to "0", so the total and the saved row count only
					// boxes.
					if (! eUnidades.Visible)
						eUnidades.Text = "0";
					}

		/// <summary>
		/// Checks run in a fixed order, and each runs only while Result is still true, so at most
		/// one message appears. Parsed values land in the shared UDados.iValue and dValue.
		/// </summary>
		internal bool ValidaRegistro()
					{
						bool Result = true;
						// TOTAL DIGITADO DO PRODUTO - RECALCULA PREÇO CAIXA E UNIDADE SEGUNDO PREÇO BASE E DESCONTO
						AtualizaPrecos();
						CalculaItem();
						// VALIDA PRODUTO A SER VENDIDO
						if (Result && Borland.Delphi.Units.System.ff(UDados.Units.UDados.PegaProduto(eProduto.Text), "") == 0)
						{
							MessageBox.Show("Produto inválido!", "Erro");
							Result = false;
						}
						// VALIDA O DESCONTO DIGITADO DO PRODUTO:
						if (Result)
						{
							if ((! Borland.Vcl.Units.SysUtils.TryStrToFloat(eDesconto.Text, out UDados.Units.UDados.dValue)) || (UDados.Units.UDados.dValue < 0) || (UDados.Units.UDados.dValue > 100))
							{
								MessageBox.Show("Desconto inválido!", "Erro");
								Result = false;
							}
						}
						// VALIDA A QUANTIDADE DIGITADA DO PRODUTO:
						if (Result)
						{
							if ((! Borland.Vcl.Units.SysUtils.TryStrToInt(eCaixas.Text, out UDados.Units.UDados.iValue)) || (UDados.Units.UDados.iValue < 0))
							{
								MessageBox.Show("Quantidade Caixas inválida!", "Erro");
								Result = false;
							}
						}
						if (Result)
						{
							if ((! Borland.Vcl.Units.SysUtils.TryStrToInt(eUnidades.Text, out UDados.Units.UDados.iValue)) || (UDados.Units.UDados.iValue < 0))
							{
								MessageBox.Show("Quantidade Unidades inválida!", "Erro");
								Result = false;
							}
						}
						// SE QUANTIDADES ZERADAS NÃO PODE GRAVAR:
						if (Result && (Borland.Vcl.Units.SysUtils.StrToIntDef(eCaixas.Text, 0)+Borland.Vcl.Units.SysUtils.StrToIntDef(eUnidades.Text, 0)) == 0)
						{
							MessageBox.Show("Quantidade inválida!", "Erro");
							Result = false;
						}
						// SE BÔNUS NÃO AUTORIZADO ZERA QUANTIDADE DIGITADA:
						if (Result && (! ((bool) UDados.Units.UDados.RParametros["BonusUnidades"])))
							eBonus.Text = "0";
						// VALIDA A QUANTIDADE DIGITADA DO PRODUTO:
						if (Result)
						{
							if ((! Borland.Vcl.Units.SysUtils.TryStrToInt(eBonus.Text, out UDados.Units.UDados.iValue)) || (UDados.Units.UDados.iValue < 0))
							{
								MessageBox.Show("Quantidade Bônus/Trocas inválida!", "Erro");
								Result = false;
							}
						}
						return Result;
					}

		/// <summary>
		/// Always allows deletion; the confirmation in bEXCLUIR_Click is the only gate.
		/// </summary>
		internal bool PodeExcluir()
					{
						return true;
					}
				
		public EditaItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
/// <summary>
/// Reads and writes the base scaling size through a helper class rather than the form's own member;
/// InitializeComponent sets it through this property.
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
		static EditaItem()
		{
			// Runs the unit class's static constructor first, so the statics this form uses, such
			// as isAdding, OldPedido and OldProduto, are initialized before any instance exists.
			Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(UEditaItem.Units.UEditaItem).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false),
		CLSCompliant(false)]
		public class MetaEditaItem: Borland.Delphi.MetaClass
		{
			/// <summary>
			/// Filled once by the static constructor below and shared by all callers.
			/// </summary>
			public static EditaItem.MetaEditaItem Instance;
			public MetaEditaItem()
			{
				// Ties this metaclass to the form's type handle.
				FInstanceTypeHandle = typeof(EditaItem).TypeHandle;
			}
			static MetaEditaItem()
			{
				Instance = new EditaItem.MetaEditaItem();
				Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(EditaItem).TypeHandle);
			}
			/// <summary>
			/// Creates a new form by its parameterless constructor, which builds all the controls.
			/// </summary>
			public virtual object Create()
			{
				return new EditaItem();
			}
			
		}
	}
	
}
