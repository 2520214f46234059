using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Garvezo.WindowsCE;

namespace USobre {
    [Borland.Delphi.TUnitName("USobre")]
    public class Sobre : System.Windows.Forms.Form {
        private System.ComponentModel.Container Components;
        private System.Windows.Forms.MainMenu MainMenu1;
        private System.Windows.Forms.Label lblProduto;
        private System.Windows.Forms.Label lblVersao;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Button bOK;

        private void InitializeComponent() {
            this.MainMenu1 = new System.Windows.Forms.MainMenu();
            this.lblProduto = new System.Windows.Forms.Label();
            this.lblVersao = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            ControlHelper.SuspendLayout(this);

            // lblProduto
            this.lblProduto.Location = new System.Drawing.Point(5, 5);
            ControlHelper.set_Name(this.lblProduto, "lblProduto");
            this.lblProduto.Size = new System.Drawing.Size(225, 17);
            ControlHelper.set_TabIndex(this.lblProduto, 0);
            this.lblProduto.Text = "Produto";

            // lblVersao
            this.lblVersao.Location = new System.Drawing.Point(5, 30);
            ControlHelper.set_Name(this.lblVersao, "lblVersao");
            this.lblVersao.Size = new System.Drawing.Size(225, 17);
            ControlHelper.set_TabIndex(this.lblVersao, 1);
            this.lblVersao.Text = "Versão";

            // lblCopyright
            this.lblCopyright.Location = new System.Drawing.Point(5, 55);
            ControlHelper.set_Name(this.lblCopyright, "lblCopyright");
            this.lblCopyright.Size = new System.Drawing.Size(225, 17);
            ControlHelper.set_TabIndex(this.lblCopyright, 2);
            this.lblCopyright.Text = "Copyright";

            // bOK
            this.bOK.Location = new System.Drawing.Point(5, 240);
            ControlHelper.set_Name(this.bOK, "bOK");
            ControlHelper.set_TabIndex(this.bOK, 3);
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);

            // Form
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(232, 286);
            this.Controls.Add(this.lblProduto);
            this.Controls.Add(this.lblVersao);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.bOK);
            this.Menu = this.MainMenu1;
            this.MinimizeBox = false;
            this.Name = "Sobre";
            this.Text = "Sobre";
            this.Load += new System.EventHandler(this.Sobre_Load);
            ControlHelper.ResumeLayout(this, false);
        }

        /// <summary>
        /// Shows the product name, version and copyright that the opening screen set at start.
        /// </summary>
        private void Sobre_Load(object sender, System.EventArgs e) {
            this.lblProduto.Text = UDados.Units.UDados.strProductName;
            this.lblVersao.Text = "Versão " + UDados.Units.UDados.strProductVersion;
            this.lblCopyright.Text = UDados.Units.UDados.strProductCopyright;
        }

        private void bOK_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        protected override void Dispose(bool Disposing) {
            if ((Disposing) && (Components != null)) {
                Components.Dispose();
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// FormHelper takes a Form, so the property it touches is the base Form's and not this one,
        /// which avoids endless recursion.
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

        public Sobre() {
            this.InitializeComponent();
        }
    }
}
