/*
 * Shows the orders from the shared UDados data in a grid and opens the EditaPedido dialog to edit
 * a tapped order or to create a new one. The form keeps no order state of its own: it sets static
 * UDados members such as RPedidos, PedidoEU and fFound before the editor is shown. Loading opens
 * the orders and calls RefreshView. Every path that closes the editor calls RefreshView again, so
 * the grid, the NOVO button and the search controls match the current rows. Search finds an order
 * by key or by customer name, then either opens it or only moves the grid to it.
 */
using System.Resources;
using System.Security;
using Garvezo.WindowsCE;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using UDados.Units;
using UEditaPedido;
using UListaPedidos.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UListaPedidos
{
	/// <summary>
	/// List of orders.
	/// </summary>
	[TUnitName("UListaPedidos")]
	public class ListaPedidos : System.Windows.Forms.Form
	{
		#region Fields
		private System.ComponentModel.Container Components;
		private System.Windows.Forms.DataGrid gTabela;
		private System.Windows.Forms.Button bNOVO;
		private System.Windows.Forms.TextBox eChave;
		private System.Windows.Forms.Button bProcurar;
		private System.Windows.Forms.MainMenu MainMenu1;
	
		#region static stuff
		#region Nested Type: MetaListaPedidos
		/// <summary>
		/// Metaclass for the form: Create builds a new ListaPedidos, and the single Instance is
		/// made in the static constructor.
		/// </summary>
		[CLSCompliant(false)][ComVisible(false)]public class MetaListaPedidos : Borland.Delphi.MetaClass
		{
			public MetaListaPedidos()
			{
				FInstanceTypeHandle = typeof(ListaPedidos).TypeHandle;
			}
			static MetaListaPedidos()
			{
				Instance = new MetaListaPedidos();
				// Makes sure the form's static constructor, which in turn initializes the
				// UListaPedidos unit class, has run once the metaclass is in use.
				TRuntimeHelpersHelper.RunClassConstructor(typeof(ListaPedidos).TypeHandle);
			}
			public virtual object Create()
			{
				return new ListaPedidos();
			}
			public static MetaListaPedidos Instance;
		}
		#endregion
		
		static ListaPedidos()
		{
			TRuntimeHelpersHelper.RunClassConstructor(typeof(UListaPedidos.Units.UListaPedidos).TypeHandle);
		}
		#endregion
		
		#endregion
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gTabela = new System.Windows.Forms.DataGrid();
			this.bNOVO = new System.Windows.Forms.Button();
			this.eChave = new System.Windows.Forms.TextBox();
			this.bProcurar = new System.Windows.Forms.Button();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			ControlHelper.SuspendLayout(this);
			// 
			// gTabela
			// 
			this.gTabela.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gTabela.Location = new System.Drawing.Point(5, 5);
			ControlHelper.set_Name(this.gTabela,"gTabela");
			this.gTabela.Size = new System.Drawing.Size(230, 230);
			ControlHelper.set_TabIndex(this.gTabela,0);
			this.gTabela.Click += new System.EventHandler(this.gTabela_Click);
			// 
			// bNOVO
			// 
			this.bNOVO.Location = new System.Drawing.Point(5, 240);
			ControlHelper.set_Name(this.bNOVO,"bNOVO");
			ControlHelper.set_TabIndex(this.bNOVO,1);
			this.bNOVO.Text = "NOVO";
			this.bNOVO.Click += new System.EventHandler(this.bNOVO_Click);
			// 
			// eChave
			// 
			this.eChave.Location = new System.Drawing.Point(85, 240);
			ControlHelper.set_Name(this.eChave,"eChave");
			this.eChave.Size = new System.Drawing.Size(70, 20);
			ControlHelper.set_TabIndex(this.eChave,5);
			this.eChave.Text = "";
			this.eChave.Visible = false;
			// 
			// bProcurar
			// 
			this.bProcurar.Location = new System.Drawing.Point(160, 240);
			ControlHelper.set_Name(this.bProcurar,"bProcurar");
			ControlHelper.set_TabIndex(this.bProcurar,4);
			this.bProcurar.Text = "Procurar";
			this.bProcurar.Visible = false;
			this.bProcurar.Click += new System.EventHandler(this.bProcurar_Click);
			// 
			// ListaPedidos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.eChave);
			this.Controls.Add(this.bProcurar);
			this.Controls.Add(this.bNOVO);
			this.Controls.Add(this.gTabela);
			this.Menu = this.MainMenu1;
			this.MinimizeBox = false;
			ControlHelper.set_Name(this,"ListaPedidos");
			this.Text = "Pedidos";
			this.Load += new System.EventHandler(this.ListaPedidos_Load);
			ControlHelper.ResumeLayout(this, false);
		
		}
			
		/// <summary>
		/// Orders are opened before RefreshView, which reads TPedidos and reopens the Pedidos view.
		/// </summary>
		private void ListaPedidos_Load(object sender, System.EventArgs e)
		{
			UDados.Units.UDados.AbrePedidos();
			this.RefreshView();
		}
		
		/// <summary>
		/// Acts only when the bound view has rows. CurrentRowIndex then indexes VPedidos, so the
		/// editor gets the order row under the grid cursor.
		/// </summary>
		private void gTabela_Click(object sender, System.EventArgs e)
		{
			if (UDados.Units.UDados.VTabela.Count != 0)
			{
				this.gTabela.Select(this.gTabela.CurrentRowIndex);
				UDados.Units.UDados.RPedidos = UDados.Units.UDados.VPedidos[this.gTabela.CurrentRowIndex].Row;
				if (UDados.Units.UDados.RPedidos != null)
				{
					// PedidoEU gets the order number, for example "12"; the NOVO button sets it to
					// an empty string instead.
					UDados.Units.UDados.PedidoEU = UDados.Units.UDados.RPedidos["Numero"].ToString();
				}
				UEditaPedido.EditaPedido fPedido = new UEditaPedido.EditaPedido();
				// ShowDialog blocks until the editor closes, so the refresh below sees the edited
				// data.
				fPedido.ShowDialog();
				fPedido.Dispose();
				this.RefreshView();
			}
		}
		
		/// <summary>
		/// Calls ProximoPedido and clears PedidoEU, so unlike a grid tap no existing number is
		/// passed to the editor.
		/// </summary>
		private void bNOVO_Click(object sender, System.EventArgs e)
		{
			UDados.Units.UDados.ProximoPedido();
			UDados.Units.UDados.PedidoEU = "";
			UEditaPedido.EditaPedido fPedido = new UEditaPedido.EditaPedido();
			fPedido.ShowDialog();
			fPedido.Dispose();
			this.RefreshView();
		}
		
		private void bProcurar_Click(object sender, System.EventArgs e)
		{
			// editar stays true only for a match by key, which opens the editor; a match by name
			// only moves the grid to the order.
			bool editar = true;
			
			// Reset first so that a previous search cannot count as a hit.
			UDados.Units.UDados.fFound = false;
			// Whitespace-only input does nothing, but the lookups below use the untrimmed text.
			if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(this.eChave.Text)))
			{
				UDados.Units.UDados.RPedidos = UDados.Units.UDados.TPedidos.Rows.Find(this.eChave.Text);
				if (UDados.Units.UDados.RPedidos == null)
				{
					try {
						// QuotedStr wraps the pattern in single quotes and doubles any quote
						// inside it, so input ab becomes '%ab%' and matches names containing ab
						// anywhere.
						string filtro = Borland.Vcl.Units.SysUtils.QuotedStr("%"+this.eChave.Text+"%", '\'');
						DataRow[] linhas = UDados.Units.UDados.TPedidos.Select("Nome LIKE "+filtro+"");
						// If several names match, the first returned row is taken. With no match
						// the array is empty and indexing throws; the catch swallows that,
						// RPedidos stays null from the key lookup and editar stays true.
						UDados.Units.UDados.RPedidos = linhas[0];
						editar = false;
					} catch (Exception ex) {
						// The exception is unwrapped if the thrown object was not an Exception,
						// then stored in ev and cleared at once, so it is discarded and execution
						// continues.
						object ObjectException;
						if (ex is RuntimeWrappedException)
						{
							ObjectException = ((RuntimeWrappedException)ex).WrappedException;
						} else {
							ObjectException = ex;
						}
						Borland.Delphi.Units.System.ev=ObjectException;
						Borland.Delphi.Units.System.ev=null;
					}
				}
				if (UDados.Units.UDados.RPedidos != null)
				{
					UDados.Units.UDados.fFound = true;
					try {
						// Positions the grid by number in the view, which is sorted by number; if
						// that lookup fails the record counts as not found.
						this.gTabela.CurrentRowIndex = UDados.Units.UDados.VPedidos.Find(UDados.Units.UDados.RPedidos["Numero"].ToString());
						this.gTabela.Select(this.gTabela.CurrentRowIndex);
					} catch (Exception ex) {
						object ObjectException;
						if (ex is RuntimeWrappedException)
						{
							ObjectException = ((RuntimeWrappedException)ex).WrappedException;
						} else {
							ObjectException = ex;
						}
						// A failed positioning resets fFound, so the not-found message below is
						// shown even though a row was matched.
						Borland.Delphi.Units.System.ev=ObjectException;UDados.Units.UDados.fFound = false;
						Borland.Delphi.Units.System.ev=null;
					}
				}
				// Key match gives fFound and editar both true, so the grid click handler opens the
				// editor on the positioned row. A name match only moves the grid, and no match
				// shows the message.
				if (UDados.Units.UDados.fFound & editar)
				{
					this.gTabela_Click(sender,e);
				} else if (!UDados.Units.UDados.fFound)
				{
					MessageBox.Show(Borland.Vcl.Units.SysUtils.Format("Registro [%s] não encontrado!",new object[]{this.eChave.Text}),"Procura");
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

		internal void RefreshView()
		{
			// When not registered, new orders are allowed only while TPedidos has fewer rows than
			// MaxDemoRecs. The count is taken before AbreTabela reopens the view.
			this.bNOVO.Enabled = UDados.Units.UDados.RegistroOk || (UDados.Units.UDados.TPedidos.Rows.Count<UDados.Units.UDados.MaxDemoRecs);
			// The grid stays hidden with its layout suspended while it is rebound and restyled,
			// and is shown again after the try block whatever happened in it.
			this.gTabela.Visible = false;
			UDados.Units.UDados.AbreTabela("Pedidos");
			ControlHelper.SuspendLayout(this.gTabela);
			this.gTabela.DataSource = UDados.Units.UDados.VTabela;
			try {
				DataGridTableStyle TextBoxTableStyle;
				DataGridTextBoxColumn TextBoxColumnStyle;
				
				TextBoxTableStyle = new DataGridTableStyle();
				// The style applies to a source mapped as Pedidos, and its five columns show
				// Numero, Data, Nome, Descricao and TotalFmt in that order.
				TextBoxTableStyle.MappingName = "Pedidos";
				TextBoxColumnStyle = new DataGridTextBoxColumn();
				TextBoxColumnStyle.HeaderText = "Número";
				TextBoxColumnStyle.MappingName = "Numero";
				TextBoxTableStyle.GridColumnStyles.Add(TextBoxColumnStyle);
				TObjectHelper.Free(TextBoxColumnStyle);
				TextBoxColumnStyle = new DataGridTextBoxColumn();
				TextBoxColumnStyle.HeaderText = "Data";
				TextBoxColumnStyle.MappingName = "Data";
				TextBoxColumnStyle.Width = 65;
				TextBoxTableStyle.GridColumnStyles.Add(TextBoxColumnStyle);
				TObjectHelper.Free(TextBoxColumnStyle);
				TextBoxColumnStyle = new DataGridTextBoxColumn();
				TextBoxColumnStyle.HeaderText = "Cliente";
				TextBoxColumnStyle.MappingName = "Nome";
				TextBoxColumnStyle.Width = 150;
				TextBoxTableStyle.GridColumnStyles.Add(TextBoxColumnStyle);
				TObjectHelper.Free(TextBoxColumnStyle);
				TextBoxColumnStyle = new DataGridTextBoxColumn();
				TextBoxColumnStyle.HeaderText = "Condição";
				TextBoxColumnStyle.MappingName = "Descricao";
				TextBoxColumnStyle.Width = 100;
				TextBoxTableStyle.GridColumnStyles.Add(TextBoxColumnStyle);
				TObjectHelper.Free(TextBoxColumnStyle);
				TextBoxColumnStyle = new DataGridTextBoxColumn();
				TextBoxColumnStyle.HeaderText = "Total";
				TextBoxColumnStyle.MappingName = "TotalFmt";
				TextBoxColumnStyle.Width = 70;
				TextBoxTableStyle.GridColumnStyles.Add(TextBoxColumnStyle);
				TObjectHelper.Free(TextBoxColumnStyle);
				this.gTabela.TableStyles.Add(TextBoxTableStyle);
				this.gTabela.Refresh();
			} catch (Exception ex) {
				object ObjectException;
				if (ex is RuntimeWrappedException)
				{
					ObjectException = ((RuntimeWrappedException)ex).WrappedException;
				} else {
					ObjectException = ex;
				}
				Borland.Delphi.Units.System.ev=ObjectException;
				Borland.Delphi.Units.System.ev=null;
			}
			ControlHelper.ResumeLayout(this.gTabela, false);
			this.gTabela.Visible = true;
			// The search box and button appear only when the view holds more rows than
			// MaxGridViewItemsPerPage and isClient is false.
			this.eChave.Visible = !(UDados.Units.UDados.VTabela.Count<=UDados.Units.UDados.MaxGridViewItemsPerPage || UDados.Units.UDados.isClient);
			this.bProcurar.Visible = !(UDados.Units.UDados.VTabela.Count<=UDados.Units.UDados.MaxGridViewItemsPerPage || UDados.Units.UDados.isClient);
		}
	

		#region borland types
	
		#region dotNET class fields

		#endregion

		#region dotNET class properties
		
		/// <summary>
		/// InitializeComponent's AutoScaleBaseSize assignment goes through this property, which
		/// forwards reads and writes to FormHelper.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize
		{
			get
			{
				return FormHelper.get_AutoScaleBaseSize(this);
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				FormHelper.set_AutoScaleBaseSize(this, value);
			}
		}		
		
		#endregion

		#region dotNET class events

		#endregion
		#endregion

	
		#region constructors and destructors
		public ListaPedidos()
			//
			// Required for Windows Form Designer support
			//
		{
			this.InitializeComponent();
		}

		#endregion
	}
}
