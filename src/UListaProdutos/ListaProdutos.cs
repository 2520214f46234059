/*
 * Shows the product list, opening parameter and product data through the shared UDados state and
 * binding the grid to the VProdutos view with fixed column styles. The stock column appears only
 * when ControlaEstoque is true. The search box and button appear only when the view holds more
 * rows than MaxGridViewItemsPerPage. A row click puts the row's code in ProdutoEU and, if
 * ProcuraProduto succeeds, either closes the form while isOrdering is set or opens the product
 * editor. The new button fills NewId before opening the same editor, and every editor dialog is
 * followed by rebinding the grid to VProdutos.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.ComponentModel;

namespace UListaProdutos
{
	[Borland.Delphi.TUnitName("UListaProdutos")]
	public class ListaProdutos : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container Components;
		private System.Windows.Forms.DataGrid DataGrid1;
		private System.Windows.Forms.Button bNOVO;
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.TextBox eChave;
		private System.Windows.Forms.Button bProcurar;

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class MetaListaProdutos : Borland.Delphi.MetaClass 
		{
			public static ListaProdutos.MetaListaProdutos Instance;

			public MetaListaProdutos
			()
			{
				FInstanceTypeHandle = typeof(ListaProdutos).TypeHandle;
			}
			static MetaListaProdutos
			()
			{
				Instance = new ListaProdutos.MetaListaProdutos();
				Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(ListaProdutos).TypeHandle);
			}
			public virtual object Create()
			{
				return new ListaProdutos();
			}
		}

		public ListaProdutos()
		{
			//
			// Required for WinForms Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Both accessors delegate to the form helper; InitializeComponent sets this to 5x13 before
		/// sizing the client area.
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

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool Disposing )
		{
			if ( Disposing )
			{
				if (Components != null) 
				{
					Components.Dispose();
				}
			}
			base.Dispose( Disposing );
		}

		private void InitializeComponent()
		{
			this.DataGrid1 = new System.Windows.Forms.DataGrid();
			this.bNOVO = new System.Windows.Forms.Button();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.eChave = new System.Windows.Forms.TextBox();
			this.bProcurar = new System.Windows.Forms.Button();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			// 
			// DataGrid1
			// 
			this.DataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGrid1.Location = new System.Drawing.Point(5, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.DataGrid1, "DataGrid1");
			this.DataGrid1.Size = new System.Drawing.Size(230, 230);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.DataGrid1, 0);
			this.DataGrid1.Click += new System.EventHandler(this.DataGrid1_Click);
			// 
			// bNOVO
			// 
			this.bNOVO.Location = new System.Drawing.Point(5, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.bNOVO, "bNOVO");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bNOVO, 1);
			this.bNOVO.Text = "NOVO";
			this.bNOVO.Click += new System.EventHandler(this.bNOVO_Click);
			// 
			// eChave
			// 
			this.eChave.Location = new System.Drawing.Point(85, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.eChave, "eChave");
			this.eChave.Size = new System.Drawing.Size(70, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eChave, 5);
			this.eChave.Text = "";
			this.eChave.Visible = false;
			// 
			// bProcurar
			// 
			this.bProcurar.Location = new System.Drawing.Point(160, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.bProcurar, "bProcurar");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bProcurar, 4);
			this.bProcurar.Text = "Procurar";
			this.bProcurar.Visible = false;
			this.bProcurar.Click += new System.EventHandler(this.bProcurar_Click);
			// 
			// ListaProdutos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.eChave);
			this.Controls.Add(this.bProcurar);
			this.Controls.Add(this.bNOVO);
			this.Controls.Add(this.DataGrid1);
			this.Menu = this.MainMenu1;
			this.MinimizeBox = false;
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "ListaProdutos");
			this.Text = "Produtos";
			this.Load += new System.EventHandler(this.ListaProdutos_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}

		private void ListaProdutos_Load(object sender, System.EventArgs e)
		{
			// Parameters are opened first because RParametros is read further down when deciding
			// on the stock column.
			UDados.Units.UDados.AbreParametros();
			UDados.Units.UDados.AbreProdutos();

			Garvezo.WindowsCE.ControlHelper.SuspendLayout(DataGrid1);

			this.DataGrid1.DataSource = UDados.Units.UDados.VProdutos;

			try
			{
				System.Windows.Forms.DataGridTableStyle tstyle = new System.Windows.Forms.DataGridTableStyle();
				// The style only takes effect when this name matches the list name of the bound
				// data; otherwise the grid keeps its default columns.
				tstyle.MappingName = "Produtos";
	      		
				System.Windows.Forms.DataGridTextBoxColumn cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
				cstyle.HeaderText = "Descrição";
				cstyle.MappingName = "Descricao";
				cstyle.Width = 195;
				tstyle.GridColumnStyles.Add(cstyle);
				Borland.Delphi.TObjectHelper.Free(cstyle);

				cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
				cstyle.HeaderText = "Código";
				cstyle.MappingName = "Codigo";
				cstyle.Width = 124;
				tstyle.GridColumnStyles.Add(cstyle);
				Borland.Delphi.TObjectHelper.Free(cstyle);

				cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
				cstyle.HeaderText = "Embalagem";
				cstyle.MappingName = "Embalagem";
				cstyle.Width = 70;
				tstyle.GridColumnStyles.Add(cstyle);
				Borland.Delphi.TObjectHelper.Free(cstyle);

				cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
				cstyle.HeaderText = "Qtd/Cx";
				cstyle.MappingName = "QuantidadeCaixa";
				cstyle.Width = 50;
				tstyle.GridColumnStyles.Add(cstyle);
				Borland.Delphi.TObjectHelper.Free(cstyle);

				cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
				cstyle.HeaderText = "Situação";
				cstyle.MappingName = "Situacao";
				cstyle.Width = 60;
				tstyle.GridColumnStyles.Add(cstyle);
				Borland.Delphi.TObjectHelper.Free(cstyle);
      	
				// If this cast throws, for example on a null parameter value, control jumps to the
				// catch and tstyle is never added, so the grid shows default columns instead. The
				// stock column gets no width, so it uses the default.
				if ((bool)UDados.Units.UDados.RParametros["ControlaEstoque"])
				{
					cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
					cstyle.HeaderText = "Caixas";
					cstyle.MappingName = "EstoqueCaixas";
					tstyle.GridColumnStyles.Add(cstyle);
					Borland.Delphi.TObjectHelper.Free(cstyle);
				}
      	
				this.DataGrid1.TableStyles.Add(tstyle);
				this.DataGrid1.Refresh();
			}
			catch (System.Exception err)
			{
				// The exception is unwrapped and not rethrown, so loading carries on to resume
				// layout and set search visibility.
				object E = (err is System.Runtime.CompilerServices.RuntimeWrappedException) ? 
  					((System.Runtime.CompilerServices.RuntimeWrappedException)err).WrappedException : err;
  				Borland.Delphi.Units.System.ev = E;
  
				Borland.Delphi.Units.System.ev = null;
			}

			Garvezo.WindowsCE.ControlHelper.ResumeLayout(DataGrid1, false);

			// With a limit of 20, a view of 25 products shows the search controls, while exactly
			// 20 keeps them hidden.
			this.eChave.Visible = UDados.Units.UDados.VProdutos.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
			this.bProcurar.Visible = UDados.Units.UDados.VProdutos.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
		}

		private void bNOVO_Click(object sender, System.EventArgs e)
		{
			UDados.Units.UDados.AbreParametros();

			// With automatic codes on, the last row of TProdutos in table order is taken as the
			// latest code, and the next one is that value plus one.
			if ((bool)UDados.Units.UDados.RParametros["AutoCodProduto"])
			{
				if (UDados.Units.UDados.TProdutos.Rows.Count>0)
				{
					UDados.Units.UDados.RProdutos=UDados.Units.UDados.TProdutos.Rows[UDados.Units.UDados.TProdutos.Rows.Count-1];
					if (UDados.Units.UDados.RProdutos!=null)
					{
						UDados.Units.UDados.NewId=UDados.Units.UDados.RProdutos["Codigo"].ToString();
					}
				}
				else
				{
					UDados.Units.UDados.NewId="0";
				}
      			
				// Example: last code "0041" and LargCodProduto 4 give format "%.4d" and NewId
				// "0042"; with width 0 the result is "42". An empty table starts from "0", giving
				// "0001" or "1".
				UDados.Units.UDados.MaxLen=(int)UDados.Units.UDados.RParametros["LargCodProduto"];
				if (UDados.Units.UDados.MaxLen>0)
				{
					string formato = "%." + System.Convert.ToString(UDados.Units.UDados.MaxLen) + "d";
					UDados.Units.UDados.NewId=Borland.Vcl.Units.SysUtils.Format(formato, new System.Object[] {Borland.Vcl.Units.SysUtils.StrToInt(UDados.Units.UDados.NewId) + 1});
				}
				else
				{
					UDados.Units.UDados.NewId=System.Convert.ToString(Borland.Vcl.Units.SysUtils.StrToInt(UDados.Units.UDados.NewId) + 1);
				}
			}
			else
			{
				// Without automatic codes NewId is left empty.
				UDados.Units.UDados.NewId="";
			}
			// Cleared here, whereas the row click fills it with the selected product's code before
			// opening the same editor.
			UDados.Units.UDados.ProdutoEU="";
      
			UEditaProduto.EditaProduto fProduto = new UEditaProduto.EditaProduto();
			fProduto.ShowDialog();
			fProduto.Dispose();

			// Rebinding after the dialog makes the grid show changes the editor made to the
			// product data.
			this.DataGrid1.DataSource = UDados.Units.UDados.VProdutos;
			this.DataGrid1.Refresh();
		}

		private void DataGrid1_Click(object sender, System.EventArgs e)
		{
			// An empty table makes the click do nothing, so CurrentRowIndex is never read on an
			// empty grid.
			if (UDados.Units.UDados.TProdutos.Rows.Count!=0)
			{
				this.DataGrid1.Select(this.DataGrid1.CurrentRowIndex);
				// Column 1 is Codigo under the style built at load.
				UDados.Units.UDados.ProdutoEU = this.DataGrid1[this.DataGrid1.CurrentRowIndex,1].ToString();
				if (UDados.Units.UDados.ProcuraProduto(UDados.Units.UDados.ProdutoEU))
				{
					// When isOrdering is set the form just closes, leaving ProdutoEU and the found
					// product in the shared state for the caller.
					if (UDados.Units.UDados.isOrdering)
					{
						Close();
					}
					else
					{
						UEditaProduto.EditaProduto fProduto = new UEditaProduto.EditaProduto();
						fProduto.ShowDialog();
						fProduto.Dispose();

						this.DataGrid1.DataSource = UDados.Units.UDados.VProdutos;
						this.DataGrid1.Refresh();
					}
				}
			}
		}

		private void bProcurar_Click(object sender, System.EventArgs e)
		{
			// Reset so a failed search never leaves an earlier success in fFound.
			UDados.Units.UDados.fFound=false;

			// Stays true only for an exact key match; a description match selects the row without
			// opening the editor.
			bool editar = true;
			// All of the search runs inside this test on the trimmed eChave text.
			if (Borland.Delphi.Units.System.ff(Borland.Vcl.Units.SysUtils.Trim(this.eChave.Text),"") != 0)
			{
				// The lookup uses the primary key of TProdutos with the untrimmed text.
				UDados.Units.UDados.RProdutos = UDados.Units.UDados.TProdutos.Rows.Find(this.eChave.Text);

				if (UDados.Units.UDados.RProdutos == null)
				{
					try
					{
						// Example: "cafe" becomes '%cafe%', matching the text anywhere in
						// Descricao; only the first match is used.
						string filtro = Borland.Vcl.Units.SysUtils.QuotedStr("%"+ this.eChave.Text + "%", '\'');
						System.Data.DataRow[] linhas = UDados.Units.UDados.TProdutos.Select("Descricao LIKE "+filtro+"");
						// When no description matches, linhas is empty and indexing it throws. The
						// catch below leaves RProdutos null, which reports "not found".
						UDados.Units.UDados.RProdutos = linhas[0];
						editar = false;
					}
					catch (System.Exception err)
					{
						object E = (err is System.Runtime.CompilerServices.RuntimeWrappedException) ? 
  													((System.Runtime.CompilerServices.RuntimeWrappedException)err).WrappedException : err;
  										  					Borland.Delphi.Units.System.ev = E;
  															Borland.Delphi.Units.System.ev = null;
					}
				}

				if (UDados.Units.UDados.RProdutos != null)
				{
					UDados.Units.UDados.fFound = true;

					try
					{
						// Locates the row in the view by its description. A product the view hides,
						// which Find leaves at -1, or any failure here counts as not found.
						int row = UDados.Units.UDados.VProdutos.Find(UDados.Units.UDados.RProdutos["Descricao"].ToString());
						UDados.Units.UDados.fFound = row >= 0;
						if (UDados.Units.UDados.fFound)
						{
							this.DataGrid1.CurrentRowIndex = row;
							this.DataGrid1.Select(this.DataGrid1.CurrentRowIndex);
						}
					}
					catch (System.Exception err)
					{
						object E = (err is System.Runtime.CompilerServices.RuntimeWrappedException) ? 
  													((System.Runtime.CompilerServices.RuntimeWrappedException)err).WrappedException : err;
  										  					Borland.Delphi.Units.System.ev = E;
						UDados.Units.UDados.fFound = false;
  										  					Borland.Delphi.Units.System.ev = null;
					}
				}

				// A key match goes through the row click handler, which reads the newly selected
				// row and may open the editor or close the form.
				if (UDados.Units.UDados.fFound && editar)
				{
					DataGrid1_Click(sender, e);
				}
				else
				{
					if (!UDados.Units.UDados.fFound)
					{
						// The message repeats the untrimmed text as typed.
						System.Windows.Forms.MessageBox.Show(Borland.Vcl.Units.SysUtils.Format("Registro [%s] não encontrado!", new System.Object[] {this.eChave.Text}), "Procura");
					}
				}
			}
		}

		static ListaProdutos()
		{
			// Runs the unit's class constructor so its static setup is done before the form is
			// used.
			Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(UListaProdutos.Units.UListaProdutos).TypeHandle);
		}
	}
}
