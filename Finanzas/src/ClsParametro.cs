/*
 * Loads and saves one object's worth of configuration values. Leer fills the fields from the first
 * row of cobParametros, and Grabar writes them all back in one UPDATE with no WHERE clause.
 * Leer_Periodo and Grabar_Periodo handle the twelve flags _mes01 to _mes12 for the year in _agno
 * in FinPeriodos; they share _isondatabase to choose between UPDATE and INSERT. LeerEmail loads
 * 'Finanzas' rows of priConfiguracionCorreos into a DataTable that GrabarEmail later replaces
 * wholesale, and GrabarParamsDefault and GrabarTextAdiEmail maintain template 20 in
 * PriParametrosEmailTrans. Every statement is built as text: numbers held in strings pass through
 * NumeroSql, and most free text has its single quotes doubled.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Finanzas
{

	/// <summary>
	/// Instances are not tied to a row key. Leer takes the first row returned and Grabar writes
	/// every row, so one object stands for the whole cobParametros table.
	/// </summary>
	public class ClsParametro
	{
		/// <summary>
		/// _fechaincorp is the only value Grabar writes as a quoted string. Leer fills it with
		/// Conversions.ToString of the column, so its text is whatever that conversion gives for
		/// the column's type.
		/// </summary>
		private string _fechaincorp;

		/// <summary>
		/// This field and the other int settings start at 0 and keep their current value when Leer
		/// finds the column null. Grabar writes them with Conversions.ToString, so 0 is stored for
		/// any that Leer never set.
		/// </summary>
		private int _codconciliacion;

		private int _ctaexcedentes;

		private int _ctacliente;

		private int _ctaEfectivo;

		private int _ctaArrPercibido;

		private int _ctaArrPorCobrar;

		private int _corredeposito;

		/// <summary>
		/// _mes01 through _mes12 are filled only by Leer_Periodo from the FinPeriodos row for
		/// _agno, and are written back only by Grabar_Periodo as 1 or 0. Leer and Grabar never
		/// touch them.
		/// </summary>
		private bool _mes01;

		private bool _mes02;

		private bool _mes03;

		private bool _mes04;

		private bool _mes05;

		private bool _mes06;

		private bool _mes07;

		private bool _mes08;

		private bool _mes09;

		private bool _mes10;

		private bool _mes11;

		private bool _mes12;

		/// <summary>
		/// _agno is text but also serves as the FinPeriodos key. Leer_Periodo and Grabar_Periodo
		/// pass it through NumeroSql, so it must parse as a number; for example " 7 " becomes 7 in
		/// the WHERE clause.
		/// </summary>
		private string _agno;

		/// <summary>
		/// _comprasnocon, _ventasnocon, _tipoCorreNomina, _siempreafecha, _maxdocscheque and
		/// _tipoContabilizacion are held as strings, but Grabar writes them unquoted through
		/// NumeroSql. Each must therefore be a plain decimal number; a null (never read) value or
		/// text such as "abc" makes Grabar return false.
		/// </summary>
		private string _comprasnocon;

		private string _ventasnocon;

		private string _tipoCorreNomina;

		private string _siempreafecha;

		private string _maxdocscheque;

		private string _tipoContabilizacion;

		private int _cheque;

		private int _anticipo;

		private int _conceptoAnticipo;

		/// <summary>
		/// The same numeric rule applies to _cenxdetalle, _grupocobranza and _pagonotacredito when
		/// Grabar writes them.
		/// </summary>
		private string _cenxdetalle;

		private int _checkconceptos;

		private int _contaAutomatico;

		private int _periodo;

		private int _mes;

		private int _tipodocrrhh;

		/// <summary>
		/// _bd is created once from the connection string and runs the statements of every method
		/// in the class.
		/// </summary>
		private BD _bd;

		/// <summary>
		/// _isondatabase links Leer_Periodo to Grabar_Periodo. It becomes true when Leer_Periodo
		/// finds a row for _agno or when Grabar_Periodo succeeds, and false when Leer_Periodo finds
		/// none.
		/// </summary>
		private bool _isondatabase;

		private string _cuentaclientes;

		private int _ctaanticipo;

		private string _grupocobranzae;

		private string _grupocobranza;

		private string _pagonotacredito;

		/// <summary>
		/// _refdocoriginal and _aprobaciones are ints, but their properties expose strings and
		/// convert on every get and set.
		/// </summary>
		private int _refdocoriginal;

		private int _aprobaciones;

		private int _uninegImpMovBancos;

		private int _itemImpMovBancos;

		/// <summary>
		/// _emailTransaccional holds recipient rows. GrabarEmail reads the columns
		/// DgvColumnsProceso, DgvColumsTipo, DgvColumnsEmail and DgvColumnsNombre from each row, so
		/// a table assigned through EmailTransaccional must contain them.
		/// </summary>
		private DataTable _emailTransaccional;

		/// <summary>
		/// _activoEmail is saved by Grabar into emailTransActivo and read back by Leer.
		/// </summary>
		private int _activoEmail;

		/// <summary>
		/// No method of this class loads _textoAdicEmail; only GrabarTextAdiEmail writes it out.
		/// </summary>
		private string _textoAdicEmail;

		/// <summary>
		/// Grabar stores this as quoted text from Conversions.ToString, that is 'True' or 'False',
		/// and Leer reads it back with Conversions.ToBoolean.
		/// </summary>
		public bool PermitirDecimales { get; set; }

		/// <summary>
		/// The constructor only creates the BD helper. No data is loaded until Leer, Leer_Periodo
		/// or LeerEmail runs, so the fields start at 0, false or null.
		/// </summary>
		public ClsParametro(string strCon)
		{
			_bd = new BD(strCon);
		}

		/// <summary>
		/// Turns a number held as text into SQL literal text. It throws ArgumentException instead
		/// of returning anything unparseable, so a bad value stops the statement from being built
		/// at all.
		/// </summary>
		private static string NumeroSql(string valor)
		{
			decimal numero;
			// The accepted input is surrounding spaces, a leading sign and a '.' decimal point.
			// Thousands separators, exponents, currency symbols and a ',' decimal point are
			// rejected. TryParse also fails on null or empty, so an unset field throws here.
			if (!decimal.TryParse(valor, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out numero))
			{
				throw new ArgumentException("Valor numérico no válido.");
			}
			// Invariant output keeps '.' as the separator whatever the thread culture. For
			// example, " -12.50 " parses to -12.50 and is returned as "-12.50".
			return numero.ToString(CultureInfo.InvariantCulture);
		}

		public string fechaincorp
		{
			get
			{
				return _fechaincorp;
			}
			set
			{
				_fechaincorp = value;
			}
		}

		public int codconciliacion
		{
			get
			{
				return _codconciliacion;
			}
			set
			{
				_codconciliacion = value;
			}
		}

		public int ctaexcedentes
		{
			get
			{
				return _ctaexcedentes;
			}
			set
			{
				_ctaexcedentes = value;
			}
		}

		public int ctaanticipo
		{
			get
			{
				return _ctaanticipo;
			}
			set
			{
				_ctaanticipo = value;
			}
		}

		public int ctacliente
		{
			get
			{
				return _ctacliente;
			}
			set
			{
				_ctacliente = value;
			}
		}

		public int ctaEfectivo
		{
			get
			{
				return _ctaEfectivo;
			}
			set
			{
				_ctaEfectivo = value;
			}
		}

		public int corredeposito
		{
			get
			{
				return _corredeposito;
			}
			set
			{
				_corredeposito = value;
			}
		}

		public string agno
		{
			get
			{
				return _agno;
			}
			set
			{
				_agno = value;
			}
		}

		public string comprasnocon
		{
			get
			{
				return _comprasnocon;
			}
			set
			{
				_comprasnocon = value;
			}
		}

		public string ventasnocon
		{
			get
			{
				return _ventasnocon;
			}
			set
			{
				_ventasnocon = value;
			}
		}

		public string tipoCorreNomina
		{
			get
			{
				return _tipoCorreNomina;
			}
			set
			{
				_tipoCorreNomina = value;
			}
		}

		public string siempreafecha
		{
			get
			{
				return _siempreafecha;
			}
			set
			{
				_siempreafecha = value;
			}
		}

		public bool mes01
		{
			get
			{
				return _mes01;
			}
			set
			{
				_mes01 = value;
			}
		}

		public bool mes02
		{
			get
			{
				return _mes02;
			}
			set
			{
				_mes02 = value;
			}
		}

		public bool mes03
		{
			get
			{
				return _mes03;
			}
			set
			{
				_mes03 = value;
			}
		}

		public bool mes04
		{
			get
			{
				return _mes04;
			}
			set
			{
				_mes04 = value;
			}
		}

		public bool mes05
		{
			get
			{
				return _mes05;
			}
			set
			{
				_mes05 = value;
			}
		}

		public bool mes06
		{
			get
			{
				return _mes06;
			}
			set
			{
				_mes06 = value;
			}
		}

		public bool mes07
		{
			get
			{
				return _mes07;
			}
			set
			{
				_mes07 = value;
			}
		}

		public bool mes08
		{
			get
			{
				return _mes08;
			}
			set
			{
				_mes08 = value;
			}
		}

		public bool mes09
		{
			get
			{
				return _mes09;
			}
			set
			{
				_mes09 = value;
			}
		}

		public bool mes10
		{
			get
			{
				return _mes10;
			}
			set
			{
				_mes10 = value;
			}
		}

		public bool mes11
		{
			get
			{
				return _mes11;
			}
			set
			{
				_mes11 = value;
			}
		}

		public bool mes12
		{
			get
			{
				return _mes12;
			}
			set
			{
				_mes12 = value;
			}
		}

		public string maxdocscheque
		{
			get
			{
				return _maxdocscheque;
			}
			set
			{
				_maxdocscheque = value;
			}
		}

		public string cuentaclientes
		{
			get
			{
				return _cuentaclientes;
			}
			set
			{
				_cuentaclientes = value;
			}
		}

		public string tipoContabilizacion
		{
			get
			{
				return _tipoContabilizacion;
			}
			set
			{
				_tipoContabilizacion = value;
			}
		}

		public int cheque
		{
			get
			{
				return _cheque;
			}
			set
			{
				_cheque = value;
			}
		}

		public int anticipo
		{
			get
			{
				return _anticipo;
			}
			set
			{
				_anticipo = value;
			}
		}

		public int conceptoAnticipo
		{
			get
			{
				return _conceptoAnticipo;
			}
			set
			{
				_conceptoAnticipo = value;
			}
		}

		public string cenxdetalle
		{
			get
			{
				return _cenxdetalle;
			}
			set
			{
				_cenxdetalle = value;
			}
		}

		public int checkconceptos
		{
			get
			{
				return _checkconceptos;
			}
			set
			{
				_checkconceptos = value;
			}
		}

		public int contaAutomatico
		{
			get
			{
				return _contaAutomatico;
			}
			set
			{
				_contaAutomatico = value;
			}
		}

		public string grupocobranza
		{
			get
			{
				return _grupocobranza;
			}
			set
			{
				_grupocobranza = value;
			}
		}

		public string pagonotacredito
		{
			get
			{
				return _pagonotacredito;
			}
			set
			{
				_pagonotacredito = value;
			}
		}

		/// <summary>
		/// Setting "abc" or an empty string throws from Conversions.ToInteger. A fractional string
		/// is rounded to even, so "2.5" becomes 2 and "3.5" becomes 4.
		/// </summary>
		public string refdocoriginal
		{
			get
			{
				return Conversions.ToString(_refdocoriginal);
			}
			set
			{
				_refdocoriginal = Conversions.ToInteger(value);
			}
		}

		/// <summary>
		/// This uses the same string-to-int conversion as refdocoriginal; Grabar writes the stored
		/// int, not the string.
		/// </summary>
		public string aprobaciones
		{
			get
			{
				return Conversions.ToString(_aprobaciones);
			}
			set
			{
				_aprobaciones = Conversions.ToInteger(value);
			}
		}

		public int CtaArrPercibido
		{
			get
			{
				return _ctaArrPercibido;
			}
			set
			{
				_ctaArrPercibido = value;
			}
		}

		public int CtaArrPorCobrar
		{
			get
			{
				return _ctaArrPorCobrar;
			}
			set
			{
				_ctaArrPorCobrar = value;
			}
		}

		public int periodo
		{
			get
			{
				return _periodo;
			}
			set
			{
				_periodo = value;
			}
		}

		public int mes
		{
			get
			{
				return _mes;
			}
			set
			{
				_mes = value;
			}
		}

		public int tipodocrrhh
		{
			get
			{
				return _tipodocrrhh;
			}
			set
			{
				_tipodocrrhh = value;
			}
		}

		public int uninegImpMovBancos
		{
			get
			{
				return _uninegImpMovBancos;
			}
			set
			{
				_uninegImpMovBancos = value;
			}
		}

		public int itemImpMovBancos
		{
			get
			{
				return _itemImpMovBancos;
			}
			set
			{
				_itemImpMovBancos = value;
			}
		}

		public DataTable EmailTransaccional
		{
			get
			{
				return _emailTransaccional;
			}
			set
			{
				_emailTransaccional = value;
			}
		}

		public int ActivoEmail
		{
			get
			{
				return _activoEmail;
			}
			set
			{
				_activoEmail = value;
			}
		}

		public string TextoAdicEmail
		{
			get
			{
				return _textoAdicEmail;
			}
			set
			{
				_textoAdicEmail = value;
			}
		}

		/// <summary>
		/// Builds one UPDATE over cobParametros with no WHERE clause, so every row in the table
		/// receives these values. Any exception, including NumeroSql rejecting a string-held
		/// number, turns into false. Otherwise the method returns true after EjecutarSQL is called,
		/// without consulting its bool result.
		/// </summary>
		public bool Grabar()
		{
			bool result;
			try
			{
				// Single quotes are doubled and null becomes '' so the literal stays well formed;
				// for example O'X is written as 'O''X'.
				string text = " UPDATE cobParametros " + " SET fechaincorp = '" + (_fechaincorp ?? "").Replace("'", "''") + "'";
				text = text + ", codconciliacion = " + Conversions.ToString(_codconciliacion);
				text = text + ", ctaexcedentes = " + Conversions.ToString(_ctaexcedentes);
				text = text + ", ctaanticipo = " + Conversions.ToString(_ctaanticipo);
				text = text + ", ctacliente = " + Conversions.ToString(_ctacliente);
				text = text + ", ctaEfectivo = " + Conversions.ToString(_ctaEfectivo);
				text = text + ", cuentaArrPercibido = " + Conversions.ToString(_ctaArrPercibido);
				text = text + ", cuentaArrPorCobrar = " + Conversions.ToString(_ctaArrPorCobrar);
				text = text + ", corredeposito = " + Conversions.ToString(_corredeposito);
				// From here on, numeric settings held as strings go through NumeroSql. One bad
				// value throws before any SQL runs, so nothing is written.
				text = text + ", comprasnocon = " + NumeroSql(_comprasnocon);
				text = text + ", ventasnocon = " + NumeroSql(_ventasnocon);
				text = text + ", tipoCorreNomina = " + NumeroSql(_tipoCorreNomina);
				text = text + ", siempreafecha = " + NumeroSql(_siempreafecha);
				text = text + ", maxdocscheque = " + NumeroSql(_maxdocscheque);
				text = text + ", año = " + NumeroSql(_agno);
				text = text + ", tipoContabilizacion = " + NumeroSql(_tipoContabilizacion);
				text = text + ", cheque = " + Conversions.ToString(_cheque);
				text = text + ", anticipo = " + Conversions.ToString(_anticipo);
				text = text + ", conceptoAnticipo = " + Conversions.ToString(_conceptoAnticipo);
				text = text + ", cenxdetalle = " + NumeroSql(_cenxdetalle);
				text = text + ", grupocobranza = " + NumeroSql(_grupocobranza);
				text = text + ", pagonotacredito = " + NumeroSql(_pagonotacredito);
				text = text + ", checkconceptos = " + Conversions.ToString(_checkconceptos);
				text = text + ", aprobaciones = " + Conversions.ToString(_aprobaciones);
				// PermitirDecimales is the only bool in this statement and is sent as quoted text,
				// 'True' or 'False'.
				text = text + ", permitirDecimales = '" + Conversions.ToString(PermitirDecimales) + "'";
				text = text + ", refDocOriginal = " + Conversions.ToString(_refdocoriginal);
				text = text + ", contaAuto = " + Conversions.ToString(_contaAutomatico);
				text = text + ", periodo = " + Conversions.ToString(_periodo);
				text = text + ", mes = " + Conversions.ToString(_mes);
				text = text + ", tipodoc_rrhh = " + Conversions.ToString(_tipodocrrhh);
				text = text + ", impMovBancos_unineg = " + Conversions.ToString(_uninegImpMovBancos);
				text = text + ", impMovBancos_analisis = " + Conversions.ToString(_itemImpMovBancos);
				// emailTransActivo is the last column. EmailTransaccional and TextoAdicEmail are
				// saved separately by GrabarEmail and GrabarTextAdiEmail.
				text = text + ", emailTransActivo = " + Conversions.ToString(_activoEmail);
				_bd.EjecutarSQL(text);
				result = true;
			}
			catch (Exception ex)
			{
				// The exception detail is dropped here; callers see only false.
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Runs SELECT * and uses only the first row. It returns true only when a row was read;
		/// with no row, every field except _pagonotacredito keeps its current value and the method
		/// returns false.
		/// </summary>
		public bool Leer()
		{
			bool result = default(bool);
			try
			{
				string sSQL = " SELECT * FROM cobParametros ";
				SqlDataReader sqlDataReader = _bd.obtenerDatos(sSQL);
				// _pagonotacredito is reset to "0" before reading, so it stays "0" when the column
				// is null or no row exists. This keeps NumeroSql in Grabar from failing on it.
				_pagonotacredito = Conversions.ToString(0);
				if (sqlDataReader.Read())
				{
					// Each column is copied only when it is not DBNull, so a null column leaves
					// the field as it was rather than resetting it. A column name missing from the
					// result throws and goes to the catch.
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["año"])))
					{
						_agno = Conversions.ToString(sqlDataReader["año"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["fechaincorp"])))
					{
						_fechaincorp = Conversions.ToString(sqlDataReader["fechaincorp"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["codconciliacion"])))
					{
						_codconciliacion = Conversions.ToInteger(sqlDataReader["codconciliacion"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["ctaexcedentes"])))
					{
						_ctaexcedentes = Conversions.ToInteger(sqlDataReader["ctaexcedentes"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["ctaanticipo"])))
					{
						_ctaanticipo = Conversions.ToInteger(sqlDataReader["ctaanticipo"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["ctacliente"])))
					{
						_ctacliente = Conversions.ToInteger(sqlDataReader["ctacliente"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["ctaEfectivo"])))
					{
						_ctaEfectivo = Conversions.ToInteger(sqlDataReader["ctaEfectivo"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["cuentaArrPercibido"])))
					{
						_ctaArrPercibido = Conversions.ToInteger(sqlDataReader["cuentaArrPercibido"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["cuentaArrPorCobrar"])))
					{
						_ctaArrPorCobrar = Conversions.ToInteger(sqlDataReader["cuentaArrPorCobrar"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["corredeposito"])))
					{
						_corredeposito = Conversions.ToInteger(sqlDataReader["corredeposito"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["comprasnocon"])))
					{
						_comprasnocon = Conversions.ToString(sqlDataReader["comprasnocon"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["ventasnocon"])))
					{
						_ventasnocon = Conversions.ToString(sqlDataReader["ventasnocon"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["tipoCorreNomina"])))
					{
						_tipoCorreNomina = Conversions.ToString(sqlDataReader["tipoCorreNomina"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["siempreafecha"])))
					{
						_siempreafecha = Conversions.ToString(sqlDataReader["siempreafecha"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["maxdocscheque"])))
					{
						_maxdocscheque = Conversions.ToString(sqlDataReader["maxdocscheque"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["tipoContabilizacion"])))
					{
						_tipoContabilizacion = Conversions.ToString(sqlDataReader["tipoContabilizacion"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["cheque"])))
					{
						_cheque = Conversions.ToInteger(sqlDataReader["cheque"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["anticipo"])))
					{
						_anticipo = Conversions.ToInteger(sqlDataReader["anticipo"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["conceptoAnticipo"])))
					{
						_conceptoAnticipo = Conversions.ToInteger(sqlDataReader["conceptoAnticipo"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["cenxdetalle"])))
					{
						_cenxdetalle = Conversions.ToString(sqlDataReader["cenxdetalle"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["grupocobranza"])))
					{
						_grupocobranza = Conversions.ToString(sqlDataReader["grupocobranza"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["pagonotacredito"])))
					{
						_pagonotacredito = Conversions.ToString(sqlDataReader["pagonotacredito"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["checkconceptos"])))
					{
						_checkconceptos = Conversions.ToInteger(sqlDataReader["checkconceptos"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["aprobaciones"])))
					{
						_aprobaciones = Conversions.ToInteger(sqlDataReader["aprobaciones"]);
					}
					// Conversions.ToBoolean turns the stored value into the PermitirDecimales
					// property rather than a backing field.
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["permitirDecimales"])))
					{
						bool permitirDecimales = Conversions.ToBoolean(sqlDataReader["permitirDecimales"]);
						PermitirDecimales = permitirDecimales;
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["refDocOriginal"])))
					{
						_refdocoriginal = Conversions.ToInteger(sqlDataReader["refDocOriginal"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["contaAuto"])))
					{
						_contaAutomatico = Conversions.ToInteger(sqlDataReader["contaAuto"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["periodo"])))
					{
						_periodo = Conversions.ToInteger(sqlDataReader["periodo"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes"])))
					{
						_mes = Conversions.ToInteger(sqlDataReader["mes"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["tipodoc_rrhh"])))
					{
						_tipodocrrhh = Conversions.ToInteger(sqlDataReader["tipodoc_rrhh"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["impMovBancos_unineg"])))
					{
						_uninegImpMovBancos = Conversions.ToInteger(sqlDataReader["impMovBancos_unineg"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["impMovBancos_analisis"])))
					{
						_itemImpMovBancos = Conversions.ToInteger(sqlDataReader["impMovBancos_analisis"]);
					}
					if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["emailTransActivo"])))
					{
						_activoEmail = Conversions.ToInteger(sqlDataReader["emailTransActivo"]);
					}
					result = true;
				}
				// The reader is closed once, after a single Read, whether or not a row was found.
				sqlDataReader.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = false;
				// Failures are shown as a message box holding the stack trace, which waits for the
				// user before false is returned.
				Interaction.MsgBox(ex2.StackTrace, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// There is no try/catch here. NumeroSql throws ArgumentException when _agno is null or not
		/// numeric, and that exception reaches the caller, so set agno or call Leer before this.
		/// </summary>
		public bool Leer_Periodo()
		{
			string sSQL = " SELECT * FROM FinPeriodos WHERE año = " + NumeroSql(_agno);
			SqlDataReader sqlDataReader = _bd.obtenerDatos(sSQL);
			bool result;
			// Only the first matching row is used. Null flag columns keep the field's earlier
			// value, so flags loaded for a previous year can survive this read.
			if (sqlDataReader.Read())
			{
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes01"])))
				{
					_mes01 = Conversions.ToBoolean(sqlDataReader["mes01"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes02"])))
				{
					_mes02 = Conversions.ToBoolean(sqlDataReader["mes02"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes03"])))
				{
					_mes03 = Conversions.ToBoolean(sqlDataReader["mes03"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes04"])))
				{
					_mes04 = Conversions.ToBoolean(sqlDataReader["mes04"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes05"])))
				{
					_mes05 = Conversions.ToBoolean(sqlDataReader["mes05"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes06"])))
				{
					_mes06 = Conversions.ToBoolean(sqlDataReader["mes06"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes07"])))
				{
					_mes07 = Conversions.ToBoolean(sqlDataReader["mes07"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes08"])))
				{
					_mes08 = Conversions.ToBoolean(sqlDataReader["mes08"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes09"])))
				{
					_mes09 = Conversions.ToBoolean(sqlDataReader["mes09"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes10"])))
				{
					_mes10 = Conversions.ToBoolean(sqlDataReader["mes10"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes11"])))
				{
					_mes11 = Conversions.ToBoolean(sqlDataReader["mes11"]);
				}
				if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(sqlDataReader["mes12"])))
				{
					_mes12 = Conversions.ToBoolean(sqlDataReader["mes12"]);
				}
				// Marking the year as present makes the next Grabar_Periodo issue an UPDATE.
				_isondatabase = true;
				result = true;
			}
			else
			{
				// A missing year leaves the month flags untouched and makes Grabar_Periodo use
				// INSERT.
				_isondatabase = false;
				result = false;
			}
			sqlDataReader.Close();
			return result;
		}

		/// <summary>
		/// Returns true only when at least one row matched. A null or empty subModulo loads every
		/// submodule of the Finanzas system; otherwise only that submodule's rows are loaded.
		/// </summary>
		public bool LeerEmail(string subModulo = "")
		{
			bool result = default(bool);
			try
			{
				string tabla;
				if (!string.IsNullOrEmpty(subModulo))
				{
					// Quotes in the submodule name are doubled, so a value like Pago's is matched
					// as 'Pago''s'.
					tabla = string.Format("SELECT * FROM priConfiguracionCorreos WHERE sistema = 'Finanzas' AND SubModulo = '{0}' ORDER BY SubModulo, tipoReceptor", subModulo.Replace("'", "''"));
				}
				else
				{
					tabla = "SELECT * FROM priConfiguracionCorreos WHERE sistema = 'Finanzas' ORDER BY SubModulo, tipoReceptor";
				}
				// The table is reset to empty before querying. An empty or failed query therefore
				// leaves an empty table, not the previous rows or null. GrabarEmail after such a
				// read deletes the stored configuration and inserts nothing.
				_emailTransaccional = new DataTable();
				_bd.SetSentencia(tabla);
				DataSet dataSet = _bd.ObtenerDataset();
				if (dataSet.Tables[0].Rows.Count > 0)
				{
					_emailTransaccional = dataSet.Tables[0];
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Chooses INSERT or UPDATE from _isondatabase, which only Leer_Periodo sets, so call
		/// Leer_Periodo for the same year first. Otherwise the flag is false and an INSERT is tried
		/// for a year that may already exist. Returns false when EjecutarSQL fails.
		/// </summary>
		public bool Grabar_Periodo()
		{
			string sSQL;
			// IIf returns object, so each piece is joined through the VB object operators and
			// converted back to string. Each flag becomes the text 1 or 0.
			if (_isondatabase)
			{
				sSQL = " UPDATE FinPeriodos ";
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(" SET    mes01 = ", Interaction.IIf(_mes01, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes02 = ", Interaction.IIf(_mes02, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes03 = ", Interaction.IIf(_mes03, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes04 = ", Interaction.IIf(_mes04, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes05 = ", Interaction.IIf(_mes05, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes06 = ", Interaction.IIf(_mes06, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes07 = ", Interaction.IIf(_mes07, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes08 = ", Interaction.IIf(_mes08, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes09 = ", Interaction.IIf(_mes09, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes10 = ", Interaction.IIf(_mes10, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes11 = ", Interaction.IIf(_mes11, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject(",          mes12 = ", Interaction.IIf(_mes12, "1", "0"))));
				// logmod and fecmod record the session's login_id and the current date as text.
				// ToShortDateString follows the current culture, so the date string's format
				// depends on the machine.
				sSQL = sSQL + ",          logmod = '" + MdlVariables.login_id + "'";
				sSQL = sSQL + ",          fecmod = '" + DateAndTime.Now.ToShortDateString() + "'";
				// The year is the row key. A non-numeric _agno makes NumeroSql throw before any
				// SQL runs, and this method does not catch it.
				sSQL = sSQL + " WHERE año = " + NumeroSql(_agno);
			}
			else
			{
				// The INSERT path writes the same login and date into both the loging/fecing and
				// logmod/fecmod columns.
				sSQL = " INSERT INTO FinPeriodos ( ";
				sSQL += "        año ";
				sSQL += "       ,mes01 ";
				sSQL += "       ,mes02 ";
				sSQL += "       ,mes03 ";
				sSQL += "       ,mes04 ";
				sSQL += "       ,mes05 ";
				sSQL += "       ,mes06 ";
				sSQL += "       ,mes07 ";
				sSQL += "       ,mes08 ";
				sSQL += "       ,mes09 ";
				sSQL += "       ,mes10 ";
				sSQL += "       ,mes11 ";
				sSQL += "       ,mes12 ";
				sSQL += ",          loging ";
				sSQL += ",          fecing ";
				sSQL += ",          logmod ";
				sSQL += ",          fecmod ";
				sSQL += ")";
				sSQL += " VALUES ( ";
				sSQL = sSQL + "          " + NumeroSql(_agno);
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes01, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes02, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes03, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes04, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes05, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes06, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes07, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes08, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes09, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes10, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes11, "1", "0"))));
				sSQL = Conversions.ToString(Operators.AddObject(sSQL, Operators.ConcatenateObject("         ,", Interaction.IIf(_mes12, "1", "0"))));
				sSQL = sSQL + ",          '" + MdlVariables.login_id + "'";
				sSQL = sSQL + ",          '" + DateAndTime.Now.ToShortDateString() + "'";
				sSQL = sSQL + ",          '" + MdlVariables.login_id + "'";
				sSQL = sSQL + ",          '" + DateAndTime.Now.ToShortDateString() + "'";
				sSQL += " )";
			}
			// The flag is set only after success, so a repeated call for the same year issues an
			// UPDATE. After a failure the flag keeps its previous value.
			if (!_bd.EjecutarSQL(sSQL)) return false;
			_isondatabase = true;
			return true;
		}

		/// <summary>
		/// Replaces the whole Finanzas email configuration with one DELETE, then one INSERT per row
		/// of _emailTransaccional. No transaction is opened here, so a failure part-way leaves the
		/// DELETE and any earlier inserts applied.
		/// </summary>
		public bool GrabarEmail()
		{
			bool result;
			try
			{
				string text = "DELETE FROM priConfiguracionCorreos WHERE sistema = 'Finanzas'";
				_bd.EjecutarSQL(text);
				// subModulo is declared outside the loop and is only ever set, never cleared. Rows
				// before the first one whose DgvColumnsProceso equals 1 get an empty submodule;
				// that row and every later row get "Recordatorio de Pago".
				string subModulo = "";
				// If LeerEmail was never called, _emailTransaccional is null. This line then
				// throws after the DELETE has already run, and the catch returns false.
				IEnumerator enumerator = _emailTransaccional.Rows.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						DataRow dataRow = (DataRow)enumerator.Current;
						object left = dataRow["DgvColumnsProceso"];
						// ConditionalCompareObjectEqual compares with VB rules, so 1 stored as an
						// int, a decimal or the string "1" all match.
						if (Operators.ConditionalCompareObjectEqual(left, 1, false))
						{
							subModulo = "Recordatorio de Pago";
						}
						text = "INSERT INTO priConfiguracionCorreos (sistema, ";
						text += " SubModulo, ";
						text += " tipoReceptor, ";
						text += " EmailReceptor, ";
						text += " NombreReceptor) ";
						text += " VALUES ('Finanzas' ";
						text = text + " ,'" + subModulo + "' ";
						// tipoReceptor is written unquoted, so DgvColumsTipo must be numeric. A
						// value such as "x" throws in NumeroSql and ends the loop through the
						// catch.
						text = text + " ," + NumeroSql(Convert.ToString(dataRow["DgvColumsTipo"], CultureInfo.InvariantCulture));
						text = text + " ,'" + Convert.ToString(dataRow["DgvColumnsEmail"]).Replace("'", "''") + "' ";
						text = text + " ,'" + Convert.ToString(dataRow["DgvColumnsNombre"]).Replace("'", "''") + "') ";
						// The first failed INSERT returns false at once; the finally block still
						// disposes the enumerator.
						bool flag = _bd.EjecutarSQL(text);
						if (!flag)
						{
							result = false;
							return result;
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
				// True is reached only when every row was inserted, including the case of an empty
				// table.
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Stores _textoAdicEmail as the 'URL' parameter of template 20, doubling single quotes and
		/// writing '' for null. An UPDATE changes only a row that already exists.
		/// GrabarParamsDefault creates that row with an empty value, so on a fresh database it must
		/// run first, and running it afterwards resets this value.
		/// </summary>
		public bool GrabarTextAdiEmail()
		{
			bool result;
			try
			{
				string text = "UPDATE PriParametrosEmailTrans ";
				text += string.Format(" SET valorParam = '{0}' ", (_textoAdicEmail ?? "").Replace("'", "''"));
				text += " WHERE nombreParam = 'URL' AND plantilla = 20";
				if (!_bd.EjecutarSQL(text))
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Rebuilds the five default parameters of template 20: one DELETE, then INSERTs for LOGO1,
		/// NOMBRE, URL, NOMEMP and CONTACTO in that order. Any text saved by GrabarTextAdiEmail is
		/// lost because URL is reinserted empty.
		/// </summary>
		public bool GrabarParamsDefault()
		{
			bool result;
			try
			{
				string text = "DELETE FROM PriParametrosEmailTrans WHERE plantilla = 20";
				_bd.EjecutarSQL(text);
				// num runs from 1 to 5 and the switch picks one row per pass. A new row needs both
				// a new case and a higher loop bound, or its case is never reached.
				int num = 1;
				do
				{
					text = "INSERT INTO PriParametrosEmailTrans ";
					text += " (plantilla";
					text += ", nombreParam";
					text += ", valorParam";
					text += ", modificable";
					text += ", imagen)";
					switch (num)
					{
					case 1:
						// LOGO1 is the only row written with modificable and imagen set to 1; the
						// other four use 0 and 0.
						text += " VALUES (20, 'LOGO1', '', 1, 1)";
						// Each failed INSERT returns false immediately, leaving the DELETE and any
						// earlier rows in place.
						if (!_bd.EjecutarSQL(text))
						{
							result = false;
							return result;
						}
						break;
					case 2:
						text += " VALUES (20, 'NOMBRE', 'NOMBRE', 0, 0)";
						if (!_bd.EjecutarSQL(text))
						{
							result = false;
							return result;
						}
						break;
					case 3:
						text += " VALUES (20, 'URL', '', 0, 0)";
						if (!_bd.EjecutarSQL(text))
						{
							result = false;
							return result;
						}
						break;
					case 4:
						text += " VALUES (20, 'NOMEMP', 'NOMEMP', 0, 0)";
						if (!_bd.EjecutarSQL(text))
						{
							result = false;
							return result;
						}
						break;
					case 5:
						text += " VALUES (20, 'CONTACTO', 'CONTACTO', 0, 0)";
						if (!_bd.EjecutarSQL(text))
						{
							result = false;
							return result;
						}
						break;
					}
					num++;
				}
				while (num <= 5);
				// True means all five INSERTs reported success; the result of the DELETE is not
				// checked.
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}
	}
}
