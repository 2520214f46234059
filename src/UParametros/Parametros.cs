/*
 * Shows a settings form for numbering and behavior flags, loads it from the shared UDados
 * parameters record, and writes it back. On load, AbreParametros is called first, then each
 * checkbox and width box is filled from RParametros. GRAVAR runs ValidaRegistro, copies the
 * controls back into RParametros, calls GravaParametros and closes the form. Every width check
 * parses into the shared static UDados.iValue, so any of these calls overwrites it. The per-box
 * Validating handlers repeat the same range checks while the user is still editing.
 */
namespace UParametros {
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using Garvezo.WindowsCE;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    [TUnitName("UParametros")]
    public class Parametros : Form {
        
        private Container Components;
        
        private Label Label1;
        
        private Label Label2;
        
        private Label Label3;
        
        private Label Label4;
        
        private Label Label5;
        
        private Label Label6;
        
        /// <summary>
        /// Each Auto checkbox sits on the same row as a width box. That pairing covers client code,
        /// condition code, product code and order number.
        /// </summary>
        private CheckBox eAutoCodCliente;
        
        /// <summary>
        /// MaxLength 2 limits the entry to two characters; the accepted range for this box is 1 to
        /// 20.
        /// </summary>
        private TextBox eLargCodCliente;
        
        private CheckBox eAutoCodCondicao;
        
        /// <summary>
        /// Accepted range 1 to 10, so the two-character limit still allows values up to 99 that
        /// validation then rejects.
        /// </summary>
        private TextBox eLargCodCondicao;
        
        private CheckBox eAutoCodProduto;
        
        /// <summary>
        /// Accepted range 1 to 20, the same as the client code width.
        /// </summary>
        private TextBox eLargCodProduto;
        
        private CheckBox eAutoNumPedido;
        
        /// <summary>
        /// Accepted range 1 to 10, the same as the condition code width.
        /// </summary>
        private TextBox eLargNumPedido;
        
        private Button bGRAVAR;
        
        private CheckBox eVerificaCNPJCPF;
        
        private CheckBox eFormataTelefone;
        
        private Label Label7;

        private Label Label8;

        private CheckBox eAutoPrecoUnidade;

        private Label Label9;

        private CheckBox eBonusUnidades;
        
        private MainMenu MainMenu1;

        private CheckBox eControlaEstoque;
        
        private void InitializeComponent() {
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.eAutoCodCliente = new System.Windows.Forms.CheckBox();
            this.eLargCodCliente = new System.Windows.Forms.TextBox();
            this.eAutoCodCondicao = new System.Windows.Forms.CheckBox();
            this.eLargCodCondicao = new System.Windows.Forms.TextBox();
            this.eAutoCodProduto = new System.Windows.Forms.CheckBox();
            this.eLargCodProduto = new System.Windows.Forms.TextBox();
            this.eAutoNumPedido = new System.Windows.Forms.CheckBox();
            this.eLargNumPedido = new System.Windows.Forms.TextBox();
            this.bGRAVAR = new System.Windows.Forms.Button();
            this.eVerificaCNPJCPF = new System.Windows.Forms.CheckBox();
            this.eFormataTelefone = new System.Windows.Forms.CheckBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.eAutoPrecoUnidade = new System.Windows.Forms.CheckBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.eBonusUnidades = new System.Windows.Forms.CheckBox();
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.eControlaEstoque = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(85, 5);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(70, 17);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Automático";
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(155, 5);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(50, 17);
            this.Label2.TabIndex = 1;
            this.Label2.Text = "Largura";
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(5, 20);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(80, 17);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "Cód.Cliente";
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(5, 45);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(80, 17);
            this.Label4.TabIndex = 5;
            this.Label4.Text = "Cód.Condição";
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(5, 70);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(80, 17);
            this.Label5.TabIndex = 8;
            this.Label5.Text = "Cód.Produto";
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(5, 95);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(80, 17);
            this.Label6.TabIndex = 11;
            this.Label6.Text = "Nº Pedido";
            // 
            // eAutoCodCliente
            // 
            this.eAutoCodCliente.Location = new System.Drawing.Point(90, 20);
            this.eAutoCodCliente.Name = "eAutoCodCliente";
            this.eAutoCodCliente.Size = new System.Drawing.Size(20, 17);
            this.eAutoCodCliente.TabIndex = 3;
            // 
            // eLargCodCliente
            // 
            this.eLargCodCliente.Location = new System.Drawing.Point(160, 20);
            this.eLargCodCliente.MaxLength = 2;
            this.eLargCodCliente.Name = "eLargCodCliente";
            this.eLargCodCliente.Size = new System.Drawing.Size(25, 20);
            this.eLargCodCliente.TabIndex = 4;
            this.eLargCodCliente.Text = "TextBox1";
            this.eLargCodCliente.Validating += new System.ComponentModel.CancelEventHandler(this.eLargCodCliente_Validating);
            // 
            // eAutoCodCondicao
            // 
            this.eAutoCodCondicao.Location = new System.Drawing.Point(90, 45);
            this.eAutoCodCondicao.Name = "eAutoCodCondicao";
            this.eAutoCodCondicao.Size = new System.Drawing.Size(20, 17);
            this.eAutoCodCondicao.TabIndex = 6;
            // 
            // eLargCodCondicao
            // 
            this.eLargCodCondicao.Location = new System.Drawing.Point(160, 45);
            this.eLargCodCondicao.MaxLength = 2;
            this.eLargCodCondicao.Name = "eLargCodCondicao";
            this.eLargCodCondicao.Size = new System.Drawing.Size(25, 20);
            this.eLargCodCondicao.TabIndex = 7;
            this.eLargCodCondicao.Text = "TextBox2";
            this.eLargCodCondicao.Validating += new System.ComponentModel.CancelEventHandler(this.eLargCodCondicao_Validating);
            // 
            // eAutoCodProduto
            // 
            this.eAutoCodProduto.Location = new System.Drawing.Point(90, 70);
            this.eAutoCodProduto.Name = "eAutoCodProduto";
            this.eAutoCodProduto.Size = new System.Drawing.Size(20, 17);
            this.eAutoCodProduto.TabIndex = 9;
            // 
            // eLargCodProduto
            // 
            this.eLargCodProduto.Location = new System.Drawing.Point(160, 70);
            this.eLargCodProduto.MaxLength = 2;
            this.eLargCodProduto.Name = "eLargCodProduto";
            this.eLargCodProduto.Size = new System.Drawing.Size(25, 20);
            this.eLargCodProduto.TabIndex = 10;
            this.eLargCodProduto.Text = "TextBox3";
            this.eLargCodProduto.Validating += new System.ComponentModel.CancelEventHandler(this.eLargCodProduto_Validating);
            // 
            // eAutoNumPedido
            // 
            this.eAutoNumPedido.Location = new System.Drawing.Point(90, 95);
            this.eAutoNumPedido.Name = "eAutoNumPedido";
            this.eAutoNumPedido.Size = new System.Drawing.Size(20, 17);
            this.eAutoNumPedido.TabIndex = 12;
            // 
            // eLargNumPedido
            // 
            this.eLargNumPedido.Location = new System.Drawing.Point(160, 95);
            this.eLargNumPedido.MaxLength = 2;
            this.eLargNumPedido.Name = "eLargNumPedido";
            this.eLargNumPedido.Size = new System.Drawing.Size(25, 20);
            this.eLargNumPedido.TabIndex = 13;
            this.eLargNumPedido.Text = "TextBox4";
            this.eLargNumPedido.Validating += new System.ComponentModel.CancelEventHandler(this.eLargNumPedido_Validating);
            // 
            // bGRAVAR
            // 
            this.bGRAVAR.Location = new System.Drawing.Point(5, 240);
            this.bGRAVAR.Name = "bGRAVAR";
            this.bGRAVAR.TabIndex = 21;
            this.bGRAVAR.Text = "GRAVAR";
            this.bGRAVAR.Click += new System.EventHandler(this.bGRAVAR_Click);
            // 
            // eVerificaCNPJCPF
            // 
            this.eVerificaCNPJCPF.Location = new System.Drawing.Point(90, 120);
            this.eVerificaCNPJCPF.Name = "eVerificaCNPJCPF";
            this.eVerificaCNPJCPF.Size = new System.Drawing.Size(140, 17);
            this.eVerificaCNPJCPF.TabIndex = 15;
            this.eVerificaCNPJCPF.Text = "Verifica CNPJ/CPF";
            // 
            // eFormataTelefone
            // 
            this.eFormataTelefone.Location = new System.Drawing.Point(90, 140);
            this.eFormataTelefone.Name = "eFormataTelefone";
            this.eFormataTelefone.Size = new System.Drawing.Size(140, 17);
            this.eFormataTelefone.TabIndex = 16;
            this.eFormataTelefone.Text = "Formata Telefone";
            // 
            // Label7
            // 
            this.Label7.Location = new System.Drawing.Point(5, 120);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(80, 17);
            this.Label7.TabIndex = 14;
            this.Label7.Text = "CLIENTE";
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point(5, 165);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(80, 17);
            this.Label8.TabIndex = 17;
            this.Label8.Text = "PRODUTO";
            // 
            // eAutoPrecoUnidade
            // 
            this.eAutoPrecoUnidade.Location = new System.Drawing.Point(90, 165);
            this.eAutoPrecoUnidade.Name = "eAutoPrecoUnidade";
            this.eAutoPrecoUnidade.Size = new System.Drawing.Size(140, 17);
            this.eAutoPrecoUnidade.TabIndex = 18;
            this.eAutoPrecoUnidade.Text = "Preço Unidade Auto";
            // 
            // Label9
            // 
            this.Label9.Location = new System.Drawing.Point(5, 210);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(80, 17);
            this.Label9.TabIndex = 19;
            this.Label9.Text = "ITEM PEDIDO";
            // 
            // eBonusUnidades
            // 
            this.eBonusUnidades.Location = new System.Drawing.Point(90, 210);
            this.eBonusUnidades.Name = "eBonusUnidades";
            this.eBonusUnidades.Size = new System.Drawing.Size(140, 17);
            this.eBonusUnidades.TabIndex = 20;
            this.eBonusUnidades.Text = "Bônus/Trocas Grátis";
            // 
            // eControlaEstoque
            // 
            this.eControlaEstoque.Location = new System.Drawing.Point(90, 185);
            this.eControlaEstoque.Name = "eControlaEstoque";
            this.eControlaEstoque.Size = new System.Drawing.Size(140, 17);
            this.eControlaEstoque.TabIndex = 22;
            this.eControlaEstoque.Text = "Controla Estoque";
            // 
            // Parametros
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(232, 286);
            this.Controls.Add(this.eAutoCodCliente);
            this.Controls.Add(this.eLargCodCliente);
            this.Controls.Add(this.eLargCodCondicao);
            this.Controls.Add(this.eLargCodProduto);
            this.Controls.Add(this.eLargNumPedido);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.eAutoCodCondicao);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.eAutoCodProduto);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.eAutoNumPedido);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.eVerificaCNPJCPF);
            this.Controls.Add(this.eFormataTelefone);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.eAutoPrecoUnidade);
            this.Controls.Add(this.eControlaEstoque);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.eBonusUnidades);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.bGRAVAR);
            this.Menu = this.MainMenu1;
            this.MinimizeBox = false;
            this.Name = "Parametros";
            this.Text = "Parâmetros";
            this.Load += new System.EventHandler(this.Parametros_Load);
            this.ResumeLayout(false);
        }
        
        private void Parametros_Load(object sender, EventArgs e) {
            // Must run before RegistroOk and RParametros are read below, since both come from the
            // UDados unit.
            UDados.Units.UDados.AbreParametros();
            // When RegistroOk is false the form still shows the values but cannot save them.
            this.bGRAVAR.Enabled = UDados.Units.UDados.RegistroOk;
            // If there is no record, every control keeps its designer default, such as the width
            // box text "TextBox1".
            if ((UDados.Units.UDados.RParametros != null)) {
                // A stored value that does not parse as a boolean leaves the box unchecked because
                // of the false default.
                this.eAutoCodCliente.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["AutoCodCliente"].ToString(), false, false);
                // Widths are shown as plain decimal integers, so a stored 8 becomes "8".
                this.eLargCodCliente.Text = SysUtils.Format("%d", new object[] {
                            UDados.Units.UDados.RParametros["LargCodCliente"]});
                this.eAutoCodCondicao.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["AutoCodCondicao"].ToString(), false, false);
                this.eLargCodCondicao.Text = SysUtils.Format("%d", new object[] {
                            UDados.Units.UDados.RParametros["LargCodCondicao"]});
                this.eAutoCodProduto.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["AutoCodProduto"].ToString(), false, false);
                this.eLargCodProduto.Text = SysUtils.Format("%d", new object[] {
                            UDados.Units.UDados.RParametros["LargCodProduto"]});
                this.eAutoNumPedido.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["AutoNumPedido"].ToString(), false, false);
                this.eLargNumPedido.Text = SysUtils.Format("%d", new object[] {
                            UDados.Units.UDados.RParametros["LargNumPedido"]});
                this.eVerificaCNPJCPF.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["VerificaCNPJCPF"].ToString(), false, false);
                this.eFormataTelefone.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["FormataTelefone"].ToString(), false, false);
                this.eAutoPrecoUnidade.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["AutoPrecoUnidade"].ToString(), false, false);
                this.eControlaEstoque.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["ControlaEstoque"].ToString(), false, false);
                this.eBonusUnidades.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RParametros["BonusUnidades"].ToString(), false, false);
            }
        }
        
        private void bGRAVAR_Click(object sender, EventArgs e) {
            // Nothing is copied or saved unless all four widths pass, so a bad width leaves the
            // record untouched.
            if (this.ValidaRegistro()) {
                try {
                    // With no record, GravaParametros is still called, but no control values are
                    // copied into it.
                    if ((UDados.Units.UDados.RParametros != null)) {
                        UDados.Units.UDados.RParametros["AutoCodCliente"] = this.eAutoCodCliente.Checked;
                        // After ValidaRegistro the text always parses, so the default 0 is not
                        // reached; for example "12" stores 12.
                        UDados.Units.UDados.RParametros["LargCodCliente"] = SysUtils.StrToIntDef(this.eLargCodCliente.Text, 0);
                        UDados.Units.UDados.RParametros["AutoCodCondicao"] = this.eAutoCodCondicao.Checked;
                        UDados.Units.UDados.RParametros["LargCodCondicao"] = SysUtils.StrToIntDef(this.eLargCodCondicao.Text, 0);
                        UDados.Units.UDados.RParametros["AutoCodProduto"] = this.eAutoCodProduto.Checked;
                        UDados.Units.UDados.RParametros["LargCodProduto"] = SysUtils.StrToIntDef(this.eLargCodProduto.Text, 0);
                        UDados.Units.UDados.RParametros["AutoNumPedido"] = this.eAutoNumPedido.Checked;
                        UDados.Units.UDados.RParametros["LargNumPedido"] = SysUtils.StrToIntDef(this.eLargNumPedido.Text, 0);
                        UDados.Units.UDados.RParametros["VerificaCNPJCPF"] = this.eVerificaCNPJCPF.Checked;
                        UDados.Units.UDados.RParametros["FormataTelefone"] = this.eFormataTelefone.Checked;
                        UDados.Units.UDados.RParametros["AutoPrecoUnidade"] = this.eAutoPrecoUnidade.Checked;
                        UDados.Units.UDados.RParametros["ControlaEstoque"] = this.eControlaEstoque.Checked;
                        UDados.Units.UDados.RParametros["BonusUnidades"] = this.eBonusUnidades.Checked;
                    }
                    UDados.Units.UDados.GravaParametros();
                    // Closing happens only after GravaParametros returns; an exception skips it
                    // and keeps the form open with its edits.
                    this.Close();
                }
                catch (System.Exception ex) {
                    // Non-Exception throwables arrive wrapped in RuntimeWrappedException, so this
                    // unwraps them to the object actually thrown.
                    object E = ((ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)(ex)).WrappedException : ex);
                    // ev holds the error only while the message box is open and is reset to null
                    // right after.
                    Borland.Delphi.Units.System.ev = E;
                    System.Windows.Forms.MessageBox.Show("Parâmetros não foram gravados!", "Erro");
                    Borland.Delphi.Units.System.ev = null;
                }
            }
        }
        
        private void eLargCodCliente_Validating(object sender, CancelEventArgs e) {
            // Fails on non-numeric text, zero, negatives or above 20: "abc", "0" and "21" show the
            // message, while "1" and "20" pass. The handler only warns; ValidaRegistro repeats
            // this check at save time.
            if (((!SysUtils.TryStrToInt(this.eLargCodCliente.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 20))) {
                System.Windows.Forms.MessageBox.Show("Largura do Código de Cliente inválida!", "Erro");
            }
        }
        
        private void eLargCodCondicao_Validating(object sender, CancelEventArgs e) {
            // Same test as the client box but capped at 10, so "10" passes and "11" warns.
            if (((!SysUtils.TryStrToInt(this.eLargCodCondicao.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 10))) {
                System.Windows.Forms.MessageBox.Show("Largura do Código de Condição inválida!", "Erro");
            }
        }
        
        private void eLargCodProduto_Validating(object sender, CancelEventArgs e) {
            // Same 1 to 20 range as the client code width.
            if (((!SysUtils.TryStrToInt(this.eLargCodProduto.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 20))) {
                System.Windows.Forms.MessageBox.Show("Largura do Código de Produto inválida!", "Erro");
            }
        }
        
        private void eLargNumPedido_Validating(object sender, CancelEventArgs e) {
            // Same 1 to 10 range as the condition code width.
            if (((!SysUtils.TryStrToInt(this.eLargNumPedido.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 10))) {
                System.Windows.Forms.MessageBox.Show("Largura do Número do Pedido inválida!", "Erro");
            }
        }
        
        protected override void Dispose(bool Disposing) {
            // Components is disposed only on an explicit dispose, and only when it was assigned.
            if ((Disposing && !(this.Components == null))) {
                this.Components.Dispose();
            }
            base.Dispose(Disposing);
        }
        
        /// <summary>
        /// All four checks run even after one fails, so the user sees a message for every bad width
        /// before false is returned. For example, "0" for the client width and "15" for the order
        /// width give two messages and false.
        /// </summary>
        internal bool ValidaRegistro() {
            bool result = true;
            if (((!SysUtils.TryStrToInt(this.eLargCodCliente.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 20))) {
                System.Windows.Forms.MessageBox.Show("Largura do Código de Cliente inválida!", "Erro");
                result = false;
            }
            if (((!SysUtils.TryStrToInt(this.eLargCodCondicao.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 10))) {
                System.Windows.Forms.MessageBox.Show("Largura do Código de Condição inválida!", "Erro");
                result = false;
            }
            if (((!SysUtils.TryStrToInt(this.eLargCodProduto.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 20))) {
                System.Windows.Forms.MessageBox.Show("Largura do Código de Produto inválida!", "Erro");
                result = false;
            }
            if (((!SysUtils.TryStrToInt(this.eLargNumPedido.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0)) 
                        || (UDados.Units.UDados.iValue > 10))) {
                System.Windows.Forms.MessageBox.Show("Largura do Número do Pedido inválida!", "Erro");
                result = false;
            }
            return result;
        }
        
        /// <summary>
        /// Only builds the controls; values are filled in by the Load handler, which runs when the
        /// form is first shown.
        /// </summary>
        public Parametros() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Forces the static constructor of UParametros.Units.UParametros to run before this form
        /// type is first used.
        /// </summary>
        static Parametros() {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(UParametros.Units.UParametros).TypeHandle);
        }
        
        /// <summary>
        /// Hides the Form property and routes get and set through FormHelper; InitializeComponent
        /// sets it to 5 by 13 through this path.
        /// </summary>
        public new System.Drawing.Size AutoScaleBaseSize {
            get {
                return FormHelper.get_AutoScaleBaseSize(this);
            }
            [param: In()]
            set {
                FormHelper.set_AutoScaleBaseSize(this, value);
            }
        }
    }
}
