/*
 * Shows the current order from UDados.RPedidos for a final check: a header with its number and
 * date plus the PegaCliente and PegaCondicao results, the gross total, an editable discount
 * percentage, the net total and a note. Editing the discount recalculates the net total. OK
 * validates the form, writes discount, net total and note back to the row, and saves with
 * GravaPedidos. Only after that save succeeds does it call GeraXMLPedido for PedidoEU. OkFim ends
 * true only after a save that did not throw.
 */
namespace UFinalizaPedido {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl.Units;
	
	[Borland.Delphi.TUnitName("UFinalizaPedido")]
	public class FinalizaPedido : System.Windows.Forms.Form {
		private System.ComponentModel.Container Components;

		#region Declaracao dos Controles
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Label eTotalBruto;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.TextBox eDesconto;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.Label eTotalLiquido;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.TextBox eObservacao;
		private System.Windows.Forms.Label txtPedido;
		
		/// <summary>
		///		Método requerido para suporte do Designer. Não utilize o editor de código para modificar
		///		este método.
		/// </summary>
		private void InitializeComponent() {
			this.bOK = new System.Windows.Forms.Button();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.Label1 = new System.Windows.Forms.Label();
			this.eTotalBruto = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.eDesconto = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.eTotalLiquido = new System.Windows.Forms.Label();
			this.Label6 = new System.Windows.Forms.Label();
			this.eObservacao = new System.Windows.Forms.TextBox();
			this.txtPedido = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bOK
			// 
			this.bOK.Location = new System.Drawing.Point(5, 240);
			this.bOK.Name = "bOK";
			this.bOK.TabIndex = 3;
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// Label1
			// 
			this.Label1.Location = new System.Drawing.Point(5, 80);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(80, 17);
			this.Label1.TabIndex = 4;
			this.Label1.Text = "Total Bruto";
			// 
			// eTotalBruto
			// 
			this.eTotalBruto.Location = new System.Drawing.Point(85, 80);
			this.eTotalBruto.Name = "eTotalBruto";
			this.eTotalBruto.Size = new System.Drawing.Size(100, 17);
			this.eTotalBruto.TabIndex = 5;
			this.eTotalBruto.Text = "eTotalBruto";
			// 
			// Label3
			// 
			this.Label3.Location = new System.Drawing.Point(5, 105);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(80, 17);
			this.Label3.TabIndex = 6;
			this.Label3.Text = "%Desconto";
			// 
			// eDesconto
			// 
			this.eDesconto.Location = new System.Drawing.Point(85, 105);
			this.eDesconto.Name = "eDesconto";
			this.eDesconto.Size = new System.Drawing.Size(50, 20);
			this.eDesconto.TabIndex = 7;
			this.eDesconto.Text = "eDesconto";
			this.eDesconto.Validating += new System.ComponentModel.CancelEventHandler(this.eDesconto_Validating);
			// 
			// Label4
			// 
			this.Label4.Location = new System.Drawing.Point(5, 130);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(80, 17);
			this.Label4.TabIndex = 8;
			this.Label4.Text = "Total Líquido";
			// 
			// eTotalLiquido
			// 
			this.eTotalLiquido.Location = new System.Drawing.Point(85, 130);
			this.eTotalLiquido.Name = "eTotalLiquido";
			this.eTotalLiquido.Size = new System.Drawing.Size(100, 17);
			this.eTotalLiquido.TabIndex = 9;
			this.eTotalLiquido.Text = "eTotalLiquido";
			// 
			// Label6
			// 
			this.Label6.Location = new System.Drawing.Point(5, 155);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(80, 17);
			this.Label6.TabIndex = 10;
			this.Label6.Text = "Observação";
			// 
			// eObservacao
			// 
			this.eObservacao.Location = new System.Drawing.Point(5, 170);
			this.eObservacao.MaxLength = 250;
			this.eObservacao.Multiline = true;
			this.eObservacao.Name = "eObservacao";
			this.eObservacao.Size = new System.Drawing.Size(225, 55);
			this.eObservacao.TabIndex = 11;
			this.eObservacao.Text = "eObservacao";
			// 
			// txtPedido
			// 
			this.txtPedido.Location = new System.Drawing.Point(5, 5);
			this.txtPedido.Name = "txtPedido";
			this.txtPedido.Size = new System.Drawing.Size(225, 70);
			this.txtPedido.TabIndex = 12;
			this.txtPedido.Text = "txtPedido";
			// 
			// FinalizaPedido
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.txtPedido);
			this.Controls.Add(this.eObservacao);
			this.Controls.Add(this.eDesconto);
			this.Controls.Add(this.Label6);
			this.Controls.Add(this.eTotalLiquido);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.eTotalBruto);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.bOK);
			this.Menu = this.MainMenu1;
			this.MinimizeBox = false;
			this.Name = "FinalizaPedido";
			this.Text = "Finalização";
			this.Load += new System.EventHandler(this.FinalizaPedido_Load);
			this.ResumeLayout(false);
		}
		#endregion /// Fim da declaração dos controles
		
		#region Unit Events
		private void FinalizaPedido_Load(System.Object sender, System.EventArgs e) {
			// Reset first so that OkFim reads true after this form closes only when bOK_Click
			// saved the order.
			UFinalizaPedido.Units.UFinalizaPedido.OkFim = false;
			UDados.Units.UDados.AbrePedidos();
			// With no current order row the form closes at once and OkFim stays false.
			if (UDados.Units.UDados.RPedidos != null) {
				System.DateTime data = (System.DateTime)UDados.Units.UDados.RPedidos["Data"];
				// The row's DateTime goes through its OLE automation value so it can be formatted
				// with the short date format setting.
				TDateTime dataDelphi = (TDateTime)TDateTimeHelper.ToOADate(ref data);
				string dataPedido = "";
				SysUtils.DateTimeToString(ref dataPedido, SysUtils.ShortDateFormat, dataDelphi);
				// Three lines joined by carriage returns: number and date, then the PegaCliente
				// result for the Cliente code, then the PegaCondicao result for the Condicao code.
				this.txtPedido.Text = "Pedido #" + UDados.Units.UDados.RPedidos["Numero"].ToString() + " @" + dataPedido + "\r" + UDados.Units.UDados.PegaCliente(UDados.Units.UDados.RPedidos["Cliente"].ToString()) + "\r" + UDados.Units.UDados.PegaCondicao(UDados.Units.UDados.RPedidos["Condicao"].ToString());
				// Values are shown with two decimals, so 180 becomes "180.00". CalculaPedido and
				// bOK_Click parse these texts back.
				this.eTotalBruto.Text = SysUtils.Format("%.2f", new object[] {UDados.Units.UDados.RPedidos["TotalBruto"]});
				this.eDesconto.Text = SysUtils.Format("%.2f", new object[] {UDados.Units.UDados.RPedidos["Desconto"]});
				this.eTotalLiquido.Text = SysUtils.Format("%.2f", new object[] {UDados.Units.UDados.RPedidos["TotalLiquido"]});
				this.eObservacao.Text = UDados.Units.UDados.RPedidos["Observacao"].ToString();
			}
			else {
				this.Close();
			}
		}
		
		private void bOK_Click(System.Object sender, System.EventArgs e) {
			if (this.ValidaRegistro()) {
				try {
					if (UDados.Units.UDados.RPedidos != null) {
						// Unparsable text is stored as 0. The net total saved here is the one
						// ValidaRegistro has just recalculated.
						UDados.Units.UDados.RPedidos["Desconto"] = SysUtils.StrToFloatDef(eDesconto.Text,0);
						UDados.Units.UDados.RPedidos["TotalLiquido"] = SysUtils.StrToFloatDef(eTotalLiquido.Text,0);
						UDados.Units.UDados.RPedidos["Observacao"] = eObservacao.Text;
					}
					UDados.Units.UDados.GravaPedidos();
					UFinalizaPedido.Units.UFinalizaPedido.OkFim = true;
				} catch (System.Exception ex) {
					// An object thrown that is not an Exception arrives wrapped, and the inner
					// object is held in ev only while the message is shown. OkFim stays false, so
					// no XML is generated.
					object E = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
					Borland.Delphi.Units.System.ev = E;
					System.Windows.Forms.MessageBox.Show("Falha na gravação do registro!", "Erro");
					Borland.Delphi.Units.System.ev = null;
				}
				if (UFinalizaPedido.Units.UFinalizaPedido.OkFim) {
					if (UDados.Units.UDados.GeraXMLPedido(UDados.Units.UDados.PedidoEU)) {
						System.Windows.Forms.MessageBox.Show(SysUtils.Format("Arquivo %s pronto para uso!", new object[] {UDados.Units.UDados.FXPedido}), "Atenção");
					}
				}
				// The form closes whether or not the save worked, but stays open when validation
				// fails.
				this.Close();
			}
		}
		
		private void eDesconto_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e) {
			// The result is written into the shared UDados.dValue. A discount that is not a number
			// or lies outside 0 to 100 shows a message, and CalculaPedido runs after the check in
			// every case.
			if ((SysUtils.TryStrToFloat(this.eDesconto.Text, out UDados.Units.UDados.dValue) == false || UDados.Units.UDados.dValue < 0 || UDados.Units.UDados.dValue > 100)) {
				System.Windows.Forms.MessageBox.Show("Desconto inválido!", "Erro");
			}
			this.CalculaPedido();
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
		internal void CalculaPedido() {
			// Unparsable text counts as 0. A gross of 200.00 with a discount of 10 gives 200 × (1
			// − 10/100) = 180, shown as "180.00". An empty discount leaves the net equal to the
			// gross.
			double liquido = SysUtils.StrToFloatDef(eTotalBruto.Text,0) * (1 - SysUtils.StrToFloatDef(eDesconto.Text,0) / 100);
			eTotalLiquido.Text = SysUtils.Format("%.2f", new object[] {liquido});
		}
		
		internal bool ValidaRegistro() {
			bool result = true;
			// Recalculating first makes the net total shown, and later saved, match the current
			// discount.
			this.CalculaPedido();
			if (result) {
				// Uses the same 0 to 100 rule as eDesconto_Validating. Failing it is the only way
				// result becomes false.
				if ((SysUtils.TryStrToFloat(this.eDesconto.Text, out UDados.Units.UDados.dValue) == false || UDados.Units.UDados.dValue < 0 || UDados.Units.UDados.dValue > 100)) {
					System.Windows.Forms.MessageBox.Show("Desconto inválido!", "Erro");
					result = false;
				}
			}
			return result;
		}
		#endregion /// Fim dos métodos para tratamento da exibição e modos de edição visuais
		
		public FinalizaPedido() : base() {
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
		
		static FinalizaPedido() {
			// Forces the static constructor of UFinalizaPedido.Units.UFinalizaPedido to run before
			// this form is used, so the unit holding OkFim is initialized first.
			TRuntimeHelpersHelper.RunClassConstructor(typeof(UFinalizaPedido.Units.UFinalizaPedido).TypeHandle);
		}
	}
}
