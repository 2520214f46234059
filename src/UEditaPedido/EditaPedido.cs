/*
 * Windows Forms screen that creates, edits, deletes or duplicates one order record held in the
 * shared UDados tables. State passes through static fields, not parameters. PedidoEU picks a new
 * order (when empty) or an existing one, RPedidos is the current order row, and the UEditaPedido
 * unit keeps isAdding and OldPedido for this form. Load opens the data files and fills the
 * controls, and GravaRegistro validates and writes the row before the items and finalization
 * screens open. Client and condition codes come back from lookups or picker forms through
 * ClienteEU and CondicaoEU.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Garvezo;
using Borland.Delphi;
using Borland.Delphi.Units;
using UDados.Units;
using UEditaPedido.Units;
using UFinalizaPedido;
using UListaClientes;
using UListaCondicoes;
using UListaItens;
using Borland.Vcl.Units;

namespace UEditaPedido {
	[Borland.Delphi.TUnitName("UEditaPedido")]
	public class EditaPedido : System.Windows.Forms.Form {
		/// <summary>
		/// Forwards to the Garvezo helper and is set to 5 by 13 in InitializeComponent.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize { 
			get {
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			} 
			[param:System.Runtime.InteropServices.In]set {
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			} 
		} 
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Label Label2;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Button bEXCLUIR;
		private System.Windows.Forms.TextBox eNumero;
		private System.Windows.Forms.TextBox eData;
		private System.Windows.Forms.TextBox eCliente;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.TextBox eOrdemCompra;
		private System.Windows.Forms.Label Label5;
		private System.Windows.Forms.TextBox eCondicao;
		private System.Windows.Forms.Button bGRAVAR;
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.MenuItem MenuDuplicar;
		private System.Windows.Forms.Button bCliente;
		private System.Windows.Forms.Button bCondicao;
		private System.Windows.Forms.Label eNome;
		private System.Windows.Forms.Label eDescricao;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.Label txtTotalBruto;
		private System.Windows.Forms.Label Label7;
		private System.Windows.Forms.Label txtDesconto;
		private System.Windows.Forms.Label Label8;
		private System.Windows.Forms.Label txtTotalLiquido;
		private System.Windows.Forms.Button bITENS;
		private System.Windows.Forms.Button bFinalizar;
		private System.ComponentModel.Container Components;

		public EditaPedido()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lays out a 232 by 286 client area. The placeholder Text values set here are replaced in
		/// EditaPedido_Load, and the Duplicar menu item starts disabled until the Load logic
		/// enables it.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.MenuItem[] mi = null;
			Label1 = new System.Windows.Forms.Label();
			Label2 = new System.Windows.Forms.Label();
			Label4 = new System.Windows.Forms.Label();
			bGRAVAR = new System.Windows.Forms.Button();
			bEXCLUIR = new System.Windows.Forms.Button();
			eNumero = new System.Windows.Forms.TextBox();
			eData = new System.Windows.Forms.TextBox();
			eCliente = new System.Windows.Forms.TextBox();
			Label3 = new System.Windows.Forms.Label();
			eOrdemCompra = new System.Windows.Forms.TextBox();
			Label5 = new System.Windows.Forms.Label();
			eCondicao = new System.Windows.Forms.TextBox();
			MainMenu1 = new System.Windows.Forms.MainMenu();
			MenuDuplicar = new System.Windows.Forms.MenuItem();
			bCliente = new System.Windows.Forms.Button();
			bCondicao = new System.Windows.Forms.Button();
			eNome = new System.Windows.Forms.Label();
			eDescricao = new System.Windows.Forms.Label();
			Label6 = new System.Windows.Forms.Label();
			txtTotalBruto = new System.Windows.Forms.Label();
			Label7 = new System.Windows.Forms.Label();
			txtDesconto = new System.Windows.Forms.Label();
			Label8 = new System.Windows.Forms.Label();
			txtTotalLiquido = new System.Windows.Forms.Label();
			bITENS = new System.Windows.Forms.Button();
			bFinalizar = new System.Windows.Forms.Button();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			//
			//Label1
			//
			Label1.Location = new System.Drawing.Point(5, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label1, "Label1");
			Label1.Size = new System.Drawing.Size(50, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label1, 0);
			Label1.Text = "Número";
			//
			//Label2
			//
			Label2.Location = new System.Drawing.Point(60, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label2, "Label2");
			Label2.Size = new System.Drawing.Size(80, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label2, 2);
			Label2.Text = "Data";
			//
			//Label4
			//
			Label4.Location = new System.Drawing.Point(5, 45);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label4, "Label4");
			Label4.Size = new System.Drawing.Size(55, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label4, 6);
			Label4.Text = "Cliente";
			//
			//bGRAVAR
			//
			bGRAVAR.Location = new System.Drawing.Point(5, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(bGRAVAR, "bGRAVAR");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bGRAVAR, 22);
			bGRAVAR.Text = "GRAVAR";
			bGRAVAR.Click += new System.EventHandler(bGRAVAR_Click);
			//
			//bEXCLUIR
			//
			bEXCLUIR.Location = new System.Drawing.Point(85, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(bEXCLUIR, "bEXCLUIR");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bEXCLUIR, 23);
			bEXCLUIR.Text = "EXCLUIR";
			bEXCLUIR.Click += new System.EventHandler(bEXCLUIR_Click);
			//
			//eNumero
			//
			eNumero.Location = new System.Drawing.Point(5, 20);
			eNumero.MaxLength = 10;
			Garvezo.WindowsCE.ControlHelper.set_Name(eNumero, "eNumero");
			eNumero.Size = new System.Drawing.Size(50, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eNumero, 1);
			eNumero.Text = "eNumero";
			//
			//eData
			//
			eData.Location = new System.Drawing.Point(60, 20);
			eData.MaxLength = 10;
			Garvezo.WindowsCE.ControlHelper.set_Name(eData, "eData");
			eData.Size = new System.Drawing.Size(80, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eData, 3);
			eData.Text = "eData";
			eData.Validating += new System.ComponentModel.CancelEventHandler(eData_Validating);
			//
			//eCliente
			//
			eCliente.Location = new System.Drawing.Point(60, 45);
			eCliente.MaxLength = 20;
			Garvezo.WindowsCE.ControlHelper.set_Name(eCliente, "eCliente");
			eCliente.Size = new System.Drawing.Size(45, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eCliente, 7);
			eCliente.Text = "eCliente";
			eCliente.TextChanged += new System.EventHandler(eCliente_TextChanged);
			//
			//Label3
			//
			Label3.Location = new System.Drawing.Point(145, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label3, "Label3");
			Label3.Size = new System.Drawing.Size(85, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label3, 4);
			Label3.Text = "Ordem Compra";
			//
			//eOrdemCompra
			//
			eOrdemCompra.Location = new System.Drawing.Point(145, 20);
			eOrdemCompra.MaxLength = 20;
			Garvezo.WindowsCE.ControlHelper.set_Name(eOrdemCompra, "eOrdemCompra");
			eOrdemCompra.Size = new System.Drawing.Size(85, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eOrdemCompra, 5);
			eOrdemCompra.Text = "eOrdemCompra";
			//
			//Label5
			//
			Label5.Location = new System.Drawing.Point(5, 110);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label5, "Label5");
			Label5.Size = new System.Drawing.Size(55, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label5, 10);
			Label5.Text = "Condição";
			//
			//eCondicao
			//
			eCondicao.Location = new System.Drawing.Point(60, 110);
			eCondicao.MaxLength = 10;
			Garvezo.WindowsCE.ControlHelper.set_Name(eCondicao, "eCondicao");
			eCondicao.Size = new System.Drawing.Size(35, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eCondicao, 11);
			eCondicao.Text = "eCondicao";
			eCondicao.TextChanged += new System.EventHandler(eCondicao_TextChanged);
			//
			//MainMenu1
			//
			Garvezo.WindowsCE.Menu_MenuItemCollectionHelper.AddRange(MainMenu1.MenuItems, mi = new System.Windows.Forms.MenuItem[] {
				MenuDuplicar });
			//
			//MenuDuplicar
			//
			MenuDuplicar.Enabled = false;
			Garvezo.WindowsCE.MenuItemHelper.set_Index(MenuDuplicar, mi.Length - 1);
			MenuDuplicar.Text = "Duplicar";
			MenuDuplicar.Click += new System.EventHandler(MenuDuplicar_Click);
			//
			//bCliente
			//
			bCliente.Location = new System.Drawing.Point(110, 45);
			Garvezo.WindowsCE.ControlHelper.set_Name(bCliente, "bCliente");
			bCliente.Size = new System.Drawing.Size(25, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bCliente, 8);
			bCliente.Text = "...";
			bCliente.Click += new System.EventHandler(bCliente_Click);
			//
			//bCondicao
			//
			bCondicao.Location = new System.Drawing.Point(100, 110);
			Garvezo.WindowsCE.ControlHelper.set_Name(bCondicao, "bCondicao");
			bCondicao.Size = new System.Drawing.Size(25, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bCondicao, 12);
			bCondicao.Text = "...";
			bCondicao.Click += new System.EventHandler(bCondicao_Click);
			//
			//eNome
			//
			eNome.Location = new System.Drawing.Point(5, 70);
			Garvezo.WindowsCE.ControlHelper.set_Name(eNome, "eNome");
			eNome.Size = new System.Drawing.Size(225, 34);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eNome, 9);
			eNome.Text = "eNome";
			//
			//eDescricao
			//
			eDescricao.Location = new System.Drawing.Point(5, 135);
			Garvezo.WindowsCE.ControlHelper.set_Name(eDescricao, "eDescricao");
			eDescricao.Size = new System.Drawing.Size(225, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(eDescricao, 13);
			eDescricao.Text = "eDescricao";
			//
			//Label6
			//
			Label6.Location = new System.Drawing.Point(5, 195);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label6, "Label6");
			Label6.Size = new System.Drawing.Size(85, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label6, 16);
			Label6.Text = "Total Bruto";
			//
			//txtTotalBruto
			//
			txtTotalBruto.Location = new System.Drawing.Point(5, 215);
			Garvezo.WindowsCE.ControlHelper.set_Name(txtTotalBruto, "txtTotalBruto");
			txtTotalBruto.Size = new System.Drawing.Size(85, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(txtTotalBruto, 17);
			txtTotalBruto.Text = "txtTotalBruto";
			//
			//Label7
			//
			Label7.Location = new System.Drawing.Point(90, 195);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label7, "Label7");
			Label7.Size = new System.Drawing.Size(55, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label7, 18);
			Label7.Text = "Desconto";
			//
			//txtDesconto
			//
			txtDesconto.Location = new System.Drawing.Point(90, 215);
			Garvezo.WindowsCE.ControlHelper.set_Name(txtDesconto, "txtDesconto");
			txtDesconto.Size = new System.Drawing.Size(55, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(txtDesconto, 19);
			txtDesconto.Text = "txtDesconto";
			//
			//Label8
			//
			Label8.Location = new System.Drawing.Point(145, 195);
			Garvezo.WindowsCE.ControlHelper.set_Name(Label8, "Label8");
			Label8.Size = new System.Drawing.Size(85, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(Label8, 20);
			Label8.Text = "Total Líquido";
			//
			//txtTotalLiquido
			//
			txtTotalLiquido.Location = new System.Drawing.Point(145, 215);
			Garvezo.WindowsCE.ControlHelper.set_Name(txtTotalLiquido, "txtTotalLiquido");
			txtTotalLiquido.Size = new System.Drawing.Size(85, 17);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(txtTotalLiquido, 21);
			txtTotalLiquido.Text = "txtTotalLiquido";
			//
			//bITENS
			//
			bITENS.Location = new System.Drawing.Point(35, 160);
			Garvezo.WindowsCE.ControlHelper.set_Name(bITENS, "bITENS");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bITENS, 14);
			bITENS.Text = "ITENS";
			bITENS.Click += new System.EventHandler(bITENS_Click);
			//
			//bFinalizar
			//
			bFinalizar.Location = new System.Drawing.Point(125, 160);
			Garvezo.WindowsCE.ControlHelper.set_Name(bFinalizar, "bFinalizar");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(bFinalizar, 15);
			bFinalizar.Text = "Finalizar";
			bFinalizar.Click += new System.EventHandler(bFinalizar_Click);
			//
			//UEditaPedido
			//
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(232, 286);
			base.Controls.Add(eNumero);
			base.Controls.Add(eData);
			base.Controls.Add(eOrdemCompra);
			base.Controls.Add(eCliente);
			base.Controls.Add(eCondicao);
			base.Controls.Add(Label1);
			base.Controls.Add(Label2);
			base.Controls.Add(Label3);
			base.Controls.Add(Label4);
			base.Controls.Add(bCliente);
			base.Controls.Add(eNome);
			base.Controls.Add(Label5);
			base.Controls.Add(bCondicao);
			base.Controls.Add(eDescricao);
			base.Controls.Add(bITENS);
			base.Controls.Add(bFinalizar);
			base.Controls.Add(txtTotalBruto);
			base.Controls.Add(Label6);
			base.Controls.Add(txtDesconto);
			base.Controls.Add(Label7);
			base.Controls.Add(txtTotalLiquido);
			base.Controls.Add(Label8);
			base.Controls.Add(bGRAVAR);
			base.Controls.Add(bEXCLUIR);
			base.Menu = MainMenu1;
			base.MinimizeBox = false;
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "EditaPedido");
			Text = "Pedido";
			base.Closing += new System.ComponentModel.CancelEventHandler(EditaPedido_Closing);
			base.Load += new System.EventHandler(EditaPedido_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);

		}

		private void EditaPedido_Load(System.Object sender, System.EventArgs e)
		{
			// Duplicar is enabled when RegistroOk is true or TPedidos holds fewer rows than
			// MaxDemoRecs. For example, with a limit of 10, 9 rows enable it and 10 rows disable
			// it unless registered.
			MenuDuplicar.Enabled = (((UDados.Units.UDados.RegistroOk == true) | ((UDados.Units.UDados.TPedidos.Rows.Count < UDados.Units.UDados.MaxDemoRecs) == true)) == false) == false;

			// The consultor must be opened before ConsultorEU is read from RConsultor.
			// GravaRegistro later stamps ConsultorEU into each saved order.
			UDados.Units.UDados.AbreConsultor();
			UDados.Units.UDados.ConsultorEU = Convert.ToString(UDados.Units.UDados.RConsultor["Id"]);
			UDados.Units.UDados.AbreParametros();

			// The number can be typed only when AutoNumPedido is false. Otherwise it keeps the
			// NewId value filled below.
			eNumero.Enabled = Convert.ToBoolean(UDados.Units.UDados.RParametros["AutoNumPedido"]) == false;

			eCliente.Enabled = UDados.Units.UDados.isClient == false;
			bCliente.Visible = UDados.Units.UDados.isClient == false;

			// Duplication also needs automatic numbering, because MenuDuplicar_Click numbers the
			// copy with NewId.
			MenuDuplicar.Enabled = MenuDuplicar.Enabled & Convert.ToBoolean(UDados.Units.UDados.RParametros["AutoNumPedido"]);

			// Each file is opened in its own try, so a failure only shows a message and the other
			// files are still opened.
			try {
				UDados.Units.UDados.AbreClientes();
			}
			catch (System.Exception) {
				System.Windows.Forms.MessageBox.Show("Arquivo de Clientes não foi aberto!", "Erro");
			}
			try {
				UDados.Units.UDados.AbreCondicoes();
			}
			catch (System.Exception) {
				System.Windows.Forms.MessageBox.Show("Arquivo de Condições não foi aberto!", "Erro");
			}
			try {
				UDados.Units.UDados.AbrePedidos();
			}
			catch (System.Exception) {
				System.Windows.Forms.MessageBox.Show("Arquivo de Pedidos não foi aberto!", "Erro");
			}

			// An empty PedidoEU means a new order. OldPedido keeps the number under edit for the
			// delete prompt and for bITENS_Click.
			UEditaPedido.Units.UEditaPedido.isAdding = string.IsNullOrEmpty(UDados.Units.UDados.PedidoEU);
			UEditaPedido.Units.UEditaPedido.OldPedido = UDados.Units.UDados.PedidoEU;

			bEXCLUIR.Visible = !string.IsNullOrEmpty(UDados.Units.UDados.PedidoEU);

			if (UEditaPedido.Units.UEditaPedido.isAdding == true) {
				eNumero.Text = UDados.Units.UDados.NewId;

				string hoje = null;
				// Today's date is formatted with ShortDateFormat, which is the same format used
				// for the dates of existing orders below.
				SysUtils.DateTimeToString(ref hoje, SysUtils.ShortDateFormat, TDateTime.TheDate());

				eData.Text = hoje;

				// In client mode the client is fixed to ClienteEU, and eCliente was disabled
				// above.
				if (UDados.Units.UDados.isClient == true) {
					eCliente.Text = UDados.Units.UDados.ClienteEU;
					eNome.Text = UDados.Units.UDados.PegaCliente(UDados.Units.UDados.ClienteEU);
				}
				else {
					eCliente.Text = "";
					eNome.Text = "";
				}

				eOrdemCompra.Text = "";

				eCondicao.Text = "";
				eDescricao.Text = "";

				txtTotalBruto.Text = "";
				txtDesconto.Text = "";
				txtTotalLiquido.Text = "";
			}
			else {
				if (UDados.Units.UDados.RPedidos != null) {
					eNumero.Text = Convert.ToString(UDados.Units.UDados.RPedidos["Numero"]);

					// The Data column is cast to DateTime, converted to an OLE date and formatted
					// like a new order's date.
					System.DateTime dataPedido = (DateTime) UDados.Units.UDados.RPedidos["Data"];
					string data = null;
					SysUtils.DateTimeToString(ref data, SysUtils.ShortDateFormat, (TDateTime) TDateTimeHelper.ToOADate(ref dataPedido));

					eData.Text = data;
					eCliente.Text = Convert.ToString(UDados.Units.UDados.RPedidos["Cliente"]);
					eNome.Text = Convert.ToString(UDados.Units.UDados.RPedidos["Nome"]);
					eOrdemCompra.Text = Convert.ToString(UDados.Units.UDados.RPedidos["OrdemCompra"]);
					eCondicao.Text = Convert.ToString(UDados.Units.UDados.RPedidos["Condicao"]);
					eDescricao.Text = Convert.ToString(UDados.Units.UDados.RPedidos["Descricao"]);

					// Besides the totals, this locks the client and condition fields when the
					// order already has items.
					MostraTotais();
				}
			}

			// Duplicar stays enabled only for an existing order.
			MenuDuplicar.Enabled = MenuDuplicar.Enabled & !UEditaPedido.Units.UEditaPedido.isAdding;
		}

		private void bGRAVAR_Click(System.Object sender, System.EventArgs e)
		{
			if (GravaRegistro() == true) {
				Close();
			}
		}

		/// <summary>
		/// Order of steps: confirm, optionally reverse stock, remove the items, save the items,
		/// then remove and save the order and delete its XML file.
		/// </summary>
		private void bEXCLUIR_Click(System.Object sender, System.EventArgs e)
		{
			if (PodeExcluir() == true) {
				UDados.Units.UDados.Resposta = System.Windows.Forms.MessageBox.Show(SysUtils.Format("Excluir o pedido [%s]?", new object[] {
							UEditaPedido.Units.UEditaPedido.OldPedido}), "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
				if (UDados.Units.UDados.Resposta == System.Windows.Forms.DialogResult.Yes) {
					System.Windows.Forms.DialogResult estorna;
					// The stock question is asked only when ControlaEstoque is set. Otherwise
					// estorna is No and the items are removed without the stock call.
					if ((UDados.Units.UDados.RParametros != null) && Convert.ToBoolean(UDados.Units.UDados.RParametros["ControlaEstoque"])) {
						estorna = System.Windows.Forms.MessageBox.Show("Exclsão confirmada!\rEstorna estoques?", "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
					}
					else {
						estorna = System.Windows.Forms.DialogResult.No;
					}

					// The item rows for the order number in PedidoEU are taken from the child
					// table of the ItensPedido relation.
					DataRow[] itens = UDados.Units.UDados.ItensPedido.ChildTable.Select("Pedido = " + SysUtils.QuotedStr(UDados.Units.UDados.PedidoEU, '\'') + "");
					// A null result gives -1, so the loop does not run.
					int ultimo = ((itens != null) ? (itens.Length) : (0)) - 1;
					for (int i = 0; i <= ultimo; i++) {
						// Each row is made the shared current item RItens before the optional
						// stock call and its removal.
						UDados.Units.UDados.RItens = itens[i];
						if (UDados.Units.UDados.RItens != null) {
							if (estorna == System.Windows.Forms.DialogResult.Yes) {
								UDados.Units.UDados.AtualizaEstoque("E");
							}

							UDados.Units.UDados.TItens.Rows.Remove(UDados.Units.UDados.RItens);
						}
					}

					UDados.Units.UDados.GravaItens();

					if (UDados.Units.UDados.RPedidos != null) {
						UDados.Units.UDados.TPedidos.Rows.Remove(UDados.Units.UDados.RPedidos);
						UDados.Units.UDados.GravaPedidos();

						// The file name is strExecutablePath followed by the order number and
						// ".xml". The file is deleted only if it exists.
						if (System.IO.File.Exists(UDados.Units.UDados.strExecutablePath + UDados.Units.UDados.PedidoEU + ".xml")) {
							SysUtils.DeleteFile(UDados.Units.UDados.strExecutablePath + UDados.Units.UDados.PedidoEU + ".xml");
						}

						// The form closes only when a current order row existed to remove.
						Close();
					}
				}
			}
		}

		private void bFinalizar_Click(System.Object sender, System.EventArgs e)
		{
			// The order is saved before FinalizaPedido opens. If the save fails, nothing else
			// happens.
			if (GravaRegistro() == true) {
				FinalizaPedido fFinaliza = new FinalizaPedido();
				fFinaliza.ShowDialog();
				fFinaliza.Dispose();

				// Totals are read again from RPedidos after the dialog, then OkFim decides whether
				// this form closes too.
				MostraTotais();

				if (UFinalizaPedido.Units.UFinalizaPedido.OkFim == true) {
					Close();
				}
			}
		}

		private void bITENS_Click(System.Object sender, System.EventArgs e)
		{
			// Only a new, unsaved order (empty OldPedido) is saved first. The || short-circuits,
			// so an existing order skips GravaRegistro.
			if (!string.IsNullOrEmpty(UEditaPedido.Units.UEditaPedido.OldPedido) || GravaRegistro()) {
				// The condition currently shown is published in CondicaoEU before the item list
				// opens.
				UDados.Units.UDados.CondicaoEU = eCondicao.Text;

				ListaItens fItens = new ListaItens();
				fItens.ShowDialog();
				fItens.Dispose();

				MostraTotais();
			}
		}	

		private void bCondicao_Click(System.Object sender, System.EventArgs e)
		{
			// isVendor is true only when the typed client is found and its Vendor field reads as
			// true. Values that cannot be read default to false.
			UDados.Units.UDados.isVendor = ((UDados.Units.UDados.ProcuraCliente(eCliente.Text) == true) && (SysUtils.StrToBoolDef(Convert.ToString(UDados.Units.UDados.RClientes["Vendor"]), false, false))) == true;

			// A typed code that resolves to a description is accepted directly. An empty or
			// unknown code clears CondicaoEU and opens the picker in ordering mode.
			if (!string.IsNullOrEmpty(eCondicao.Text)) {
				eDescricao.Text = UDados.Units.UDados.PegaCondicao(eCondicao.Text);
			}
			else {
				eDescricao.Text = "";
			}

			if (!string.IsNullOrEmpty(eDescricao.Text)) {
				UDados.Units.UDados.CondicaoEU = eCondicao.Text;
			}
			else {
				UDados.Units.UDados.CondicaoEU = "";
				UDados.Units.UDados.isOrdering = true;

				ListaCondicoes fCondicoes = new ListaCondicoes();
				fCondicoes.ShowDialog();
				fCondicoes.Dispose();
			}

			if (!string.IsNullOrEmpty(UDados.Units.UDados.CondicaoEU)) {
				// When a picked code replaces the text, eCondicao_TextChanged clears the
				// description, so the blank check below looks it up again. Setting the same text
				// leaves the description unchanged.
				eCondicao.Text = UDados.Units.UDados.CondicaoEU;

				if (string.IsNullOrEmpty(eDescricao.Text)) {
					eDescricao.Text = UDados.Units.UDados.PegaCondicao(eCondicao.Text);
				}
			}
		}

		/// <summary>
		/// Mirrors bCondicao_Click for the client: a known code is accepted, otherwise
		/// ListaClientes is opened, and any chosen ClienteEU is copied back with its name.
		/// </summary>
		private void bCliente_Click(System.Object sender, System.EventArgs e)
		{
			if (!string.IsNullOrEmpty(eCliente.Text)) {
				eNome.Text = UDados.Units.UDados.PegaCliente(eCliente.Text);
			}
			else {
				eNome.Text = "";
			}

			if (!string.IsNullOrEmpty(eNome.Text)) {
				UDados.Units.UDados.ClienteEU = eCliente.Text;
			}
			else {
				UDados.Units.UDados.ClienteEU = "";
				UDados.Units.UDados.isOrdering = true;

				ListaClientes fClientes = new ListaClientes();
				fClientes.ShowDialog();
				fClientes.Dispose();
			}

			if (!string.IsNullOrEmpty(UDados.Units.UDados.ClienteEU)) {
				eCliente.Text = UDados.Units.UDados.ClienteEU;

				if (string.IsNullOrEmpty(eNome.Text)) {
					eNome.Text = UDados.Units.UDados.PegaCliente(eCliente.Text);
				}
			}
		}

		private void eData_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			try {
				// The parse result is discarded; the call only tests the text. ValidaRegistro
				// repeats the same check when saving.
				SysUtils.StrToDate(eData.Text);
			}
			catch (System.Exception) {
				System.Windows.Forms.MessageBox.Show("Data inválida!", "Erro");
			}
		}

		private void eCondicao_TextChanged(System.Object sender, System.EventArgs e)
		{
			// Clearing the description ties it to the current code. The description is filled
			// again only by bCondicao_Click, and GravaRegistro stores whatever eDescricao shows.
			eDescricao.Text = "";
		}

		private void eCliente_TextChanged(System.Object sender, System.EventArgs e)
		{
			// A code edited without pressing bCliente is saved with an empty Nome, because
			// GravaRegistro writes eNome.Text.
			eNome.Text = "";
		}

		private void EditaPedido_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs on every close, including the Close calls made after save, delete, finalize and
			// duplicate.
			UDados.Units.UDados.AtualizaBaseDados();
		}

		private void MenuDuplicar_Click(System.Object sender, System.EventArgs e)
		{
			UDados.Units.UDados.Resposta = System.Windows.Forms.MessageBox.Show(SysUtils.Format("Duplicar o pedido [%s]?", new object[] {
						UDados.Units.UDados.PedidoEU}), "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
			if (UDados.Units.UDados.Resposta == System.Windows.Forms.DialogResult.Yes) {
				// ProximoPedido is expected to set NewId. The source row and its number are
				// captured before ProximoPedido moves RPedidos to the last row.
				DataRow origem = UDados.Units.UDados.RPedidos;
				string pedidoOrigem = UDados.Units.UDados.PedidoEU;

				UDados.Units.UDados.ProximoPedido();

				// The source items are selected by the saved source number before any new rows are
				// added.
				DataRow[] itens = UDados.Units.UDados.ItensPedido.ChildTable.Select("Pedido = " + SysUtils.QuotedStr(pedidoOrigem, '\'') + "");
				UDados.Units.UDados.RPedidos = UDados.Units.UDados.TPedidos.NewRow();
				if (UDados.Units.UDados.RPedidos != null) {
					UDados.Units.UDados.RPedidos["Numero"] = UDados.Units.UDados.NewId;
					int coluna;

					int ultimaColuna = UDados.Units.UDados.RPedidos.Table.Columns.Count - 1;
					// Copying starts at column 1, so column 0 of the new row is not taken from
					// origem.
					for (coluna = 1; coluna <= ultimaColuna; coluna++) {
						UDados.Units.UDados.RPedidos[coluna] = origem[coluna];
					}

					UDados.Units.UDados.TPedidos.Rows.Add(UDados.Units.UDados.RPedidos);
				}

				UDados.Units.UDados.GravaPedidos();

				int i;

				int ultimo = ((itens != null) ? (itens.Length) : (0)) - 1;
				for (i = 0; i <= ultimo; i++) {
					UDados.Units.UDados.RItens = UDados.Units.UDados.TItens.NewRow();
					if (UDados.Units.UDados.RItens != null) {
						// Each copied item is linked to the new number through Pedido. Its other
						// columns from 1 onward come from the source item.
						UDados.Units.UDados.RItens["Pedido"] = UDados.Units.UDados.NewId;
						int coluna;

						int ultimaColuna = UDados.Units.UDados.RItens.Table.Columns.Count - 1;
						for (coluna = 1; coluna <= ultimaColuna; coluna++) {
							UDados.Units.UDados.RItens[coluna] = itens[i][coluna];
						}

						UDados.Units.UDados.TItens.Rows.Add(UDados.Units.UDados.RItens);
						// The stock update with "S" runs once per copied item, right after the
						// item is added.
						UDados.Units.UDados.AtualizaEstoque("S");
					}

					// The items are saved once per copied item. If the source order has no items,
					// GravaItens is not called.
					UDados.Units.UDados.GravaItens();
				}

				System.Windows.Forms.MessageBox.Show(SysUtils.Format("Duplicação concluída. Novo pedido [%s] gerado com sucesso!", new object[] {
							UDados.Units.UDados.NewId}), "Aviso");
				Close();
			}
		}

		protected override void Dispose(System.Boolean Disposing)
		{
			// Components is disposed only on an explicit Dispose, not from a finalizer.
			if (Disposing && (Components != null)) {
				Components.Dispose();
			}
			base.Dispose(Disposing);
		}

		/// <summary>
		/// Does nothing when there is no current order row.
		/// </summary>
		internal void MostraTotais()
		{
			if (UDados.Units.UDados.RPedidos != null) {
				// Each value goes through Convert.ToString and then StrToFloatDef, so a null or
				// non-numeric field shows as 0. "%.2m" formats it as currency with two decimals.
				txtTotalBruto.Text = SysUtils.Format("%.2m", new object[] {
							SysUtils.StrToFloatDef(Convert.ToString(UDados.Units.UDados.RPedidos["TotalBruto"]), 0)});
				// The discount is shown as a general number with a percent sign, for example 5
				// becomes "5%".
				txtDesconto.Text = SysUtils.Format("%g", new object[] {
							SysUtils.StrToFloatDef(Convert.ToString(UDados.Units.UDados.RPedidos["Desconto"]), 0)}) + "%";
				txtTotalLiquido.Text = SysUtils.Format("%.2m", new object[] {
							SysUtils.StrToFloatDef(Convert.ToString(UDados.Units.UDados.RPedidos["TotalLiquido"]), 0)});

				DataRow[] itens = UDados.Units.UDados.ItensPedido.ChildTable.Select("Pedido = " + SysUtils.QuotedStr(UDados.Units.UDados.PedidoEU, '\'') + "");

				// The client can be changed only while the order has no items and the screen is
				// not in client mode. The condition field below depends only on the item count.
				if ((((itens != null) ? (itens.Length) : (0)) == 0) & (UDados.Units.UDados.isClient == false)) {
					eCliente.Enabled = true;
				}
				else {
					eCliente.Enabled = false;
				}

				if ((((itens != null) ? (itens.Length) : (0)) == 0) & (UDados.Units.UDados.isClient == false)) {
					bCliente.Visible = true;
				}
				else {
					bCliente.Visible = false;
				}

				eCondicao.Enabled = ((itens != null) ? (itens.Length) : (0)) == 0;
				bCondicao.Visible = ((itens != null) ? (itens.Length) : (0)) == 0;
			}
		}

		internal bool PodeExcluir()
		{
			// Returns true unconditionally, so bEXCLUIR_Click always goes on to the confirmation.
			return true;
		}

		/// <summary>
		/// The checks run in order and stop at the first failure, so at most one message is shown.
		/// The client and the condition are valid when their lookup returns a non-empty text.
		/// </summary>
		internal bool ValidaRegistro()
		{
			bool Result = true;

			if ((Result == true) && string.IsNullOrEmpty(eNumero.Text)) {
				System.Windows.Forms.MessageBox.Show("Número inválido!", "Erro");
				Result = false;
			}

			if (Result == true) {
				try {
					SysUtils.StrToDate(eData.Text);
				}
				catch (System.Exception) {
					System.Windows.Forms.MessageBox.Show("Data inválida!", "Erro");
					Result = false;
				}
			}

			if ((Result == true) && string.IsNullOrEmpty(UDados.Units.UDados.PegaCliente(eCliente.Text))) {
				System.Windows.Forms.MessageBox.Show("Cliente inválido!", "Erro");
				Result = false;
			}

			if ((Result == true) && string.IsNullOrEmpty(UDados.Units.UDados.PegaCondicao(eCondicao.Text))) {
				System.Windows.Forms.MessageBox.Show("Condição inválida!", "Erro");
				Result = false;
			}

			return Result;
		}

		internal bool GravaRegistro()
		{
			bool Result = false;

			if (ValidaRegistro()) {
				try {
					if (UEditaPedido.Units.UEditaPedido.isAdding == true) {
						// A new order gets a fresh row. When editing, the existing RPedidos is
						// overwritten in place.
						UDados.Units.UDados.RPedidos = UDados.Units.UDados.TPedidos.NewRow();
					}

					if (UDados.Units.UDados.RPedidos != null) {
						UDados.Units.UDados.RPedidos["Numero"] = eNumero.Text;

						// ValidaRegistro has already parsed the date, and today's date is only a
						// fallback. The Delphi date is converted to DateTime through its OLE date
						// value.
						UDados.Units.UDados.RPedidos["Data"] = TDateTimeHelper.FromOADate((double) SysUtils.StrToDateDef(eData.Text, TDateTime.TheDate()));
						UDados.Units.UDados.RPedidos["Consultor"] = UDados.Units.UDados.ConsultorEU;
						UDados.Units.UDados.RPedidos["Cliente"] = eCliente.Text;
						UDados.Units.UDados.RPedidos["Nome"] = eNome.Text;
						UDados.Units.UDados.RPedidos["OrdemCompra"] = eOrdemCompra.Text;
						UDados.Units.UDados.RPedidos["Condicao"] = eCondicao.Text;
						UDados.Units.UDados.RPedidos["Descricao"] = eDescricao.Text;

						if (UEditaPedido.Units.UEditaPedido.isAdding == true) {
							// The row is added to TPedidos only for a new order. The edited row is
							// already in the table.
							UDados.Units.UDados.TPedidos.Rows.Add(UDados.Units.UDados.RPedidos);
						}
					}

					UDados.Units.UDados.GravaPedidos();

					Result = true;
				}
				catch (System.Exception) {
					// Any exception while filling, adding or saving is reported with this
					// duplicate-number message and leaves Result false.
					System.Windows.Forms.MessageBox.Show(SysUtils.Format("Número [%s] já cadastrado!", new object[] {
								eNumero.Text}), "Erro");
				}
			}

			// After a successful save the form switches to edit mode on the saved number. Later
			// bITENS clicks skip saving, and delete and duplicate act on this order.
			if (Result == true) {
				UEditaPedido.Units.UEditaPedido.isAdding = false;
				UEditaPedido.Units.UEditaPedido.OldPedido = eNumero.Text;

				UDados.Units.UDados.PedidoEU = eNumero.Text;

				bEXCLUIR.Visible = true;
			}

			return Result;
		}
	}
}
