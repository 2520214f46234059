/*
 * A dialog that adds, edits or deletes one row of the shared conditions table held by UDados, with
 * the fields Codigo, Condicao, Taxa, Vendor and Especial. On load it decides between adding and
 * editing from whether UDados.CondicaoEU is empty, and stores that choice and the old value in
 * static fields of UEditaCondicao.Units.UEditaCondicao. Saving validates the fields, fills
 * UDados.RCondicoes, adds it to the table when new, and persists through GravaCondicoes. Deleting
 * removes that same row. Any close then calls AtualizaBaseDados.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
namespace UEditaCondicao
{
  [Borland.Delphi.TUnitName("UEditaCondicao")]
  public class EditaCondicao : System.Windows.Forms.Form
  {
    #region 'VCL: Begin' COMPONENT LIST
    private System.ComponentModel.Container Components;
    private System.Windows.Forms.Button bGRAVAR;
    private System.Windows.Forms.Button bEXCLUIR;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.TextBox eCodigo;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.TextBox eCondicao;
    private System.Windows.Forms.Label Label3;
    private System.Windows.Forms.TextBox eTaxa;
    private System.Windows.Forms.CheckBox eVendor;
    private System.Windows.Forms.CheckBox eEspecial;
    private System.Windows.Forms.MainMenu MainMenu1;
    private System.Windows.Forms.Label Label4;
    private System.Windows.Forms.Label Label5;
    private System.Windows.Forms.Label Label6;
    #endregion

    #region 'VCL: Begin' INTERNAL COMPILER
    private void InitializeComponent()
    {
      this.bGRAVAR = new System.Windows.Forms.Button();
      this.bEXCLUIR = new System.Windows.Forms.Button();
      this.Label1 = new System.Windows.Forms.Label();
      this.eCodigo = new System.Windows.Forms.TextBox();
      this.Label2 = new System.Windows.Forms.Label();
      this.eCondicao = new System.Windows.Forms.TextBox();
      this.Label3 = new System.Windows.Forms.Label();
      this.eTaxa = new System.Windows.Forms.TextBox();
      this.eVendor = new System.Windows.Forms.CheckBox();
      this.eEspecial = new System.Windows.Forms.CheckBox();
      this.MainMenu1 = new System.Windows.Forms.MainMenu();
      this.Label4 = new System.Windows.Forms.Label();
      this.Label5 = new System.Windows.Forms.Label();
      this.Label6 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // bGRAVAR
      // 
      this.bGRAVAR.Location = new System.Drawing.Point(5, 240);
      this.bGRAVAR.Name = "bGRAVAR";
      this.bGRAVAR.TabIndex = 9;
      this.bGRAVAR.Text = "GRAVAR";
      this.bGRAVAR.Click += new System.EventHandler(this.bGRAVAR_Click);
      // 
      // bEXCLUIR
      // 
      this.bEXCLUIR.Location = new System.Drawing.Point(85, 240);
      this.bEXCLUIR.Name = "bEXCLUIR";
      this.bEXCLUIR.TabIndex = 10;
      this.bEXCLUIR.Text = "EXCLUIR";
      this.bEXCLUIR.Click += new System.EventHandler(this.bEXCLUIR_Click);
      // 
      // Label1
      // 
      this.Label1.Location = new System.Drawing.Point(5, 5);
      this.Label1.Name = "Label1";
      this.Label1.Size = new System.Drawing.Size(60, 17);
      this.Label1.TabIndex = 0;
      this.Label1.Text = "Código";
      // 
      // eCodigo
      // 
      this.eCodigo.Location = new System.Drawing.Point(70, 5);
      this.eCodigo.MaxLength = 10;
      this.eCodigo.Name = "eCodigo";
      this.eCodigo.Size = new System.Drawing.Size(35, 20);
      this.eCodigo.TabIndex = 1;
      this.eCodigo.Text = "eCodigo";
      // 
      // Label2
      // 
      this.Label2.Location = new System.Drawing.Point(5, 30);
      this.Label2.Name = "Label2";
      this.Label2.Size = new System.Drawing.Size(60, 17);
      this.Label2.TabIndex = 2;
      this.Label2.Text = "Condição";
      // 
      // eCondicao
      // 
      this.eCondicao.Location = new System.Drawing.Point(70, 30);
      this.eCondicao.MaxLength = 40;
      this.eCondicao.Multiline = true;
      this.eCondicao.Name = "eCondicao";
      this.eCondicao.Size = new System.Drawing.Size(160, 40);
      this.eCondicao.TabIndex = 3;
      this.eCondicao.Text = "eCondicao";
      // 
      // Label3
      // 
      this.Label3.Location = new System.Drawing.Point(5, 75);
      this.Label3.Name = "Label3";
      this.Label3.Size = new System.Drawing.Size(60, 17);
      this.Label3.TabIndex = 4;
      this.Label3.Text = "Taxa";
      // 
      // eTaxa
      // 
      this.eTaxa.Location = new System.Drawing.Point(70, 75);
      this.eTaxa.Name = "eTaxa";
      this.eTaxa.Size = new System.Drawing.Size(60, 20);
      this.eTaxa.TabIndex = 5;
      this.eTaxa.Text = "eTaxa";
      this.eTaxa.Validating += new System.ComponentModel.CancelEventHandler(this.eTaxa_Validating);
      // 
      // eVendor
      // 
      this.eVendor.Location = new System.Drawing.Point(70, 100);
      this.eVendor.Name = "eVendor";
      this.eVendor.Size = new System.Drawing.Size(80, 24);
      this.eVendor.TabIndex = 7;
      this.eVendor.Text = "Vendor";
      // 
      // eEspecial
      // 
      this.eEspecial.Location = new System.Drawing.Point(70, 125);
      this.eEspecial.Name = "eEspecial";
      this.eEspecial.Size = new System.Drawing.Size(80, 24);
      this.eEspecial.TabIndex = 8;
      this.eEspecial.Text = "Especial";
      // 
      // Label4
      // 
      this.Label4.Enabled = false;
      this.Label4.Location = new System.Drawing.Point(150, 75);
      this.Label4.Name = "Label4";
      this.Label4.Size = new System.Drawing.Size(80, 70);
      this.Label4.TabIndex = 6;
      this.Label4.Text = "Use a taxa como multiplicador para alteração de preços";
      // 
      // Label5
      // 
      this.Label5.Enabled = false;
      this.Label5.Location = new System.Drawing.Point(5, 160);
      this.Label5.Name = "Label5";
      this.Label5.Size = new System.Drawing.Size(225, 34);
      this.Label5.TabIndex = 11;
      this.Label5.Text = "Condição Vendor exclusiva de Cliente assinalado como Vendor.";
      // 
      // Label6
      // 
      this.Label6.Enabled = false;
      this.Label6.Location = new System.Drawing.Point(5, 195);
      this.Label6.Name = "Label6";
      this.Label6.Size = new System.Drawing.Size(225, 34);
      this.Label6.TabIndex = 12;
      this.Label6.Text = "Condição Especial permite desconto especial no item.";
      // 
      // EditaCondicao
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(232, 286);
      this.Controls.Add(this.Label6);
      this.Controls.Add(this.Label5);
      this.Controls.Add(this.eCodigo);
      this.Controls.Add(this.eCondicao);
      this.Controls.Add(this.eTaxa);
      this.Controls.Add(this.Label1);
      this.Controls.Add(this.Label2);
      this.Controls.Add(this.Label3);
      this.Controls.Add(this.eVendor);
      this.Controls.Add(this.eEspecial);
      this.Controls.Add(this.Label4);
      this.Controls.Add(this.bGRAVAR);
      this.Controls.Add(this.bEXCLUIR);
      this.Menu = this.MainMenu1;
      this.MinimizeBox = false;
      this.Name = "EditaCondicao";
      this.Text = "Condição";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.EditaCondicao_Closing);
      this.Load += new System.EventHandler(this.EditaCondicao_Load);
      this.ResumeLayout(false);
    }
    #endregion

    #region 'VCL: Begin' EVENTS
    #region 'VCL: EditaCondicao.FormLoad' EVENT
    private void EditaCondicao_Load(object sender, EventArgs e)
    {
      UDados.Units.UDados.AbreParametros();
      // The parameters must be opened before this read. When AutoCodCondicao is true the code box
      // is locked, so the code comes only from NewId.
      this.eCodigo.Enabled = !(bool)UDados.Units.UDados.RParametros["AutoCodCondicao"];
      UDados.Units.UDados.AbreCondicoes();
      // A null or empty CondicaoEU means a new record. OldCondicao keeps the value so the delete
      // prompt can show it later.
      UEditaCondicao.Units.UEditaCondicao.isAdding = string.IsNullOrEmpty(UDados.Units.UDados.CondicaoEU);
      UEditaCondicao.Units.UEditaCondicao.OldCondicao = UDados.Units.UDados.CondicaoEU;
      // Delete is offered only when editing an existing record.
      this.bEXCLUIR.Visible = !string.IsNullOrEmpty(UDados.Units.UDados.CondicaoEU);
      if (UEditaCondicao.Units.UEditaCondicao.isAdding == true)
      {
        this.eCodigo.Text = UDados.Units.UDados.NewId;
        this.eCondicao.Text = "";
        // A rate of 1 is a valid default, because validation rejects only values that fail to
        // parse or are 0 or below.
        this.eTaxa.Text = "1";
        this.eVendor.Checked = false;
        this.eEspecial.Checked = false;
      }
      else
      {
        // If no current row is set, the fields keep the placeholder text set in
        // InitializeComponent.
        if (UDados.Units.UDados.RCondicoes != null)
        {
          this.eCodigo.Text = UDados.Units.UDados.RCondicoes["Codigo"].ToString();
          this.eCondicao.Text = UDados.Units.UDados.RCondicoes["Condicao"].ToString();
          // The stored rate is shown with four decimals, so 1.5 becomes "1.5000". A value that
          // does not parse shows as 0.0000.
          this.eTaxa.Text = Borland.Vcl.Units.SysUtils.Format("%.4f",new object[] { Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RCondicoes["Taxa"].ToString(),0.0) });
          this.eVendor.Checked = Borland.Vcl.Units.SysUtils.StrToBoolDef(UDados.Units.UDados.RCondicoes["Vendor"].ToString(), false, false);
          this.eEspecial.Checked = Borland.Vcl.Units.SysUtils.StrToBoolDef(UDados.Units.UDados.RCondicoes["Especial"].ToString(), false, false);
        }
      }
    }
    #endregion

    #region 'VCL: EditaCondicao.btnGRAVARClick' EVENT
    /// <summary>
    /// Saves only after ValidaRegistro passes. On any failure the dialog stays open.
    /// </summary>
    private void bGRAVAR_Click(object sender, EventArgs e)
    {
      if(this.ValidaRegistro() == true)
      {
        try
        {
          if (UEditaCondicao.Units.UEditaCondicao.isAdding == true)
          {
            // The new row stays detached from the table until Rows.Add below, so a failure while
            // filling it leaves the table unchanged.
            UDados.Units.UDados.RCondicoes = UDados.Units.UDados.TCondicoes.NewRow();
          }
          if (UDados.Units.UDados.RCondicoes != null)
          {
            UDados.Units.UDados.RCondicoes["Codigo"] = this.eCodigo.Text;
            UDados.Units.UDados.RCondicoes["Condicao"] = this.eCondicao.Text;
            // The 0.0 fallback is not reached here, because ValidaRegistro has already parsed this
            // text as a positive number.
            UDados.Units.UDados.RCondicoes["Taxa"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(this.eTaxa.Text,0.0);
            UDados.Units.UDados.RCondicoes["Vendor"] = this.eVendor.Checked;
            UDados.Units.UDados.RCondicoes["Especial"] = this.eEspecial.Checked;
            if (UEditaCondicao.Units.UEditaCondicao.isAdding == true)
            {
              UDados.Units.UDados.TCondicoes.Rows.Add(UDados.Units.UDados.RCondicoes);
            }
          }
          // A duplicate code is reported as such and any other failure with its own message; the
          // form stays open so the user can change the code.
          UDados.Units.UDados.GravaCondicoes();
          this.Close();
        }
        catch (System.Exception E)
        {
          // A new row that joined the table before the failure is taken out again, so a retry
          // adds only one.
          if (UEditaCondicao.Units.UEditaCondicao.isAdding == true && UDados.Units.UDados.RCondicoes.RowState == System.Data.DataRowState.Added)
          {
            UDados.Units.UDados.TCondicoes.Rows.Remove(UDados.Units.UDados.RCondicoes);
          }
          // A ConstraintException is shown with the typed code, so "05" gives "Código [05] já
          // cadastrado!". Every other error shows its own message.
          System.Windows.Forms.MessageBox.Show(E is System.Data.ConstraintException ? Borland.Vcl.Units.SysUtils.Format("Código [%s] já cadastrado!", new object[] { this.eCodigo.Text }) : E.Message, "Erro");
        }
      }
    }
    #endregion

    #region 'VCL: EditaCondicao.btnEXCLUIRClick' EVENT
    private void bEXCLUIR_Click(object sender, EventArgs e)
    {
      if(this.PodeExcluir() == true)
      {
        // Button2 (No) is the default, so pressing Enter does not delete. The answer is stored in
        // the shared UDados.Resposta.
        UDados.Units.UDados.Resposta = System.Windows.Forms.MessageBox.Show(Borland.Vcl.Units.SysUtils.Format("Excluir a condição [%s]?", new object[] { UEditaCondicao.Units.UEditaCondicao.OldCondicao }), "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
        if (UDados.Units.UDados.Resposta == System.Windows.Forms.DialogResult.Yes)
        {
          if (UDados.Units.UDados.RCondicoes != null)
          {
            UDados.Units.UDados.TCondicoes.Rows.Remove(UDados.Units.UDados.RCondicoes);
            // The shared reference is cleared after removal so that no later code works on a row
            // that has left the table.
            UDados.Units.UDados.RCondicoes = null;
            UDados.Units.UDados.GravaCondicoes();
            this.Close();
          }
        }
      }
    }
    #endregion

    #region 'VCL: EditaCondicao.edTaxaExit' EVENT
    private void eTaxa_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // This only warns. e.Cancel is left false, so focus still moves on, and the check in
      // ValidaRegistro is what blocks saving a bad rate. The parsed value lands in the shared
      // UDados.dValue.
      if(Borland.Vcl.Units.SysUtils.TryStrToFloat(this.eTaxa.Text,out UDados.Units.UDados.dValue) == false || UDados.Units.UDados.dValue <= 0)
      {
        System.Windows.Forms.MessageBox.Show("Taxa inválida!", "Erro");
      }
    }
    #endregion
    #endregion

    #region 'VCL: EditaCondicao.FormClosing' EVENT
    private void EditaCondicao_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Runs on every close, whether after a save, after a delete or when the window is simply
      // closed.
      UDados.Units.UDados.AtualizaBaseDados();
    }
    #endregion

    #region 'VCL: EditaCondicao.FormCleanup' EVENT
    protected override void Dispose(bool Disposing)
    {
      if (Disposing && Components != null)
      {
        Components.Dispose();
      }
      base.Dispose(Disposing);
    }
    #endregion
  
    #region MANUAL CODE
    #region 'ValidaRegistro' METHOD
    /// <summary>
    /// Checks code, then description, then rate, and stops at the first failure, so only one
    /// message appears. With an empty code and an empty description, only "Código inválido!" is
    /// shown. A rate of "0", "-2" or "abc" fails.
    /// </summary>
    internal bool ValidaRegistro()
    {
      bool Result = true;
      if(Result == true && this.eCodigo.Text == "")
      {
        System.Windows.Forms.MessageBox.Show("Código inválido!", "Erro");
        Result = false;
      }
      if(Result == true && this.eCondicao.Text == "")
      {
        System.Windows.Forms.MessageBox.Show("Condição inválida!", "Erro");
        Result = false;
      }
      if(Result == true)
      {
        if(Borland.Vcl.Units.SysUtils.TryStrToFloat(this.eTaxa.Text,out UDados.Units.UDados.dValue) == false || UDados.Units.UDados.dValue <= 0)
        {
          System.Windows.Forms.MessageBox.Show("Taxa inválida!", "Erro");
          Result = false;
        }
      }
      return Result;
    }
    #endregion

    #region 'PodeExcluir' METHOD
    internal bool PodeExcluir()
    {
      return true;
    }
    #endregion
    #endregion

    #region 'VCL: Begin' CONSTRUCTOR / DESTRUCTOR
    public EditaCondicao() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Runs the class constructor of the UEditaCondicao unit type before this form is first used,
    /// so its static fields, such as isAdding and OldCondicao, are initialized.
    /// </summary>
    static EditaCondicao()
    {
      Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(UEditaCondicao.Units.UEditaCondicao).TypeHandle);
    }
    #endregion

    /// <summary>
    /// The value is kept through Garvezo.WindowsCE.FormHelper, and InitializeComponent sets it
    /// through this property.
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
  }
}
