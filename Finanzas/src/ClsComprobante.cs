/*
 * Holds one line of an accounting voucher, mostly as text, and moves it between the caller and SQL
 * Server through the BD helper built from the constructor's connection string. Queries are
 * assembled as SQL text from the fields, with unquoted values checked by Numero and quoted text
 * passed through Texto. tipo and numero must be set before ExisteDocto or UltimoDocto run.
 * LeerComprobante fills the fields from a stored procedure's first row, and GrabarComprobante
 * sends them all, in a fixed order, to an insert procedure. Ds_Plantilla builds a two-table
 * DataSet over its own connection, and UltimoDocto and ultimoFactoring also write the highest
 * number they find into numero.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.Sql;
using System.Globalization;
using System.Windows.Forms;

namespace Finanzas
{

	
	public class ClsComprobante
	{
		/// <summary>
		/// Every voucher value except uni_negocio is kept as text; GrabarComprobante expects debe,
		/// haber and tasa_cambio written with dots for thousands and a comma for decimals.
		/// </summary>
		private string _tipo;
		private string _numero;
		private string _fecha;
		private string _glosa;
		private string _linea;
		private string _cuenta;
		private string _debe;
		private string _haber;
		private string _glosa_linea;
		private string _ctacte;
		private string _item;
		private string _tipo_docto;
		private string _num_docto;
		private string _vencimiento;
		private string _analisis;
		private long _uni_negocio;
		private string _moneda;
		private string _tasa_cambio;
		private string _grupo;
		private string _flujo;
		private string _clasificacion;
		private string _sistema;

		private BD _bd;
		private bool _isondatabase;

		private string _loging;
		private System.DateTime _fecing;
		private string _logmod;
		private System.DateTime _fecmod;

		public ClsComprobante(string strCon)
		{
			_bd = new BD(strCon);
		}

		/// <summary>
		/// Doubles each single quote so the value can sit between quotes in SQL text, e.g. d'or
		/// becomes d''or; null stays null and adds nothing when concatenated.
		/// </summary>
		private static string Texto(string valor)
		{
			return valor == null ? null : valor.Replace("'", "''");
		}

		/// <summary>
		/// Accepts only a plain decimal in invariant culture (optional leading sign, dot as decimal
		/// point, no thousands separator) and returns the trimmed original text, not the parsed
		/// number. For example " -12.5 " gives "-12.5", while null, an empty string or "1,000"
		/// throw ArgumentException.
		/// </summary>
		private static string Numero(string valor)
		{
			decimal n;
			string v = valor == null ? null : valor.Trim();
			if (v == null || !decimal.TryParse(v, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out n)) {
				throw new ArgumentException("Valor numérico no válido.");
			}
			return v;
		}

		public string tipo
		{
			get {
				return _tipo;
			}
			set {
				_tipo = value;
			}
		}


		public string clasificacion
		{
			get {
				return _clasificacion;
			}
			set {
				_clasificacion = value;
			}
		}


		public string numero
		{
			get {
				return _numero;
			}
			set {
				_numero = value;
			}
		}
		public string fecha
		{
			get {
				return _fecha;
			}
			set {
				_fecha = value;
			}
		}
		public string glosa
		{
			get {
				return _glosa;
			}
			set {
				_glosa = value;
			}
		}
		public string linea
		{
			get {
				return _linea;
			}
			set {
				_linea = value;
			}
		}
		public string cuenta
		{
			get {
				return _cuenta;
			}
			set {
				_cuenta = value;
			}
		}
		public string debe
		{
			get {
				return _debe;
			}
			set {
				_debe = value;
			}
		}
		public string haber
		{
			get {
				return _haber;
			}
			set {
				_haber = value;
			}
		}
		public string glosa_linea
		{
			get {
				return _glosa_linea;
			}
			set {
				_glosa_linea = value;
			}
		}
		public string ctacte
		{
			get {
				return _ctacte;
			}
			set {
				_ctacte = value;
			}
		}
		public string item
		{
			get {
				return _item;
			}
			set {
				_item = value;
			}
		}
		public string tipo_docto
		{
			get {
				return _tipo_docto;
			}
			set {
				_tipo_docto = value;
			}
		}
		public string num_docto
		{
			get {
				return _num_docto;
			}
			set {
				_num_docto = value;
			}
		}
		public string vencimiento
		{
			get {
				return _vencimiento;
			}
			set {
				_vencimiento = value;
			}
		}
		public string analisis
		{
			get {
				return _analisis;
			}
			set {
				_analisis = value;
			}
		}
		public string moneda
		{
			get {
				return _moneda;
			}
			set {
				_moneda = value;
			}
		}
		
		public long  uni_negocio {
			get { return _uni_negocio; }
			set { _uni_negocio = value; }
		}

		public string tasa_cambio
		{
			get {
				return _tasa_cambio;
			}
			set {
				_tasa_cambio = value;
			}
		}
		public string grupo
		{
			get {
				return _grupo;
			}
			set {
				_grupo = value;
			}
		}
		public string flujo
		{
			get {
				return _flujo;
			}
			set {
				_flujo = value;
			}
		}
		public string sistema
		{
			get {
				return _sistema;
			}
			set {
				_sistema = value;
			}
		}

		public virtual string Loging
		{
			get { return _loging; }
			set { _loging = value; }
		}
		public virtual System.DateTime Fecing
		{
			get { return _fecing; }
			set { _fecing = value; }
		}
		public virtual string Logmod
		{
			get { return _logmod; }
			set { _logmod = value; }
		}
		public virtual System.DateTime Fecmod
		{
			get { return _fecmod; }
			set { _fecmod = value; }
		}

		/// <summary>
		/// Returns true when a voucher with the current numero exists in the year given by periodo,
		/// also matching the current tipo unless tipoFolio is 0. numero, and tipo when filtered,
		/// must be numeric or Numero throws before any query runs.
		/// </summary>
		public bool ExisteDocto(string periodo, int tipoFolio)
		{
			string strSQL = "SELECT   TOP 1 numero ";
			strSQL = strSQL + " FROM conComprobantes";
			strSQL = strSQL + " WHERE    DATEPART(YEAR,concomprobantes.fecha) = " + Numero(periodo);
			strSQL = strSQL + " AND numero = " + Numero(_numero);
			if (tipoFolio != 0) {
				strSQL = strSQL + " AND tipo = " + Numero(_tipo);
			}
			SqlDataReader dr = _bd.obtenerDatos(strSQL);
			bool Resp = false;
			if (dr.Read()) {
				if (!Information.IsDBNull(dr["numero"])) {
					Resp = true;
				}
			}
			dr.Close();
			return Resp;
		}

		/// <summary>
		/// Finds the highest voucher number in year periodo, limited to the current tipo when it
		/// converts to a nonzero number. COALESCE returns 0 instead of NULL for a year with no
		/// vouchers, so the result is 0 and numero becomes "0"; with a highest number of 57 it
		/// returns 57 and numero becomes "57".
		/// </summary>
		public long UltimoDocto(string periodo)
		{
			string strSQL = "SELECT    COALESCE(MAX(numero), 0) AS numero ";
			strSQL = strSQL + " FROM conComprobantes";
			strSQL = strSQL + " WHERE     DATEPART(YEAR,concomprobantes.fecha) = " + Numero(periodo);
			if (Conversions.ToDouble(_tipo) != 0) {
				strSQL = strSQL + " AND    tipo = " + Numero(_tipo);
			}
			SqlDataReader dr = _bd.obtenerDatos(strSQL);
			long Resp = 0L;
			if (dr.Read()) {
				if (!Information.IsDBNull(dr["numero"])) {
					Resp = Convert.ToInt64(dr["numero"]);
					numero = Conversions.ToString(dr["numero"]);
				}
			}
			dr.Close();
			return Resp;
		}
		/// <summary>
		/// Runs sp_conComprobantes_Sel with type, number and year and copies only the first row
		/// into the fields. A NULL column leaves its field as it was, so values from an earlier
		/// read can remain; with no rows nothing changes and the result is false.
		/// </summary>
		public bool LeerComprobante(ref int tipo, ref int numero, int periodo)
		{
			string strSQL = null;
			bool Resp = false;


			strSQL = " sp_conComprobantes_Sel ";
			strSQL += tipo;
			strSQL = strSQL + "," + numero;
			strSQL = strSQL + "," + periodo;
			SqlDataReader dr = _bd.obtenerDatos(strSQL);

			if (dr.Read()) {
				if (!Information.IsDBNull(dr["fecha"])) {
					this._fecha = Conversions.ToString(dr["fecha"]);
				}
				if (!Information.IsDBNull(dr["glosa"])) {
					this._glosa = Convert.ToString(dr["glosa"]);
				}
				if (!Information.IsDBNull(dr["linea"])) {
					this._linea = Convert.ToString(dr["linea"]);
				}
				if (!Information.IsDBNull(dr["cuenta"])) {
					this._cuenta = Convert.ToString(dr["cuenta"]);
				}
				if (!Information.IsDBNull(dr["debe"])) {
					this._debe = Conversions.ToString(dr["debe"]);
				}
				if (!Information.IsDBNull(dr["haber"])) {
					this._haber = Conversions.ToString(dr["haber"]);
				}
				if (!Information.IsDBNull(dr["glosa_linea"])) {
					this._glosa_linea = Convert.ToString(dr["glosa_linea"]);
				}

				if (!Information.IsDBNull(dr["ctacte"])) {
					this._ctacte = Convert.ToString(dr["ctacte"]);
				}
				if (!Information.IsDBNull(dr["item"])) {
					this._item = Convert.ToString(dr["item"]);
				}
				if (!Information.IsDBNull(dr["tipo_docto"])) {
					this._tipo_docto = Convert.ToString(dr["tipo_docto"]);
				}
				if (!Information.IsDBNull(dr["num_docto"])) {
					this._num_docto = Convert.ToString(dr["num_docto"]);
				}
				if (!Information.IsDBNull(dr["vencimiento"])) {
					this._vencimiento = Conversions.ToString(dr["vencimiento"]);
				}
				if (!Information.IsDBNull(dr["analisis"])) {
					this._analisis = Convert.ToString(dr["analisis"]);
				}
				if (!Information.IsDBNull(dr["uni_negocio"])) {
					this._uni_negocio = Convert.ToInt64 (dr["uni_negocio"]);
				}
				if (!Information.IsDBNull(dr["moneda"])) {
					this._moneda = Convert.ToString(dr["moneda"]);
				}
				if (!Information.IsDBNull(dr["tasa_cambio"])) {
					this._tasa_cambio = Conversions.ToString(dr["tasa_cambio"]);
				}
				if (!Information.IsDBNull(dr["clasificacion"])) {
					this._clasificacion = Convert.ToString(dr["clasificacion"]);
				}
				if (!Information.IsDBNull(dr["sistema"])) {
					this._sistema = Convert.ToString(dr["sistema"]);
				}
				Resp = true;
			}
			dr.Close();
			return Resp;
		}

		/// <summary>
		/// Sends every field, in the positional order sp_conComprobante_Ins expects, and returns
		/// what EjecutarSQL reports. Any exception, including ArgumentException from Numero on a
		/// missing or malformed value, is shown through Alerta_Msgbox and returns false.
		/// </summary>
		public bool GrabarComprobante()
		{
			try {
				_bd.CerrarBD();
				bool Resp = default(bool);
				string strSQL = "sp_conComprobante_Ins " + Numero(_tipo);
				strSQL = strSQL + ",  " + Numero(_clasificacion);
				strSQL = strSQL + ",  " + Numero(_numero);
				strSQL = strSQL + ", '" + Texto(_fecha) + "'";
				strSQL = strSQL + ", '" + Texto(_glosa) + "'";
				strSQL = strSQL + ",  " + Numero(_linea);
				strSQL = strSQL + ",  " + Numero(_cuenta);
				// Amounts go from local to invariant form: dots are dropped and the comma becomes
				// the decimal point, e.g. "1.234,50" becomes "1234.50". A null debe or haber
				// throws here.
				strSQL = strSQL + ",  " + Numero(_debe.ToString().Replace(".", "").ToString().Replace(",", "."));
				strSQL = strSQL + ",  " + Numero(_haber.ToString().Replace(".", "").ToString().Replace(",", "."));
				strSQL = strSQL + ", '" + Texto(_glosa_linea) + "'";
				// Dots are stripped from the account holder, e.g. "12.345.678" becomes "12345678";
				// a null value throws.
				strSQL = strSQL + ",  " + Numero(_ctacte.Replace(".", ""));
				// Only null codes are sent as 0; an empty string still reaches Numero and throws.
				strSQL = strSQL + ",  " + (Information.IsNothing(_item) ? "0" : Numero(_item));
				strSQL = strSQL + ",  " + (Information.IsNothing(_tipo_docto) ? "0" : Numero(_tipo_docto));
				strSQL = strSQL + ",  " + (Information.IsNothing(_num_docto) ? "0" : Numero(_num_docto));
				strSQL = strSQL + ", '" + Texto(_vencimiento) + "'";
				strSQL = strSQL + ",  " + (Information.IsNothing(_analisis) ? "0" : Numero(_analisis));
				// _uni_negocio is a long, so it is never Nothing and its value, 0 when unset, is
				// sent.
				strSQL = Conversions.ToString(Operators.AddObject(strSQL, Operators.ConcatenateObject(",  ", Interaction.IIf(Information.IsNothing(_uni_negocio), 0, _uni_negocio))));
				strSQL = strSQL + ",  " + (Information.IsNothing(_moneda) ? "0" : Numero(_moneda));
				// A rate that converts to zero is sent as 1; any other rate is reformatted like
				// the amounts, e.g. "950,25" becomes "950.25".
				strSQL = strSQL + ",  " + Numero(Interaction.IIf(Information.IsNothing(_tasa_cambio) | Conversions.ToDouble(_tasa_cambio) == 0,1,_tasa_cambio).ToString().Replace (".","" ).ToString().Replace (",",".")); 
				// Prefixing "0" turns a null or empty value into "0" and keeps a number's value,
				// e.g. "7" becomes "07".
				strSQL = strSQL + ",  " + Numero("0" + _grupo);
				strSQL = strSQL + ",  " + Numero("0" + _flujo);
				// The current user's login_id from MdlVariables goes along with the voucher's own
				// Loging value.
				strSQL = strSQL + ", '" + Texto(Conversions.ToString(MdlVariables.login_id)) + "'";
				strSQL = strSQL + ", '" + Texto(_loging) + "'";
				// The creation date is sent in ISO 8601 form so the regional settings do not affect
				// it; an unset date is sent as the current time.
				strSQL = strSQL + ", '" + (_fecing == DateTime.MinValue ? DateTime.Now : _fecing).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'";
				strSQL = strSQL + ", '" + Texto(_sistema) + "'";
				Resp = _bd.EjecutarSQL(strSQL);
				return Resp;
			} catch (Exception exc ) {
				MdlVariables.Alerta_Msgbox(exc.Message, "Alerta");
				return false;
			}
		}

		/// <summary>
		/// Fills a DataSet named Datos with table Empresa from sp_cotPlantilla_Empresa for
		/// MdlVariables.rutempresa, then table Comprobante from sp_conPlantillaComprobante for tipo
		/// and numcot. It opens its own connection from MdlVariables.StrCon instead of _bd, and the
		/// using block closes it even if a Fill throws.
		/// </summary>
		public DataSet Ds_Plantilla(int tipo, string numcot)
		{
			DataSet ds = new DataSet();
			string strSQL = "";
			using (SqlConnection Cnn = new SqlConnection(MdlVariables.StrCon)) {
				Cnn.Open();
				// One adapter serves both queries; its empty initial text is replaced and its
				// parameters cleared before each Fill.
				SqlDataAdapter da = new SqlDataAdapter(strSQL, Cnn);
				ds.DataSetName = "Datos";

				strSQL = "sp_cotPlantilla_Empresa @rutempresa";
				da.SelectCommand.CommandText = strSQL;
				da.SelectCommand.Parameters.Clear();
				// A null value is passed as DBNull so the parameter is still sent.
				da.SelectCommand.Parameters.AddWithValue("@rutempresa", (object)MdlVariables.rutempresa ?? DBNull.Value);
				da.Fill(ds, "Empresa");

				strSQL = "sp_conPlantillaComprobante @tipo, @numcot";
				da.SelectCommand.CommandText = strSQL;
				da.SelectCommand.Parameters.Clear();
				da.SelectCommand.Parameters.AddWithValue("@tipo", tipo);
				da.SelectCommand.Parameters.AddWithValue("@numcot", (object)numcot ?? DBNull.Value);
				da.Fill(ds, "Comprobante");

				Cnn.Close();
			}
			return ds;
		}
		/// <summary>
		/// Returns the description of voucher type codigo from conTipoComprobante, or an empty
		/// string when the code is missing or its description is NULL.
		/// </summary>
		public string LeerTipo(ref int codigo)
		{
			string Resp = "";
			string strSQL = " SELECT * FROM conTipoComprobante ";
			strSQL = strSQL + "WHERE codigo = " + codigo;

			SqlDataReader dr = _bd.obtenerDatos(strSQL);

			if (dr.Read()) {
				if (!Information.IsDBNull(dr["descripcion"])) {
					Resp = Convert.ToString(dr["descripcion"]);
				}
			}
			dr.Close();
			return Resp;
		}
        /// <summary>
        /// Stores the highest finFactoring number into numero and returns true once a row is read.
        /// MAX always yields one row, so an empty table also gives true, with numero unchanged
        /// because the value is NULL. A null reader gives false.
        /// </summary>
        public bool ultimoFactoring()
        {
            string strSQL = "SELECT MAX(numero) AS numero ";
            strSQL += " FROM finFactoring ";

            SqlDataReader dr = _bd.obtenerDatos(strSQL);
            if (dr != null)
            {
                if (dr.Read())
                {
                    if (!Information.IsDBNull(dr["numero"])) { this._numero = Conversions.ToString(dr["numero"]); }
                    
                    dr.Close();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }
    
	}
}
