/*
 * Startup window and main menu. On load it stores the executable's path and name and the
 * assembly's name and version in static fields of UDados, shows two embedded bitmaps and the
 * version, initialises the database, checks the stored licence, and calls RefreshView. RefreshView
 * shows or hides the registration prompt and fills in the consultant's name. Menu items open other
 * forms, and some set the shared isClient and isOrdering flags first. The two modal dialogs are
 * followed by RefreshView so their changes appear. Closing the window calls AtualizaBaseDados.
 */
using System.IO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UListaPedidos;
using UListaClientes;
using UListaProdutos;
using UListaCondicoes;
using Garvezo.WindowsCE;

namespace UAbertura
{
    [Borland.Delphi.TUnitName("UAbertura")]
    public class Abertura : System.Windows.Forms.Form
    {
      private System.ComponentModel.Container Components;
      private System.Windows.Forms.MainMenu MainMenu1;
      private System.Windows.Forms.MenuItem MenuComercial;
      private System.Windows.Forms.MenuItem MenuPedidos;
      private System.Windows.Forms.MenuItem MenuClientes;
      private System.Windows.Forms.MenuItem MenuProdutos;
      private System.Windows.Forms.MenuItem MenuCondicoes;
      private System.Windows.Forms.PictureBox bmpGalvitix;
      private System.Windows.Forms.Label lblRegister;
      private System.Windows.Forms.Button btnRegister;
      private System.Windows.Forms.Label lblVersion;
      private System.Windows.Forms.Label lblCopyright;
      private System.Windows.Forms.MenuItem MenuSobre;
      private System.Windows.Forms.MenuItem MenuGerencial;
      private System.Windows.Forms.MenuItem MenuParametros;
      private System.Windows.Forms.PictureBox bmpLogo;
      private System.Windows.Forms.MenuItem MenuConsultor;
      private System.Windows.Forms.Label txtConsultor;
      private System.Windows.Forms.MenuItem MenuPrecos;
      private System.Windows.Forms.MenuItem MenuResumo;

      public Abertura()
      {
        InitializeComponent();
      }

      #region Dispose
      protected override void Dispose(bool Disposing)
      {
        // The null check lets Dispose skip Components when no container was ever assigned.
        if (Disposing && Components != null)
          Components.Dispose();
        base.Dispose(Disposing);
      }
      #endregion


      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
        this.MainMenu1 = new System.Windows.Forms.MainMenu();
        this.MenuComercial = new System.Windows.Forms.MenuItem();
        this.MenuPedidos = new System.Windows.Forms.MenuItem();
        this.MenuClientes = new System.Windows.Forms.MenuItem();
        this.MenuProdutos = new System.Windows.Forms.MenuItem();
        this.MenuCondicoes = new System.Windows.Forms.MenuItem();

        this.MenuPrecos = new System.Windows.Forms.MenuItem();

        this.MenuGerencial = new System.Windows.Forms.MenuItem();
        this.MenuResumo = new System.Windows.Forms.MenuItem();
        this.MenuConsultor = new System.Windows.Forms.MenuItem();
        this.MenuParametros = new System.Windows.Forms.MenuItem();
        this.MenuSobre = new System.Windows.Forms.MenuItem();
        this.bmpGalvitix = new System.Windows.Forms.PictureBox();
        this.lblRegister = new System.Windows.Forms.Label();
        this.btnRegister = new System.Windows.Forms.Button();
        this.lblVersion = new System.Windows.Forms.Label();
        this.lblCopyright = new System.Windows.Forms.Label();
        this.bmpLogo = new System.Windows.Forms.PictureBox();

        this.txtConsultor = new System.Windows.Forms.Label();
        this.SuspendLayout();
        //
        // MainMenu1
        //
        this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				    this.MenuComercial,
                    this.MenuGerencial,
				    this.MenuSobre});
        //
        // MenuComercial
        //
        this.MenuComercial.Index = 0;
        this.MenuComercial.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                    this.MenuPedidos,
                    this.MenuClientes,
                    this.MenuProdutos,
                    this.MenuCondicoes,
                    this.MenuPrecos});
        this.MenuComercial.Text = "Comercial";
        //
        // MenuPedidos
        //
        this.MenuPedidos.Index = 0;
        this.MenuPedidos.Text = "Pedidos";
        this.MenuPedidos.Click += new System.EventHandler(this.MenuPedidos_Click);
        //
        // MenuClientes
        //
        this.MenuClientes.Index = 1;
        this.MenuClientes.Text = "Clientes";
        this.MenuClientes.Click += new System.EventHandler(this.MenuClientes_Click);
        //
        // MenuProdutos
        //
        this.MenuProdutos.Index = 2;
        this.MenuProdutos.Text = "Produtos";
        this.MenuProdutos.Click += new System.EventHandler(this.MenuProdutos_Click);
        //
        // MenuCondicoes
        //
        this.MenuCondicoes.Index = 3;
        this.MenuCondicoes.Text = "Condições";
        this.MenuCondicoes.Click += new System.EventHandler(this.MenuCondicoes_Click);

        // 
        // MenuPrecos
        // 
        this.MenuPrecos.Index = 4;
        this.MenuPrecos.Text = "Preços";
        this.MenuPrecos.Click += new System.EventHandler(this.MenuPrecos_Click);
        // 
        // MenuGerencial
        // 
        this.MenuGerencial.Index = 1;
        this.MenuGerencial.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                    this.MenuResumo,
                    this.MenuConsultor,
                    this.MenuParametros});
        this.MenuGerencial.Text = "Gerencial";
        // 
        // MenuResumo
        // 
        this.MenuResumo.Index = 0;
        this.MenuResumo.Text = "Resumo";
        this.MenuResumo.Click += new System.EventHandler(this.MenuResumo_Click);
        // 
        // MenuConsultor
        // 
        this.MenuConsultor.Index = 1;
        this.MenuConsultor.Text = "Consultor";
        this.MenuConsultor.Click += new System.EventHandler(this.MenuConsultor_Click);
        // 
        // MenuParametros
        // 
        this.MenuParametros.Index = 2;
        this.MenuParametros.Text = "Parâmetros";
        this.MenuParametros.Click += new System.EventHandler(this.MenuParametros_Click);
        // 
        // MenuSobre
        // 
        this.MenuSobre.Index = 2;
        this.MenuSobre.Text = "Sobre...";
        this.MenuSobre.Click += new System.EventHandler(this.MenuSobre_Click);
        // 
        // bmpGalvitix
        // 
        this.bmpGalvitix.Location = new System.Drawing.Point(5, 5);
        this.bmpGalvitix.Name = "bmpGalvitix";
        this.bmpGalvitix.Size = new System.Drawing.Size(90, 12);
        this.bmpGalvitix.TabIndex = 0;
        this.bmpGalvitix.TabStop = false;
        // 
        // lblRegister
        // 
        this.lblRegister.ForeColor = System.Drawing.Color.Firebrick;
        this.lblRegister.Location = new System.Drawing.Point(105, 5);
        this.lblRegister.Name = "lblRegister";
        this.lblRegister.Size = new System.Drawing.Size(125, 17);
        this.lblRegister.TabIndex = 1;
        this.lblRegister.Text = "(cópia não registrada)";
        this.lblRegister.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.lblRegister.Visible = false;
        // 
        // btnRegister
        // 
        this.btnRegister.Location = new System.Drawing.Point(150, 25);
        this.btnRegister.Name = "btnRegister";
        this.btnRegister.Size = new System.Drawing.Size(85, 23);
        this.btnRegister.TabIndex = 2;
        this.btnRegister.Text = "REGISTRAR";
        this.btnRegister.Visible = false;
        this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
        // 
        // lblVersion
        // 
        this.lblVersion.Location = new System.Drawing.Point(5, 225);
        this.lblVersion.Name = "lblVersion";
        this.lblVersion.Size = new System.Drawing.Size(225, 17);
        this.lblVersion.TabIndex = 3;
        this.lblVersion.Text = "Versão";
        // 
        // lblCopyright
        // 
        this.lblCopyright.Location = new System.Drawing.Point(5, 245);
        this.lblCopyright.Name = "lblCopyright";
        this.lblCopyright.Size = new System.Drawing.Size(225, 17);
        this.lblCopyright.TabIndex = 4;
        this.lblCopyright.Text = "Copyright";
        // 
        // bmpLogo
        // 
        this.bmpLogo.Location = new System.Drawing.Point(5, 185);
        this.bmpLogo.Name = "bmpLogo";
        this.bmpLogo.Size = new System.Drawing.Size(225, 29);
        this.bmpLogo.TabIndex = 5;
        this.bmpLogo.TabStop = false;

        this.txtConsultor.Location = new System.Drawing.Point(5, 60);
        this.txtConsultor.Name = "txtConsultor";
        this.txtConsultor.Size = new System.Drawing.Size(225, 34);
        this.txtConsultor.TabIndex = 6;
        this.txtConsultor.Text = "Consultor";
        // 
        // Abertura
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(232, 286);

        this.Controls.Add(this.txtConsultor);
        this.Controls.Add(this.bmpLogo);
        this.Controls.Add(this.lblCopyright);
        this.Controls.Add(this.lblVersion);
        this.Controls.Add(this.btnRegister);
        this.Controls.Add(this.lblRegister);
        this.Controls.Add(this.bmpGalvitix);
        this.Menu = this.MainMenu1;
        this.MinimizeBox = false;
        this.Name = "Abertura";
        this.Text = "HandOrders";
        this.Load += new System.EventHandler(this.Abertura_Load);
        this.Closing += new CancelEventHandler(this.Abertura_Closing);
        this.ResumeLayout(false);
      }
      #endregion


      /// <summary>
      /// InicializaBaseDados runs after the static path and version fields are filled and before
      /// AbreLicenca and RefreshView's AbreConsultor.
      /// </summary>
      private void Abertura_Load(object sender, System.EventArgs e)
      {
        System.IO.Stream flBmp;
        Bitmap Bmp;
        // The first module's fully qualified name is the full path of the executable file, which
        // is then split into file name and directory.
        UDados.Units.UDados.strExecutableFullName = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
        UDados.Units.UDados.strExecutableName = System.IO.Path.GetFileName(UDados.Units.UDados.strExecutableFullName);
        UDados.Units.UDados.strExecutablePath = System.IO.Path.GetDirectoryName(UDados.Units.UDados.strExecutableFullName);
        // Adds a trailing separator, so "\Program Files\App" becomes "\Program Files\App\" and a
        // file name can be appended directly.
        UDados.Units.UDados.strExecutablePath = Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(UDados.Units.UDados.strExecutablePath);

        UDados.Units.UDados.strProductName = Assembly.GetExecutingAssembly().GetName().Name.ToString();
        UDados.Units.UDados.strProductVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        UDados.Units.UDados.strProductCopyright = "© 2011 Galvitix Software";

        // GetManifestResourceStream returns null when no embedded resource has exactly this name.
        flBmp = GetType().Assembly.GetManifestResourceStream("HandOrdersWindowsMobile.bmp");
        Bmp = new System.Drawing.Bitmap(flBmp);
        bmpLogo.Image = Bmp;

        flBmp = GetType().Assembly.GetManifestResourceStream("Galvitix.bmp");
        Bmp = new System.Drawing.Bitmap(flBmp);
        bmpGalvitix.Image = Bmp;

        lblVersion.Text = "Versão " + UDados.Units.UDados.strProductVersion;
        lblCopyright.Text = UDados.Units.UDados.strProductCopyright;

        UDados.Units.UDados.InicializaBaseDados();

        // RegistroOk is reset first, so it stays false when AbreLicenca leaves RLicenca null.
        UDados.Units.UDados.RegistroOk = false;
        UDados.Units.UDados.AbreLicenca();
        if (UDados.Units.UDados.RLicenca != null)
          try
          {
            // The copy counts as registered only when VerRegistro accepts the stored Registro and
            // ff returns 0 for the stored Autorizacao against mAuthorization.
            if (UDados.Units.UDados.VerRegistro(UDados.Units.UDados.RLicenca["Registro"].ToString())
              && (Borland.Delphi.Units.System.ff(UDados.Units.UDados.RLicenca["Autorizacao"].ToString(), UDados.Units.UDados.mAuthorization) == 0))
              UDados.Units.UDados.RegistroOk = true;
            else
              UDados.Units.UDados.RegistroOk = false;
          }
          catch (Exception er)
          {
            // A non-CLS exception is unwrapped. Any exception from reading or checking the licence
            // fields leaves RegistroOk false.
            object Erro = er is RuntimeWrappedException ? ((RuntimeWrappedException)er).WrappedException : er;
            Borland.Delphi.Units.System.ev = Erro;
            UDados.Units.UDados.RegistroOk = false;
            Borland.Delphi.Units.System.ev = null;
          }

        RefreshView();
      }

      private void MenuPedidos_Click(object sender, System.EventArgs e)
      {
        // Both flags are set before the list form is constructed. The Produtos and Condições items
        // clear only isOrdering and leave isClient as it was.
        UDados.Units.UDados.isClient = false;
        UDados.Units.UDados.isOrdering = true;

        ListaPedidos fPedidos = new ListaPedidos();
        // Show is modeless, so this handler returns at once and does not dispose the form.
        fPedidos.Show();
      }

      private void MenuClientes_Click(object sender, System.EventArgs e)
      {
        UDados.Units.UDados.isClient = true;
        UDados.Units.UDados.isOrdering = false;

        ListaClientes fClientes = new ListaClientes();
        fClientes.Show();
      }

      private void MenuProdutos_Click(object sender, System.EventArgs e)
      {
        UDados.Units.UDados.isOrdering = false;

        ListaProdutos fProdutos = new ListaProdutos();
        fProdutos.Show();
      }

      private void MenuCondicoes_Click(object sender, System.EventArgs e)
      {
        UDados.Units.UDados.isOrdering = false;

        ListaCondicoes fCondicoes = new ListaCondicoes();
        fCondicoes.Show();
      }

      private void btnRegister_Click(object sender, System.EventArgs e)
      {
        // ShowDialog blocks until the licence form closes. The form is then disposed, and
        // RefreshView updates the prompt from whatever RegistroOk now holds; RefreshView does not
        // repeat the check from Load.
        ULicenciamento.Licenciamento fLicenciamento = new ULicenciamento.Licenciamento();
        fLicenciamento.ShowDialog();
        fLicenciamento.Dispose();
        RefreshView();
      }

      private void MenuSobre_Click(object sender, System.EventArgs e)
      {
        USobre.Sobre fSobre = new USobre.Sobre();
        fSobre.Show();
      }

      private void MenuParametros_Click(object sender, System.EventArgs e)
      {
        UParametros.Parametros fParametros = new UParametros.Parametros();
        fParametros.Show();
      }

      private void MenuConsultor_Click(object sender, System.EventArgs e)
      {
        UConsultor.Consultor fConsultor = new UConsultor.Consultor();
        // After the modal consultant form closes, RefreshView reloads the consultant record so the
        // label shows any change.
        fConsultor.ShowDialog();
        fConsultor.Dispose();
        RefreshView();
      }

      private void Abertura_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
        // e.Cancel is never set, so the window always closes after AtualizaBaseDados returns.
        UDados.Units.UDados.AtualizaBaseDados();
      }

      private void MenuPrecos_Click(object sender, System.EventArgs e)
      {
          UTabelaPreco.TabelaPreco fSimpleList = new UTabelaPreco.TabelaPreco();
          fSimpleList.Show();
      }

      private void MenuResumo_Click(object sender, System.EventArgs e)
      {
          UResumo.Resumo fResumo = new UResumo.Resumo();
          fResumo.Show();

      }

        /// <summary>
        /// RegistroOk drives the registration label and button together, so both are either shown
        /// or hidden.
        /// </summary>
        internal void RefreshView()
        {
            lblRegister.Visible = !UDados.Units.UDados.RegistroOk;
            btnRegister.Visible = !UDados.Units.UDados.RegistroOk;

            // When AbreConsultor leaves RConsultor null, ConsultorEU and txtConsultor keep their
            // previous values, which at first is the label's design-time text "Consultor".
            UDados.Units.UDados.AbreConsultor();

            if (UDados.Units.UDados.RConsultor != null)
                try
                {
                    // If reading Id or Nome throws, ConsultorEU and the label are both cleared to
                    // empty strings.
                    UDados.Units.UDados.ConsultorEU = UDados.Units.UDados.RConsultor["Id"].ToString();
                    txtConsultor.Text = UDados.Units.UDados.RConsultor["Nome"].ToString();
                }
                catch (Exception er)
                {
                    object Erro = er is RuntimeWrappedException ? ((RuntimeWrappedException)er).WrappedException : er;
                    Borland.Delphi.Units.System.ev = Erro;
                    UDados.Units.UDados.ConsultorEU = "";
                    txtConsultor.Text = "";
                    Borland.Delphi.Units.System.ev = null;
                }
        }

        /// <summary>
        /// Reads and writes go through FormHelper; InitializeComponent sets this to 5 by 13.
        /// </summary>
        public System.Drawing.Size AutoScaleBaseSize
        {
          get
          {
            return FormHelper.get_AutoScaleBaseSize(this);
          }
          [param: In] set
          {
            FormHelper.set_AutoScaleBaseSize(this, value);
          }
        }
    }
}
