using System;
using System.Data;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using UFerramentas.Units;

namespace UDados.Units
{
	/// <summary>
	/// Unit UDados
	/// </summary>
	public sealed class UDados
	{
		#region Forms
		#endregion
		#region Variáveis
		static public readonly System.String SEED;
		static public readonly System.String SWID;
		static public readonly System.Int32 MaxDemoRecs;
		static public readonly System.Int32 MaxGridViewItemsPerPage;
		static public readonly System.Boolean FlushChanges;
		static public readonly System.Boolean XMLSchema;
		public static DataSet DLicenca;
		/// <summary>
		/// Tipo do Campo: DataSet
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataSet DConsultor;
		/// <summary>
		/// Tipo do Campo: DataSet
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataSet DParametros;
		/// <summary>
		/// Tipo do Campo: DataSet
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataSet DClientes;
		/// <summary>
		/// Tipo do Campo: DataSet
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataSet DCondicoes;
		/// <summary>
		/// Tipo do Campo: DataSet
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataSet DProdutos;
		/// <summary>
		/// Tipo do Campo: DataSet
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataSet DPedidos;
		/// <summary>
		/// Tipo do Campo: DataSet
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataSet DTabela;
		public static DataTable TLicenca;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TConsultor;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TParametros;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TClientes;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TCondicoes;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TProdutos;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TPedidos;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TItens;
		/// <summary>
		/// Tipo do Campo: DataTable
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataTable TTabela;
		public static DataRow RLicenca;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RConsultor;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RParametros;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RClientes;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RCondicoes;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RProdutos;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RPedidos;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RItens;
		/// <summary>
		/// Tipo do Campo: DataRow
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRow RTabela;
		public static System.String FLicenca;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String FConsultor;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String FParametros;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String FClientes;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String FCondicoes;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String FProdutos;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String FPedidos;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String SConsultor;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String SParametros;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String SClientes;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String SCondicoes;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String SProdutos;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String SPedidos;
		public static System.Boolean ALicenca;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean AConsultor;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean AParametros;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean AClientes;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean ACondicoes;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean AProdutos;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean APedidos;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean ATabela;
		/// <summary>
		/// Tipo do Campo: DataView
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataView VClientes;
		/// <summary>
		/// Tipo do Campo: DataView
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataView VCondicoes;
		/// <summary>
		/// Tipo do Campo: DataView
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataView VProdutos;
		/// <summary>
		/// Tipo do Campo: DataView
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataView VPedidos;
		/// <summary>
		/// Tipo do Campo: DataView
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataView VItens;
		/// <summary>
		/// Tipo do Campo: DataView
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataView VTabela;
		/// <summary>
		/// Tipo do Campo: DataRelation
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static DataRelation ItensPedido;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String FXPedido;
		/// <summary>
		/// Tipo do Campo: DialogResult
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Windows.Forms.DialogResult Resposta;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean RegistroOk;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String strProductName;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String strProductVersion;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String strProductCopyright;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String mSerialNumber;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String mAuthorization;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String mRegistration;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String strExecutableFullName;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String strExecutableName;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String strExecutablePath;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean fFound;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean isClient;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean isOrdering;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean isVendor;
		/// <summary>
		/// Tipo do Campo: bool
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Boolean hasChanged;
		/// <summary>
		/// Tipo do Campo: int
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Int32 MaxLen;
		/// <summary>
		/// Tipo do Campo: int
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Int32 iValue;
		/// <summary>
		/// Tipo do Campo: double
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Double dValue;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String ConsultorEU;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String ClienteEU;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String CondicaoEU;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String ProdutoEU;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String PedidoEU;
		/// <summary>
		/// Tipo do Campo: string
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.String NewId;
		/// <summary>
		/// Tipo do Campo: double
		/// Modificadores de Acesso: public
		/// Visibilidade: Public
		/// </summary>
		public static System.Double TaxaEU;
		#endregion
		#region Routines
		/// <summary>
		/// Procedure
		/// </summary>
		public static void InicializaBaseDados()
		{
			// This resets every open flag, so the next Abre call rebuilds its DataSet from the
			// files and discards unsaved memory.
			ALicenca = false;
			AConsultor = false;
			AParametros = false;
			AClientes = false;
			ACondicoes = false;
			AProdutos = false;
			APedidos = false;
			ATabela = false;
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.Boolean VerRegistro(System.String Registro)
		{
			System.Boolean Result;
			// A blank or whitespace-only key is rejected before any conversion.
			if (System.String.CompareOrdinal(SysUtils.Trim(Registro), "") == 0)
			{
				Result = false;
			}
			else
			{
				try
				{
					// Converts the key from the SEED base to a number and prints it with "%g". The
					// last character of that text is dropped, and the rest is left-padded with '0'
					// to 12 characters. The slices below assume that 12-character layout.
					mSerialNumber = SysUtils.Format("%g", new System.Object[1] { UFerramentas.Units.UFerramentas.BaseToDecimal(Registro, SEED) });
					mSerialNumber = mSerialNumber.Substring(0, mSerialNumber.Length - 1);
					mSerialNumber = UFerramentas.Units.UFerramentas.PadLeft(mSerialNumber, 12, "0");
					// Characters 5..8 must equal SWID and characters 9..11 must fall between "001"
					// and "999". These are ordinal string comparisons, so a non-digit character
					// can still fall inside the range.
					System.String theDPAApplID = mSerialNumber.Substring(5, 4);
					System.String theDPAApplNumber = mSerialNumber.Substring(9, 3);
					if (System.String.CompareOrdinal(theDPAApplID, SWID) == 0 && System.String.CompareOrdinal(theDPAApplNumber, "001") >= 0 && System.String.CompareOrdinal(theDPAApplNumber, "999") <= 0)
					{
						mAuthorization = UFerramentas.Units.UFerramentas.DecimalToBase(SysUtils.StrToFloat(mSerialNumber), SEED);
						// The registration is the serial number with a check digit from
						// CalculaDAC11 appended, converted back to the SEED base. The key is
						// accepted only when it matches this value exactly, including case.
						mRegistration = mSerialNumber + UFerramentas.Units.UFerramentas.CalculaDAC11(mSerialNumber);
						mRegistration = UFerramentas.Units.UFerramentas.DecimalToBase(SysUtils.StrToFloat(mRegistration), SEED);
						Result = System.String.CompareOrdinal(Registro, mRegistration) == 0;
					}
					else
					{
						Result = false;
					}
				}
				catch
				{
					Result = false;
				}
			}
			return Result;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbreLicenca()
		{
			if (!ALicenca)
			{
				DLicenca = new DataSet();
				DLicenca.DataSetName = strProductName;
				DLicenca.Locale = new CultureInfo("pt-BR");
				TLicenca = DLicenca.Tables.Add("Licenca");
				TLicenca.Columns.Add("Autorizacao", typeof(System.String));
				TLicenca.Columns.Add("Registro", typeof(System.String));
				TLicenca.Columns["Autorizacao"].DefaultValue = "";
				TLicenca.Columns["Registro"].DefaultValue = "";
				FLicenca = strExecutablePath + "Licenca" + ".xml";
				if (System.IO.File.Exists(FLicenca))
				{
					DLicenca.ReadXml(FLicenca);
				}

			}
			ALicenca = true;
			// The licence file always holds exactly one row. It is created and saved on first
			// open, so RLicenca is never null afterwards.
			if (TLicenca.Rows.Count == 0)
			{
				RLicenca = TLicenca.NewRow();
				TLicenca.Rows.Add(RLicenca);
				DLicenca.WriteXml(FLicenca);
			}

			// Only the first row is used; any later rows in the file are ignored.
			RLicenca = TLicenca.Rows[0];
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaLicenca()
		{
			if (DLicenca.HasChanges())
			{
				DLicenca.WriteXml(FLicenca);
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void CriaConsultor()
		{
			if (!AConsultor)
			{
				DConsultor = new DataSet();
				DConsultor.DataSetName = strProductName;
				DConsultor.Locale = new CultureInfo("pt-BR");
				TConsultor = DConsultor.Tables.Add("Consultor");
				TConsultor.Columns.Add("Id", typeof(System.String));
				TConsultor.Columns.Add("Nome", typeof(System.String));
				TConsultor.Columns.Add("Fone", typeof(System.String));
				TConsultor.Columns.Add("Email", typeof(System.String));
				TConsultor.Columns.Add("Site", typeof(System.String));
				TConsultor.Columns["Id"].DefaultValue = "";
				TConsultor.Columns["Id"].MaxLength = 20;
				TConsultor.Columns["Nome"].DefaultValue = strProductName + " WM";
				TConsultor.Columns["Nome"].MaxLength = 50;
				TConsultor.Columns["Fone"].DefaultValue = "";
				TConsultor.Columns["Fone"].MaxLength = 35;
				TConsultor.Columns["Email"].DefaultValue = "";
				TConsultor.Columns["Email"].MaxLength = 100;
				TConsultor.Columns["Site"].DefaultValue = "";
				TConsultor.Columns["Site"].MaxLength = 100;
				if (XMLSchema)
				{
					DConsultor.WriteXmlSchema(SConsultor);
				}

			}
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbreConsultor()
		{
			if (!AConsultor)
			{
				FConsultor = strExecutablePath + "Consultor" + ".xml";
				// SConsultor must be set before CriaConsultor runs, because CriaConsultor may
				// write the schema to that path.
				SConsultor = SysUtils.ChangeFileExt(FConsultor, ".xsd");
				DConsultor = new DataSet();
				// The schema file is read only when XMLSchema is on and the file exists. Otherwise
				// the table is built in code, and when XMLSchema is on that schema is also written
				// to SConsultor.
				if (XMLSchema && System.IO.File.Exists(SConsultor))
				{
					DConsultor.ReadXmlSchema(SConsultor);
				}
				else
				{
					CriaConsultor();
				}

				if (System.IO.File.Exists(FConsultor))
				{
					DConsultor.ReadXml(FConsultor);
				}

				TConsultor = DConsultor.Tables["Consultor"];
			}

			AConsultor = true;
			// As with the licence, the consultant file always holds one row, created with its
			// defaults on first open.
			if (TConsultor.Rows.Count == 0)
			{
				RConsultor = TConsultor.NewRow();
				TConsultor.Rows.Add(RConsultor);
				DConsultor.WriteXml(FConsultor);
			}

			RConsultor = TConsultor.Rows[0];
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaConsultor()
		{
			if (DConsultor.HasChanges())
			{
				DConsultor.WriteXml(FConsultor);
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void CriaParametros()
		{
			if (!AParametros)
			{
				DParametros = new DataSet();
				DParametros.DataSetName = strProductName;
				DParametros.Locale = new CultureInfo("pt-BR");
				TParametros = DParametros.Tables.Add("Parametros");
				TParametros.Columns.Add("AutoCodCliente", typeof(System.Boolean));
				TParametros.Columns.Add("LargCodCliente", typeof(System.Int32));
				TParametros.Columns.Add("AutoCodCondicao", typeof(System.Boolean));
				TParametros.Columns.Add("LargCodCondicao", typeof(System.Int32));
				TParametros.Columns.Add("AutoCodProduto", typeof(System.Boolean));
				TParametros.Columns.Add("LargCodProduto", typeof(System.Int32));
				TParametros.Columns.Add("AutoNumPedido", typeof(System.Boolean));
				TParametros.Columns.Add("LargNumPedido", typeof(System.Int32));
				TParametros.Columns.Add("VerificaCNPJCPF", typeof(System.Boolean));
				TParametros.Columns.Add("FormataTelefone", typeof(System.Boolean));
				TParametros.Columns.Add("AutoPrecoUnidade", typeof(System.Boolean));
				TParametros.Columns.Add("ControlaEstoque", typeof(System.Boolean));
				TParametros.Columns.Add("BonusUnidades", typeof(System.Boolean));
				TParametros.Columns["AutoCodCliente"].DefaultValue = true;
				// The Larg* values are code widths used when padding generated codes;
				// ProximoPedido reads LargNumPedido.
				TParametros.Columns["LargCodCliente"].DefaultValue = 4;
				TParametros.Columns["AutoCodCondicao"].DefaultValue = true;
				TParametros.Columns["LargCodCondicao"].DefaultValue = 2;
				TParametros.Columns["AutoCodProduto"].DefaultValue = true;
				TParametros.Columns["LargCodProduto"].DefaultValue = 4;
				TParametros.Columns["AutoNumPedido"].DefaultValue = true;
				TParametros.Columns["LargNumPedido"].DefaultValue = 6;
				TParametros.Columns["VerificaCNPJCPF"].DefaultValue = true;
				TParametros.Columns["FormataTelefone"].DefaultValue = true;
				TParametros.Columns["AutoPrecoUnidade"].DefaultValue = true;
				TParametros.Columns["ControlaEstoque"].DefaultValue = true;
				TParametros.Columns["BonusUnidades"].DefaultValue = true;
				if (XMLSchema)
				{
					DParametros.WriteXmlSchema(SParametros);
				}

			}
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbreParametros()
		{
			if (!AParametros)
			{
				FParametros = strExecutablePath + "Parametros" + ".xml";
				SParametros = SysUtils.ChangeFileExt(FParametros, ".xsd");
				DParametros = new DataSet();
				if (XMLSchema && System.IO.File.Exists(SParametros))
				{
					DParametros.ReadXmlSchema(SParametros);
				}
				else
				{
					CriaParametros();
				}

				if (System.IO.File.Exists(FParametros))
				{
					DParametros.ReadXml(FParametros);
				}

				TParametros = DParametros.Tables["Parametros"];
			}

			AParametros = true;
			// A single settings row; a new row gets all the default values, for example order
			// numbers 6 digits wide.
			if (TParametros.Rows.Count == 0)
			{
				RParametros = TParametros.NewRow();
				TParametros.Rows.Add(RParametros);
				DParametros.WriteXml(FParametros);
			}

			RParametros = TParametros.Rows[0];
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaParametros()
		{
			if (DParametros.HasChanges())
			{
				DParametros.WriteXml(FParametros);
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void CriaClientes()
		{
			System.Data.DataColumn[] myKeys = new System.Data.DataColumn[1];
			if (!AClientes)
			{
				DClientes = new DataSet();
				DClientes.DataSetName = strProductName;
				DClientes.Locale = new CultureInfo("pt-BR");
				TClientes = DClientes.Tables.Add("Clientes");
				TClientes.Columns.Add("Codigo", typeof(System.String));
				TClientes.Columns.Add("Nome", typeof(System.String));
				TClientes.Columns.Add("Endereco", typeof(System.String));
				TClientes.Columns.Add("Numero", typeof(System.String));
				TClientes.Columns.Add("Complemento", typeof(System.String));
				TClientes.Columns.Add("Bairro", typeof(System.String));
				TClientes.Columns.Add("Cidade", typeof(System.String));
				TClientes.Columns.Add("Estado", typeof(System.String));
				TClientes.Columns.Add("CEP", typeof(System.String));
				TClientes.Columns.Add("CNPJ", typeof(System.String));
				TClientes.Columns.Add("IE", typeof(System.String));
				TClientes.Columns.Add("Fone", typeof(System.String));
				TClientes.Columns.Add("Email", typeof(System.String));
				TClientes.Columns.Add("Contato", typeof(System.String));
				TClientes.Columns.Add("Classificacao", typeof(System.String));
				TClientes.Columns.Add("LimiteDisponivel", typeof(System.Decimal));
				TClientes.Columns.Add("LimiteCredito", typeof(System.Decimal));
				TClientes.Columns.Add("Vendor", typeof(System.Boolean));
				TClientes.Columns.Add("Situacao", typeof(System.String));
				myKeys[0] = TClientes.Columns["Codigo"];
				TClientes.PrimaryKey = myKeys;
				TClientes.Columns["Codigo"].DefaultValue = "";
				TClientes.Columns["Codigo"].MaxLength = 20;
				TClientes.Columns["Nome"].DefaultValue = "";
				TClientes.Columns["Nome"].MaxLength = 50;
				TClientes.Columns["Endereco"].DefaultValue = "";
				TClientes.Columns["Endereco"].MaxLength = 65;
				TClientes.Columns["Numero"].DefaultValue = "";
				TClientes.Columns["Numero"].MaxLength = 9;
				TClientes.Columns["Complemento"].DefaultValue = "";
				TClientes.Columns["Complemento"].MaxLength = 75;
				TClientes.Columns["Bairro"].DefaultValue = "";
				TClientes.Columns["Bairro"].MaxLength = 40;
				TClientes.Columns["Cidade"].DefaultValue = "";
				TClientes.Columns["Cidade"].MaxLength = 40;
				TClientes.Columns["Estado"].DefaultValue = "";
				TClientes.Columns["Estado"].MaxLength = 2;
				TClientes.Columns["CEP"].DefaultValue = "";
				TClientes.Columns["CEP"].MaxLength = 10;
				TClientes.Columns["CNPJ"].DefaultValue = "";
				TClientes.Columns["CNPJ"].MaxLength = 20;
				TClientes.Columns["IE"].DefaultValue = "";
				TClientes.Columns["IE"].MaxLength = 20;
				TClientes.Columns["Fone"].DefaultValue = "";
				TClientes.Columns["Fone"].MaxLength = 35;
				TClientes.Columns["Email"].DefaultValue = "";
				TClientes.Columns["Email"].MaxLength = 100;
				TClientes.Columns["Contato"].DefaultValue = "";
				TClientes.Columns["Contato"].MaxLength = 50;
				TClientes.Columns["Classificacao"].DefaultValue = "";
				TClientes.Columns["LimiteDisponivel"].DefaultValue = 0;
				TClientes.Columns["LimiteCredito"].DefaultValue = 0;
				TClientes.Columns["Vendor"].DefaultValue = false;
				TClientes.Columns["Situacao"].DefaultValue = "Normal";
				if (XMLSchema)
				{
					DClientes.WriteXmlSchema(SClientes);
				}

			}
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbreClientes()
		{
			if (!AClientes)
			{
				FClientes = strExecutablePath + "Clientes" + ".xml";
				SClientes = SysUtils.ChangeFileExt(FClientes, ".xsd");
				DClientes = new DataSet();
				// This repeats the assignment above with the same value.
				FClientes = strExecutablePath + "Clientes" + ".xml";
				if (XMLSchema && System.IO.File.Exists(SClientes))
				{
					DClientes.ReadXmlSchema(SClientes);
				}
				else
				{
					CriaClientes();
				}

				if (System.IO.File.Exists(FClientes))
				{
					DClientes.ReadXml(FClientes);
				}

				TClientes = DClientes.Tables["Clientes"];
			}

			// The view is rebuilt even when the table is already open, so a change to isOrdering
			// takes effect on the next open.
			VisualClientes();
			AClientes = true;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaClientes()
		{
			// With FlushChanges off, edits are only accepted in memory and the files are written
			// by AtualizaBaseDados. With it on, each save writes the file and rebuilds the view.
			if (!FlushChanges)
			{
				DClientes.AcceptChanges();
			}
			else if (DClientes.HasChanges())
			{
				DClientes.WriteXml(FClientes);
				VisualClientes();
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void VisualClientes()
		{
			if (AClientes)
			{
				// The old view is freed only after the first open, because before that VClientes
				// is unset.
				TObjectHelper.Free(VClientes);
			}

			VClientes = new DataView(TClientes);
			if (isOrdering)
			{
				// While an order is being taken, only customers with Situacao "Normal" are listed.
				VClientes.RowFilter = "Situacao = " + SysUtils.QuotedStr("Normal", '\'') + "";
			}
			else
			{
				VClientes.RowFilter = "";
			}

			VClientes.Sort = "Nome";
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.Boolean ProcuraCliente(System.String Chave)
		{
			if (!AClientes)
			{
				AbreClientes();
			}

			// The last found row is cached in RClientes, so repeated lookups of the same code skip
			// Find; a cached row that is not in the table, such as a new client whose save failed,
			// is looked up again. An empty key always returns false and leaves RClientes as it is.
			fFound = false;
			if (System.String.CompareOrdinal(Chave, "") != 0)
			{
				if (RClientes != null && RClientes.RowState != DataRowState.Detached)
				{
					fFound = System.String.CompareOrdinal(RClientes["Codigo"].ToString(), Chave) == 0;
				}

				if (!fFound)
				{
					// Find needs the primary key on Codigo that CriaClientes sets. A schema read
					// from an .xsd must define that key too.
					RClientes = TClientes.Rows.Find(Chave);
				}

				fFound = RClientes != null;
			}

			return fFound;
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.String PegaCliente(System.String Chave)
		{
			System.String theResult = "";
			if (ProcuraCliente(Chave))
			{
				theResult = RClientes["Nome"].ToString();
			}

			return theResult;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void CriaCondicoes()
		{
			System.Data.DataColumn[] myKeys = new System.Data.DataColumn[1];
			if (!ACondicoes)
			{
				DCondicoes = new DataSet();
				DCondicoes.DataSetName = strProductName;
				DCondicoes.Locale = new CultureInfo("pt-BR");
				TCondicoes = DCondicoes.Tables.Add("Condicoes");
				TCondicoes.Columns.Add("Codigo", typeof(System.String));
				TCondicoes.Columns.Add("Condicao", typeof(System.String));
				TCondicoes.Columns.Add("Taxa", typeof(System.Decimal));
				TCondicoes.Columns.Add("Vendor", typeof(System.Boolean));
				TCondicoes.Columns.Add("Especial", typeof(System.Boolean));
				myKeys[0] = TCondicoes.Columns["Codigo"];
				TCondicoes.PrimaryKey = myKeys;
				TCondicoes.Columns["Codigo"].DefaultValue = "";
				TCondicoes.Columns["Codigo"].MaxLength = 10;
				TCondicoes.Columns["Condicao"].DefaultValue = "";
				TCondicoes.Columns["Condicao"].MaxLength = 40;
				TCondicoes.Columns["Taxa"].DefaultValue = 0;
				TCondicoes.Columns["Vendor"].DefaultValue = false;
				TCondicoes.Columns["Especial"].DefaultValue = false;
				if (XMLSchema)
				{
					DCondicoes.WriteXmlSchema(SCondicoes);
				}

			}
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbreCondicoes()
		{
			if (!ACondicoes)
			{
				FCondicoes = strExecutablePath + "Condicoes" + ".xml";
				SCondicoes = SysUtils.ChangeFileExt(FCondicoes, ".xsd");
				DCondicoes = new DataSet();
				if (XMLSchema && System.IO.File.Exists(SCondicoes))
				{
					DCondicoes.ReadXmlSchema(SCondicoes);
				}
				else
				{
					CriaCondicoes();
				}

				if (System.IO.File.Exists(FCondicoes))
				{
					DCondicoes.ReadXml(FCondicoes);
				}

				TCondicoes = DCondicoes.Tables["Condicoes"];
			}

			VisualCondicoes();
			ACondicoes = true;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaCondicoes()
		{
			if (!FlushChanges)
			{
				DCondicoes.AcceptChanges();
			}
			else if (DCondicoes.HasChanges())
			{
				DCondicoes.WriteXml(FCondicoes);
				VisualCondicoes();
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void VisualCondicoes()
		{
			if (ACondicoes)
			{
				TObjectHelper.Free(VCondicoes);
			}

			VCondicoes = new DataView(TCondicoes);
			if (isOrdering && !isVendor)
			{
				// While ordering for a customer who is not a vendor customer, conditions flagged
				// Vendor are hidden.
				VCondicoes.RowFilter = "NOT Vendor";
			}
			else
			{
				VCondicoes.RowFilter = "";
			}

			VCondicoes.Sort = "Condicao";
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.Boolean ProcuraCondicao(System.String Chave)
		{
			if (!ACondicoes)
			{
				AbreCondicoes();
			}

			fFound = false;
			if (System.String.CompareOrdinal(Chave, "") != 0)
			{
				if (RCondicoes != null && RCondicoes.RowState != DataRowState.Detached)
				{
					// Same caching pattern as ProcuraCliente: RCondicoes keeps the last match.
					fFound = System.String.CompareOrdinal(RCondicoes["Codigo"].ToString(), Chave) == 0;
				}

				if (!fFound)
				{
					RCondicoes = TCondicoes.Rows.Find(Chave);
				}

				fFound = RCondicoes != null;
			}

			return fFound;
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.String PegaCondicao(System.String Chave)
		{
			System.String theResult = "";
			if (ProcuraCondicao(Chave))
			{
				theResult = RCondicoes["Condicao"].ToString();
			}

			return theResult;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void CriaProdutos()
		{
			System.Data.DataColumn[] myKeys = new System.Data.DataColumn[1];
			if (!AProdutos)
			{
				DProdutos = new DataSet();
				DProdutos.DataSetName = strProductName;
				DProdutos.Locale = new CultureInfo("pt-BR");
				TProdutos = DProdutos.Tables.Add("Produtos");
				TProdutos.Columns.Add("Codigo", typeof(System.String));
				TProdutos.Columns.Add("Descricao", typeof(System.String));
				TProdutos.Columns.Add("Embalagem", typeof(System.String));
				TProdutos.Columns.Add("QuantidadeCaixa", typeof(System.Int32));
				TProdutos.Columns.Add("Fraciona", typeof(System.Boolean));
				TProdutos.Columns.Add("PrecoCaixa", typeof(System.Decimal));
				TProdutos.Columns.Add("PrecoUnidade", typeof(System.Decimal));
				TProdutos.Columns.Add("Situacao", typeof(System.String));
				TProdutos.Columns.Add("EstoqueCaixas", typeof(System.Int32));
				TProdutos.Columns.Add("EstoqueUnidades", typeof(System.Int32));
				myKeys[0] = TProdutos.Columns["Codigo"];
				TProdutos.PrimaryKey = myKeys;
				TProdutos.Columns["Codigo"].DefaultValue = "";
				TProdutos.Columns["Codigo"].MaxLength = 20;
				TProdutos.Columns["Descricao"].DefaultValue = "";
				TProdutos.Columns["Descricao"].MaxLength = 75;
				TProdutos.Columns["Embalagem"].DefaultValue = "";
				TProdutos.Columns["Embalagem"].MaxLength = 10;
				TProdutos.Columns["QuantidadeCaixa"].DefaultValue = 1;
				TProdutos.Columns["Fraciona"].DefaultValue = false;
				TProdutos.Columns["PrecoCaixa"].DefaultValue = 0;
				TProdutos.Columns["PrecoUnidade"].DefaultValue = 0;
				TProdutos.Columns["Situacao"].DefaultValue = "Liberado";
				TProdutos.Columns["EstoqueCaixas"].DefaultValue = 0;
				TProdutos.Columns["EstoqueUnidades"].DefaultValue = 0;
				if (XMLSchema)
				{
					DProdutos.WriteXmlSchema(SProdutos);
				}

			}
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbreProdutos()
		{
			if (!AProdutos)
			{
				FProdutos = strExecutablePath + "Produtos" + ".xml";
				SProdutos = SysUtils.ChangeFileExt(FProdutos, ".xsd");
				DProdutos = new DataSet();
				if (XMLSchema && System.IO.File.Exists(SProdutos))
				{
					DProdutos.ReadXmlSchema(SProdutos);
				}
				else
				{
					CriaProdutos();
				}

				if (System.IO.File.Exists(FProdutos))
				{
					DProdutos.ReadXml(FProdutos);
				}

				TProdutos = DProdutos.Tables["Produtos"];
			}

			VisualProdutos();
			AProdutos = true;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaProdutos()
		{
			if (!FlushChanges)
			{
				DProdutos.AcceptChanges();
			}
			else if (DProdutos.HasChanges())
			{
				DProdutos.WriteXml(FProdutos);
				VisualProdutos();
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void VisualProdutos()
		{
			if (AProdutos)
			{
				TObjectHelper.Free(VProdutos);
			}

			VProdutos = new DataView(TProdutos);
			if (isOrdering)
			{
				// While ordering, suspended products are hidden; every other status is shown.
				VProdutos.RowFilter = "Situacao <> " + SysUtils.QuotedStr("Suspenso", '\'') + "";
			}
			else
			{
				VProdutos.RowFilter = "";
			}

			VProdutos.Sort = "Descricao";
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.Boolean ProcuraProduto(System.String Chave)
		{
			if (!AProdutos)
			{
				AbreProdutos();
			}

			fFound = false;
			if (System.String.CompareOrdinal(Chave, "") != 0)
			{
				if (RProdutos != null && RProdutos.RowState != DataRowState.Detached)
				{
					// Same caching pattern: RProdutos keeps the last match, and AtualizaEstoque
					// and CalculaPrecoBase change or read that row.
					fFound = System.String.CompareOrdinal(RProdutos["Codigo"].ToString(), Chave) == 0;
				}

				if (!fFound)
				{
					RProdutos = TProdutos.Rows.Find(Chave);
				}

				fFound = RProdutos != null;
			}

			return fFound;
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.String PegaProduto(System.String Chave)
		{
			System.String theResult = "";
			if (ProcuraProduto(Chave))
			{
				theResult = RProdutos["Descricao"].ToString();
			}

			return theResult;
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.Decimal CalculaPrecoBase(System.String Produto, System.String Condicao)
		{
			System.Decimal thePrecoBase = 0;
			if (ProcuraProduto(Produto))
			{
				// The box price times the payment-term rate, rounded to 2 decimals through text.
				// For example 10.00 × 1.035 = 10.35. An unknown product gives 0. An unknown
				// condition leaves the box price unchanged, as if the rate were 1.
				thePrecoBase = new System.Decimal((float)SysUtils.StrToFloatDef(RProdutos["PrecoCaixa"].ToString(), 0));
			}

			if (ProcuraCondicao(Condicao))
			{
				// Taxa is a multiplier, not a percentage: 0 zeroes the price and 1 leaves it
				// unchanged.
				thePrecoBase = thePrecoBase * new System.Decimal((float)SysUtils.StrToFloatDef(RCondicoes["Taxa"].ToString(), 0));
			}

			// The round-trip through "%.2f" and StrToFloatDef uses the current locale's decimal
			// separator. Any parse failure gives 0. The float cast can lose precision on large
			// values.
			return new System.Decimal((float)SysUtils.StrToFloatDef(SysUtils.Format("%.2f", new System.Object[1] { thePrecoBase }), 0));
		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.Decimal CalculaPrecoUnidade(System.Decimal PrecoCaixa, System.Int32 QuantidadeCaixa)
		{
			System.Decimal thePrecoUnidade = 0;
			// A box of 1 returns the box price as it is, without rounding.
			if (QuantidadeCaixa == 1)
			{
				thePrecoUnidade = PrecoCaixa;
			}
			else if (PrecoCaixa > 0 && QuantidadeCaixa > 0)
			{
				// For example 12.00 / 5 = 2.40. A zero or negative price or quantity gives 0.
				thePrecoUnidade = PrecoCaixa / QuantidadeCaixa;
				thePrecoUnidade = new System.Decimal((float)SysUtils.StrToFloatDef(SysUtils.Format("%.2f", new System.Object[1] { thePrecoUnidade }), 0));
			}

			return thePrecoUnidade;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void CriaPedidos()
		{
			System.Data.DataColumn[] myKeyP = new System.Data.DataColumn[1];
			System.Data.DataColumn[] myKeyI = new System.Data.DataColumn[2];
			if (!APedidos)
			{
				DPedidos = new DataSet();
				DPedidos.DataSetName = strProductName;
				DPedidos.Locale = new CultureInfo("pt-BR");
				TPedidos = DPedidos.Tables.Add("Pedidos");
				TPedidos.Columns.Add("Numero", typeof(System.String));
				TPedidos.Columns.Add("Data", typeof(System.DateTime));
				TPedidos.Columns.Add("Consultor", typeof(System.String));
				TPedidos.Columns.Add("Cliente", typeof(System.String));
				TPedidos.Columns.Add("Nome", typeof(System.String));
				TPedidos.Columns.Add("OrdemCompra", typeof(System.String));
				TPedidos.Columns.Add("Condicao", typeof(System.String));
				TPedidos.Columns.Add("Descricao", typeof(System.String));
				TPedidos.Columns.Add("TotalBruto", typeof(System.Decimal));
				TPedidos.Columns.Add("Desconto", typeof(System.Single));
				TPedidos.Columns.Add("TotalLiquido", typeof(System.Decimal));
				TPedidos.Columns.Add("Observacao", typeof(System.String));
				myKeyP[0] = TPedidos.Columns["Numero"];
				TPedidos.PrimaryKey = myKeyP;
				TPedidos.Columns["Numero"].DefaultValue = "";
				TPedidos.Columns["Numero"].MaxLength = 10;
				TPedidos.Columns["Consultor"].DefaultValue = "";
				TPedidos.Columns["Consultor"].MaxLength = 20;
				TPedidos.Columns["Cliente"].DefaultValue = "";
				TPedidos.Columns["Cliente"].MaxLength = 20;
				TPedidos.Columns["Nome"].DefaultValue = "";
				TPedidos.Columns["Nome"].MaxLength = 50;
				TPedidos.Columns["OrdemCompra"].DefaultValue = "";
				TPedidos.Columns["OrdemCompra"].MaxLength = 20;
				TPedidos.Columns["Condicao"].DefaultValue = "";
				TPedidos.Columns["Condicao"].MaxLength = 10;
				TPedidos.Columns["Descricao"].DefaultValue = "";
				TPedidos.Columns["Descricao"].MaxLength = 40;
				TPedidos.Columns["TotalBruto"].DefaultValue = 0;
				TPedidos.Columns["Desconto"].DefaultValue = 0;
				TPedidos.Columns["TotalLiquido"].DefaultValue = 0;
				TPedidos.Columns["Observacao"].DefaultValue = "";
				TPedidos.Columns["Observacao"].MaxLength = 250;
				TItens = DPedidos.Tables.Add("Itens");
				TItens.Columns.Add("Pedido", typeof(System.String));
				TItens.Columns.Add("Produto", typeof(System.String));
				TItens.Columns.Add("Descricao", typeof(System.String));
				TItens.Columns.Add("PrecoBase", typeof(System.Decimal));
				TItens.Columns.Add("Desconto", typeof(System.Single));
				TItens.Columns.Add("PrecoCaixa", typeof(System.Decimal));
				TItens.Columns.Add("PrecoUnitario", typeof(System.Decimal));
				TItens.Columns.Add("Caixas", typeof(System.Int32));
				TItens.Columns.Add("Unidades", typeof(System.Int32));
				TItens.Columns.Add("Total", typeof(System.Decimal));
				TItens.Columns.Add("Bonus", typeof(System.Int32));
				myKeyI[0] = TItens.Columns["Pedido"];
				myKeyI[1] = TItens.Columns["Produto"];
				// The composite key (Pedido, Produto) allows a product to appear only once per
				// order.
				TItens.PrimaryKey = myKeyI;
				TItens.Columns["Pedido"].DefaultValue = "";
				TItens.Columns["Pedido"].MaxLength = 10;
				TItens.Columns["Produto"].DefaultValue = "";
				TItens.Columns["Produto"].MaxLength = 20;
				TItens.Columns["Descricao"].DefaultValue = "";
				TItens.Columns["Descricao"].MaxLength = 100;
				TItens.Columns["PrecoBase"].DefaultValue = 0;
				TItens.Columns["Desconto"].DefaultValue = 0;
				TItens.Columns["PrecoCaixa"].DefaultValue = 0;
				TItens.Columns["PrecoUnitario"].DefaultValue = 0;
				TItens.Columns["Caixas"].DefaultValue = 0;
				TItens.Columns["Unidades"].DefaultValue = 0;
				TItens.Columns["Total"].DefaultValue = 0;
				TItens.Columns["Bonus"].DefaultValue = 0;
				// The relation ties Itens.Pedido to Pedidos.Numero. Adding it also creates a
				// foreign-key constraint, so an item needs an existing order number.
				ItensPedido = new DataRelation("ItensPedido", TPedidos.Columns["Numero"], TItens.Columns["Pedido"]);
				DPedidos.Relations.Add(ItensPedido);
				if (XMLSchema)
				{
					DPedidos.WriteXmlSchema(SPedidos);
				}

			}
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbrePedidos()
		{
			if (!APedidos)
			{
				FPedidos = strExecutablePath + "Pedidos" + ".xml";
				SPedidos = SysUtils.ChangeFileExt(FPedidos, ".xsd");
				DPedidos = new DataSet();
				if (XMLSchema && System.IO.File.Exists(SPedidos))
				{
					DPedidos.ReadXmlSchema(SPedidos);
				}
				else
				{
					CriaPedidos();
				}

				if (System.IO.File.Exists(FPedidos))
				{
					DPedidos.ReadXml(FPedidos);
				}

				TPedidos = DPedidos.Tables["Pedidos"];
				// The item table lives in the same DataSet and file as the orders, so one WriteXml
				// saves both.
				TItens = DPedidos.Tables["Itens"];
			}

			VisualPedidos();
			VisualItens();
			APedidos = true;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaPedidos()
		{
			if (!FlushChanges)
			{
				DPedidos.AcceptChanges();
			}
			else if (DPedidos.HasChanges())
			{
				DPedidos.WriteXml(FPedidos);
				VisualPedidos();
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void VisualPedidos()
		{
			if (APedidos)
			{
				TObjectHelper.Free(VPedidos);
			}

			VPedidos = new DataView(TPedidos);
			if (isClient)
			{
				// A client session sees only its own orders. QuotedStr doubles any embedded quote
				// so the filter stays valid.
				VPedidos.RowFilter = "Cliente = " + SysUtils.QuotedStr(ClienteEU, '\'') + "";
			}
			else
			{
				VPedidos.RowFilter = "";
			}

			VPedidos.Sort = "Numero";
		}
		/// <summary>
		/// Function
		/// </summary>
		internal static System.Boolean ProcuraPedido(System.String Chave)
		{
			if (!APedidos)
			{
				AbrePedidos();
			}

			fFound = false;
			if (System.String.CompareOrdinal(Chave, "") != 0)
			{
				if (RPedidos != null)
				{
					// Same caching pattern: RPedidos keeps the last match, and GeraXMLPedido
					// copies from that row.
					fFound = System.String.CompareOrdinal(RPedidos["Numero"].ToString(), Chave) == 0;
				}

				if (!fFound)
				{
					RPedidos = TPedidos.Rows.Find(Chave);
				}

				fFound = RPedidos != null;
			}

			return fFound;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void GravaItens()
		{
			if (!FlushChanges)
			{
				DPedidos.AcceptChanges();
			}
			else if (DPedidos.HasChanges())
			{
				// Items share DPedidos, so saving them is saving the orders file.
				GravaPedidos();
				VisualItens();
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void VisualItens()
		{
			if (APedidos)
			{
				TObjectHelper.Free(VItens);
			}

			// The item view is built from the relation's child table, so CriaPedidos or a schema
			// with the ItensPedido relation must have run first.
			VItens = new DataView(ItensPedido.ChildTable);
			// Items are filtered to PedidoEU only when an order is current and PedidoEU is not
			// empty. Otherwise every item is shown.
			if (RPedidos != null && System.String.CompareOrdinal(PedidoEU, "") != 0)
			{
				VItens.RowFilter = "Pedido = " + SysUtils.QuotedStr(PedidoEU, '\'') + "";
			}
			else
			{
				VItens.RowFilter = "";
			}

			VItens.Sort = "Pedido,Produto";
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void ProximoPedido()
		{
			AbreParametros();
			if ((bool)RParametros["AutoNumPedido"])
			{
				if (TPedidos.Rows.Count > 0)
				{
					// The next number is taken from the last physical row, not from the highest
					// Numero. It depends on orders being appended in ascending order and on Numero
					// holding only digits, otherwise StrToInt throws.
					RPedidos = TPedidos.Rows[TPedidos.Rows.Count - 1];
					if (RPedidos != null)
					{
						NewId = RPedidos["Numero"].ToString();
					}

				}
				else
				{
					// With no orders yet, numbering starts from 0, so the first order gets 1,
					// padded to the configured width.
					NewId = "0";
				}

				MaxLen = (int)RParametros["LargNumPedido"];
				if (MaxLen > 0)
				{
					// A width of 6 turns "000041" into "000042"; "%.6d" pads with zeros and never
					// truncates, so a number with more than 6 digits keeps its full length.
					NewId = SysUtils.Format("%." + System.Convert.ToString(MaxLen) + "d", new System.Object[1] { SysUtils.StrToInt(NewId) + 1 });
				}
				else
				{
					NewId = System.Convert.ToString(SysUtils.StrToInt(NewId) + 1);
				}

			}
			else
			{
				// An empty NewId tells the caller that numbering is manual.
				NewId = "";
			}

		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AtualizaEstoque(System.String Movimento)
		{
			// This runs only when stock control is on, an item row is current and its product
			// exists. RParametros must already be loaded, because this method does not call
			// AbreParametros.
			if ((bool)RParametros["ControlaEstoque"] && RItens != null && ProcuraProduto(RItens["Produto"].ToString()))
			{
				System.Int32 estoque;
				if (System.String.CompareOrdinal(Movimento, "S") == 0)
				{
					estoque = SysUtils.StrToIntDef(RProdutos["EstoqueCaixas"].ToString(), 0) - SysUtils.StrToIntDef(RItens["Caixas"].ToString(), 0);
				}
				else
				{
					estoque = SysUtils.StrToIntDef(RProdutos["EstoqueCaixas"].ToString(), 0) + SysUtils.StrToIntDef(RItens["Caixas"].ToString(), 0);
				}

				RProdutos["EstoqueCaixas"] = estoque;
				if (System.String.CompareOrdinal(Movimento, "S") == 0)
				{
					// An "S" movement takes both the sold units and the bonus units out of
					// EstoqueUnidades. Any other value for Movimento puts them back. Caixas and
					// Unidades are adjusted separately, with no carry between boxes and units.
					// Stock can go negative.
					estoque = SysUtils.StrToIntDef(RProdutos["EstoqueUnidades"].ToString(), 0) - SysUtils.StrToIntDef(RItens["Unidades"].ToString(), 0) - SysUtils.StrToIntDef(RItens["Bonus"].ToString(), 0);
				}
				else
				{
					estoque = SysUtils.StrToIntDef(RProdutos["EstoqueUnidades"].ToString(), 0) + SysUtils.StrToIntDef(RItens["Unidades"].ToString(), 0) + SysUtils.StrToIntDef(RItens["Bonus"].ToString(), 0);
				}

				RProdutos["EstoqueUnidades"] = estoque;
				// With FlushChanges off this only accepts the change in memory; the file is
				// written later by AtualizaBaseDados.
				GravaProdutos();
			}

		}
		/// <summary>
		/// Function
		/// </summary>
		public static System.Boolean GeraXMLPedido(System.String Pedido)
		{
			System.Boolean Result;
			if (ProcuraPedido(Pedido))
			{
				FXPedido = strExecutablePath + Pedido + ".xml";
				System.String theXSchema = strExecutablePath + "Pedido.xsd";
				DataSet theDXPedido = new DataSet();
				theDXPedido.DataSetName = strProductName;
				theDXPedido.Locale = new CultureInfo("pt-BR");
				System.Data.DataTable theXPedido = theDXPedido.Tables.Add("Pedido");
				theXPedido.Columns.Add("Numero", typeof(System.String));
				theXPedido.Columns.Add("Data", typeof(System.DateTime));
				theXPedido.Columns.Add("Consultor", typeof(System.String));
				theXPedido.Columns.Add("Cliente", typeof(System.String));
				theXPedido.Columns.Add("Nome", typeof(System.String));
				theXPedido.Columns.Add("OrdemCompra", typeof(System.String));
				theXPedido.Columns.Add("Condicao", typeof(System.String));
				theXPedido.Columns.Add("Descricao", typeof(System.String));
				theXPedido.Columns.Add("TotalBruto", typeof(System.Decimal));
				theXPedido.Columns.Add("Desconto", typeof(System.Single));
				theXPedido.Columns.Add("TotalLiquido", typeof(System.Decimal));
				theXPedido.Columns.Add("Observacao", typeof(System.String));
				System.Data.DataTable theXItens = theDXPedido.Tables.Add("Itens");
				theXItens.Columns.Add("Pedido", typeof(System.String));
				theXItens.Columns.Add("Produto", typeof(System.String));
				theXItens.Columns.Add("Descricao", typeof(System.String));
				theXItens.Columns.Add("PrecoBase", typeof(System.Decimal));
				theXItens.Columns.Add("Desconto", typeof(System.Single));
				theXItens.Columns.Add("PrecoCaixa", typeof(System.Decimal));
				theXItens.Columns.Add("PrecoUnitario", typeof(System.Decimal));
				theXItens.Columns.Add("Caixas", typeof(System.Int32));
				theXItens.Columns.Add("Unidades", typeof(System.Int32));
				theXItens.Columns.Add("Total", typeof(System.Decimal));
				theXItens.Columns.Add("Bonus", typeof(System.Int32));
				if (XMLSchema)
				{
					theDXPedido.WriteXmlSchema(theXSchema);
				}

				DataRow theRPedido = theXPedido.NewRow();
				if (theRPedido != null)
				{
					// The columns are copied by position, which relies on the export table having
					// the same column order as Pedidos.
					for (int i = 0; i < RPedidos.Table.Columns.Count; i++)
					{
						theRPedido[i] = RPedidos[i];
					}

					theXPedido.Rows.Add(theRPedido);
				}

				// The items are selected by order number and copied by position into a table with
				// no key or relation. The exported file sits next to the executable, named after
				// the order number, and overwrites any earlier export.
				DataRow[] theSelect = ItensPedido.ChildTable.Select("Pedido = " + SysUtils.QuotedStr(Pedido, '\'') + "");
				for (int i = 0; i < theSelect.Length; i++)
				{
					DataRow theRItens = theXItens.NewRow();
					if (theRItens != null)
					{
						for (int j = 0; j < theRItens.Table.Columns.Count; j++)
						{
							theRItens[j] = theSelect[i][j];
						}

						theXItens.Rows.Add(theRItens);
					}
				}

				theDXPedido.WriteXml(FXPedido);
				TObjectHelper.Free(theDXPedido);
				Result = true;
			}
			else
			{
				Result = false;
			}

			return Result;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AbreTabela(System.String Tabela)
		{
			// Any table opened before is freed first. Only one TTabela or VTabela exists at a
			// time.
			FechaTabela();
			DTabela = new DataSet();
			DTabela.DataSetName = strProductName;
			DTabela.Locale = new CultureInfo("pt-BR");
			TTabela = DTabela.Tables.Add(Tabela);
			int i;
			if (System.String.CompareOrdinal(Tabela, "Produtos") == 0)
			{
				TTabela.Columns.Add("Codigo", typeof(System.String));
				TTabela.Columns.Add("Descricao", typeof(System.String));
				TTabela.Columns.Add("Embalagem", typeof(System.String));
				TTabela.Columns.Add("QuantidadeCaixa", typeof(System.Int32));
				TTabela.Columns.Add("Fraciona", typeof(System.Boolean));
				TTabela.Columns.Add("PrecoCaixa", typeof(System.Decimal));
				TTabela.Columns.Add("PrecoUnidade", typeof(System.Decimal));
				TTabela.Columns.Add("Situacao", typeof(System.String));
				TTabela.Columns.Add("EstoqueCaixas", typeof(System.Int32));
				TTabela.Columns.Add("EstoqueUnidades", typeof(System.Int32));
				TTabela.Columns.Add("Preco", typeof(System.Decimal));
				TTabela.Columns["Preco"].DefaultValue = 0;
				// The Preco expression embeds TaxaEU as text, written with the '.' decimal separator
				// that an expression takes under every locale. TaxaEU must be set before the call.
				System.String theTaxaF = TaxaEU.ToString("G15", CultureInfo.InvariantCulture);
				TTabela.Columns["Preco"].Expression = "PrecoCaixa*" + theTaxaF + "";
				TTabela.Columns.Add("PrecoFmt", typeof(System.String));
				if (AProdutos == false)
				{
					FProdutos = strExecutablePath + "Produtos" + ".xml";
				}

				if (System.IO.File.Exists(FProdutos))
				{
					// ReadXml fills only the table whose name matches the elements in the file. A
					// name other than the four handled ones gives an empty table with no columns.
					DTabela.ReadXml(FProdutos);
				}

			}

			if (System.String.CompareOrdinal(Tabela, "Condicoes") == 0)
			{
				TTabela.Columns.Add("Codigo", typeof(System.String));
				TTabela.Columns.Add("Condicao", typeof(System.String));
				TTabela.Columns.Add("Taxa", typeof(System.Decimal));
				TTabela.Columns.Add("Vendor", typeof(System.Boolean));
				TTabela.Columns.Add("Especial", typeof(System.Boolean));
				TTabela.Columns.Add("VendorX", typeof(System.String));
				TTabela.Columns["VendorX"].Expression = "IIF(Vendor," + SysUtils.QuotedStr("×", '\'') + "," + SysUtils.QuotedStr("", '\'') + ")";
				TTabela.Columns.Add("EspecialX", typeof(System.String));
				TTabela.Columns["EspecialX"].Expression = "IIF(Especial," + SysUtils.QuotedStr("×", '\'') + "," + SysUtils.QuotedStr("", '\'') + ")";
				if (ACondicoes == false)
				{
					FCondicoes = strExecutablePath + "Condicoes" + ".xml";
				}

				if (System.IO.File.Exists(FCondicoes))
				{
					DTabela.ReadXml(FCondicoes);
				}

			}

			if (System.String.CompareOrdinal(Tabela, "Pedidos") == 0)
			{
				TTabela.Columns.Add("Numero", typeof(System.String));
				TTabela.Columns.Add("Data", typeof(System.DateTime));
				TTabela.Columns.Add("Consultor", typeof(System.String));
				TTabela.Columns.Add("Cliente", typeof(System.String));
				TTabela.Columns.Add("Nome", typeof(System.String));
				TTabela.Columns.Add("OrdemCompra", typeof(System.String));
				TTabela.Columns.Add("Condicao", typeof(System.String));
				TTabela.Columns.Add("Descricao", typeof(System.String));
				TTabela.Columns.Add("TotalBruto", typeof(System.Decimal));
				TTabela.Columns.Add("Desconto", typeof(System.Single));
				TTabela.Columns.Add("TotalLiquido", typeof(System.Decimal));
				TTabela.Columns.Add("Observacao", typeof(System.String));
				TTabela.Columns.Add("TotalFmt", typeof(System.String));
				if (APedidos == false)
				{
					FPedidos = strExecutablePath + "Pedidos" + ".xml";
				}

				if (System.IO.File.Exists(FPedidos))
				{
					DTabela.ReadXml(FPedidos);
				}

			}

			if (System.String.CompareOrdinal(Tabela, "Itens") == 0)
			{
				TTabela.Columns.Add("Pedido", typeof(System.String));
				TTabela.Columns.Add("Produto", typeof(System.String));
				TTabela.Columns.Add("Descricao", typeof(System.String));
				TTabela.Columns.Add("PrecoBase", typeof(System.Decimal));
				TTabela.Columns.Add("Desconto", typeof(System.Single));
				TTabela.Columns.Add("PrecoCaixa", typeof(System.Decimal));
				TTabela.Columns.Add("PrecoUnitario", typeof(System.Decimal));
				TTabela.Columns.Add("Caixas", typeof(System.Int32));
				TTabela.Columns.Add("Unidades", typeof(System.Int32));
				TTabela.Columns.Add("Total", typeof(System.Decimal));
				TTabela.Columns.Add("Bonus", typeof(System.Int32));
				TTabela.Columns.Add("Quantidade", typeof(System.String));
				TTabela.Columns.Add("TotalFmt", typeof(System.String));
				if (APedidos == false)
				{
					FPedidos = strExecutablePath + "Pedidos" + ".xml";
				}

				if (System.IO.File.Exists(FPedidos))
				{
					DTabela.ReadXml(FPedidos);
				}

			}

			// After ReadXml the table is fetched again by name, so the later loops use the table
			// that was filled.
			TTabela = DTabela.Tables[Tabela];
			if (System.String.CompareOrdinal(Tabela, "Produtos") == 0)
			{
				for (i = 0; i < TTabela.Rows.Count; i++)
				{
					RTabela = TTabela.Rows[i];
					if (RTabela != null)
					{
						// "%.2m" formats with the locale's currency format and 2 decimals.
						RTabela["PrecoFmt"] = SysUtils.Format("%.2m", new System.Object[1] { SysUtils.StrToFloatDef(RTabela["Preco"].ToString(), 0) });
					}
				}
			}

			if (System.String.CompareOrdinal(Tabela, "Pedidos") == 0)
			{
				for (i = 0; i < TTabela.Rows.Count; i++)
				{
					RTabela = TTabela.Rows[i];
					if (RTabela != null)
					{
						RTabela["TotalFmt"] = SysUtils.Format("%.2m", new System.Object[1] { SysUtils.StrToFloatDef(RTabela["TotalLiquido"].ToString(), 0) });
					}
				}
			}

			if (System.String.CompareOrdinal(Tabela, "Itens") == 0)
			{
				for (i = 0; i < TTabela.Rows.Count; i++)
				{
					RTabela = TTabela.Rows[i];
					if (RTabela != null)
					{
						// Quantidade shows "boxes units" when there are loose units and boxes
						// alone otherwise.
						if (SysUtils.StrToIntDef(RTabela["Unidades"].ToString(), 0) > 0)
						{
							RTabela["Quantidade"] = SysUtils.Format("%d %d", new System.Object[2] { SysUtils.StrToIntDef(RTabela["Caixas"].ToString(), 0), SysUtils.StrToIntDef(RTabela["Unidades"].ToString(), 0) });
						}
						else
						{
							RTabela["Quantidade"] = SysUtils.Format("%d", new System.Object[1] { SysUtils.StrToIntDef(RTabela["Caixas"].ToString(), 0) });
						}

						RTabela["TotalFmt"] = SysUtils.Format("%.2m", new System.Object[1] { SysUtils.StrToFloatDef(RTabela["Total"].ToString(), 0) });
					}
				}
			}

			VTabela = new DataView(TTabela);
			if (System.String.CompareOrdinal(Tabela, "Produtos") == 0)
			{
				// Like VisualProdutos while ordering, but here suspended products are always
				// hidden.
				VTabela.RowFilter = "Situacao <> " + SysUtils.QuotedStr("Suspenso", '\'') + "";
				VTabela.Sort = "Descricao";
			}

			if (System.String.CompareOrdinal(Tabela, "Condicoes") == 0)
			{
				VTabela.Sort = "Condicao";
			}

			if (System.String.CompareOrdinal(Tabela, "Pedidos") == 0)
			{
				if (isClient)
				{
					VTabela.RowFilter = "Cliente = " + SysUtils.QuotedStr(ClienteEU, '\'') + "";
				}
				else
				{
					VTabela.RowFilter = "";
				}

				VTabela.Sort = "Numero";
			}

			if (System.String.CompareOrdinal(Tabela, "Itens") == 0)
			{
				// The items are filtered to PedidoEU without the empty check used in VisualItens,
				// so an empty PedidoEU shows no items.
				VTabela.RowFilter = "Pedido = " + SysUtils.QuotedStr(PedidoEU, '\'') + "";
				VTabela.Sort = "Pedido,Produto";
			}

			ATabela = true;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void FechaTabela()
		{
			// The view and dataset are freed only when a table is open, so calling this twice is
			// harmless.
			if (ATabela)
			{
				TObjectHelper.Free(VTabela);
				TObjectHelper.Free(DTabela);
			}

			ATabela = false;
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void AtualizaBaseDados()
		{
			if (AClientes)
			{
				// With FlushChanges off, every open set is written unconditionally, because GravaX
				// already accepted the changes and HasChanges would be false.
				if (DClientes.HasChanges() || FlushChanges == false)
				{
					DClientes.WriteXml(FClientes);
				}

			}

			if (ACondicoes)
			{
				if (DCondicoes.HasChanges() || FlushChanges == false)
				{
					DCondicoes.WriteXml(FCondicoes);
				}

			}

			if (AProdutos)
			{
				if (DProdutos.HasChanges() || FlushChanges == false)
				{
					DProdutos.WriteXml(FProdutos);
				}

			}

			if (APedidos)
			{
				if (DPedidos.HasChanges() || FlushChanges == false)
				{
					DPedidos.WriteXml(FPedidos);
				}

			}

		}
		#endregion
		#region Units Used
		/// <summary>
		/// Unit Initialize
		/// </summary>
		static UDados()
		{
			SEED = "YOUR_LICENSE_SEED";
			SWID = "0218";
			// MaxDemoRecs and MaxGridViewItemsPerPage are not read within this class.
			MaxDemoRecs = 5;
			MaxGridViewItemsPerPage = 12;
			// With both flags off, saves stay in memory until AtualizaBaseDados, and no .xsd files
			// are read or written.
			FlushChanges = false;
			XMLSchema = false;
			// The runtime units this class depends on are initialized before InitializeUnit runs.
			TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			TRuntimeHelpersHelper.RunClassConstructor(typeof(SysUtils).TypeHandle);
			TRuntimeHelpersHelper.RunClassConstructor(typeof(UFerramentas.Units.UFerramentas).TypeHandle);
			InitializeUnit();
		}
		/// <summary>
		/// Procedure
		/// </summary>
		public static void InitializeUnit()
		{
		}
		#endregion

	}
}
