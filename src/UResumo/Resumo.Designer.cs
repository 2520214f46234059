using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garvezo.WindowsCE;

namespace UResumo
{
	public partial class Resumo : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container Components;
		private System.Windows.Forms.Label txtClientes;
		private System.Windows.Forms.Label txtCondicoes;
		private System.Windows.Forms.Label txtProdutos;
		private System.Windows.Forms.Label txtPedidos;
		private System.Windows.Forms.Label txtItens;
		private System.Windows.Forms.Label txtMediaPedidos;
		private System.Windows.Forms.Label txtMediaItens;
		private System.Windows.Forms.Label txtAguarde;
		private System.Windows.Forms.TextBox eDataI;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.TextBox eDataF;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Label txtMediasPeriodo;

		private void InitializeComponent()
		{
			this.txtClientes = new System.Windows.Forms.Label();
			this.txtCondicoes = new System.Windows.Forms.Label();
			this.txtProdutos = new System.Windows.Forms.Label();
			this.txtPedidos = new System.Windows.Forms.Label();
			this.txtItens = new System.Windows.Forms.Label();
			this.txtMediaPedidos = new System.Windows.Forms.Label();
			this.txtMediaItens = new System.Windows.Forms.Label();
			this.txtAguarde = new System.Windows.Forms.Label();
			this.eDataI = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.eDataF = new System.Windows.Forms.TextBox();
			this.bOK = new System.Windows.Forms.Button();
			this.txtMediasPeriodo = new System.Windows.Forms.Label();
			ControlHelper.SuspendLayout(this);
			// 
			// txtClientes
			// 
			this.txtClientes.Location = new System.Drawing.Point(5, 5);
			ControlHelper.set_Name(this.txtClientes, "txtClientes");
			this.txtClientes.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtClientes, 0);
			this.txtClientes.Text = "Clientes";
			// 
			// txtCondicoes
			// 
			this.txtCondicoes.Location = new System.Drawing.Point(5, 25);
			ControlHelper.set_Name(this.txtCondicoes, "txtCondicoes");
			this.txtCondicoes.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtCondicoes, 1);
			this.txtCondicoes.Text = "Condições";
			// 
			// txtProdutos
			// 
			this.txtProdutos.Location = new System.Drawing.Point(5, 45);
			ControlHelper.set_Name(this.txtProdutos, "txtProdutos");
			this.txtProdutos.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtProdutos, 2);
			this.txtProdutos.Text = "Produtos";
			// 
			// txtPedidos
			// 
			this.txtPedidos.Location = new System.Drawing.Point(5, 65);
			ControlHelper.set_Name(this.txtPedidos, "txtPedidos");
			this.txtPedidos.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtPedidos, 3);
			this.txtPedidos.Text = "Pedidos";
			// 
			// txtItens
			// 
			this.txtItens.Location = new System.Drawing.Point(5, 85);
			ControlHelper.set_Name(this.txtItens, "txtItens");
			this.txtItens.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtItens, 4);
			this.txtItens.Text = "Itens";
			// 
			// txtMediaPedidos
			// 
			this.txtMediaPedidos.Location = new System.Drawing.Point(5, 105);
			ControlHelper.set_Name(this.txtMediaPedidos, "txtMediaPedidos");
			this.txtMediaPedidos.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtMediaPedidos, 5);
			this.txtMediaPedidos.Text = "Média Pedidos";
			// 
			// txtMediaItens
			// 
			this.txtMediaItens.Location = new System.Drawing.Point(5, 125);
			ControlHelper.set_Name(this.txtMediaItens, "txtMediaItens");
			this.txtMediaItens.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtMediaItens, 6);
			this.txtMediaItens.Text = "Média Itens";
			// 
			// txtAguarde
			// 
			this.txtAguarde.Enabled = false;
			this.txtAguarde.Location = new System.Drawing.Point(5, 145);
			ControlHelper.set_Name(this.txtAguarde, "txtAguarde");
			this.txtAguarde.Size = new System.Drawing.Size(230, 17);
			ControlHelper.set_TabIndex(this.txtAguarde, 7);
			this.txtAguarde.Text = "Aguarde...";
			// 
			// eDataI
			// 
			this.eDataI.Location = new System.Drawing.Point(5, 165);
			this.eDataI.MaxLength = 10;
			ControlHelper.set_Name(this.eDataI, "eDataI");
			this.eDataI.Size = new System.Drawing.Size(80, 20);
			ControlHelper.set_TabIndex(this.eDataI, 8);
			this.eDataI.Text = "eDataI";
			this.eDataI.Validating += new System.ComponentModel.CancelEventHandler(this.eDataI_Validating);
			// 
			// Label1
			// 
			this.Label1.Location = new System.Drawing.Point(90, 165);
			ControlHelper.set_Name(this.Label1, "Label1");
			this.Label1.Size = new System.Drawing.Size(15, 17);
			ControlHelper.set_TabIndex(this.Label1, 9);
			this.Label1.Text = "a";
			// 
			// eDataF
			// 
			this.eDataF.Location = new System.Drawing.Point(105, 165);
			this.eDataF.MaxLength = 10;
			ControlHelper.set_Name(this.eDataF, "eDataF");
			this.eDataF.Size = new System.Drawing.Size(80, 20);
			ControlHelper.set_TabIndex(this.eDataF, 10);
			this.eDataF.Text = "eDataF";
			this.eDataF.Validating += new System.ComponentModel.CancelEventHandler(this.eDataF_Validating);
			// 
			// bOK
			// 
			this.bOK.Location = new System.Drawing.Point(190, 165);
			ControlHelper.set_Name(this.bOK, "bOK");
			this.bOK.Size = new System.Drawing.Size(30, 23);
			ControlHelper.set_TabIndex(this.bOK, 11);
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// txtMediasPeriodo
			// 
			this.txtMediasPeriodo.Location = new System.Drawing.Point(5, 190);
			ControlHelper.set_Name(this.txtMediasPeriodo, "txtMediasPeriodo");
			this.txtMediasPeriodo.Size = new System.Drawing.Size(230, 70);
			ControlHelper.set_TabIndex(this.txtMediasPeriodo, 12);
			// 
			// Resumo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 286);
			this.Controls.Add(this.txtMediasPeriodo);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.eDataF);
			this.Controls.Add(this.eDataI);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtAguarde);
			this.Controls.Add(this.txtMediaItens);
			this.Controls.Add(this.txtMediaPedidos);
			this.Controls.Add(this.txtItens);
			this.Controls.Add(this.txtPedidos);
			this.Controls.Add(this.txtProdutos);
			this.Controls.Add(this.txtCondicoes);
			this.Controls.Add(this.txtClientes);
			this.MinimizeBox = false;
			ControlHelper.set_Name(this, "Resumo");
			this.Text = "Resumo";
			this.Load += new System.EventHandler(this.Resumo_Load);
			ControlHelper.ResumeLayout(this, false);
		}
	}
}
