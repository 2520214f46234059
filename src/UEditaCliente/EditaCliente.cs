/*
 * Edits one client record in a Windows Forms dialog whose data lives in shared static state in
 * UDados. On load, an empty UDados.ClienteEU selects add mode, where the fields get blank defaults
 * and a code from NewId; otherwise the fields are filled from the current row RClientes. Field
 * handlers check and reformat CNPJ/CPF, state registration, phone and e-mail as focus leaves them.
 * On save, ValidaRegistro repeats the checks, GRAVAR writes the fields into RClientes (a new row
 * when adding) and calls GravaClientes. isAdding, OldCliente and TipoDoc are static fields of
 * UEditaCliente.Units.UEditaCliente shared by all handlers.
 */
namespace UEditaCliente
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Borland.Delphi;
	using Borland.Vcl.Units;
	
	[Borland.Delphi.TUnitName("UEditaCliente")]
	public class EditaCliente : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent does not create this container, so Dispose skips it while it is
		/// null.
		/// </summary>
		private System.ComponentModel.Container Components;
		private System.Windows.Forms.Button bGRAVAR;
		private System.Windows.Forms.Button bEXCLUIR;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.TextBox eCodigo;
		private System.Windows.Forms.TextBox eNome;
		private System.Windows.Forms.Label Label2;
		private System.Windows.Forms.TextBox eEndereco;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.TextBox eNumero;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.TextBox eComplemento;
		private System.Windows.Forms.Label Label5;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.TextBox eBairro;
		private System.Windows.Forms.TextBox eCidade;
		private System.Windows.Forms.Label Label7;
		private System.Windows.Forms.ComboBox eEstado;
		private System.Windows.Forms.Label Label8;
		private System.Windows.Forms.TextBox eCEP;
		private System.Windows.Forms.Label Label9;
		private System.Windows.Forms.Label Label10;
		private System.Windows.Forms.TextBox eCNPJ;
		private System.Windows.Forms.TextBox eIE;
		private System.Windows.Forms.Label Label11;
		private System.Windows.Forms.TextBox eFone;
		private System.Windows.Forms.Label Label12;
		private System.Windows.Forms.TextBox eEmail;
		private System.Windows.Forms.Label Label13;
		private System.Windows.Forms.Label Label14;
		private System.Windows.Forms.TextBox eContato;
		private System.Windows.Forms.Label Label15;
		private System.Windows.Forms.ComboBox eClassificacao;
		private System.Windows.Forms.Label Label16;
		private System.Windows.Forms.TextBox eLimiteDisponivel;
		private System.Windows.Forms.Label Label17;
		private System.Windows.Forms.TextBox eLimiteCredito;
		private System.Windows.Forms.CheckBox eVendor;
		private System.Windows.Forms.Label Label18;
		private System.Windows.Forms.ComboBox eSituacao;
		private System.Windows.Forms.TabControl TabControl1;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.MainMenu MainMenu1;
		private System.Windows.Forms.MenuItem MenuPedidos;
		
		/// <summary>
		/// Builds the layout: three tab pages (address, documents and contact, credit) above the
		/// code and name boxes and the two buttons. Layout of the tab control, the pages and the
		/// form is suspended first and resumed at the end so the children are placed in one pass.
		/// Text boxes start with their own names as text, which EditaCliente_Load replaces when
		/// adding or when a current row exists. State and situation items are strings, while
		/// classification items are char values A to Z.
		/// </summary>
		private void InitializeComponent()
		{
			this.bGRAVAR = new System.Windows.Forms.Button();
			this.bEXCLUIR = new System.Windows.Forms.Button();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.eEndereco = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.eNumero = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.eComplemento = new System.Windows.Forms.TextBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.eBairro = new System.Windows.Forms.TextBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.eCidade = new System.Windows.Forms.TextBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.eEstado = new System.Windows.Forms.ComboBox();
			this.Label8 = new System.Windows.Forms.Label();
			this.eCEP = new System.Windows.Forms.TextBox();
			this.Label9 = new System.Windows.Forms.Label();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.eCNPJ = new System.Windows.Forms.TextBox();
			this.Label10 = new System.Windows.Forms.Label();
			this.eIE = new System.Windows.Forms.TextBox();
			this.Label11 = new System.Windows.Forms.Label();
			this.eFone = new System.Windows.Forms.TextBox();
			this.Label12 = new System.Windows.Forms.Label();
			this.eEmail = new System.Windows.Forms.TextBox();
			this.Label13 = new System.Windows.Forms.Label();
			this.eContato = new System.Windows.Forms.TextBox();
			this.Label14 = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.eClassificacao = new System.Windows.Forms.ComboBox();
			this.Label15 = new System.Windows.Forms.Label();
			this.eVendor = new System.Windows.Forms.CheckBox();
			this.eLimiteDisponivel = new System.Windows.Forms.TextBox();
			this.Label16 = new System.Windows.Forms.Label();
			this.eLimiteCredito = new System.Windows.Forms.TextBox();
			this.Label17 = new System.Windows.Forms.Label();
			this.eSituacao = new System.Windows.Forms.ComboBox();
			this.Label18 = new System.Windows.Forms.Label();
			this.eNome = new System.Windows.Forms.TextBox();
			this.eCodigo = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.MenuPedidos = new System.Windows.Forms.MenuItem();
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this.TabControl1);
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this.TabPage1);
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this.TabPage2);
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this.TabPage3);
			Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
			// 
			// bGRAVAR
			// 
			this.bGRAVAR.Location = new System.Drawing.Point(5, 240);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.bGRAVAR, "bGRAVAR");}
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bGRAVAR, 4);}
			this.bGRAVAR.Text = "GRAVAR";
			this.bGRAVAR.Click += new System.EventHandler(this.bGRAVAR_Click);
			// 
			// bEXCLUIR
			// 
			this.bEXCLUIR.Location = new System.Drawing.Point(85, 240);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.bEXCLUIR, "bEXCLUIR");}
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.bEXCLUIR, 5);}
			this.bEXCLUIR.Text = "EXCLUIR";
			this.bEXCLUIR.Click += new System.EventHandler(this.bEXCLUIR_Click);
			// 
			// TabControl1
			// 
			this.TabControl1.Controls.Add(this.TabPage1);
			this.TabControl1.Controls.Add(this.TabPage2);
			this.TabControl1.Controls.Add(this.TabPage3);
			this.TabControl1.Location = new System.Drawing.Point(0, 0);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.TabControl1, "TabControl1");}
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(240, 155);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.TabControl1, 6);}
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.eEndereco);
			this.TabPage1.Controls.Add(this.Label3);
			this.TabPage1.Controls.Add(this.eNumero);
			this.TabPage1.Controls.Add(this.Label4);
			this.TabPage1.Controls.Add(this.eComplemento);
			this.TabPage1.Controls.Add(this.Label5);
			this.TabPage1.Controls.Add(this.eBairro);
			this.TabPage1.Controls.Add(this.Label6);
			this.TabPage1.Controls.Add(this.eCidade);
			this.TabPage1.Controls.Add(this.Label7);
			this.TabPage1.Controls.Add(this.eEstado);
			this.TabPage1.Controls.Add(this.Label8);
			this.TabPage1.Controls.Add(this.eCEP);
			this.TabPage1.Controls.Add(this.Label9);
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.TabPage1, "TabPage1");}
			this.TabPage1.Size = new System.Drawing.Size(232, 129);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.TabPage1, 0);}
			this.TabPage1.Text = "Endereço";
			// 
			// eEndereco
			// 
			this.eEndereco.Location = new System.Drawing.Point(5, 20);
			this.eEndereco.MaxLength = 65;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eEndereco, "eEndereco");}
			this.eEndereco.Size = new System.Drawing.Size(180, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eEndereco, 8);}
			this.eEndereco.Text = "eEndereco";
			// 
			// Label3
			// 
			this.Label3.Location = new System.Drawing.Point(5, 5);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label3, "Label3");}
			this.Label3.Size = new System.Drawing.Size(180, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label3, 7);}
			this.Label3.Text = "Endereço";
			// 
			// eNumero
			// 
			this.eNumero.Location = new System.Drawing.Point(190, 20);
			this.eNumero.MaxLength = 9;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eNumero, "eNumero");}
			this.eNumero.Size = new System.Drawing.Size(40, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eNumero, 10);}
			this.eNumero.Text = "eNumero";
			// 
			// Label4
			// 
			this.Label4.Location = new System.Drawing.Point(190, 5);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label4, "Label4");}
			this.Label4.Size = new System.Drawing.Size(40, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label4, 9);}
			this.Label4.Text = "Nº";
			// 
			// eComplemento
			// 
			this.eComplemento.Location = new System.Drawing.Point(5, 60);
			this.eComplemento.MaxLength = 75;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eComplemento, "eComplemento");}
			this.eComplemento.Size = new System.Drawing.Size(105, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eComplemento, 12);}
			this.eComplemento.Text = "eComplemento";
			// 
			// Label5
			// 
			this.Label5.Location = new System.Drawing.Point(5, 45);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label5, "Label5");}
			this.Label5.Size = new System.Drawing.Size(105, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label5, 11);}
			this.Label5.Text = "Complemento";
			// 
			// eBairro
			// 
			this.eBairro.Location = new System.Drawing.Point(115, 60);
			this.eBairro.MaxLength = 40;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eBairro, "eBairro");}
			this.eBairro.Size = new System.Drawing.Size(115, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eBairro, 14);}
			this.eBairro.Text = "eBairro";
			// 
			// Label6
			// 
			this.Label6.Location = new System.Drawing.Point(115, 45);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label6, "Label6");}
			this.Label6.Size = new System.Drawing.Size(115, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label6, 13);}
			this.Label6.Text = "Bairro";
			// 
			// eCidade
			// 
			this.eCidade.Location = new System.Drawing.Point(5, 100);
			this.eCidade.MaxLength = 40;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eCidade, "eCidade");}
			this.eCidade.Size = new System.Drawing.Size(105, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eCidade, 16);}
			this.eCidade.Text = "eCidade";
			// 
			// Label7
			// 
			this.Label7.Location = new System.Drawing.Point(5, 85);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label7, "Label7");}
			this.Label7.Size = new System.Drawing.Size(105, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label7, 15);}
			this.Label7.Text = "Cidade";
			// 
			// eEstado
			// 
			this.eEstado.Items.AddRange(new object[] {
		"AC",
		"AL",
		"AM",
		"AP",
		"BA",
		"CE",
		"DF",
		"ES",
		"GO",
		"MA",
		"MG",
		"MS",
		"MT",
		"PA",
		"PB",
		"PE",
		"PI",
		"PR",
		"RJ",
		"RN",
		"RO",
		"RR",
		"RS",
		"SC",
		"SE",
		"SP",
		"TO"});
			this.eEstado.Location = new System.Drawing.Point(115, 100);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eEstado, "eEstado");}
			this.eEstado.Size = new System.Drawing.Size(40, 21);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eEstado, 18);}
			this.eEstado.Text = "eEstado";
			// 
			// Label8
			// 
			this.Label8.Location = new System.Drawing.Point(115, 85);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label8, "Label8");}
			this.Label8.Size = new System.Drawing.Size(40, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label8, 17);}
			this.Label8.Text = "Estado";
			// 
			// eCEP
			// 
			this.eCEP.Location = new System.Drawing.Point(160, 100);
			this.eCEP.MaxLength = 10;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eCEP, "eCEP");}
			this.eCEP.Size = new System.Drawing.Size(70, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eCEP, 20);}
			this.eCEP.Text = "eCEP";
			// 
			// Label9
			// 
			this.Label9.Location = new System.Drawing.Point(160, 85);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label9, "Label9");}
			this.Label9.Size = new System.Drawing.Size(70, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label9, 19);}
			this.Label9.Text = "CEP";
			// 
			// TabPage2
			// 
			this.TabPage2.Controls.Add(this.eCNPJ);
			this.TabPage2.Controls.Add(this.Label10);
			this.TabPage2.Controls.Add(this.eIE);
			this.TabPage2.Controls.Add(this.Label11);
			this.TabPage2.Controls.Add(this.eFone);
			this.TabPage2.Controls.Add(this.Label12);
			this.TabPage2.Controls.Add(this.eEmail);
			this.TabPage2.Controls.Add(this.Label13);
			this.TabPage2.Controls.Add(this.eContato);
			this.TabPage2.Controls.Add(this.Label14);
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.TabPage2, "TabPage2");}
			this.TabPage2.Size = new System.Drawing.Size(232, 129);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.TabPage2, 1);}
			this.TabPage2.Text = "Informações";
			// 
			// eCNPJ
			// 
			this.eCNPJ.Location = new System.Drawing.Point(5, 20);
			this.eCNPJ.MaxLength = 20;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eCNPJ, "eCNPJ");}
			this.eCNPJ.Size = new System.Drawing.Size(125, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eCNPJ, 22);}
			this.eCNPJ.Text = "eCNPJ";
			this.eCNPJ.Validating += new System.ComponentModel.CancelEventHandler(this.eCNPJ_Validating);
			this.eCNPJ.Validated += new System.EventHandler(this.eCNPJ_Validated);
			// 
			// Label10
			// 
			this.Label10.Location = new System.Drawing.Point(5, 5);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label10, "Label10");}
			this.Label10.Size = new System.Drawing.Size(125, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label10, 21);}
			this.Label10.Text = "CNPJ/CPF";
			// 
			// eIE
			// 
			this.eIE.Location = new System.Drawing.Point(135, 20);
			this.eIE.MaxLength = 20;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eIE, "eIE");}
			this.eIE.Size = new System.Drawing.Size(95, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eIE, 24);}
			this.eIE.Text = "eIE";
			this.eIE.Validated += new System.EventHandler(this.eIE_Validated);
			// 
			// Label11
			// 
			this.Label11.Location = new System.Drawing.Point(135, 5);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label11, "Label11");}
			this.Label11.Size = new System.Drawing.Size(95, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label11, 23);}
			this.Label11.Text = "I.Estadual";
			// 
			// eFone
			// 
			this.eFone.Location = new System.Drawing.Point(5, 60);
			this.eFone.MaxLength = 35;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eFone, "eFone");}
			this.eFone.Size = new System.Drawing.Size(95, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eFone, 26);}
			this.eFone.Text = "eFone";
			this.eFone.Validated += new System.EventHandler(this.eFone_Validated);
			// 
			// Label12
			// 
			this.Label12.Location = new System.Drawing.Point(5, 45);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label12, "Label12");}
			this.Label12.Size = new System.Drawing.Size(95, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label12, 25);}
			this.Label12.Text = "Fone";
			// 
			// eEmail
			// 
			this.eEmail.Location = new System.Drawing.Point(105, 60);
			this.eEmail.MaxLength = 100;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eEmail, "eEmail");}
			this.eEmail.Size = new System.Drawing.Size(125, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eEmail, 28);}
			this.eEmail.Text = "eEmail";
			this.eEmail.Validating += new System.ComponentModel.CancelEventHandler(this.eEmail_Validating);
			this.eEmail.Validated += new System.EventHandler(this.eEmail_Validated);
			// 
			// Label13
			// 
			this.Label13.Location = new System.Drawing.Point(105, 45);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label13, "Label13");}
			this.Label13.Size = new System.Drawing.Size(125, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label13, 27);}
			this.Label13.Text = "E-mail";
			// 
			// eContato
			// 
			this.eContato.Location = new System.Drawing.Point(5, 100);
			this.eContato.MaxLength = 50;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eContato, "eContato");}
			this.eContato.Size = new System.Drawing.Size(225, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eContato, 30);}
			this.eContato.Text = "eContato";
			// 
			// Label14
			// 
			this.Label14.Location = new System.Drawing.Point(5, 85);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label14, "Label14");}
			this.Label14.Size = new System.Drawing.Size(225, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label14, 29);}
			this.Label14.Text = "Contato";
			// 
			// TabPage3
			// 
			this.TabPage3.Controls.Add(this.eClassificacao);
			this.TabPage3.Controls.Add(this.Label15);
			this.TabPage3.Controls.Add(this.eVendor);
			this.TabPage3.Controls.Add(this.eLimiteDisponivel);
			this.TabPage3.Controls.Add(this.Label16);
			this.TabPage3.Controls.Add(this.eLimiteCredito);
			this.TabPage3.Controls.Add(this.Label17);
			this.TabPage3.Controls.Add(this.eSituacao);
			this.TabPage3.Controls.Add(this.Label18);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.TabPage3, "TabPage3");}
			this.TabPage3.Size = new System.Drawing.Size(232, 129);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.TabPage3, 2);}
			this.TabPage3.Text = "Crédito";
			// 
			// eClassificacao
			// 
			this.eClassificacao.Items.AddRange(new object[] {
		'A',
		'B',
		'C',
		'D',
		'E',
		'F',
		'G',
		'H',
		'I',
		'J',
		'K',
		'L',
		'M',
		'N',
		'O',
		'P',
		'Q',
		'R',
		'S',
		'T',
		'U',
		'V',
		'W',
		'X',
		'Y',
		'Z'});
			this.eClassificacao.Location = new System.Drawing.Point(110, 5);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eClassificacao, "eClassificacao");}
			this.eClassificacao.Size = new System.Drawing.Size(35, 21);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eClassificacao, 32);}
			this.eClassificacao.Text = "eClassificacao";
			// 
			// Label15
			// 
			this.Label15.Location = new System.Drawing.Point(5, 5);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label15, "Label15");}
			this.Label15.Size = new System.Drawing.Size(100, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label15, 31);}
			this.Label15.Text = "Classificação";
			// 
			// eVendor
			// 
			this.eVendor.Location = new System.Drawing.Point(165, 5);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eVendor, "eVendor");}
			this.eVendor.Size = new System.Drawing.Size(60, 24);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eVendor, 33);}
			this.eVendor.Text = "Vendor";
			// 
			// eLimiteDisponivel
			// 
			this.eLimiteDisponivel.Location = new System.Drawing.Point(110, 40);
			this.eLimiteDisponivel.MaxLength = 12;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eLimiteDisponivel, "eLimiteDisponivel");}
			this.eLimiteDisponivel.Size = new System.Drawing.Size(85, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eLimiteDisponivel, 35);}
			this.eLimiteDisponivel.Text = "eLimiteDisponivel";
			this.eLimiteDisponivel.Validating += new System.ComponentModel.CancelEventHandler(this.eLimiteDisponivel_Validating);
			// 
			// Label16
			// 
			this.Label16.Location = new System.Drawing.Point(5, 40);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label16, "Label16");}
			this.Label16.Size = new System.Drawing.Size(100, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label16, 34);}
			this.Label16.Text = "Limite Disponível";
			// 
			// eLimiteCredito
			// 
			this.eLimiteCredito.Location = new System.Drawing.Point(110, 65);
			this.eLimiteCredito.MaxLength = 12;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eLimiteCredito, "eLimiteCredito");}
			this.eLimiteCredito.Size = new System.Drawing.Size(85, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eLimiteCredito, 37);}
			this.eLimiteCredito.Text = "eLimiteCredito";
			this.eLimiteCredito.Validating += new System.ComponentModel.CancelEventHandler(this.eLimiteCredito_Validating);
			// 
			// Label17
			// 
			this.Label17.Location = new System.Drawing.Point(5, 65);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label17, "Label17");}
			this.Label17.Size = new System.Drawing.Size(100, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label17, 36);}
			this.Label17.Text = "Limite de Crédito";
			// 
			// eSituacao
			// 
			this.eSituacao.Items.AddRange(new object[] {
		"Normal",
		"Bloqueado",
		"Inativo"});
			this.eSituacao.Location = new System.Drawing.Point(110, 100);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eSituacao, "eSituacao");}
			this.eSituacao.Size = new System.Drawing.Size(85, 21);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eSituacao, 39);}
			this.eSituacao.Text = "eSituacao";
			// 
			// Label18
			// 
			this.Label18.Location = new System.Drawing.Point(5, 100);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label18, "Label18");}
			this.Label18.Size = new System.Drawing.Size(100, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label18, 38);}
			this.Label18.Text = "Situação";
			// 
			// eNome
			// 
			this.eNome.Location = new System.Drawing.Point(55, 175);
			this.eNome.MaxLength = 50;
			this.eNome.Multiline = true;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eNome, "eNome");}
			this.eNome.Size = new System.Drawing.Size(175, 60);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eNome, 3);}
			this.eNome.Text = "eNome";
			// 
			// eCodigo
			// 
			this.eCodigo.Location = new System.Drawing.Point(5, 175);
			this.eCodigo.MaxLength = 20;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.eCodigo, "eCodigo");}
			this.eCodigo.Size = new System.Drawing.Size(45, 20);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.eCodigo, 1);}
			this.eCodigo.Text = "eCodigo";
			// 
			// Label2
			// 
			this.Label2.Location = new System.Drawing.Point(55, 160);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label2, "Label2");}
			this.Label2.Size = new System.Drawing.Size(175, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label2, 2);}
			this.Label2.Text = "Nome";
			// 
			// Label1
			// 
			this.Label1.Location = new System.Drawing.Point(5, 160);
			{Garvezo.WindowsCE.ControlHelper.set_Name(this.Label1, "Label1");}
			this.Label1.Size = new System.Drawing.Size(45, 17);
			{Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label1, 0);}
			this.Label1.Text = "Código";
			// 
			// MainMenu1
			// 
			this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
		this.MenuPedidos});
			// 
			// MenuPedidos
			// 
			this.MenuPedidos.Index = 0;
			this.MenuPedidos.Text = "Pedidos";
			this.MenuPedidos.Click += new System.EventHandler(this.MenuPedidos_Click);
			// 
			//EditaCliente
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.eCodigo);
			this.Controls.Add(this.eNome);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.bGRAVAR);
			this.Controls.Add(this.bEXCLUIR);
			this.Controls.Add(this.TabControl1);
			this.Menu = this.MainMenu1;
			this.MinimizeBox = false;
			{Garvezo.WindowsCE.ControlHelper.set_Name(this, "EditaCliente");}
			this.Text = "Cliente";
			this.Load += new System.EventHandler(this.EditaCliente_Load);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this.TabControl1, false);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this.TabPage1, false);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this.TabPage2, false);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this.TabPage3, false);
			Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
		}
		
		/// <summary>
		/// Parameters are opened before AutoCodCliente is read, and clients before ClienteEU and
		/// RClientes are used.
		/// </summary>
		private void EditaCliente_Load(System.Object sender, System.EventArgs e)
		{
			UDados.Units.UDados.AbreParametros();
			// When AutoCodCliente is true the code box is disabled, so the generated NewId value
			// is the one saved.
			eCodigo.Enabled = !(System.Boolean) UDados.Units.UDados.RParametros["AutoCodCliente"];
			UDados.Units.UDados.AbreClientes();
			// OldCliente keeps the key as it was on load so the delete confirmation can name it.
			UEditaCliente.Units.UEditaCliente.isAdding = System.String.Compare(UDados.Units.UDados.ClienteEU, "") == 0;
			UEditaCliente.Units.UEditaCliente.OldCliente = UDados.Units.UDados.ClienteEU;
			// There is no stored row to remove in add mode, so the delete button is hidden then.
			bEXCLUIR.Visible = System.String.Compare(UDados.Units.UDados.ClienteEU, "") != 0;
			if (UEditaCliente.Units.UEditaCliente.isAdding)
			{
				// Limits start at "0" so they pass the numeric checks in ValidaRegistro, and
				// situation starts as Normal.
				eCodigo.Text = UDados.Units.UDados.NewId;
				eNome.Text = "";
				eEndereco.Text = "";
				eNumero.Text = "";
				eComplemento.Text = "";
				eBairro.Text = "";
				eCidade.Text = "";
				eEstado.Text = "";
				eCEP.Text = "";
				eCNPJ.Text = "";
				eIE.Text = "";
				eFone.Text = "";
				eEmail.Text = "";
				eContato.Text = "";
				eClassificacao.Text = "";
				eLimiteDisponivel.Text = "0";
				eLimiteCredito.Text = "0";
				eVendor.Checked = false;
				eSituacao.Text = "Normal";
			}
			else if (UDados.Units.UDados.RClientes != null)
			{
				// Convert.ToString turns a DBNull column into an empty string.
				eCodigo.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Codigo"]);
				eNome.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Nome"]);
				eEndereco.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Endereco"]);
				eNumero.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Numero"]);
				eComplemento.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Complemento"]);
				eBairro.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Bairro"]);
				eCidade.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Cidade"]);
				eEstado.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Estado"]);
				eCEP.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["CEP"]);
				eCNPJ.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["CNPJ"]);
				eIE.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["IE"]);
				eFone.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Fone"]);
				eEmail.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Email"]);
				eContato.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Contato"]);
				eClassificacao.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Classificacao"]);
				// A DBNull or unparsable limit becomes 0.0 through StrToFloatDef and is then shown
				// with two decimals, so 1500 shows as 1500.00 with the current decimal separator.
				// StrToBoolDef below falls back to false when the stored Vendor text is not a
				// recognised Boolean.
				eLimiteDisponivel.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new System.Object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RClientes["LimiteDisponivel"].ToString(), 0.0)});
				eLimiteCredito.Text = Borland.Vcl.Units.SysUtils.Format("%.2f", new System.Object[] {Borland.Vcl.Units.SysUtils.StrToFloatDef(UDados.Units.UDados.RClientes["LimiteCredito"].ToString(), 0.0)});
				eVendor.Checked = Borland.Vcl.Units.SysUtils.StrToBoolDef(UDados.Units.UDados.RClientes["Vendor"].ToString(), false);
				eSituacao.Text = System.Convert.ToString(UDados.Units.UDados.RClientes["Situacao"]);
			}
		}
		
		/// <summary>
		/// Nothing is written unless ValidaRegistro passes. In add mode the new row is filled
		/// before it joins TClientes.
		/// </summary>
		private void bGRAVAR_Click(System.Object sender, System.EventArgs e)
		{ // Procedure EditaCliente.bGRAVARClick
			if (ValidaRegistro())
			{
				try
				{
					if (UEditaCliente.Units.UEditaCliente.isAdding)
					{
						UDados.Units.UDados.RClientes = UDados.Units.UDados.TClientes.NewRow();
					}
					if (UDados.Units.UDados.RClientes != null)
					{
						UDados.Units.UDados.RClientes["Codigo"] = eCodigo.Text;
						UDados.Units.UDados.RClientes["Nome"] = eNome.Text;
						UDados.Units.UDados.RClientes["Endereco"] = eEndereco.Text;
						UDados.Units.UDados.RClientes["Numero"] = eNumero.Text;
						UDados.Units.UDados.RClientes["Complemento"] = eComplemento.Text;
						UDados.Units.UDados.RClientes["Bairro"] = eBairro.Text;
						UDados.Units.UDados.RClientes["Cidade"] = eCidade.Text;
						UDados.Units.UDados.RClientes["Estado"] = eEstado.Text;
						UDados.Units.UDados.RClientes["CEP"] = eCEP.Text;
						UDados.Units.UDados.RClientes["CNPJ"] = eCNPJ.Text;
						UDados.Units.UDados.RClientes["IE"] = eIE.Text;
						UDados.Units.UDados.RClientes["Fone"] = eFone.Text;
						UDados.Units.UDados.RClientes["Email"] = eEmail.Text;
						UDados.Units.UDados.RClientes["Contato"] = eContato.Text;
						UDados.Units.UDados.RClientes["Classificacao"] = eClassificacao.Text;
						// Limits are stored as doubles, not text. The 0.0 fallback covers text
						// that does not parse, which ValidaRegistro has already rejected.
						UDados.Units.UDados.RClientes["LimiteDisponivel"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(eLimiteDisponivel.Text, 0.0);
						UDados.Units.UDados.RClientes["LimiteCredito"] = Borland.Vcl.Units.SysUtils.StrToFloatDef(eLimiteCredito.Text, 0.0);
						UDados.Units.UDados.RClientes["Vendor"] = eVendor.Checked;
						UDados.Units.UDados.RClientes["Situacao"] = eSituacao.Text;
						if (UEditaCliente.Units.UEditaCliente.isAdding)
						{
							// Rows.Add checks the table's constraints at this point, which is
							// where a duplicate code raises ConstraintException.
							UDados.Units.UDados.TClientes.Rows.Add(UDados.Units.UDados.RClientes);
						}
					}
					// The form closes only if GravaClientes returns without throwing.
					UDados.Units.UDados.GravaClientes();
					this.Close();
				}
				catch (System.Exception E)
				{
					Borland.Delphi.Units.System.ev = E;
					// A new row that joined the table before the failure is taken out again, so a
					// retry adds only one. A duplicate code is reported as such and any other
					// failure with its own message; ev holds the exception only while the message
					// is open.
					if (UEditaCliente.Units.UEditaCliente.isAdding && UDados.Units.UDados.RClientes.RowState == System.Data.DataRowState.Added)
					{
						UDados.Units.UDados.TClientes.Rows.Remove(UDados.Units.UDados.RClientes);
					}
					System.Windows.Forms.MessageBox.Show(E is System.Data.ConstraintException ? Borland.Vcl.Units.SysUtils.Format("Código [%s] já cadastrado!", new System.Object[] {eCodigo.Text}) : E.Message, "Erro");
					Borland.Delphi.Units.System.ev = null;
				}
			}
		} // end of EditaCliente.bGRAVARClick
		
		/// <summary>
		/// PodeExcluir always returns true, so the confirmation always appears. Its default button
		/// is No, so pressing Enter does not delete.
		/// </summary>
		private void bEXCLUIR_Click(System.Object sender, System.EventArgs e)
		{ // Procedure EditaCliente.bEXCLUIRClick
			if (PodeExcluir())
			{
				UDados.Units.UDados.Resposta = System.Windows.Forms.MessageBox.Show(Borland.Vcl.Units.SysUtils.Format("Excluir o cliente [%s]?", new System.Object[] {UEditaCliente.Units.UEditaCliente.OldCliente}), "Confirmação", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2);
				
				if (UDados.Units.UDados.Resposta == System.Windows.Forms.DialogResult.Yes)
				{
					if (UDados.Units.UDados.RClientes != null)
					{
						// The shared current row is cleared after removal because it no longer
						// belongs to the table.
						UDados.Units.UDados.TClientes.Rows.Remove(UDados.Units.UDados.RClientes);
						UDados.Units.UDados.RClientes = null;
						UDados.Units.UDados.GravaClientes();
						this.Close();
					}
				}
			}
		} // end of EditaCliente.bEXCLUIRClick
		
		/// <summary>
		/// TipoDoc is reset first. When VerificaCNPJCPF is on, ChecaInscricaoFederal fills TipoDoc
		/// with the detected document type, and on failure the message names that type and TipoDoc
		/// is cleared again. The handler only warns and leaves e.Cancel unchanged; ValidaRegistro
		/// repeats the check on save.
		/// </summary>
		private void eCNPJ_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{ // Procedure EditaCliente.eCNPJValidating
			UEditaCliente.Units.UEditaCliente.TipoDoc = "";
			if ((System.Boolean) UDados.Units.UDados.RParametros["VerificaCNPJCPF"] && !UFerramentas.Units.UFerramentas.ChecaInscricaoFederal(eCNPJ.Text, ref UEditaCliente.Units.UEditaCliente.TipoDoc))
			{
				System.Windows.Forms.MessageBox.Show("" + UEditaCliente.Units.UEditaCliente.TipoDoc + " inválido!", "Atenção");
				UEditaCliente.Units.UEditaCliente.TipoDoc = "";
			}
		} // end of EditaCliente.eCNPJValidating
		
		/// <summary>
		/// Runs after Validating, so a non-empty TipoDoc means the check passed, and the number is
		/// masked for that type. With VerificaCNPJCPF off, TipoDoc stays empty and the text is left
		/// as typed.
		/// </summary>
		private void eCNPJ_Validated(System.Object sender, System.EventArgs e)
		{ // Procedure EditaCliente.eCNPJValidated
			if (System.String.Compare(UEditaCliente.Units.UEditaCliente.TipoDoc, "") != 0)
			{
				eCNPJ.Text = UFerramentas.Units.UFerramentas.Mascara_Inscricao(eCNPJ.Text, UEditaCliente.Units.UEditaCliente.TipoDoc);
			}
		} // end of EditaCliente.eCNPJValidated
		
		/// <summary>
		/// Upper-cases the registration, then masks it by state only when TipoDoc is CNPJ, a state
		/// is chosen and the text is not ISENTA. For example, "isenta" becomes "ISENTA" and stays
		/// unmasked. TipoDoc comes from the last CNPJ validation, so the mask depends on eCNPJ
		/// having been validated before.
		/// </summary>
		private void eIE_Validated(System.Object sender, System.EventArgs e)
		{ // Procedure EditaCliente.eIEValidated
			System.String Strg;
			if (System.String.Compare(eIE.Text, "") != 0)
			{
				Strg = eIE.Text.ToUpper();
			}
			else
			{
				Strg = "";
			}
			eIE.Text = Strg;
			if (System.String.Compare(UEditaCliente.Units.UEditaCliente.TipoDoc, "CNPJ") == 0 && System.String.Compare(eEstado.Text, "") != 0 && System.String.Compare(eIE.Text, "ISENTA") != 0)
			{
				eIE.Text = UFerramentas.Units.UFerramentas.Mascara_Inscricao(eIE.Text, eEstado.Text);
			}
		} // end of EditaCliente.eIEValidated
		
		/// <summary>
		/// Warns on text that does not parse or is negative, such as "abc" or "-5". The parsed
		/// value lands in the shared UDados.dValue.
		/// </summary>
		private void eLimiteDisponivel_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{ // Procedure EditaCliente.eLimiteDisponivelValidating
			if (!Borland.Vcl.Units.SysUtils.TryStrToFloat(eLimiteDisponivel.Text, out UDados.Units.UDados.dValue) || UDados.Units.UDados.dValue < 0)
			{
				System.Windows.Forms.MessageBox.Show("Limite Disponível inválido!", "Erro");
			}
		} // end of EditaCliente.eLimiteDisponivelValidating
		
		/// <summary>
		/// Applies the same rule as the available limit to the credit limit.
		/// </summary>
		private void eLimiteCredito_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{ // Procedure EditaCliente.eLimiteCreditoValidating
			if (!Borland.Vcl.Units.SysUtils.TryStrToFloat(eLimiteCredito.Text, out UDados.Units.UDados.dValue) || UDados.Units.UDados.dValue < 0)
			{
				System.Windows.Forms.MessageBox.Show("Limite de Crédito inválido!", "Erro");
			}
		} // end of EditaCliente.eLimiteCreditoValidating
		
		/// <summary>
		/// An empty e-mail is allowed; only non-empty text goes to ValidEmail.
		/// </summary>
		private void eEmail_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{ // Procedure EditaCliente.eEmailValidating
			if (System.String.Compare(eEmail.Text, "") != 0 && !UFerramentas.Units.UFerramentas.ValidEmail(eEmail.Text))
			{
				System.Windows.Forms.MessageBox.Show("E-mail inválido!", "Atenção");
			}
		} // end of EditaCliente.eEmailValidating
		
		private void eEmail_Validated(System.Object sender, System.EventArgs e)
		{ // Procedure EditaCliente.eEmailValidated
		} // end of EditaCliente.eEmailValidated
		
		private void eFone_Validated(System.Object sender, System.EventArgs e)
		{ // Procedure EditaCliente.eFoneValidated
			// Runs on every focus leave, so on later passes FormataTelefone receives text it may
			// already have formatted.
			if ((System.Boolean) UDados.Units.UDados.RParametros["FormataTelefone"])
			{
				eFone.Text = UFerramentas.Units.UFerramentas.FormataTelefone(eFone.Text);
			}
		} // end of EditaCliente.eFoneValidated

		private void MenuPedidos_Click(object sender, System.EventArgs e)
		{
			// isClient is set before the order list opens modally, and the list is disposed once
			// it closes.
			UDados.Units.UDados.isClient = true;
			UListaPedidos.ListaPedidos f = new UListaPedidos.ListaPedidos();
			f.ShowDialog();
			f.Dispose();
		}
		
		public EditaCliente()
		{
			InitializeComponent();
		}
		
		static EditaCliente()
		{
			// Runs the class constructor of UEditaCliente.Units.UEditaCliente, which holds the
			// shared isAdding, OldCliente and TipoDoc, before the form is used.
			Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(UEditaCliente.Units.UEditaCliente).TypeHandle);
		}
		
		
		/// <summary>
		/// Routes the scaling base size through a helper class. InitializeComponent sets it to 5 by
		/// 13.
		/// </summary>
		public System.Drawing.Size AutoScaleBaseSize
		{
			[param: System.Runtime.InteropServices.In]
			set
			{
				Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
			}
			get
			{
				return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
			}
		}
		
		protected override void Dispose(System.Boolean Disposing)
		{
			if (Disposing && Components != null)
			{
				Components.Dispose();
			}
			base.Dispose(Disposing);
		}

		/// <summary>
		/// Each check is guarded by result, so only the first failure is reported, in this order:
		/// code, name, CNPJ/CPF if VerificaCNPJCPF is on, e-mail if not empty, then both limits.
		/// For example, an empty code and an empty name together show only "Código inválido!".
		/// </summary>
		internal bool ValidaRegistro()
		{
			bool result = true;
			if (result && System.String.Compare(eCodigo.Text, "") == 0)
			{
				System.Windows.Forms.MessageBox.Show("Código inválido!", "Erro");
				result = false;
			}
			if (result && System.String.Compare(eNome.Text, "") == 0)
			{
				System.Windows.Forms.MessageBox.Show("Nome inválido!", "Erro");
				result = false;
			}
			// TipoDoc is reset even when an earlier check failed, leaving it empty in that case.
			UEditaCliente.Units.UEditaCliente.TipoDoc = "";
			if (result && (System.Boolean) UDados.Units.UDados.RParametros["VerificaCNPJCPF"] && !UFerramentas.Units.UFerramentas.ChecaInscricaoFederal(eCNPJ.Text, ref UEditaCliente.Units.UEditaCliente.TipoDoc))
			{
				System.Windows.Forms.MessageBox.Show("" + UEditaCliente.Units.UEditaCliente.TipoDoc + " inválido!", "Erro");
				result = false;
			}
			if (result && System.String.Compare(eEmail.Text, "") != 0 && !UFerramentas.Units.UFerramentas.ValidEmail(eEmail.Text))
			{
				System.Windows.Forms.MessageBox.Show("E-mail inválido!", "Erro");
				result = false;
			}
			if (result)
			{
				// A limit of 0 passes and -0.01 fails. The parsed value goes into the shared
				// UDados.dValue.
				if (!Borland.Vcl.Units.SysUtils.TryStrToFloat(eLimiteDisponivel.Text, out UDados.Units.UDados.dValue) || UDados.Units.UDados.dValue < 0)
				{
					System.Windows.Forms.MessageBox.Show("Limite Disponível inválido!", "Erro");
					result = false;
				}
			}
			if (result)
			{
				if (!Borland.Vcl.Units.SysUtils.TryStrToFloat(eLimiteCredito.Text, out UDados.Units.UDados.dValue) || UDados.Units.UDados.dValue < 0)
				{
					System.Windows.Forms.MessageBox.Show("Limite de Crédito inválido!", "Erro");
					result = false;
				}
			}
			return result;
		}
		
		
		/// <summary>
		/// Always allows deletion; bEXCLUIR_Click calls it before asking for confirmation.
		/// </summary>
		internal bool PodeExcluir()
		{
			return true;
		}
		} // end of class EditaCliente
} // end of namespace UEditaCliente
