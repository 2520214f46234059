/*
 * Shows the "Condicoes" table in a grid and lets the user create, open or search conditions, using
 * the shared state and loaders in UDados. Load and every return from the edit dialog call
 * RefreshView, which reloads the data through AbreTabela, rebinds the grid to VTabela and rebuilds
 * its column style. The NOVO button fills UDados.NewId and clears CondicaoEU before opening
 * EditaCondicao. A grid click copies the row's code into CondicaoEU and, after ProcuraCondicao
 * succeeds, either closes the form when isOrdering is set or opens the editor. Procurar finds a
 * row first by key, then by text, and moves the grid cursor to it.
 */
namespace UListaCondicoes {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	[Borland.Delphi.TUnitName("UListaCondicoes")]
	public class ListaCondicoes : System.Windows.Forms.Form {
		/// <summary>
		/// Only disposed in Dispose when it is non-null; InitializeComponent never assigns it.
		/// </summary>
		private System.ComponentModel.Container Components;
		private System.Windows.Forms.DataGrid gTabela;
		private System.Windows.Forms.Button bNOVO;
		private System.Windows.Forms.MainMenu MainMenu1;
		/// <summary>
		/// Search key typed by the user; RefreshView shows it only when the list has more rows than
		/// one grid page.
		/// </summary>
		private System.Windows.Forms.TextBox eChave;
		private System.Windows.Forms.Button bProcurar;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Windows Form Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.gTabela = new System.Windows.Forms.DataGrid();
			this.bNOVO = new System.Windows.Forms.Button();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.eChave = new System.Windows.Forms.TextBox();
			this.bProcurar = new System.Windows.Forms.Button();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			this.gTabela.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gTabela.Location = new System.Drawing.Point(5, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.gTabela, "gTabela");
			this.gTabela.Size = new System.Drawing.Size(230, 230);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.gTabela, 0);
			this.gTabela.Click += new System.EventHandler(this.gTabela_Click);
			this.bNOVO.Location = new System.Drawing.Point(5, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.bNOVO, "bNOVO");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bNOVO, 1);
			this.bNOVO.Text = "NOVO";
			this.bNOVO.Click += new System.EventHandler(this.bNOVO_Click);
			this.eChave.Location = new System.Drawing.Point(85, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.eChave, "eChave");
			this.eChave.Size = new System.Drawing.Size(70, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eChave, 5);
			this.eChave.Text = "";
			this.eChave.Visible = false;
			this.bProcurar.Location = new System.Drawing.Point(160, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.bProcurar, "bProcurar");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bProcurar, 4);
			this.bProcurar.Text = "Procurar";
			this.bProcurar.Visible = false;
			this.bProcurar.Click += new System.EventHandler(this.bProcurar_Click);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.eChave);
			this.Controls.Add(this.bProcurar);
			this.Controls.Add(this.bNOVO);
			this.Controls.Add(this.gTabela);
			this.Menu = this.MainMenu1;
			this.MinimizeBox = false;
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "ListaCondicoes");
			this.Text = "Condições";
			this.Load += new System.EventHandler(this.ListaCondicoes_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}
		#endregion

		private void ListaCondicoes_Load(object sender, System.EventArgs e) 
		{
			// Cleared before AbreCondicoes runs, so the loader sees it in the false state.
			UDados.Units.UDados.ATabela  = false;
			UDados.Units.UDados.AbreCondicoes();
			RefreshView();
		}
		
		private void bNOVO_Click(object sender, System.EventArgs e) 
		{
			UDados.Units.UDados.AbreParametros();
			//Verifica se é para Gerar Codigo da Condicao
			if (((bool) UDados.Units.UDados.RParametros["AutoCodCondicao"])) 
			{
				//Pega o Ultimo Codigo e Adiciona 1
				if (UDados.Units.UDados.TCondicoes.Rows.Count > 0) 
				{
					// The code is taken from the last row in the table's row order, not from the
					// largest code.
					UDados.Units.UDados.RCondicoes = UDados.Units.UDados.TCondicoes.Rows[UDados.Units.UDados.TCondicoes.Rows.Count - 1];
					if (UDados.Units.UDados.RCondicoes != null) 
					{
						UDados.Units.UDados.NewId = UDados.Units.UDados.RCondicoes["Codigo"].ToString();
					}
				}
				else 
				{
					UDados.Units.UDados.NewId = "0";
				}
				//Verifica o Numero de Digitos que o codigo deve ter  
				UDados.Units.UDados.MaxLen = (int) UDados.Units.UDados.RParametros["LargCodCondicao"];
				if (UDados.Units.UDados.MaxLen > 0) 
				{
					// StrToInt raises on a non-numeric code, and this handler does not catch it.
					int numero = Borland.Vcl.Units.SysUtils.StrToInt(UDados.Units.UDados.NewId) + 1;
					//Preenche com Zeros a Esquerda
					string formato = "%." + System.Convert.ToString(UDados.Units.UDados.MaxLen) + "d";
					UDados.Units.UDados.NewId = Borland.Vcl.Units.SysUtils.Format(formato, new object[] {numero});
				}
				else 
				{
					UDados.Units.UDados.NewId = System.Convert.ToString(Borland.Vcl.Units.SysUtils.StrToInt(UDados.Units.UDados.NewId) + 1);
				}
			}
			else 
			{
				// Automatic codes are off, so the editor starts with an empty code.
				UDados.Units.UDados.NewId = "";
			}
			// An empty CondicaoEU, together with NewId, is what the editor receives for a new
			// record, as opposed to the selected record that gTabela_Click supplies.
			UDados.Units.UDados.CondicaoEU = "";
			UEditaCondicao.EditaCondicao fCondicao = new UEditaCondicao.EditaCondicao();
			fCondicao.ShowDialog();
			fCondicao.Dispose();
			RefreshView();
		}
		
		/// <summary>
		/// Also called directly by bProcurar_Click once a search has found a row by its code.
		/// </summary>
		private void gTabela_Click(object sender, System.EventArgs e) 
		{
			//Verifica se a Tabela Interna está Vazia
			if (UDados.Units.UDados.TTabela.Rows.Count != 0) 
			{
				//Seleciona a Linha Atual
				gTabela.Select(gTabela.CurrentRowIndex);
				//Pega o Codigo da Condicao Selecionada
				UDados.Units.UDados.CondicaoEU = gTabela[gTabela.CurrentRowIndex, 3].ToString();
				//Procura a Condicao no Grid do SQL
				//Verifica se é para Fechar a Tela
				if (UDados.Units.UDados.ProcuraCondicao(UDados.Units.UDados.CondicaoEU)) 
				{
					// Set when the list is opened to pick a condition; closing leaves the choice
					// in CondicaoEU and the record found by ProcuraCondicao.
					if (UDados.Units.UDados.isOrdering) 
					{
						Close();
					}
					else 
					{
						UEditaCondicao.EditaCondicao fCondicao = new UEditaCondicao.EditaCondicao();
						fCondicao.ShowDialog();
						fCondicao.Dispose();
						RefreshView();
					}
				}
			}
		}
		
		private void bProcurar_Click(object sender, System.EventArgs e) 
		{
			UDados.Units.UDados.fFound = false;
			//Aciona Evento OnClick do Grid ?
			bool editar = true;
			// A blank key does nothing and shows no message.
			if (Borland.Vcl.Units.SysUtils.Trim(eChave.Text) != "") 
			{
				//Verifica se é o Codigo da Condicao		
				UDados.Units.UDados.RCondicoes = UDados.Units.UDados.TCondicoes.Rows.Find(eChave.Text);
				// Find looks only at the primary key. On a miss, the key is matched as a substring
				// of Condicao, and editar is cleared so a text match only moves the cursor.
				if (UDados.Units.UDados.RCondicoes == null) 
				{
					//Procura a Condicao
					try 
					{
						System.Data.DataRow[] linhas;
						
						string padrao;
						string filtro;
						padrao = "%" + eChave.Text + "%";
						filtro = Borland.Vcl.Units.SysUtils.QuotedStr(padrao, '\'');
						linhas = UDados.Units.UDados.TCondicoes.Select("Condicao LIKE " + filtro + "");
						UDados.Units.UDados.RCondicoes = linhas[0];
						editar = false;
					}
					catch(System.Exception ex) 
					{
						// Unwraps non-CLS exceptions and then discards them, so any failure here
						// just leaves RCondicoes null.
						object excecao = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
						{
							Borland.Delphi.Units.System.ev = excecao;
							Borland.Delphi.Units.System.ev = null;
						}
					}
				}
				if (UDados.Units.UDados.RCondicoes != null) 
				{
					UDados.Units.UDados.fFound = true;
					try 
					{
						// DataView.Find searches on the view's sort key, so VTabela, which the grid
						// shows, must be sorted by Condicao. Any exception here marks the search as
						// not found.
						gTabela.CurrentRowIndex = UDados.Units.UDados.VTabela.Find(UDados.Units.UDados.RCondicoes["Condicao"].ToString());
						gTabela.Select(gTabela.CurrentRowIndex);
					}
					catch(System.Exception ex) 
					{
						object excecao = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
						{
							Borland.Delphi.Units.System.ev = excecao;
							UDados.Units.UDados.fFound = false;
							Borland.Delphi.Units.System.ev = null;
						}
					}
				}
				// The editor opens only for a match on the code; a text match only selects the
				// row.
				if (UDados.Units.UDados.fFound & editar) 
				{
					gTabela_Click(sender, e);
				}
				else 
				{
					if (!UDados.Units.UDados.fFound) 
					{
						System.Windows.Forms.MessageBox.Show(Borland.Vcl.Units.SysUtils.Format("Registro [%s] não encontrado!", new object[] {eChave.Text}), "Procura");
					}
				}
			}
		}
		protected override void Dispose(bool Disposing) 
		{
			if (Disposing) 
			{
				if (this.Components != null) 
				{
					this.Components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}

		/// <summary>
		/// Hides the grid while it reloads and restyles, so the user never sees a half-built view.
		/// </summary>
		internal void RefreshView() 
		{
			gTabela.Visible = false;
			UDados.Units.UDados.AbreTabela("Condicoes");
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this.gTabela);
			this.gTabela.DataSource = UDados.Units.UDados.VTabela;
			System.Windows.Forms.DataGridTextBoxColumn TextColumn;
			try 
			{
				System.Windows.Forms.DataGridTableStyle TableStyle;
				TableStyle = new System.Windows.Forms.DataGridTableStyle();
				// The style applies only while the grid's source table is named "Condicoes";
				// otherwise the grid falls back to its default columns.
				TableStyle.MappingName = "Condicoes";
				TextColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				TextColumn.HeaderText = "Condição";
				TextColumn.MappingName = "Condicao";
				TextColumn.Width = 167;
				TableStyle.GridColumnStyles.Add(TextColumn);
				Borland.Delphi.TObjectHelper.Free(TextColumn);
				TextColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				TextColumn.HeaderText = "V";
				TextColumn.MappingName = "VendorX";
				TextColumn.Width = 13;
				TableStyle.GridColumnStyles.Add(TextColumn);
				Borland.Delphi.TObjectHelper.Free(TextColumn);
				TextColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				TextColumn.HeaderText = "E";
				TextColumn.MappingName = "EspecialX";
				TextColumn.Width = 13;
				TableStyle.GridColumnStyles.Add(TextColumn);
				Borland.Delphi.TObjectHelper.Free(TextColumn);
				TextColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				TextColumn.HeaderText = "Código";
				// This is grid column index 3, the one gTabela_Click reads to get the code.
				TextColumn.MappingName = "Codigo";
				TextColumn.Width = 65;
				TableStyle.GridColumnStyles.Add(TextColumn);
				Borland.Delphi.TObjectHelper.Free(TextColumn);
				TextColumn = new System.Windows.Forms.DataGridTextBoxColumn();
				TextColumn.HeaderText = "Taxa";
				TextColumn.MappingName = "Taxa";
				TextColumn.Width = 60;
				TableStyle.GridColumnStyles.Add(TextColumn);
				Borland.Delphi.TObjectHelper.Free(TextColumn);
				gTabela.TableStyles.Add(TableStyle);
				gTabela.Refresh();
			}
			catch(System.Exception ex) 
			{
				// Any failure while building the style is discarded, and the grid is still resumed
				// and shown below.
				object excecao = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
				{
					Borland.Delphi.Units.System.ev = excecao;
					Borland.Delphi.Units.System.ev = null;
				}
			}
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this.gTabela, false);
			gTabela.Visible = true;
			// Both search controls follow the same condition, so they always appear or hide
			// together.
			eChave.Visible = UDados.Units.UDados.VTabela.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
			bProcurar.Visible = UDados.Units.UDados.VTabela.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
		}
		
		public ListaCondicoes() 
		{
			InitializeComponent();
		}
		
		public System.Drawing.Size AutoScaleBaseSize {
			get {
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			[param: System.Runtime.InteropServices.In()] set {
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}
		
		static ListaCondicoes() 
		{
			// Runs the unit's class constructor so its initialization has run before this form is
			// used.
			Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(UListaCondicoes.Units.UListaCondicoes).TypeHandle);
		}
	}
}
