/*
 * Lists the items of order UDados.PedidoEU in a grid bound to UDados.VTabela. It opens
 * UEditaItem.EditaItem modally, with ProdutoEU empty to add an item or set from the clicked row to
 * edit one, and rebuilds the grid after each dialog. A search box appears only for long lists and
 * selects a match by product code or description. On closing, when the shared hasChanged flag is
 * set, the item totals are summed into the order row in UDados.RPedidos and the order is saved.
 * Rows pass between methods through shared UDados fields such as RItens rather than as parameters.
 */
namespace UListaItens {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl.Units;
	
	[Borland.Delphi.TUnitName("UListaItens")]
	public class ListaItens : System.Windows.Forms.Form {
		private System.ComponentModel.Container Components;

		#region Declaracao dos Controles
		private System.Windows.Forms.DataGrid gTabela;
		private System.Windows.Forms.Button bNOVO;
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.TextBox eChave;
		private System.Windows.Forms.Button bProcurar;
		
		/// <summary>
		///		Método requerido para suporte do Designer. Não utilize o editor de código para modificar
		///		este método.
		/// </summary>
		private void InitializeComponent() {
			this.gTabela = new System.Windows.Forms.DataGrid();
			this.bNOVO = new System.Windows.Forms.Button();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.eChave = new System.Windows.Forms.TextBox();
			this.bProcurar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// gTabela
			// 
			this.gTabela.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gTabela.Location = new System.Drawing.Point(5, 5);
			this.gTabela.Name = "gTabela";
			this.gTabela.Size = new System.Drawing.Size(230, 230);
			this.gTabela.TabIndex = 0;
			this.gTabela.Click += new System.EventHandler(this.gTabela_Click);
			// 
			// bNOVO
			// 
			this.bNOVO.Location = new System.Drawing.Point(5, 240);
			this.bNOVO.Name = "bNOVO";
			this.bNOVO.TabIndex = 1;
			this.bNOVO.Text = "NOVO";
			this.bNOVO.Click += new System.EventHandler(this.bNOVO_Click);
			// 
			// eChave
			// 
			this.eChave.Location = new System.Drawing.Point(85, 240);
			this.eChave.Name = "eChave";
			this.eChave.Size = new System.Drawing.Size(70, 20);
			this.eChave.TabIndex = 2;
			this.eChave.Text = "";
			this.eChave.Visible = false;
			// 
			// bProcurar
			// 
			this.bProcurar.Location = new System.Drawing.Point(160, 240);
			this.bProcurar.Name = "bProcurar";
			this.bProcurar.TabIndex = 3;
			this.bProcurar.Text = "Procurar";
			this.bProcurar.Visible = false;
			this.bProcurar.Click += new System.EventHandler(this.bProcurar_Click);
			// 
			// ListaItens
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.bProcurar);
			this.Controls.Add(this.eChave);
			this.Controls.Add(this.bNOVO);
			this.Controls.Add(this.gTabela);
			this.Menu = this.MainMenu1;
			this.MinimizeBox = false;
			this.Name = "ListaItens";
			this.Text = "Itens";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ListaItens_Closing);
			this.Load += new System.EventHandler(this.ListaItens_Load);
			this.ResumeLayout(false);
		}
		#endregion /// Fim da declaração dos controles
		
		#region Unit Events
		private void ListaItens_Load(System.Object sender, System.EventArgs e) {
			UDados.Units.UDados.ATabela = false;
			this.Text = "#" + UDados.Units.UDados.PedidoEU;
			// Cleared here so the totals are recomputed on closing only if hasChanged is set again
			// after the form opened.
			UDados.Units.UDados.hasChanged = false;
			this.RefreshView();
		}
		
		private void bNOVO_Click(System.Object sender, System.EventArgs e) {
			// An empty ProdutoEU opens the dialog for a new item.
			UDados.Units.UDados.ProdutoEU = "";
			var fItem = new UEditaItem.EditaItem();
			fItem.ShowDialog();
			fItem.Dispose();
			// The grid is rebuilt after the dialog is disposed so that rows added there appear.
			this.RefreshView();
		}
		
		private void gTabela_Click(System.Object sender, System.EventArgs e) {
			// Clicks on an empty list are ignored. The grid's current row index is used directly
			// in VItens, so both must list rows in the same order.
			if (UDados.Units.UDados.VTabela.Count != 0) {
				gTabela.Select(gTabela.CurrentRowIndex);
				UDados.Units.UDados.RItens = UDados.Units.UDados.VItens[gTabela.CurrentRowIndex].Row;
				if (UDados.Units.UDados.RItens != null) {
					UDados.Units.UDados.ProdutoEU = UDados.Units.UDados.RItens["Produto"].ToString();
				}
				var fItem = new UEditaItem.EditaItem();
				fItem.ShowDialog();
				fItem.Dispose();
				this.RefreshView();
			}
		}
		
		private void ListaItens_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e) {
			if (UDados.Units.UDados.hasChanged) {
				double total = 0;
				var ultimo = UDados.Units.UDados.VItens.Count - 1;
				// An empty VItens gives ultimo = -1, so the loop is skipped and TotalBruto becomes
				// 0. A total that will not parse adds 0.
				for(var i = 0; i <= ultimo; i++) {
					UDados.Units.UDados.RItens = UDados.Units.UDados.VItens[i].Row;
					if (UDados.Units.UDados.RItens != null) {
						total += SysUtils.StrToFloatDef(UDados.Units.UDados.RItens["Total"].ToString(),0);
					}
				}
				if (UDados.Units.UDados.RPedidos != null) {
					UDados.Units.UDados.RPedidos["TotalBruto"] = total;
					// Item totals of 50 and 30 give a TotalBruto of 80. With a Desconto of 10 the
					// net is 72, formatted as "72.00" and parsed back, so the stored value is
					// rounded to two decimals.
					total *= (1 - SysUtils.StrToFloatDef(UDados.Units.UDados.RPedidos["Desconto"].ToString(),0) / 100);
					UDados.Units.UDados.RPedidos["TotalLiquido"] = SysUtils.StrToFloatDef(SysUtils.Format("%.2f", new object[] {total}),0);
				}
				UDados.Units.UDados.GravaPedidos();
			}
		}
		
		private void bProcurar_Click(System.Object sender, System.EventArgs e) {
			bool editar = false;
			string[] chaveItem = new String[2];
			UDados.Units.UDados.fFound = false;
			if (Borland.Delphi.Units.System.ff(SysUtils.Trim(eChave.Text), "") != 0) {
				// An exact lookup comes first, on the TItens key made of the order number plus the
				// typed text taken as a product code.
				UDados.Units.UDados.RItens = UDados.Units.UDados.TItens.Rows.Find(new object[] {UDados.Units.UDados.PedidoEU, eChave.Text});
				if (UDados.Units.UDados.RItens == null) {
					try {
						string chave = "%" + eChave.Text + "%";
						// QuotedStr wraps the %-padded text in single quotes and doubles any quote
						// inside it, so the LIKE filter matches descriptions that contain the
						// typed text.
						string chaveQuoted = SysUtils.QuotedStr(chave, '\'');
						var linhas = UDados.Units.UDados.TItens.Select("Descricao LIKE " + chaveQuoted + "");
						// Only this order's items count; with none RItens stays null, which reports
						// "not found" below.
						UDados.Units.UDados.RItens = System.Array.Find(linhas, r => r["Pedido"].ToString() == UDados.Units.UDados.PedidoEU);
						editar = false;
					} catch (System.Exception ex) {
						object E = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
						Borland.Delphi.Units.System.ev = E;
						Borland.Delphi.Units.System.ev = null;
					}
				}
				if (UDados.Units.UDados.RItens != null) {
					UDados.Units.UDados.fFound = true;
					try {
						chaveItem[0] = UDados.Units.UDados.RItens["Pedido"].ToString();
						chaveItem[1] = UDados.Units.UDados.RItens["Produto"].ToString();
						// The row is located in VItens by order and product. If Find or Select
						// throws, fFound is reset so the not-found message still appears.
						gTabela.CurrentRowIndex = UDados.Units.UDados.VItens.Find(chaveItem);
						gTabela.Select(gTabela.CurrentRowIndex);
					} catch (System.Exception ex) {
						object E = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
						Borland.Delphi.Units.System.ev = E;
						UDados.Units.UDados.fFound = false;
						Borland.Delphi.Units.System.ev = null;
					}
				}
				if ((UDados.Units.UDados.fFound && editar)) {
					gTabela_Click(sender, e);
				}
				else if (UDados.Units.UDados.fFound == false) {
					System.Windows.Forms.MessageBox.Show(SysUtils.Format("Registro [%s] não encontrado!", new object[] {eChave.Text}), "Procura");
				}
			}
		}
		#endregion /// Fim dos eventos da unit
		
		protected override void Dispose(bool Disposing) {
			if (Disposing) {
				if (Components != null) {
					Components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		
		#region Métodos para Tratamento da Exibição e Modos de Edição Visuais
		internal void RefreshView() {
			// The grid stays hidden while VisualItens, AbreTabela and the new data source change
			// its content. It is shown again even if building the style fails.
			UDados.Units.UDados.VisualItens();
			gTabela.Visible = false;
			UDados.Units.UDados.AbreTabela("Itens");
			this.gTabela.SuspendLayout();
			gTabela.DataSource = UDados.Units.UDados.VTabela;
			try {
				System.Windows.Forms.DataGridTextBoxColumn Col = null;
				// The style maps the Itens table to four columns, Descricao, Produto, Quantidade
				// and TotalFmt, with widths of 195, 124, 40 and 60 pixels.
				System.Windows.Forms.DataGridTableStyle STabela = new System.Windows.Forms.DataGridTableStyle();
				STabela.MappingName = "Itens";
				Col = new System.Windows.Forms.DataGridTextBoxColumn();
				Col.HeaderText = "Produto";
				Col.MappingName = "Descricao";
				Col.Width = 195;
				STabela.GridColumnStyles.Add(Col);
				TObjectHelper.Free(Col);
				Col = new System.Windows.Forms.DataGridTextBoxColumn();
				Col.HeaderText = "Código";
				Col.MappingName = "Produto";
				Col.Width = 124;
				STabela.GridColumnStyles.Add(Col);
				TObjectHelper.Free(Col);
				Col = new System.Windows.Forms.DataGridTextBoxColumn();
				Col.HeaderText = "Qtde.";
				Col.MappingName = "Quantidade";
				Col.Width = 40;
				STabela.GridColumnStyles.Add(Col);
				TObjectHelper.Free(Col);
				Col = new System.Windows.Forms.DataGridTextBoxColumn();
				Col.HeaderText = "Total";
				Col.MappingName = "TotalFmt";
				Col.Width = 60;
				STabela.GridColumnStyles.Add(Col);
				TObjectHelper.Free(Col);
				gTabela.TableStyles.Add(STabela);
				gTabela.Refresh();
			} catch (System.Exception ex) {
				object E = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
				Borland.Delphi.Units.System.ev = E;
				Borland.Delphi.Units.System.ev = null;
			}
			this.gTabela.ResumeLayout(false);
			gTabela.Visible = true;
			// The search controls show only when the row count exceeds MaxGridViewItemsPerPage; a
			// count equal to it hides them.
			eChave.Visible = UDados.Units.UDados.VTabela.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
			bProcurar.Visible = UDados.Units.UDados.VTabela.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
		}
		#endregion /// Fim dos métodos para tratamento da exibição e modos de edição visuais
		
		public ListaItens() : base() {
			//
			// Necessário para o Suporte ao Designer do Windows Forms
			//
			InitializeComponent();
		}
		
		#region Support for Forms Inheritance
		public System.Drawing.Size AutoScaleBaseSize {
			
			get {
				// Reads and writes, including the assignment in InitializeComponent, go to the
				// FormHelper getter and setter.
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			
			[param: In()]
			set {
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}
		#endregion
		
		static ListaItens() {
			// Runs the static constructor of UListaItens.Units.UListaItens before this form is
			// used.
			TRuntimeHelpersHelper.RunClassConstructor(typeof(UListaItens.Units.UListaItens).TypeHandle);
		}
	}
}
