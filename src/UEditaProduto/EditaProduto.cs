/*
 * Edits one product record: the form either fills a new record with defaults or loads the existing
 * one, checks the entries, and then writes them back to the shared product table. Load reads
 * shared flags from UDados and UEditaProduto.Units: the product key being edited, the current row
 * and the parameter row. The load settings decide which fields show and whether the code field can
 * be edited. Validating handlers only warn as the user moves between fields. Validated handlers
 * recompute the unit price and switch the fraction-related controls on or off. On save,
 * ValidaRegistro repeats every check, then the row is filled, added to the table if new, and
 * persisted. Closing the form always triggers a database update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Garvezo.WindowsCE;
using UDados.Units;
using Borland.Vcl.Units;

namespace UEditaProduto
{
	public class EditaProduto : System.Windows.Forms.Form
	{
            private System.ComponentModel.Container Components;
            private System.Windows.Forms.Button bGRAVAR;
            private System.Windows.Forms.Button bEXCLUIR;
            private System.Windows.Forms.Label Label1;
            private System.Windows.Forms.TextBox eCodigo;
            private System.Windows.Forms.TextBox eDescricao;
            private System.Windows.Forms.Label Label2;
            private System.Windows.Forms.TextBox eEmbalagem;
            private System.Windows.Forms.Label Label3;
            private System.Windows.Forms.TextBox eQuantidadeCaixa;
            private System.Windows.Forms.Label Label4;
            private System.Windows.Forms.CheckBox eFraciona;
            private System.Windows.Forms.TextBox ePrecoCaixa;
            private System.Windows.Forms.Label Label5;
            private System.Windows.Forms.TextBox ePrecoUnidade;
            private System.Windows.Forms.Label Label6;
            private System.Windows.Forms.ComboBox eSituacao;
            private System.Windows.Forms.Label Label7;
            private System.Windows.Forms.TextBox eEstoqueCaixas;
            private System.Windows.Forms.Label Label8;
            private System.Windows.Forms.TextBox eEstoqueUnidades;
            private System.Windows.Forms.Label txtEstoque;
            private System.Windows.Forms.MainMenu MainMenu1;

            /// <summary>
            /// Builds the controls and sets their tab order, 0 through 20 in screen order. It wires
            /// validation events only to the numeric fields and the Fraciona box. Each text box
            /// starts with its own name as placeholder text, which Load then overwrites.
            /// </summary>
            private void InitializeComponent()
            {
                this.bGRAVAR = new System.Windows.Forms.Button();
                this.bEXCLUIR = new System.Windows.Forms.Button();
                this.Label1 = new System.Windows.Forms.Label();
                this.eCodigo = new System.Windows.Forms.TextBox();
                this.eDescricao = new System.Windows.Forms.TextBox();
                this.Label2 = new System.Windows.Forms.Label();
                this.eEmbalagem = new System.Windows.Forms.TextBox();
                this.Label3 = new System.Windows.Forms.Label();
                this.eQuantidadeCaixa = new System.Windows.Forms.TextBox();
                this.Label4 = new System.Windows.Forms.Label();
                this.ePrecoCaixa = new System.Windows.Forms.TextBox();
                this.Label8 = new System.Windows.Forms.Label();
                this.ePrecoUnidade = new System.Windows.Forms.TextBox();
                this.Label6 = new System.Windows.Forms.Label();
                this.Label5 = new System.Windows.Forms.Label();
                this.eEstoqueCaixas = new System.Windows.Forms.TextBox();
                this.txtEstoque = new System.Windows.Forms.Label();
                this.eEstoqueUnidades = new System.Windows.Forms.TextBox();
                this.Label7 = new System.Windows.Forms.Label();
                this.eFraciona = new System.Windows.Forms.CheckBox();
                this.eSituacao = new System.Windows.Forms.ComboBox();
                this.MainMenu1 = new System.Windows.Forms.MainMenu();
                Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
                this.bGRAVAR.Location = new System.Drawing.Point(5, 240);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.bGRAVAR, "bGRAVAR");
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bGRAVAR, 19);
                this.bGRAVAR.Text = "GRAVAR";
                this.bGRAVAR.Click += new System.EventHandler(this.bGRAVAR_Click);
                this.bEXCLUIR.Location = new System.Drawing.Point(85, 240);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.bEXCLUIR, "bEXCLUIR");
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bEXCLUIR, 20);
                this.bEXCLUIR.Text = "EXCLUIR";
                this.bEXCLUIR.Click += new System.EventHandler(this.bEXCLUIR_Click);
                this.Label1.Location = new System.Drawing.Point(5, 5);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label1, "Label1");
                this.Label1.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label1, 0);
                this.Label1.Text = "Código";
                this.eCodigo.Location = new System.Drawing.Point(75, 5);
                this.eCodigo.MaxLength = 20;
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eCodigo, "eCodigo");
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eCodigo, 1);
                this.eCodigo.Text = "eCodigo";
                this.eDescricao.Location = new System.Drawing.Point(75, 30);
                this.eDescricao.MaxLength = 75;
                this.eDescricao.Multiline = true;
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eDescricao, "eDescricao");
                this.eDescricao.Size = new System.Drawing.Size(155, 50);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eDescricao, 3);
                this.eDescricao.Text = "eDescricao";
                this.Label2.Location = new System.Drawing.Point(5, 30);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label2, "Label2");
                this.Label2.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label2, 2);
                this.Label2.Text = "Descrição";
                this.eEmbalagem.Location = new System.Drawing.Point(75, 85);
                this.eEmbalagem.MaxLength = 10;
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eEmbalagem, "eEmbalagem");
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eEmbalagem, 5);
                this.eEmbalagem.Text = "eEmbalagem";
                this.Label3.Location = new System.Drawing.Point(5, 85);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label3, "Label3");
                this.Label3.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label3, 4);
                this.Label3.Text = "Embalagem";
                this.eQuantidadeCaixa.Location = new System.Drawing.Point(75, 110);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eQuantidadeCaixa, "eQuantidadeCaixa");
                this.eQuantidadeCaixa.Size = new System.Drawing.Size(35, 20);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eQuantidadeCaixa, 7);
                this.eQuantidadeCaixa.Text = "eQuantidadeCaixa";
                this.eQuantidadeCaixa.Validating += new System.ComponentModel.CancelEventHandler(this.eQuantidadeCaixa_Validating);
                this.eQuantidadeCaixa.Validated += new System.EventHandler(this.eQuantidadeCaixa_Validated);
                this.Label4.Location = new System.Drawing.Point(5, 110);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label4, "Label4");
                this.Label4.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label4, 6);
                this.Label4.Text = "Qtde/Caixa";
                this.ePrecoCaixa.Location = new System.Drawing.Point(75, 185);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.ePrecoCaixa, "ePrecoCaixa");
                this.ePrecoCaixa.Size = new System.Drawing.Size(70, 20);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.ePrecoCaixa, 14);
                this.ePrecoCaixa.Text = "ePrecoCaixa";
                this.ePrecoCaixa.Validating += new System.ComponentModel.CancelEventHandler(this.ePrecoCaixa_Validating);
                this.ePrecoCaixa.Validated += new System.EventHandler(this.ePrecoCaixa_Validated);
                this.Label8.Location = new System.Drawing.Point(5, 185);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label8, "Label8");
                this.Label8.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label8, 13);
                this.Label8.Text = "Preço";
                this.ePrecoUnidade.Location = new System.Drawing.Point(150, 185);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.ePrecoUnidade, "ePrecoUnidade");
                this.ePrecoUnidade.Size = new System.Drawing.Size(70, 20);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.ePrecoUnidade, 15);
                this.ePrecoUnidade.Text = "ePrecoUnidade";
                this.ePrecoUnidade.Validating += new System.ComponentModel.CancelEventHandler(this.ePrecoUnidade_Validating);
                this.Label6.Location = new System.Drawing.Point(75, 165);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label6, "Label6");
                this.Label6.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label6, 11);
                this.Label6.Text = "Caixa";
                this.Label5.Location = new System.Drawing.Point(5, 135);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label5, "Label5");
                this.Label5.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label5, 9);
                this.Label5.Text = "Situação";
                this.eEstoqueCaixas.Location = new System.Drawing.Point(75, 210);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eEstoqueCaixas, "eEstoqueCaixas");
                this.eEstoqueCaixas.Size = new System.Drawing.Size(45, 20);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eEstoqueCaixas, 17);
                this.eEstoqueCaixas.Text = "eEstoqueCaixas";
                this.eEstoqueCaixas.Validating += new System.ComponentModel.CancelEventHandler(this.eEstoqueCaixas_Validating);
                this.txtEstoque.Location = new System.Drawing.Point(5, 210);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.txtEstoque, "txtEstoque");
                this.txtEstoque.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.txtEstoque, 16);
                this.txtEstoque.Text = "Estoque";
                this.eEstoqueUnidades.Location = new System.Drawing.Point(150, 210);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eEstoqueUnidades, "eEstoqueUnidades");
                this.eEstoqueUnidades.Size = new System.Drawing.Size(45, 20);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eEstoqueUnidades, 18);
                this.eEstoqueUnidades.Text = "eEstoqueUnidades";
                this.eEstoqueUnidades.Validating += new System.ComponentModel.CancelEventHandler(this.eEstoqueUnidades_Validating);
                this.Label7.Location = new System.Drawing.Point(150, 165);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.Label7, "Label7");
                this.Label7.Size = new System.Drawing.Size(70, 17);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label7, 12);
                this.Label7.Text = "Unidade";
                this.eFraciona.Location = new System.Drawing.Point(115, 110);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eFraciona, "eFraciona");
                this.eFraciona.Size = new System.Drawing.Size(70, 24);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eFraciona, 8);
                this.eFraciona.Text = "Fraciona";
                this.eFraciona.Validated += new System.EventHandler(this.eFraciona_Validated);
                Garvezo.WindowsCE.ComboBox_ObjectCollectionHelper.AddRange(this.eSituacao.Items, new object[] { "Liberado", "Suspenso", "Pouco Estoque" });
                this.eSituacao.Location = new System.Drawing.Point(75, 135);
                Garvezo.WindowsCE.ControlHelper.set_Name(this.eSituacao, "eSituacao");
                this.eSituacao.Size = new System.Drawing.Size(121, 21);
                Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eSituacao, 10);
                this.eSituacao.Text = "eSituacao";
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.ClientSize = new System.Drawing.Size(232, 286);
                this.Controls.Add(this.eCodigo);
                this.Controls.Add(this.eDescricao);
                this.Controls.Add(this.eEmbalagem);
                this.Controls.Add(this.eQuantidadeCaixa);
                this.Controls.Add(this.ePrecoCaixa);
                this.Controls.Add(this.ePrecoUnidade);
                this.Controls.Add(this.eEstoqueCaixas);
                this.Controls.Add(this.eEstoqueUnidades);
                this.Controls.Add(this.Label1);
                this.Controls.Add(this.Label2);
                this.Controls.Add(this.Label3);
                this.Controls.Add(this.Label4);
                this.Controls.Add(this.eFraciona);
                this.Controls.Add(this.eSituacao);
                this.Controls.Add(this.Label5);
                this.Controls.Add(this.Label6);
                this.Controls.Add(this.Label7);
                this.Controls.Add(this.Label8);
                this.Controls.Add(this.txtEstoque);
                this.Controls.Add(this.bGRAVAR);
                this.Controls.Add(this.bEXCLUIR);
                this.Menu = this.MainMenu1;
                this.MinimizeBox = false;
                Garvezo.WindowsCE.ControlHelper.set_Name(this, "EditaProduto");
                this.Text = "Produto";
                this.Closing += new System.ComponentModel.CancelEventHandler(this.EditaProduto_Closing);
                this.Load += new System.EventHandler(this.EditaProduto_Load);
                Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
            }
            #region Event Handling

            private void EditaProduto_Load(object sender, EventArgs e)
            {
                // If no parameter row is loaded, the parameter-driven settings below are skipped
                // and the designer defaults stay: code editable, stock fields visible.
                UDados.Units.UDados.AbreParametros();
                if ((UDados.Units.UDados.RParametros != null))
                {
                    this.eCodigo.Enabled = !(bool)UDados.Units.UDados.RParametros["AutoCodProduto"];
                    this.txtEstoque.Visible = (bool)UDados.Units.UDados.RParametros["ControlaEstoque"];
                    this.eEstoqueCaixas.Visible = (bool)UDados.Units.UDados.RParametros["ControlaEstoque"];
                    this.eEstoqueUnidades.Visible = (bool)UDados.Units.UDados.RParametros["ControlaEstoque"];
                }
                // Products are opened before RProdutos is read in the edit branch below.
                UDados.Units.UDados.AbreProdutos();
                // An empty or null key means a new product. The key is kept in OldProduto so the
                // delete prompt names the record as it was loaded, even if the code field has been
                // changed.
                UEditaProduto.Units.UEditaProduto.isAdding = System.String.IsNullOrEmpty(UDados.Units.UDados.ProdutoEU);
                UEditaProduto.Units.UEditaProduto.OldProduto = UDados.Units.UDados.ProdutoEU;
                this.bEXCLUIR.Visible = !System.String.IsNullOrEmpty(UDados.Units.UDados.ProdutoEU);
                if (UEditaProduto.Units.UEditaProduto.isAdding)
                {
                    this.eCodigo.Text = UDados.Units.UDados.NewId;
                    this.eDescricao.Text = "";
                    this.eEmbalagem.Text = "";
                    this.eQuantidadeCaixa.Text = "1";
                    this.eFraciona.Checked = false;
                    this.ePrecoCaixa.Text = "0";
                    this.ePrecoUnidade.Text = "0";
                    this.eSituacao.Text = "Liberado";
                    this.eEstoqueCaixas.Text = "0";
                    this.eEstoqueUnidades.Text = "0";
                }
                else
                {
                    // When editing with no current row, the fields keep their placeholder texts
                    // from InitializeComponent.
                    if ((UDados.Units.UDados.RProdutos != null))
                    {
                        this.eCodigo.Text = UDados.Units.UDados.RProdutos["Codigo"].ToString();
                        this.eDescricao.Text = UDados.Units.UDados.RProdutos["Descricao"].ToString();
                        this.eEmbalagem.Text = UDados.Units.UDados.RProdutos["Embalagem"].ToString();
                        // Stored values pass through parse-with-default and reformat. A
                        // non-numeric stored quantity shows as "0", and a stored price of 12.5
                        // shows with two decimals.
                        this.eQuantidadeCaixa.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] { SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["QuantidadeCaixa"].ToString(), 0) });
                        this.eFraciona.Checked = SysUtils.StrToBoolDef(UDados.Units.UDados.RProdutos["Fraciona"].ToString(), false, false);
                        this.ePrecoCaixa.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] { SysUtils.StrToFloatDef(UDados.Units.UDados.RProdutos["PrecoCaixa"].ToString(), 0) });
                        this.ePrecoUnidade.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new object[] { SysUtils.StrToFloatDef(UDados.Units.UDados.RProdutos["PrecoUnidade"].ToString(), 0) });
                        this.eSituacao.Text = UDados.Units.UDados.RProdutos["Situacao"].ToString();
                        this.eEstoqueCaixas.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] { SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueCaixas"].ToString(), 0) });
                        this.eEstoqueUnidades.Text = Borland.Vcl.Units.SysUtils.Format("%d", new object[] { SysUtils.StrToIntDef(UDados.Units.UDados.RProdutos["EstoqueUnidades"].ToString(), 0) });
                    }
                }
                // Splitting into units only makes sense with more than one unit per box.
                // Unparsable text counts as 1, which disables the check box.
                this.eFraciona.Enabled = (SysUtils.StrToIntDef(this.eQuantidadeCaixa.Text, 1) > 1);
                // The same enabling rule that eFraciona_Validated applies later; it is repeated
                // here so the initial state matches the loaded values.
                this.ePrecoUnidade.Enabled = (this.eFraciona.Checked && (bool)UDados.Units.UDados.RParametros["AutoPrecoUnidade"]);
                this.eEstoqueUnidades.Enabled = this.eFraciona.Checked;
            }
            private void bGRAVAR_Click(object sender, EventArgs e)
            {
                // Every field is checked again here, because the per-field Validating handlers
                // only warn and never block the save.
                if (this.ValidaRegistro())
                {
                    try
                    {
                        // A new row takes the table's schema but joins the table only after all
                        // columns are filled, at the Rows.Add below. When editing, RProdutos is
                        // the existing row and is changed in place.
                        if (UEditaProduto.Units.UEditaProduto.isAdding)
                            UDados.Units.UDados.RProdutos = UDados.Units.UDados.TProdutos.NewRow();
                        if ((UDados.Units.UDados.RProdutos != null))
                        {
                            UDados.Units.UDados.RProdutos["Codigo"] = eCodigo.Text;
                            UDados.Units.UDados.RProdutos["Descricao"] = eDescricao.Text;
                            UDados.Units.UDados.RProdutos["Embalagem"] = eEmbalagem.Text;
                            // The default of 0 is not reached in practice, because ValidaRegistro
                            // has already confirmed that these texts parse.
                            UDados.Units.UDados.RProdutos["QuantidadeCaixa"] = (SysUtils.StrToIntDef(eQuantidadeCaixa.Text, 0));
                            UDados.Units.UDados.RProdutos["Fraciona"] = (eFraciona.Checked);
                            UDados.Units.UDados.RProdutos["PrecoCaixa"] = (SysUtils.StrToFloatDef(ePrecoCaixa.Text, 0));
                            UDados.Units.UDados.RProdutos["PrecoUnidade"] = (SysUtils.StrToFloatDef(ePrecoUnidade.Text, 0));
                            UDados.Units.UDados.RProdutos["Situacao"] = eSituacao.Text;
                            UDados.Units.UDados.RProdutos["EstoqueCaixas"] = (SysUtils.StrToIntDef(eEstoqueCaixas.Text, 0));
                            UDados.Units.UDados.RProdutos["EstoqueUnidades"] = (SysUtils.StrToIntDef(eEstoqueUnidades.Text, 0));

                            if (UEditaProduto.Units.UEditaProduto.isAdding)
                                UDados.Units.UDados.TProdutos.Rows.Add(UDados.Units.UDados.RProdutos);
                        }
                        // Saving happens before Close. Close then raises Closing, which calls
                        // AtualizaBaseDados.
                        UDados.Units.UDados.GravaProdutos();
                        this.Close();
                    }
                    catch (System.Exception E)
                    {
                        // A new row that joined the table before the failure is taken out again,
                        // so a retry adds only one. A duplicate code is reported as such and any
                        // other failure with its own message.
                        if (UEditaProduto.Units.UEditaProduto.isAdding && UDados.Units.UDados.RProdutos.RowState == System.Data.DataRowState.Added)
                            UDados.Units.UDados.TProdutos.Rows.Remove(UDados.Units.UDados.RProdutos);
                        MessageBox.Show(E is System.Data.ConstraintException ? SysUtils.Format("Código [%s] já cadastrado!", new object[] { eCodigo.Text }) : E.Message, "Erro");
                    }
                }
            }
            private void bEXCLUIR_Click(object sender, EventArgs e)
            {
                string msg;
                if (this.PodeExcluir())
                {
                    msg = SysUtils.Format("Excluir o produto [%s]?", new object[] { UEditaProduto.Units.UEditaProduto.OldProduto });
                    // Button2 ("No") is the default, so pressing Enter by accident does not
                    // delete.
                    UDados.Units.UDados.Resposta = MessageBox.Show(msg, "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if ((UDados.Units.UDados.Resposta == DialogResult.Yes) && (UDados.Units.UDados.RProdutos != null))
                    {
                        // The row is removed from the table and the reference cleared before
                        // saving, so nothing later reads a detached row.
                        UDados.Units.UDados.TProdutos.Rows.Remove(UDados.Units.UDados.RProdutos);
                        UDados.Units.UDados.RProdutos = null;
                        UDados.Units.UDados.GravaProdutos();
                        this.Close();
                    }
                }
            }
            /// <summary>
            /// Each Validating handler parses into the shared scratch values UDados.dValue or
            /// UDados.iValue and only shows a message. The field keeps its text, and focus moves
            /// on.
            /// </summary>
            private void ePrecoCaixa_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (!SysUtils.TryStrToFloat(this.ePrecoCaixa.Text, out UDados.Units.UDados.dValue) || (UDados.Units.UDados.dValue < 0))
                    MessageBox.Show("Preço Caixa inválido!", "Erro");
            }
            private void ePrecoUnidade_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (!SysUtils.TryStrToFloat(this.ePrecoUnidade.Text, out UDados.Units.UDados.dValue) || (UDados.Units.UDados.dValue < 0))
                    MessageBox.Show("Preço Unidade inválido!", "Erro");
            }
            /// <summary>
            /// Any integer passes, negative numbers included; only text that does not parse is
            /// reported.
            /// </summary>
            private void eEstoqueUnidades_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (!SysUtils.TryStrToInt(this.eEstoqueUnidades.Text, out UDados.Units.UDados.iValue))
                    MessageBox.Show("Estoque Unidades inválido!", "Erro");
            }
            /// <summary>
            /// Unlike the stock fields, the quantity must also be positive, so "0" is reported.
            /// </summary>
            private void eQuantidadeCaixa_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (!SysUtils.TryStrToInt(this.eQuantidadeCaixa.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0))
                    MessageBox.Show("Quantidade por Caixa inválida!", "Erro");
            }
            private void eQuantidadeCaixa_Validated(object sender, EventArgs e)
            {
                // The text is normalised to its parsed integer, so "007" becomes "7" and
                // unparsable "x" becomes "1", which then disables Fraciona.
                this.eQuantidadeCaixa.Text = System.Convert.ToString(SysUtils.StrToIntDef(this.eQuantidadeCaixa.Text, 1));
                this.eFraciona.Enabled = (SysUtils.StrToIntDef(this.eQuantidadeCaixa.Text, 1) > 1);
                // Setting Checked in code does not raise Validated, so the dependent enable states
                // are refreshed by calling the handler directly.
                if(!this.eFraciona.Enabled)
                {
                    this.eFraciona.Checked = false;
                    this.eFraciona_Validated(sender, e);
                }
                this.AtualizaPrecoUnidade();
            }
            private void ePrecoCaixa_Validated(object sender, EventArgs e)
            {
                this.AtualizaPrecoUnidade();
            }
            private void eFraciona_Validated(object sender, EventArgs e)
            {
                // Unit price becomes editable only for a fractioned product when the
                // AutoPrecoUnidade parameter is on. Unit stock follows the check box alone.
                this.ePrecoUnidade.Enabled = (this.eFraciona.Checked && (bool)UDados.Units.UDados.RParametros["AutoPrecoUnidade"]);
                this.eEstoqueUnidades.Enabled=this.eFraciona.Checked;
            }
            private void eEstoqueCaixas_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                if (!SysUtils.TryStrToInt(this.eEstoqueCaixas.Text, out UDados.Units.UDados.iValue))
                    MessageBox.Show("Estoque Caixas inválido!", "Erro");
            }
            private void EditaProduto_Closing(object sender, System.ComponentModel.CancelEventArgs e)
            {
                // Runs on every close, whether after save, after delete or when the user simply
                // leaves.
                UDados.Units.UDados.AtualizaBaseDados();
            }
            #endregion

            #region Dispose

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool Disposing)
            {
                // Components is disposed only on an explicit Dispose, not from the finalizer path.
                if (Disposing)
                    if (Components != null)
                        Components.Dispose();
                base.Dispose(Disposing);
            }

            #endregion

            /// <summary>
            /// With an invalid or negative box price the unit price is blanked. With quantity 1 it
            /// copies the box price text unchanged. With a larger quantity it is recomputed only
            /// when AutoPrecoUnidade is on; otherwise the typed value stays. For example, box price
            /// "12" with quantity 6 and the parameter on shows CalculaPrecoUnidade(12, 6) with two
            /// decimals. Quantity text that does not parse counts as 1.
            /// </summary>
            internal void AtualizaPrecoUnidade()
            {
                // calcula o preço unidade a partir do preço caixa e da quantidade por caixa
                if (!SysUtils.TryStrToFloat(ePrecoCaixa.Text, out UDados.Units.UDados.dValue) || (UDados.Units.UDados.dValue < 0))
                    ePrecoUnidade.Text = "";
                else
                {
                    if (SysUtils.StrToIntDef(eQuantidadeCaixa.Text, 1) == 1)
                        ePrecoUnidade.Text = ePrecoCaixa.Text;
                    else
                        if ((Boolean)UDados.Units.UDados.RParametros["AutoPrecoUnidade"])
                            ePrecoUnidade.Text = SysUtils.Format("%.2f", new object[] { UDados.Units.UDados.CalculaPrecoUnidade((decimal)(float)SysUtils.StrToFloatDef(ePrecoCaixa.Text, 0), SysUtils.StrToIntDef(eQuantidadeCaixa.Text, 1)) });
                }
            }
            /// <summary>
            /// Checks run in a fixed order, and each is gated by Result, so only the first failure
            /// is reported. Confirmation prompts can also stop the save, and two steps rewrite
            /// field texts before bGRAVAR_Click copies them into the row.
            /// </summary>
            internal Boolean ValidaRegistro()
            {
                // valida todos os campos do registro antes de gravar

                bool Result;
                // These decimals hold the values compared in the unit-price check below.
                decimal QuantCaixa;
                decimal PrecoCaixa;
                decimal PrecoUnidade;
                decimal PrecoCalculado;
                // Starts true; the first failing or declined step sets it false and every later
                // step is skipped.
                Result = true;

                // validação do Código
                if (Result)
                {
                    // Only emptiness is checked here; duplicate codes surface later as a
                    // ConstraintException during the save.
                    if (System.String.IsNullOrEmpty(eCodigo.Text))
                    {
                        MessageBox.Show("Código inválido!", "Erro");
                        Result = false;
                    }
                }

                // validação da Descrição
                if (Result)
                {
                    if (System.String.IsNullOrEmpty(eDescricao.Text))
                    {
                        MessageBox.Show("Descrição inválida!", "Erro");
                        Result = false;
                    }
                }

                // validação da Qtde/Caixa
                if (Result)
                {
                    // Uses the same rule as eQuantidadeCaixa_Validating: an integer greater than
                    // zero.
                    if (!SysUtils.TryStrToInt(eQuantidadeCaixa.Text, out UDados.Units.UDados.iValue) || (UDados.Units.UDados.iValue <= 0))
                    {
                        MessageBox.Show("Quantidade por Caixa inválida!", "Erro");
                        Result = false;
                    }
                }

                // validação do Preço Caixa
                if (Result)
                {
                    // The box price must parse and be zero or more before the unit price is
                    // derived from it.
                    if (!SysUtils.TryStrToFloat(ePrecoCaixa.Text, out UDados.Units.UDados.dValue) || (UDados.Units.UDados.dValue < 0))
                    {
                        MessageBox.Show("Preço Caixa inválido!", "Erro");
                        Result = false;
                    }
                }

                // se preço caixa válido, então atualiza preço unidade
                if (Result)
                {
                    // The unit price is refreshed first, so the comparison sees the derived value
                    // whenever automatic pricing applies. The casts go double to float to decimal,
                    // so both sides are compared at float precision.
                    AtualizaPrecoUnidade();
                    QuantCaixa = (decimal)(SysUtils.StrToIntDef(eQuantidadeCaixa.Text, 1));
                    PrecoCaixa = (decimal)(float)SysUtils.StrToFloatDef(ePrecoCaixa.Text, 0);
                    PrecoCalculado = UDados.Units.UDados.CalculaPrecoUnidade(PrecoCaixa, (int)QuantCaixa);
                    PrecoUnidade = (decimal)(float)SysUtils.StrToFloatDef(ePrecoUnidade.Text, 0);
                    if (PrecoUnidade != PrecoCalculado)
                    {
                        // A manually kept unit price that differs from the calculated one needs
                        // explicit approval. Both values are shown with two decimals, and "No" is
                        // the default.
                        UDados.Units.UDados.Resposta = MessageBox.Show(SysUtils.Format("Preço Unidade %.2f difere do calculado automaticamente %.2f. Confirmar?", new object[] { SysUtils.StrToFloatDef(ePrecoUnidade.Text, 0), PrecoCalculado }), "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        Result = (UDados.Units.UDados.Resposta == DialogResult.Yes);
                    }
                }

                // validação do Preço Unidade
                if (Result)
                {
                    // Checked after the comparison because AtualizaPrecoUnidade may have rewritten
                    // this field above.
                    if (!SysUtils.TryStrToFloat(ePrecoUnidade.Text, out UDados.Units.UDados.dValue) || (UDados.Units.UDados.dValue < 0))
                    {
                        MessageBox.Show("Preço Unidade inválido!", "Erro");
                        Result = false;
                    }
                }
                if (Result)
                {
                    // Both stock fields accept any integer here; their visibility and zeroing
                    // depend on the ControlaEstoque parameter further down.
                    if (!SysUtils.TryStrToInt(eEstoqueCaixas.Text, out UDados.Units.UDados.iValue))
                    {
                        MessageBox.Show("Estoque Caixas inválido!", "Erro");
                        Result = false;
                    }
                }
                if (Result)
                {
                    if (!SysUtils.TryStrToInt(eEstoqueUnidades.Text, out UDados.Units.UDados.iValue))
                    {
                        MessageBox.Show("Estoque Unidades inválido!", "Erro");
                        Result = false;
                    }
                }
                // se produto não fracionado, então deve zerar o estoque unidades
                if (Result)
                    if ((SysUtils.StrToIntDef(eEstoqueUnidades.Text, 0) != 0) && !eFraciona.Checked)
                    {
                        // Example: Fraciona unchecked and unit stock "3". Answering Yes sets the
                        // field to "0" before saving, while No cancels the save.
                        UDados.Units.UDados.Resposta = MessageBox.Show("Estoque Unidades será zerado, pois só o Estoque Caixas é relevante. Confirmar?", "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        Result = (UDados.Units.UDados.Resposta == DialogResult.Yes);
                        if (Result)
                            eEstoqueUnidades.Text = "0";
                    }

                // se não controla estoque, zera se for o caso
                if (Result)
                    if ((UDados.Units.UDados.RParametros != null))
                        if(!(bool)UDados.Units.UDados.RParametros["ControlaEstoque"])
                        {
                            eEstoqueCaixas.Text = "0";
                            eEstoqueUnidades.Text = "0";
                        }

                // True means every field passed and every prompt was accepted; the field texts may
                // have been adjusted along the way.
                return Result;
            }
            internal Boolean PodeExcluir()
            {
                return true;
            }

            public EditaProduto()
            {
                InitializeComponent();
            }

            /// <summary>
            /// Hides the Form property and routes both get and set through FormHelper;
            /// InitializeComponent assigns through it.
            /// </summary>
            public new System.Drawing.Size AutoScaleBaseSize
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
