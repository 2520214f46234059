/*
 * Shows the client list on a grid in a dialog-style form and lets the user add a client, open one
 * for editing, or search for one. The list, the rules and the selected record all live in shared
 * static state on UDados: Load opens the clients and binds the grid to VClientes. The handlers
 * then exchange the chosen client through ClienteEU, RClientes and NewId before opening the
 * EditaCliente dialog. When UDados.isOrdering is set, clicking a client closes the list instead of
 * editing it, so the selection is left in UDados.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace UListaClientes
{
	[Borland.Delphi.TUnitName("UListaClientes")]
	public class ListaClientes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Places the grid at the top, 230 by 230, with one row beneath it at y 240: NOVO at x 5,
		/// the search box at 85 and Procurar at 160. Both search controls start hidden and Load
		/// decides whether to show them.
		/// </summary>
		private void InitializeComponent()
		{
			this.DataGrid1 = new System.Windows.Forms.DataGrid();
			this.bNOVO = new System.Windows.Forms.Button();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.bProcurar = new System.Windows.Forms.Button();
			this.eChave = new System.Windows.Forms.TextBox();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			// DataGrid1
			DataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			DataGrid1.Location = new System.Drawing.Point(5, 5);
			Garvezo.WindowsCE.ControlHelper.set_Name(DataGrid1, "DataGrid1");
			DataGrid1.Size = new System.Drawing.Size(230, 230);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(DataGrid1, 0);
			DataGrid1.Click += new System.EventHandler(this.DataGrid1_Click);
			// bNOVO
			this.bNOVO.Location = new System.Drawing.Point(5, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.bNOVO, "bNOVO");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bNOVO, 1);
			this.bNOVO.Text = "NOVO";
			this.bNOVO.Click += new System.EventHandler(this.bNOVO_Click);
			// bProcurar
			this.bProcurar.Location = new System.Drawing.Point(160, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.bProcurar, "bProcurar");
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bProcurar, 2);
			this.bProcurar.Text = "Procurar";
			this.bProcurar.Visible = false;
			this.bProcurar.Click += new System.EventHandler(this.bProcurar_Click);
			// eChave
			this.eChave.Location = new System.Drawing.Point(85, 240);
			Garvezo.WindowsCE.ControlHelper.set_Name(this.eChave, "eChave");
			this.eChave.Size = new System.Drawing.Size(70, 20);
			Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eChave, 3);
			this.eChave.Text = "";
			this.eChave.Visible = false;
			// ListaClientes
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.eChave);
			this.Controls.Add(this.bProcurar);
			this.Controls.Add(this.bNOVO);
			this.Controls.Add(DataGrid1);
			this.Menu = MainMenu1;
			this.MinimizeBox = false;
			Garvezo.WindowsCE.ControlHelper.set_Name(this, "ListaClientes");
			this.Text = "Clientes";
			this.Load += new System.EventHandler(this.ListaClientes_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}

		private System.ComponentModel.Container Components;
		private System.Windows.Forms.DataGrid DataGrid1;
		private System.Windows.Forms.Button bNOVO;
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.Button bProcurar;
		private System.Windows.Forms.TextBox eChave;

		#region Métodos de evento

		private void ListaClientes_Load(object sender, System.EventArgs e)
		{
			UDados.Units.UDados.AbreClientes();
			// NOVO is disabled only when the program is unregistered and the table already holds
			// MaxDemoRecs or more rows; with a limit of 10 and 10 rows, an unregistered copy
			// cannot add another.
			bNOVO.Enabled = !(!UDados.Units.UDados.RegistroOk && Convert.ToInt32(UDados.Units.UDados.TClientes.Rows.Count) >= UDados.Units.UDados.MaxDemoRecs);
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(DataGrid1);
			DataGrid1.DataSource = UDados.Units.UDados.VClientes;
			try
			{
				{
					// The style maps to a table named "Clientes", so these column widths and
					// headers appear only if the bound view's table has that name. The column
					// order makes grid column 1 hold Codigo, which DataGrid1_Click relies on.
					System.Windows.Forms.DataGridTableStyle tstyle = new System.Windows.Forms.DataGridTableStyle();
					tstyle.MappingName = "Clientes";
					{
						System.Windows.Forms.DataGridTextBoxColumn cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
						cstyle.HeaderText = "Nome";
						cstyle.MappingName = "Nome";
						cstyle.Width = 195;
						tstyle.GridColumnStyles.Add(cstyle);
						Borland.Delphi.TObjectHelper.Free(cstyle);
						cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
						cstyle.HeaderText = "Código";
						cstyle.MappingName = "Codigo";
						cstyle.Width = 134;
						tstyle.GridColumnStyles.Add(cstyle);
						Borland.Delphi.TObjectHelper.Free(cstyle);
						cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
						cstyle.HeaderText = "Situação";
						cstyle.MappingName = "Situacao";
						cstyle.Width = 60;
						tstyle.GridColumnStyles.Add(cstyle);
						Borland.Delphi.TObjectHelper.Free(cstyle);
						cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
						cstyle.HeaderText = "Fone";
						cstyle.MappingName = "Fone";
						cstyle.Width = 85;
						tstyle.GridColumnStyles.Add(cstyle);
						Borland.Delphi.TObjectHelper.Free(cstyle);
						cstyle = new System.Windows.Forms.DataGridTextBoxColumn();
						cstyle.HeaderText = "E-mail";
						cstyle.MappingName = "Email";
						cstyle.Width = 180;
						tstyle.GridColumnStyles.Add(cstyle);
						Borland.Delphi.TObjectHelper.Free(cstyle);
						this.DataGrid1.TableStyles.Add(tstyle);
					}
					DataGrid1.Refresh();
				}
			}
			catch (System.Exception err)
			{
				// The error is stored and then cleared, which swallows it, so a failure while
				// building styles still reaches ResumeLayout and the visibility checks below.
				object E = err is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)err).WrappedException : err;
				Borland.Delphi.Units.System.ev = E;
				Borland.Delphi.Units.System.ev = null;
			}
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(DataGrid1, false);
			// The search box and button appear only when the view holds more rows than fit on one
			// page.
			eChave.Visible = UDados.Units.UDados.VClientes.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
			bProcurar.Visible = UDados.Units.UDados.VClientes.Count > UDados.Units.UDados.MaxGridViewItemsPerPage;
		}

		private void bNOVO_Click(object sender, System.EventArgs e)
		{
			UDados.Units.UDados.AbreParametros();
			if ((bool)UDados.Units.UDados.RParametros["AutoCodCliente"])
			{
				if (UDados.Units.UDados.TClientes.Rows.Count > 0)
				{
					// Takes the last row's Codigo as the highest code so far, so the next code is
					// right only if rows are stored in ascending code order; Codigo must hold an
					// integer string for StrToInt.
					UDados.Units.UDados.RClientes = UDados.Units.UDados.TClientes.Rows[UDados.Units.UDados.TClientes.Rows.Count - 1];
					if (UDados.Units.UDados.RClientes != null)
					{
						UDados.Units.UDados.NewId = UDados.Units.UDados.RClientes["Codigo"].ToString();
					}
				}
				else
				{
					UDados.Units.UDados.NewId = "0";
				}
				UDados.Units.UDados.MaxLen = (int)UDados.Units.UDados.RParametros["LargCodCliente"];
				if (UDados.Units.UDados.MaxLen > 0)
				{
					// Builds a zero-padded format, so with LargCodCliente 5 and a last code of
					// "41" NewId becomes "00042", and an empty table gives "00001".
					string formato = "%." + System.Convert.ToString(UDados.Units.UDados.MaxLen) + "d";
					UDados.Units.UDados.NewId = Borland.Vcl.Units.SysUtils.Format(formato, new object[] {Borland.Vcl.Units.SysUtils.StrToInt(UDados.Units.UDados.NewId) + 1});
				}
				else
				{
					UDados.Units.UDados.NewId = System.Convert.ToString(Borland.Vcl.Units.SysUtils.StrToInt(UDados.Units.UDados.NewId) + 1);
				}
			}
			else
			{
				UDados.Units.UDados.NewId = "";
			}
			// Cleared here, whereas DataGrid1_Click sets ClienteEU to the clicked row's code
			// before opening the same editor.
			UDados.Units.UDados.ClienteEU = "";
			UEditaCliente.EditaCliente fCliente = new UEditaCliente.EditaCliente();
			fCliente.ShowDialog();
			fCliente.Dispose();
			// Rebinding and refreshing makes the grid show whatever the editor added or changed.
			DataGrid1.DataSource = UDados.Units.UDados.VClientes;
			DataGrid1.Refresh();
		}

		private void DataGrid1_Click(object sender, System.EventArgs e)
		{
			if (UDados.Units.UDados.TClientes.Rows.Count != 0)
			{
				DataGrid1.Select(DataGrid1.CurrentRowIndex);
				// Column 1 is Codigo under the table style set in Load; the code is then looked up
				// through ProcuraCliente before anything is opened.
				UDados.Units.UDados.ClienteEU = DataGrid1[DataGrid1.CurrentRowIndex, 1].ToString();
				if (UDados.Units.UDados.ProcuraCliente(UDados.Units.UDados.ClienteEU))
				{
					if (UDados.Units.UDados.isOrdering)
					{
						this.Close();
					}
					else
					{
						UEditaCliente.EditaCliente fCliente = new UEditaCliente.EditaCliente();
						fCliente.ShowDialog();
						fCliente.Dispose();
						DataGrid1.DataSource = UDados.Units.UDados.VClientes;
						DataGrid1.Refresh();
					}
				}
			}
		}

		private void bProcurar_Click(object sender, System.EventArgs e)
		{
			UDados.Units.UDados.fFound = false;
			bool editar = true;
			// Runs only when the trimmed text is not empty; the untrimmed text is what is
			// searched.
			if (Borland.Delphi.Units.System.ff(Borland.Vcl.Units.SysUtils.Trim(eChave.Text), "") != 0)
			{
				// First tries an exact match on the table's primary key.
				UDados.Units.UDados.RClientes = UDados.Units.UDados.TClientes.Rows.Find(eChave.Text);
				if (UDados.Units.UDados.RClientes == null)
				{
					try
					{
						// Falls back to a substring match on Nome and takes the first hit. With no
						// hit, linhas[0] throws, the handler swallows it and RClientes stays null,
						// which leads to the not-found message. A name match sets editar false, so
						// it only selects the row.
						string filtro = Borland.Vcl.Units.SysUtils.QuotedStr("%" + eChave.Text + "%", '\'');
						System.Data.DataRow[] linhas = UDados.Units.UDados.TClientes.Select("Nome LIKE " + filtro + "");
						UDados.Units.UDados.RClientes = linhas[0];
						editar = false;
					}
					catch (System.Exception err)
					{
						object E = err is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)err).WrappedException : err;
						Borland.Delphi.Units.System.ev = E;
						Borland.Delphi.Units.System.ev = null;
					}
				}
				if (UDados.Units.UDados.RClientes != null)
				{
					UDados.Units.UDados.fFound = true;
					try
					{
						// The grid row is located by searching the view for the name, so the view
						// must be sorted by Nome for Find to work. A client the view hides, which
						// Find leaves at -1, is reported as not found.
						int row = UDados.Units.UDados.VClientes.Find(UDados.Units.UDados.RClientes["Nome"].ToString());
						UDados.Units.UDados.fFound = row >= 0;
						if (UDados.Units.UDados.fFound)
						{
							DataGrid1.CurrentRowIndex = row;
							DataGrid1.Select(DataGrid1.CurrentRowIndex);
						}
					}
					catch (System.Exception err)
					{
						object E = err is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)err).WrappedException : err;
						Borland.Delphi.Units.System.ev = E;
						Borland.Delphi.Units.System.ev = null;
						UDados.Units.UDados.fFound = false;
					}
				}
				// An exact key match opens the editor through DataGrid1_Click, which reads the
				// code from the row just made current.
				if (UDados.Units.UDados.fFound && editar)
				{
					this.DataGrid1_Click(sender, e);
				}
				else if (!UDados.Units.UDados.fFound)
				{
					System.Windows.Forms.MessageBox.Show(Borland.Vcl.Units.SysUtils.Format("Registro [%s] não encontrado!", new object[]{eChave.Text}), "Procura");
				}
			}
		}

		#endregion

		/// <summary>
		/// Disposes the component container only on an explicit dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool Disposing)
		{
			if (Disposing && this.Components != null)
			{
				Components.Dispose();
			}
			base.Dispose(Disposing);
		}

/// <summary>
/// Class-reference object that lets Delphi-style code create this form without naming the type. The
/// single Instance is built in the static constructor, FInstanceTypeHandle records ListaClientes,
/// and Create returns a new form.
/// </summary>
[System.CLSCompliant(false)][System.Runtime.InteropServices.ComVisible(false)]
public class MetaListaClientes : Borland.Delphi.MetaClass
{
	public static readonly ListaClientes.MetaListaClientes Instance;
	public MetaListaClientes() : base()
	{
		this.FInstanceTypeHandle = typeof(ListaClientes).TypeHandle;
	}
	static MetaListaClientes()
	{
		ListaClientes.MetaListaClientes.Instance = new ListaClientes.MetaListaClientes();
		// Forces ListaClientes's own class constructor to run, so the metaclass is never used
		// before the form type is initialised.
		Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(ListaClientes).TypeHandle);
		return;
	}
	public virtual object Create()
	{
		return new ListaClientes();
	}
}
		public ListaClientes()
		{
			this.InitializeComponent();
		}

		static ListaClientes()
		{
			// Makes sure the UListaClientes unit's class constructor has run before any form of
			// this type is used.
			Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(UListaClientes.Units.UListaClientes).TypeHandle);
		}

		#region Propriedades autogeradas

		/// <summary>
		/// Forwards to FormHelper in both directions; InitializeComponent sets it through this
		/// property.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
			[param: System.Runtime.InteropServices.In] set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}

		#endregion
	}

}
