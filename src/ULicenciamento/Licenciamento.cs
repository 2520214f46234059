/*
 * A licence registration screen built on WinForms. On load it opens the licence record held by
 * UDados and shows the stored authorisation, read-only, with the registration key. GRAVAR checks
 * the typed key with VerRegistro and writes it back, saves the licence and closes only when the
 * check passes. The menu's single item opens the about screen. InitializeComponent reaches the
 * control members through the ControlHelper, Menu_MenuItemCollectionHelper and FormHelper static
 * helpers instead of calling them directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Garvezo.WindowsCE;

namespace ULicenciamento {
    [Borland.Delphi.TUnitName("ULicenciamento")]
    public class Licenciamento : System.Windows.Forms.Form {
        private System.ComponentModel.Container Components;
        private System.Windows.Forms.MainMenu MainMenu1;
        private System.Windows.Forms.MenuItem MenuSobre;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox eAutorizacao;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TextBox eRegistro;
        private System.Windows.Forms.Button bGRAVAR;

        private void InitializeComponent() {
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.MenuSobre = new System.Windows.Forms.MenuItem();
            this.Label1 = new System.Windows.Forms.Label();
            this.eAutorizacao = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.eRegistro = new System.Windows.Forms.TextBox();
            this.bGRAVAR = new System.Windows.Forms.Button();
            ControlHelper.SuspendLayout(this);

            // MainMenu1
            Menu_MenuItemCollectionHelper.AddRange(this.MainMenu1.MenuItems, new System.Windows.Forms.MenuItem[] {
                this.MenuSobre});

            // MenuSobre
            this.MenuSobre.Text = "Sobre...";
            this.MenuSobre.Click += new System.EventHandler(this.MenuSobre_Click);

            // Label1
            this.Label1.Location = new System.Drawing.Point(5, 5);
            ControlHelper.set_Name(this.Label1, "Label1");
            this.Label1.Size = new System.Drawing.Size(225, 17);
            ControlHelper.set_TabIndex(this.Label1, 0);
            this.Label1.Text = "Autorização";

            // eAutorizacao
            this.eAutorizacao.Location = new System.Drawing.Point(5, 25);
            ControlHelper.set_Name(this.eAutorizacao, "eAutorizacao");
            this.eAutorizacao.ReadOnly = true;
            this.eAutorizacao.Size = new System.Drawing.Size(225, 20);
            ControlHelper.set_TabIndex(this.eAutorizacao, 1);

            // Label2
            this.Label2.Location = new System.Drawing.Point(5, 55);
            ControlHelper.set_Name(this.Label2, "Label2");
            this.Label2.Size = new System.Drawing.Size(225, 17);
            ControlHelper.set_TabIndex(this.Label2, 2);
            this.Label2.Text = "Registro";

            // eRegistro
            this.eRegistro.Location = new System.Drawing.Point(5, 75);
            ControlHelper.set_Name(this.eRegistro, "eRegistro");
            this.eRegistro.Size = new System.Drawing.Size(225, 20);
            ControlHelper.set_TabIndex(this.eRegistro, 3);

            // bGRAVAR
            this.bGRAVAR.Location = new System.Drawing.Point(5, 240);
            ControlHelper.set_Name(this.bGRAVAR, "bGRAVAR");
            ControlHelper.set_TabIndex(this.bGRAVAR, 4);
            this.bGRAVAR.Text = "GRAVAR";
            this.bGRAVAR.Click += new System.EventHandler(this.bGRAVAR_Click);

            // Form
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(232, 286);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.eAutorizacao);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.eRegistro);
            this.Controls.Add(this.bGRAVAR);
            this.Menu = this.MainMenu1;
            this.MinimizeBox = false;
            this.Name = "Licenciamento";
            this.Text = "Licenciamento";
            this.Load += new System.EventHandler(this.Licenciamento_Load);
            ControlHelper.ResumeLayout(this, false);
        }

        /// <summary>
        /// Shows the authorisation and registration held in the licence record.
        /// </summary>
        private void Licenciamento_Load(object sender, System.EventArgs e) {
            // This call comes before the RLicenca reads below.
            UDados.Units.UDados.AbreLicenca();
            // Convert.ToString gives an empty string for a null or DBNull field, so a blank record
            // shows empty boxes rather than throwing.
            this.eAutorizacao.Text = System.Convert.ToString(UDados.Units.UDados.RLicenca["Autorizacao"]);
            this.eRegistro.Text = System.Convert.ToString(UDados.Units.UDados.RLicenca["Registro"]);
        }

        /// <summary>
        /// Only a key that VerRegistro accepts is stored, with the authorisation it computed, and
        /// the copy counts as registered from then on. Any other key, an empty one included, is
        /// refused and the licence file stays as it was.
        /// </summary>
        private void bGRAVAR_Click(object sender, System.EventArgs e) {
            if (UDados.Units.UDados.VerRegistro(this.eRegistro.Text)) {
                UDados.Units.UDados.RLicenca["Registro"] = this.eRegistro.Text;
                UDados.Units.UDados.RLicenca["Autorizacao"] = UDados.Units.UDados.mAuthorization;
                UDados.Units.UDados.GravaLicenca();
                UDados.Units.UDados.RegistroOk = true;
                this.Close();
            } else {
                System.Windows.Forms.MessageBox.Show("Registro inválido!", "Erro");
            }
        }

        private void MenuSobre_Click(object sender, System.EventArgs e) {
            USobre.Sobre fSobre = new USobre.Sobre();
            // The about form is shown modeless and a new one is made on each click, so several can
            // be open at once.
            fSobre.Show();
        }

        protected override void Dispose(bool Disposing) {
            if ((Disposing) && (Components != null)) {
                Components.Dispose();
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// InitializeComponent's AutoScaleBaseSize assignment lands here. FormHelper's parameter is
        /// typed Form, so its Self.AutoScaleBaseSize binds to the base Form property and this
        /// property does not call itself.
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

        public Licenciamento() {
            this.InitializeComponent();
        }
    }
}
