/*
 * Edits a single consultant record held by UDados through five text boxes. Loading opens the
 * parameters first, which sets whether GRAVAR is enabled, then opens the consultant record and
 * copies it into the fields. Saving runs ValidaRegistro, copies the fields back into RConsultor,
 * calls GravaConsultor and closes the form. If the save fails, an error is shown and the form
 * stays open. The phone text is reformatted when the FormataTelefone parameter is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Garvezo.WindowsCE;

namespace UConsultor {
    public class Consultor : System.Windows.Forms.Form {
        private System.ComponentModel.Container Components;
        private System.Windows.Forms.MainMenu MainMenu1;
        private System.Windows.Forms.Button bGRAVAR;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox eId;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TextBox eNome;
        private System.Windows.Forms.TextBox eSite;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.TextBox eFone;
        private System.Windows.Forms.Label Label4;
        private System.Windows.Forms.TextBox eEmail;

        private void InitializeComponent() {
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.bGRAVAR = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.eId = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.eNome = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.eSite = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.eFone = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.eEmail = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            // bGRAVAR
            this.bGRAVAR.Location = new System.Drawing.Point(5, 240);
            this.bGRAVAR.Name = "bGRAVAR";
            this.bGRAVAR.TabIndex = 0;
            this.bGRAVAR.Text = "GRAVAR";
            this.bGRAVAR.Click += new System.EventHandler(this.bGRAVAR_Click);

            // Label1
            this.Label1.Location = new System.Drawing.Point(5, 5);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(45, 17);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Id";

            // eId
            this.eId.Location = new System.Drawing.Point(50, 5);
            this.eId.MaxLength = 20;
            this.eId.Name = "eId";
            this.eId.Size = new System.Drawing.Size(90, 20);
            this.eId.TabIndex = 2;
            this.eId.Text = "eId";

            // Label2
            this.Label2.Location = new System.Drawing.Point(5, 30);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(45, 17);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "Nome";

            // eNome
            this.eNome.Location = new System.Drawing.Point(50, 30);
            this.eNome.MaxLength = 50;
            this.eNome.Multiline = true;
            this.eNome.Name = "eNome";
            this.eNome.Size = new System.Drawing.Size(180, 34);
            this.eNome.TabIndex = 4;
            this.eNome.Text = "eNome";

            // Label5
            this.Label5.Location = new System.Drawing.Point(5, 120);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(45, 17);
            this.Label5.TabIndex = 5;
            this.Label5.Text = "Site";

            // eSite
            this.eSite.Location = new System.Drawing.Point(50, 120);
            this.eSite.MaxLength = 100;
            this.eSite.Name = "eSite";
            this.eSite.Size = new System.Drawing.Size(180, 20);
            this.eSite.TabIndex = 6;
            this.eSite.Text = "eSite";

            // Label3
            this.Label3.Location = new System.Drawing.Point(5, 70);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(45, 17);
            this.Label3.TabIndex = 19;
            this.Label3.Text = "Fone";

            // eFone
            this.eFone.Location = new System.Drawing.Point(50, 70);
            this.eFone.MaxLength = 35;
            this.eFone.Name = "eFone";
            this.eFone.Size = new System.Drawing.Size(180, 20);
            this.eFone.TabIndex = 20;
            this.eFone.Text = "eFone";
            this.eFone.Validated += new System.EventHandler(this.eFone_Validated);

            // Label4
            this.Label4.Location = new System.Drawing.Point(5, 95);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(45, 17);
            this.Label4.TabIndex = 21;
            this.Label4.Text = "E-mail";

            // eEmail
            this.eEmail.Location = new System.Drawing.Point(50, 95);
            this.eEmail.MaxLength = 100;
            this.eEmail.Name = "eEmail";
            this.eEmail.Size = new System.Drawing.Size(180, 20);
            this.eEmail.TabIndex = 22;
            this.eEmail.Text = "eEmail";
            this.eEmail.Validating += new System.ComponentModel.CancelEventHandler(this.eEmail_Validating);
            this.eEmail.Validated += new System.EventHandler(this.eEmail_Validated);

            // Form
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(232, 286);
            this.Controls.Add(this.eId);
            this.Controls.Add(this.eNome);
            this.Controls.Add(this.eFone);
            this.Controls.Add(this.eEmail);
            this.Controls.Add(this.eSite);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.bGRAVAR);
            this.Menu = this.MainMenu1;
            this.MinimizeBox = false;
            this.Name = "Consultor";
            this.Text = "Consultor";
            this.Load += new System.EventHandler(this.Consultor_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Parameters are opened before RegistroOk is read, so the button state reflects the opened
        /// parameters.
        /// </summary>
        private void Consultor_Load(object sender, System.EventArgs e) {
            UDados.Units.UDados.AbreParametros();
            this.bGRAVAR.Enabled = UDados.Units.UDados.RegistroOk;
            UDados.Units.UDados.AbreConsultor();
            // With no record, the fields keep their designer text, so eId shows "eId".
            if (UDados.Units.UDados.RConsultor != null) {
                this.eId.Text = System.Convert.ToString(UDados.Units.UDados.RConsultor["Id"]);
                this.eNome.Text = System.Convert.ToString(UDados.Units.UDados.RConsultor["Nome"]);
                this.eFone.Text = System.Convert.ToString(UDados.Units.UDados.RConsultor["Fone"]);
                this.eEmail.Text = System.Convert.ToString(UDados.Units.UDados.RConsultor["Email"]);
                this.eSite.Text = System.Convert.ToString(UDados.Units.UDados.RConsultor["Site"]);
            }
        }

        /// <summary>
        /// Nothing happens unless ValidaRegistro returns true. A null RConsultor still reaches
        /// GravaConsultor with no fields copied. Any exception from the copy or the save shows the
        /// message and leaves the form open.
        /// </summary>
        private void bGRAVAR_Click(object sender, System.EventArgs e) {
            if (ValidaRegistro()) {
                try {
                    if (UDados.Units.UDados.RConsultor != null) {
                        UDados.Units.UDados.RConsultor["Id"] = this.eId.Text;
                        UDados.Units.UDados.RConsultor["Nome"] = this.eNome.Text;
                        UDados.Units.UDados.RConsultor["Fone"] = this.eFone.Text;
                        UDados.Units.UDados.RConsultor["Email"] = this.eEmail.Text;
                        UDados.Units.UDados.RConsultor["Site"] = this.eSite.Text;
                    }
                    UDados.Units.UDados.GravaConsultor();
                    this.Close();
                } catch (Exception) {
                    System.Windows.Forms.MessageBox.Show("Dados do Consultor não foram gravados!", "Erro");
                }
            }
        }

        /// <summary>
        /// This only warns. e.Cancel is never set, so focus can still leave the field, and the
        /// save-time check in ValidaRegistro is what stops the record.
        /// </summary>
        private void eEmail_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            if ((this.eEmail.Text != "") && (!UFerramentas.Units.UFerramentas.ValidEmail(this.eEmail.Text))) {
                System.Windows.Forms.MessageBox.Show("E-mail inválido!", "Atenção");
            }
        }

        /// <summary>
        /// Runs after focus leaves eFone, converting the FormataTelefone parameter with
        /// Convert.ToBoolean before replacing the text.
        /// </summary>
        private void eFone_Validated(object sender, System.EventArgs e) {
            if (System.Convert.ToBoolean(UDados.Units.UDados.RParametros["FormataTelefone"])) {
                this.eFone.Text = UFerramentas.Units.UFerramentas.FormataTelefone(this.eFone.Text);
            }
        }

        private void eEmail_Validated(object sender, System.EventArgs e) {
        }

        protected override void Dispose(bool Disposing) {
            if ((Disposing) && (Components != null)) {
                Components.Dispose();
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// Each check is skipped once Result is false, so at most one message appears. An empty Id
        /// asks Yes/No with No as the default, and No stops the save. An empty Nome always fails,
        /// while an empty e-mail passes. For example, Id "" answered Yes, Nome "Ana" and Email ""
        /// returns true.
        /// </summary>
        internal bool ValidaRegistro() {
            bool Result = true;
            if ((Result) && (this.eId.Text == "")) {
                UDados.Units.UDados.Resposta = System.Windows.Forms.MessageBox.Show("Id inválido! Utilize essa informação para identificar seus pedidos. Continuar?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                Result = UDados.Units.UDados.Resposta == System.Windows.Forms.DialogResult.Yes;
            }

            if ((Result) && (this.eNome.Text == "")) {
                System.Windows.Forms.MessageBox.Show("Nome inválido!", "Erro");
                Result = false;
            }

            if ((Result) && (this.eEmail.Text != "") && (!UFerramentas.Units.UFerramentas.ValidEmail(this.eEmail.Text))) {
                System.Windows.Forms.MessageBox.Show("E-mail inválido!", "Erro");
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Delegates to FormHelper, and InitializeComponent sets (5, 13) through this property.
        /// </summary>
        public System.Drawing.Size AutoScaleBaseSize {
            get {
                return FormHelper.get_AutoScaleBaseSize(this);
            }
            [param: In()]
            set {
                FormHelper.set_AutoScaleBaseSize(this, value);
            }
        }

        public Consultor() {
            this.InitializeComponent();
        }
    }
}
