/*
 * Shows a product price table on a Windows CE form. Picking a payment condition in the combo box
 * stores that condition's code and rate in shared UDados state and rebuilds the product grid. Load
 * opens the conditions, binds them to the combo and, if there are any, runs the first selection by
 * hand, while the isLoaded flag keeps the handler idle until then. The search box looks a product
 * up by key, then by partial description, and moves the grid cursor to its row.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using Garvezo.WindowsCE;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace UTabelaPreco
{
	[TUnitName("UTabelaPreco")]
	public class TabelaPreco:Form
	{
		private Container Components;
		private DataGrid gTabela;
		private TextBox eChave;
		private Button bProcurar;
		private Label Label1;
		private ComboBox eCondicao;
		private MainMenu MainMenu1;

		public Size AutoScaleBaseSize
		{
			get
			{
				return FormHelper.get_AutoScaleBaseSize(this);
			}
			[param: In]
			set
			{
				FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}

		/// <summary>
		/// The grid and condition combo start hidden; only RefreshView makes them visible, once
		/// data is bound.
		/// </summary>
		private void InitializeComponent()
		{
			this.gTabela = new DataGrid();
			this.eChave = new TextBox();
			this.bProcurar = new Button();
			this.Label1 = new Label();
			this.eCondicao = new ComboBox();
			this.MainMenu1 = new MainMenu();
			ControlHelper.SuspendLayout(this);
			this.gTabela.HeaderForeColor = SystemColors.ControlText;
			this.gTabela.Location = new Point(5, 30);
			ControlHelper.set_Name(this.gTabela, "gTabela");
			this.gTabela.Size = new Size(230, 205);
			ControlHelper.set_TabIndex(this.gTabela, 0);
			this.gTabela.Visible = false;
			this.eChave.Location = new Point(5, 240);
			ControlHelper.set_Name(this.eChave, "eChave");
			this.eChave.Size = new Size(150, 20);
			ControlHelper.set_TabIndex(this.eChave, 1);
			this.eChave.Text = "";
			this.bProcurar.Location = new Point(160, 240);
			ControlHelper.set_Name(this.bProcurar, "bProcurar");
			ControlHelper.set_TabIndex(this.bProcurar, 2);
			this.bProcurar.Text = "Procurar";
			this.bProcurar.Click += new EventHandler(this.bProcurar_Click);
			this.Label1.Location = new Point(5, 5);
			ControlHelper.set_Name(this.Label1, "Label1");
			this.Label1.Size = new Size(60, 17);
			ControlHelper.set_TabIndex(this.Label1, 3);
			this.Label1.Text = "Condição";
			this.eCondicao.Location = new Point(65, 5);
			ControlHelper.set_Name(this.eCondicao, "eCondicao");
			this.eCondicao.Size = new Size(170, 21);
			ControlHelper.set_TabIndex(this.eCondicao, 4);
			this.eCondicao.Text = "ComboBox1";
			this.eCondicao.Visible = false;
			this.eCondicao.SelectedIndexChanged += new EventHandler(this.eCondicao_SelectedIndexChanged);
			this.AutoScaleBaseSize = new Size(5, 13);
			base.ClientSize = new Size(232, 286);
			base.Controls.Add(this.eCondicao);
			base.Controls.Add(this.Label1);
			base.Controls.Add(this.bProcurar);
			base.Controls.Add(this.eChave);
			base.Controls.Add(this.gTabela);
			base.Menu = this.MainMenu1;
			base.MinimizeBox = false;
			ControlHelper.set_Name(this, "TabelaPreco");
			this.Text = "Preços";
			base.Load += new EventHandler(this.TabelaPreco_Load);
			ControlHelper.ResumeLayout(this, false);
		}

		private void TabelaPreco_Load(object sender, EventArgs e)
		{
			// While isLoaded is false, any SelectedIndexChanged raised by setting DataSource
			// returns at once.
			UTabelaPreco.Units.UTabelaPreco.isLoaded = false;
			// With ATabela false, the first RefreshView does not save the grid row, since the grid
			// has none yet.
			UDados.Units.UDados.ATabela = false;
			UDados.Units.UDados.AbreCondicoes();
			ControlHelper.SuspendLayout(this.eCondicao);
			this.eCondicao.DataSource = UDados.Units.UDados.VCondicoes;
			this.eCondicao.ValueMember = "Condicao";
			ControlHelper.ResumeLayout(this.eCondicao, false);
			// With no conditions the flag stays false and the grid is never shown.
			if (this.eCondicao.Items.Count > 0)
			{
				UTabelaPreco.Units.UTabelaPreco.isLoaded = true;
				this.eCondicao_SelectedIndexChanged(sender, e);
			}
		}

		private void eCondicao_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (UTabelaPreco.Units.UTabelaPreco.isLoaded)
			{
				// The combo index is used directly as an index into VCondicoes, the view the combo
				// is bound to; on the first call from Load this is the current selection.
				UDados.Units.UDados.RCondicoes = UDados.Units.UDados.VCondicoes[this.eCondicao.SelectedIndex].Row;
				if (UDados.Units.UDados.RCondicoes != null)
				{
					UDados.Units.UDados.CondicaoEU = UDados.Units.UDados.RCondicoes["Codigo"].ToString();
					// A Taxa value that fails to parse gives 0.0, whereas a null row gives 1.0.
					UDados.Units.UDados.TaxaEU = SysUtils.StrToFloatDef(UDados.Units.UDados.RCondicoes["Taxa"].ToString(), 0.0);
				}
				else
				{
					UDados.Units.UDados.TaxaEU = 1.0;
				}
				this.RefreshView();
			}
		}

		private void bProcurar_Click(object sender, EventArgs e)
		{
			UDados.Units.UDados.fFound = false;
			// A blank or whitespace-only key does nothing and shows no message.
			if (SysUtils.Trim(this.eChave.Text) != "")
			{
				// The description search below runs only when ProcuraProduto leaves RProdutos
				// null.
				UDados.Units.UDados.ProcuraProduto(this.eChave.Text);
				if (UDados.Units.UDados.RProdutos == null)
				{
					try
					{
						DataRow[] array;
						string filtro = "%" + this.eChave.Text + "%";
						// For the key "caneta" this builds Descricao LIKE '%caneta%'. With no
						// match, array[0] throws, the catch swallows it and RProdutos stays null.
						array = UDados.Units.UDados.TProdutos.Select("Descricao LIKE " + SysUtils.QuotedStr(filtro, '\''));
						UDados.Units.UDados.RProdutos = array[0];
					}
					catch (Exception)
					{
					}
				}
				if (UDados.Units.UDados.RProdutos != null)
				{
					UDados.Units.UDados.fFound = true;
					try
					{
						// The grid row is located by description in VTabela, which the grid shows, so
						// a suspended product, which Find leaves at -1, or any failure here reports the
						// product as not found.
						int row = UDados.Units.UDados.VTabela.Find(UDados.Units.UDados.RProdutos["Descricao"].ToString());
						UDados.Units.UDados.fFound = row >= 0;
						if (UDados.Units.UDados.fFound)
						{
							this.gTabela.CurrentRowIndex = row;
							this.gTabela.Select(this.gTabela.CurrentRowIndex);
						}
					}
					catch (Exception)
					{
						UDados.Units.UDados.fFound = false;
					}
				}
				if (!UDados.Units.UDados.fFound)
				{
					MessageBox.Show(SysUtils.Format("Registro [%s] não encontrado!", new object[]
					{
						this.eChave.Text
					}), "Procura");
				}
			}
		}

		protected override void Dispose(bool Disposing)
		{
			if (Disposing && this.Components != null)
			{
				this.Components.Dispose();
			}
			base.Dispose(Disposing);
		}

		internal void RefreshView()
		{
			// Saves the cursor only when a table was already open, so the rebuilt grid returns to
			// the same row.
			if (UDados.Units.UDados.ATabela)
			{
				UTabelaPreco.Units.UTabelaPreco.CurrRec = this.gTabela.CurrentRowIndex;
			}
			this.eCondicao.Visible = true;
			this.gTabela.Visible = false;
			// The grid stays hidden while Produtos is reopened and rebound, so the rebuild is not
			// drawn part-way.
			UDados.Units.UDados.AbreTabela("Produtos");
			ControlHelper.SuspendLayout(this.gTabela);
			this.gTabela.DataSource = UDados.Units.UDados.VTabela;
			try
			{
				// Maps the Produtos table to three columns: description, the formatted price
				// PrecoFmt and the code. If building or adding the style throws, the error is
				// swallowed and the grid is still shown.
				DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
				dataGridTableStyle.MappingName = "Produtos";
				DataGridTextBoxColumn dataGridTextBoxColumn = new DataGridTextBoxColumn();
				dataGridTextBoxColumn.HeaderText = "Descrição";
				dataGridTextBoxColumn.MappingName = "Descricao";
				dataGridTextBoxColumn.Width = 134;
				dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn);
				TObjectHelper.Free(dataGridTextBoxColumn);
				dataGridTextBoxColumn = new DataGridTextBoxColumn();
				dataGridTextBoxColumn.HeaderText = "Preço";
				dataGridTextBoxColumn.MappingName = "PrecoFmt";
				dataGridTextBoxColumn.Width = 60;
				dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn);
				TObjectHelper.Free(dataGridTextBoxColumn);
				dataGridTextBoxColumn = new DataGridTextBoxColumn();
				dataGridTextBoxColumn.HeaderText = "Código";
				dataGridTextBoxColumn.MappingName = "Codigo";
				dataGridTextBoxColumn.Width = 124;
				dataGridTableStyle.GridColumnStyles.Add(dataGridTextBoxColumn);
				TObjectHelper.Free(dataGridTextBoxColumn);
				this.gTabela.TableStyles.Add(dataGridTableStyle);
				this.gTabela.Refresh();
			}
			catch (Exception)
			{
			}
			ControlHelper.ResumeLayout(this.gTabela, false);
			this.gTabela.Visible = true;
			// Restores the row saved above, or whatever CurrRec already held.
			this.gTabela.CurrentRowIndex = UTabelaPreco.Units.UTabelaPreco.CurrRec;
		}

		public TabelaPreco()
		{
			this.InitializeComponent();
		}

		static TabelaPreco()
		{
			// Runs the UTabelaPreco unit's class constructor first, so its shared isLoaded and
			// CurrRec fields are initialized before any form uses them.
			TRuntimeHelpersHelper.RunClassConstructor(typeof(UTabelaPreco.Units.UTabelaPreco).TypeHandle);
		}
	}
}
