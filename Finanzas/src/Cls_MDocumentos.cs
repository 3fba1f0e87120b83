/*
 * Holds one document-type record and moves it to and from the database through a BD object built
 * from a connection string. Leer fetches a record by group and code through a stored procedure,
 * and BuscaCodSII fetches one by its codsii value from venDocumentos. leerDoctoSII reads the
 * matching venDocumentosSii row into a separate set of fields. Grabar sends the string fields to
 * an insert procedure, and Borrar calls a delete procedure. All of them share _isondatabase: a
 * read sets it from whether a row came back, Grabar sets it on success, and Borrar only acts while
 * it is true.
 */
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
	/// <summary>
	/// Fields start out null, and none of the reads clears them first. A column that comes back
	/// DBNull, or a lookup that finds nothing, leaves whatever an earlier read or caller stored.
	/// </summary>
	public class Cls_MDocumentos
	{
		private string _Grupo;
		private string _Coddoc;
		private string _Nombre;
		private string _Alias_doc;
		private string _Folio;
		private string _CodSII;

		/// <summary>
		/// Read only by Leer, not by BuscaCodSII. Grabar sends it with a leading "0".
		/// </summary>
		private string _maniva;

		private string _Operatoria;
		private string _coment;
		private string _afecto;
		private string _Electronico;
		private string _libro;
		private string _F_Vto;
		private string _Doc_Ref1;
		private string _Doc_Ref2;
		private string _Doc_Ref3;
		private string _Glosa_Ref1;
		private string _Glosa_Ref2;
		private string _Glosa_Ref3;
		private string _Local;
		private string _Vendedor;
		private string _Bodega;
		private string _moneda_adi;
		private string _stock;
		private string _op_stock;
		/// <summary>
		/// Like _maniva, Leer fills it, BuscaCodSII leaves it as it was, and Grabar prefixes it
		/// with "0".
		/// </summary>
		private string _lineas_detalle;

		/// <summary>
		/// The single BD instance that every query and command in this class goes through.
		/// </summary>
		private BD _bd;
		/// <summary>
		/// True after a read finds a row or Grabar succeeds, and false after a read misses or
		/// Borrar deletes. Borrar runs no command while it is false.
		/// </summary>
		private bool _isondatabase;

		/// <summary>
		/// These fields, down to _cuentacontable, are filled only by leerDoctoSII and are never
		/// sent by Grabar.
		/// </summary>
		private string _desdocsii;
		private int _sii;
		private int _marcacyv;
		private int _marcarem;
		private int _marcapvt;
		private int _marcacontrato;
		private int _marcaventas;
		private int _marcasocio;
		/// <summary>
		/// Kept as text and converted to int only when the cuentacontable property is read.
		/// </summary>
		private string _cuentacontable;

		public Cls_MDocumentos(string strCon)
		{
			_bd = new BD(strCon);
		}

		/// <summary>
		/// Trims the value and doubles each single quote so it can sit inside a quoted SQL literal:
		/// "  D'A " becomes "D''A". A null value comes out as "" because Strings.Trim returns an
		/// empty string for null.
		/// </summary>
		private static string TextoSQL(string valor)
		{
			return Strings.Trim(valor).Replace("'", "''");
		}

		public string Grupo
		{
			get { return _Grupo; }
			set { _Grupo = value; }
		}

		public string coddoc
		{
			get { return _Coddoc; }
			set { _Coddoc = value; }
		}

		public string Nombre
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}

		public string Alias_doc
		{
			get { return _Alias_doc; }
			set { _Alias_doc = value; }
		}

		public string Folio
		{
			get { return _Folio; }
			set { _Folio = value; }
		}

		public string CodSII
		{
			get { return _CodSII; }
			set { _CodSII = value; }
		}

		public string maniva
		{
			get { return _maniva; }
			set { _maniva = value; }
		}


		public string Operatoria
		{
			get { return _Operatoria; }
			set { _Operatoria = value; }
		}

		public string coment
		{
			get { return _coment; }
			set { _coment = value; }
		}

		public string afecto
		{
			get { return _afecto; }
			set { _afecto = value; }
		}

		public string Electronico
		{
			get { return _Electronico; }
			set { _Electronico = value; }
		}

		public string libro
		{
			get { return _libro; }
			set { _libro = value; }
		}

		public string F_Vto
		{
			get { return _F_Vto; }
			set { _F_Vto = value; }
		}

		public string Glosa_Ref1
		{
			get { return _Glosa_Ref1; }
			set { _Glosa_Ref1 = value; }
		}

		public string Glosa_Ref2
		{
			get { return _Glosa_Ref2; }
			set { _Glosa_Ref2 = value; }
		}

		public string Glosa_Ref3
		{
			get { return _Glosa_Ref3; }
			set { _Glosa_Ref3 = value; }
		}

		public string Doc_Ref1
		{
			get { return _Doc_Ref1; }
			set { _Doc_Ref1 = value; }
		}

		public string Doc_Ref2
		{
			get { return _Doc_Ref2; }
			set { _Doc_Ref2 = value; }
		}

		public string Doc_Ref3
		{
			get { return _Doc_Ref3; }
			set { _Doc_Ref3 = value; }
		}

		public string Local
		{
			get { return _Local; }
			set { _Local = value; }
		}

		public string Vendedor
		{
			get { return _Vendedor; }
			set { _Vendedor = value; }
		}

		public string Bodega
		{
			get { return _Bodega; }
			set { _Bodega = value; }
		}

		public string moneda_adi
		{
			get { return _moneda_adi; }
			set { _moneda_adi = value; }
		}

		public string stock
		{
			get { return _stock; }
			set { _stock = value; }
		}

		public string op_stock
		{
			get { return _op_stock; }
			set { _op_stock = value; }
		}

		public string lineas_detalle
		{
			get { return _lineas_detalle; }
			set { _lineas_detalle = value; }
		}

		/// <summary>
		/// Needs Grupo and coddoc set beforehand. It fills the fields from the first returned row
		/// and reports whether one existed.
		/// </summary>
		public bool Leer()
		{
			bool result;
			string SQLString;
			SqlDataReader Reg;
			// With Grupo "01" and coddoc "FA" this runs: sp_cobDocumentosSel '01','FA'
			SQLString = "sp_cobDocumentosSel '" + TextoSQL(_Grupo) + "','" + TextoSQL(_Coddoc) + "' ";
			Reg = _bd.obtenerDatos(SQLString);
			// Only the first row is read. Any further rows from the procedure are ignored.
			if (Reg.Read()) {
				if (!Information.IsDBNull(Reg["nomdoc"])) _Nombre = Strings.Trim(Conversions.ToString(Reg["nomdoc"]));
				if (!Information.IsDBNull(Reg["alias_doc"])) _Alias_doc = Strings.Trim(Conversions.ToString(Reg["alias_doc"]));
				if (!Information.IsDBNull(Reg["folact"])) _Folio = Strings.Trim( Conversions.ToString(Reg["folact"]));
				if (!Information.IsDBNull(Reg["codsii"])) _CodSII = Strings.Trim( Conversions.ToString(Reg["codsii"]));
				if (!Information.IsDBNull(Reg["operac"])) _Operatoria = Strings.Trim( Conversions.ToString(Reg["operac"]));
				if (!Information.IsDBNull(Reg["afecto"])) _afecto = Strings.Trim( Conversions.ToString(Reg["afecto"]));
				if (!Information.IsDBNull(Reg["libro"])) _libro = Strings.Trim( Conversions.ToString(Reg["libro"]));
				if (!Information.IsDBNull(Reg["F_vto"])) _F_Vto = Strings.Trim( Conversions.ToString(Reg["F_vto"]));
				if (!Information.IsDBNull(Reg["Doc_ref1"])) _Doc_Ref1 = Strings.Trim( Conversions.ToString(Reg["Doc_ref1"]));
				if (!Information.IsDBNull(Reg["Doc_ref2"])) _Doc_Ref2 = Strings.Trim( Conversions.ToString(Reg["Doc_ref2"]));
				if (!Information.IsDBNull(Reg["Doc_ref3"])) _Doc_Ref3 = Strings.Trim( Conversions.ToString(Reg["Doc_ref3"]));
				if (!Information.IsDBNull(Reg["Glosa_ref1"])) _Glosa_Ref1 = Strings.Trim( Conversions.ToString(Reg["Glosa_ref1"]));
				if (!Information.IsDBNull(Reg["Glosa_ref2"])) _Glosa_Ref2 = Strings.Trim(Conversions.ToString(Reg["Glosa_ref2"]));
				if (!Information.IsDBNull(Reg["Glosa_ref3"])) _Glosa_Ref3 = Strings.Trim( Conversions.ToString(Reg["Glosa_ref3"]));
				if (!Information.IsDBNull(Reg["local_cod"])) _Local = Strings.Trim(Conversions.ToString(Reg["local_cod"]));
				if (!Information.IsDBNull(Reg["Vendedor"])) _Vendedor = Strings.Trim( Conversions.ToString(Reg["Vendedor"]));
				if (!Information.IsDBNull(Reg["Bodega"])) _Bodega = Strings.Trim( Conversions.ToString(Reg["Bodega"]));
				if (!Information.IsDBNull(Reg["moneda_adi"])) _moneda_adi = Strings.Trim( Conversions.ToString(Reg["moneda_adi"]));
				if (!Information.IsDBNull(Reg["stock"])) _stock = Strings.Trim( Conversions.ToString(Reg["stock"]));
				if (!Information.IsDBNull(Reg["op_stock"])) _op_stock = Strings.Trim( Conversions.ToString(Reg["op_stock"]));
				if (!Information.IsDBNull(Reg["lineas_detalle"])) _lineas_detalle = Strings.Trim( Conversions.ToString(Reg["lineas_detalle"]));
				if (!Information.IsDBNull(Reg["maniva"])) _maniva = Strings.Trim(Conversions.ToString(Reg["maniva"]));
				// Marks the record as present, which lets a later Borrar run.
				_isondatabase = true;
				result = true;
			} else {
				// The fields are left untouched on a miss, so they may still hold a previous
				// record's values.
				_isondatabase = false;
				result = false;
			}
			// The reader is closed on both paths before returning.
			Reg.Close();
			return result;
		}
		/// <summary>
		/// Looks up venDocumentos by CodSII, with null treated as "". It also overwrites coddoc, so
		/// a following Leer or Borrar works on the code that was found.
		/// </summary>
		public bool BuscaCodSII()
		{
			bool result;
			string SQLString;
			SqlDataReader Reg;
			// Quotes are doubled but the value is not trimmed here, unlike TextoSQL. With no ORDER
			// BY, the row picked when several share a codsii is up to the server.
			SQLString = "SELECT * FROM venDocumentos WHERE codsii = '" + (_CodSII ?? "").Replace("'", "''") + "'";
			Reg = _bd.obtenerDatos(SQLString);
			if (Reg.Read()) {
				if (!Information.IsDBNull(Reg["coddoc"])) _Coddoc = Strings.Trim(Conversions.ToString(Reg["coddoc"]));
				if (!Information.IsDBNull(Reg["nomdoc"])) _Nombre = Strings.Trim(Conversions.ToString(Reg["nomdoc"]));
				if (!Information.IsDBNull(Reg["alias_doc"])) _Alias_doc = Strings.Trim(Conversions.ToString(Reg["alias_doc"]));
				if (!Information.IsDBNull(Reg["folact"])) _Folio = Strings.Trim(Conversions.ToString(Reg["folact"]));
				// Replaces CodSII with the stored, trimmed value.
				if (!Information.IsDBNull(Reg["codsii"])) _CodSII = Strings.Trim(Conversions.ToString(Reg["codsii"]));
				if (!Information.IsDBNull(Reg["operac"])) _Operatoria = Strings.Trim(Conversions.ToString(Reg["operac"]));
				if (!Information.IsDBNull(Reg["afecto"])) _afecto = Strings.Trim(Conversions.ToString(Reg["afecto"]));
				if (!Information.IsDBNull(Reg["libro"])) _libro = Strings.Trim(Conversions.ToString(Reg["libro"]));
				if (!Information.IsDBNull(Reg["F_vto"])) _F_Vto = Strings.Trim(Conversions.ToString(Reg["F_vto"]));
				if (!Information.IsDBNull(Reg["Doc_ref1"])) _Doc_Ref1 = Strings.Trim(Conversions.ToString(Reg["Doc_ref1"]));
				if (!Information.IsDBNull(Reg["Doc_ref2"])) _Doc_Ref2 = Strings.Trim(Conversions.ToString(Reg["Doc_ref2"]));
				if (!Information.IsDBNull(Reg["Doc_ref3"])) _Doc_Ref3 = Strings.Trim(Conversions.ToString(Reg["Doc_ref3"]));
				if (!Information.IsDBNull(Reg["Glosa_ref1"])) _Glosa_Ref1 = Strings.Trim(Conversions.ToString(Reg["Glosa_ref1"]));
				if (!Information.IsDBNull(Reg["Glosa_ref2"])) _Glosa_Ref2 = Strings.Trim(Conversions.ToString(Reg["Glosa_ref2"]));
				if (!Information.IsDBNull(Reg["Glosa_ref3"])) _Glosa_Ref3 = Strings.Trim(Conversions.ToString(Reg["Glosa_ref3"]));
				if (!Information.IsDBNull(Reg["local_cod"])) _Local = Strings.Trim(Conversions.ToString(Reg["local_cod"]));
				if (!Information.IsDBNull(Reg["Vendedor"])) _Vendedor = Strings.Trim(Conversions.ToString(Reg["Vendedor"]));
				if (!Information.IsDBNull(Reg["Bodega"])) _Bodega = Strings.Trim(Conversions.ToString(Reg["Bodega"]));
				if (!Information.IsDBNull(Reg["moneda_adi"])) _moneda_adi = Strings.Trim(Conversions.ToString(Reg["moneda_adi"]));
				if (!Information.IsDBNull(Reg["stock"])) _stock = Strings.Trim(Conversions.ToString(Reg["stock"]));
				// lineas_detalle and maniva are not read here, so they keep whatever values they
				// had before.
				if (!Information.IsDBNull(Reg["op_stock"])) _op_stock = Strings.Trim(Conversions.ToString(Reg["op_stock"]));
				_isondatabase = true;
				result = true;
			} else {
				_isondatabase = false;
				result = false;
			}
			Reg.Close();
			return result;
		}

		/// <summary>
		/// Returns false when EjecutarSQL fails (it has already shown the error).
		/// </summary>
		public bool Grabar()
		{
			// Arguments are positional, so their order must match the insert procedure's parameter
			// list. Each value passes through TextoSQL, which means null fields are sent as ''.
			string SQLString;
			SQLString = "sp_venDocumentos_Ins ";
			SQLString += "'" + TextoSQL(_Grupo) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Coddoc) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Nombre) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Alias_doc) + "'";
			// The literal "0" prefix turns an empty Folio into '0' and "125" into '0125'.
			// lineas_detalle and maniva below are sent the same way.
			SQLString = SQLString + ", '0" + TextoSQL(_Folio) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_CodSII) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Operatoria) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_afecto) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_libro) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_F_Vto) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Doc_Ref1) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Doc_Ref2) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Doc_Ref3) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Glosa_Ref1) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Glosa_Ref2) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Glosa_Ref3) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Local) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Vendedor) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_Bodega) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_moneda_adi) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_stock) + "'";
			SQLString = SQLString + ", '" + TextoSQL(_op_stock) + "'";
			SQLString = SQLString + ", '0" + TextoSQL(_lineas_detalle) + "'";
			SQLString = SQLString + ", '0" + TextoSQL(_maniva) + "'";
			if (!_bd.EjecutarSQL(SQLString)) return false;
			// Reached only when EjecutarSQL reports success, so a failed insert leaves the flag as
			// it was.
			_isondatabase = true;
			return true;
		}

		/// <summary>
		/// Returns false without touching the database unless a read or Grabar has marked the
		/// record present. The delete is keyed on Grupo and coddoc.
		/// </summary>
		public bool Borrar()
		{
			bool result = default;
			string SQLString;
			if (_isondatabase) {
				SQLString = "sp_venDocumentos_Del ";
				SQLString = SQLString + "'" + TextoSQL(_Grupo) + "','" + TextoSQL(_Coddoc) + "'";
				result = _bd.EjecutarSQL(SQLString);
			}
			// The flag stays true only if it was true and the delete failed. A successful delete
			// clears it, and a false flag stays false.
			_isondatabase = _isondatabase && !result;
			return result;
		}

		public string desdocsii
		{
			get { return _desdocsii; }
			set { _desdocsii = value; }
		}
		public int sii
		{
			get { return _sii; }
			set { _sii = value; }
		}


		public int marcacyv
		{
			get { return _marcacyv; }
			set { _marcacyv = value; }
		}

		public int marcarem
		{
			get { return _marcarem; }
			set { _marcarem = value; }
		}

		public int marcapvt
		{
			get { return _marcapvt; }
			set { _marcapvt = value; }
		}

		public int marcacontrato
		{
			get { return _marcacontrato; }
			set { _marcacontrato = value; }
		}

		public int marcaventas
		{
			get { return _marcaventas; }
			set { _marcaventas = value; }
		}

		public int marcasocio
		{
			get { return _marcasocio; }
			set { _marcasocio = value; }
		}

		/// <summary>
		/// Reading converts the stored text to int: a null value gives 0, and text that isn't a
		/// number throws. Setting stores the number's string form.
		/// </summary>
		public int cuentacontable
		{
			get { return Conversions.ToInteger(_cuentacontable); }
			set { _cuentacontable = Conversions.ToString( value); }
		}

		/// <summary>
		/// Reads the venDocumentosSii row whose codsii equals CodSII into desdocsii, sii, the marca
		/// fields and cuentacontable. It sets the same _isondatabase flag as the other reads, so a
		/// hit here also lets Borrar run.
		/// </summary>
		public bool leerDoctoSII() {
			bool result;
			string SQLString;
			SqlDataReader Reg;
			// Same quoting as BuscaCodSII: null becomes "", and quotes are doubled without
			// trimming.
			SQLString = "SELECT * FROM venDocumentosSii WHERE codsii = '" + (_CodSII ?? "").Replace("'", "''") + "'";
			Reg = _bd.obtenerDatos(SQLString);
			if (Reg.Read()) {
				if (!Information.IsDBNull(Reg["codsii"])) _CodSII = Strings.Trim(Conversions.ToString(Reg["codsii"]));
				if (!Information.IsDBNull(Reg["Desdocsii"])) _desdocsii = Strings.Trim(Conversions.ToString(Reg["Desdocsii"]));
				// Each integer column is read as trimmed text and converted: "1" becomes 1, while
				// non-numeric text throws and leaves the reader open.
				if (!Information.IsDBNull(Reg["sii"])) _sii = Conversions.ToInteger(Strings.Trim(Conversions.ToString(Reg["sii"])));
				if (!Information.IsDBNull(Reg["marcacyv"])) _marcacyv = Conversions.ToInteger(Strings.Trim(Conversions.ToString(Reg["marcacyv"])));
				if (!Information.IsDBNull(Reg["marcarem"])) _marcarem = Conversions.ToInteger(Strings.Trim(Conversions.ToString(Reg["marcarem"])));
				if (!Information.IsDBNull(Reg["marcapvt"])) _marcapvt = Conversions.ToInteger(Strings.Trim(Conversions.ToString(Reg["marcapvt"])));
				if (!Information.IsDBNull(Reg["marcacontrato"])) _marcacontrato = Conversions.ToInteger(Strings.Trim(Conversions.ToString(Reg["marcacontrato"])));
				if (!Information.IsDBNull(Reg["marcaventas"])) _marcaventas = Conversions.ToInteger(Strings.Trim(Conversions.ToString(Reg["marcaventas"])));
				if (!Information.IsDBNull(Reg["marcasocio"])) _marcasocio = Conversions.ToInteger(Strings.Trim(Conversions.ToString(Reg["marcasocio"])));
				// Kept as trimmed text. The int conversion happens only in the cuentacontable
				// getter.
				if (!Information.IsDBNull(Reg["cuentacontable"])) _cuentacontable = Strings.Trim(Conversions.ToString(Reg["cuentacontable"]));
				_isondatabase = true;
				result = true;
			} else {
				// As in the other reads, a miss leaves the SII fields with their earlier values.
				_isondatabase = false;
				result = false;
			}
			Reg.Close();
			return result;
		}
	}
}
