/*
 * Holds one property record as a flat set of fields and moves it to and from the database through
 * stored procedures run by the BD helper. The constructor builds the BD helper from a connection
 * string. PropiedadLeer fills the fields from the row returned for the current Id, GrabarPropiedad
 * sends the fields back as one positional procedure call, and EliminarPropiedad deletes by Id.
 * Amounts, useful-life values and counts are kept as strings and are only checked as numbers when
 * written, through SqlNumero, while text fields are quote-escaped by SqlTexto.
 */
using System;
using System.CodeDom;
using System.Data.SqlClient;
using System.Globalization;
using Microsoft.VisualBasic;

namespace Finanzas
{
	public class ClsPropiedad {
		private int _id;
		private string _descripcion;
		private int _idTipoBien;
		private string _descripcionTipoBien;
		private int _tipoActivo;
		private int _contribucion;
		private string _fecContribuciones;
		/// <summary>
		/// Amounts, useful-life values and room counts are held as text exactly as read or entered;
		/// GrabarPropiedad runs them through SqlNumero, so a value that does not parse as a number
		/// is sent as NULL.
		/// </summary>
		private string _montoContribuciones;
		private int _tipoDepreciacion;
		private string _vidaUtil;
		private string _valorBien;
		private string _vidaUtilAcelerada;
		private string _valorBienAcelerada;
		private string _direccion;
		private int _idComuna;
		private string _descripcionComuna;
		private int _idRegion;
		private string _descripcionRegion;
		private int _rutPropietario;
		private string _nombrePropietario;
		private string _valorArriendo;
		private int _monedaArriendo;
		private string _comision;
		private int _estado;
		private string _rol;
		private string _loging;
		private string _feching;
		private string _logmod;
		private string _fechmod;
		private int _idsucursal;
		private int _idunidad;
		private int _idvendedor;
		private string _comentario;
		private string _cantHabitaciones;
		private string _cantBaños;
		private string _cantMetros;
		private string _cantEstacionamientos;
		/// <summary>
		/// Database helper owned by this instance; the read, save and delete methods all run their
		/// SQL through it.
		/// </summary>
		private BD _bd;
        private bool _isondatabase;

        /// <summary>
        /// Each instance gets its own BD built from the given connection string.
        /// </summary>
        public ClsPropiedad(string strCon) {
			_bd = new BD(strCon);
		}

		public int Id {
			get { return _id; }
			set { _id = value; }
		}
		public string Descripcion {
			get { return _descripcion; }
			set { _descripcion = value; }
		}
		public int IdTipoBien {
			get { return _idTipoBien; }
			set { _idTipoBien = value; }
		}
		public string DescripcionTipoBien {
			get { return _descripcionTipoBien; }
			set { _descripcionTipoBien = value; }
		}
		public int TipoActivo {
			get { return _tipoActivo; }
			set { _tipoActivo = value; }
		}
		public int Contribucion {
			get { return _contribucion; }
			set { _contribucion = value; }
		}
		public string FecContribuciones {
			get { return _fecContribuciones; }
			set { _fecContribuciones = value; }
		}
		public string MontoContribuciones {
			get { return _montoContribuciones; }
			set { _montoContribuciones = value; }
		}
		public int TipoDepreciacion {
			get { return _tipoDepreciacion; }
			set { _tipoDepreciacion = value; }
		}
		public string VidaUtil {
			get { return _vidaUtil; }
			set { _vidaUtil = value; }
		}
		public string ValorBien {
			get { return _valorBien; }
			set { _valorBien = value; }
		}
		public string VidaUtilAcelerada {
			get { return _vidaUtilAcelerada; }
			set { _vidaUtilAcelerada = value; }
		}
		public string ValorBienAcelerada {
			get { return _valorBienAcelerada; }
			set { _valorBienAcelerada = value; }
		}
		public string Direccion {
			get { return _direccion; }
			set { _direccion = value; }
		}
		public int IdComuna {
			get { return _idComuna; }
			set { _idComuna = value; }
		}
		public string DescripcionComuna {
			get { return _descripcionComuna; }
			set { _descripcionComuna = value; }
		}
		public int IdRegion {
			get { return _idRegion; }
			set { _idRegion = value; }
		}
		public string DescripcionRegion {
			get { return _descripcionRegion; }
			set { _descripcionRegion = value; }
		}
		public int RutPropietario {
			get { return _rutPropietario; }
			set { _rutPropietario = value; }
		}
		public string NombrePropietario {
			get { return _nombrePropietario; }
			set { _nombrePropietario = value; }
		}
		public string ValorArriendo {
			get { return _valorArriendo; }
			set { _valorArriendo = value; }
		}
		public int MonedaArriendo {
			get { return _monedaArriendo; }
			set { _monedaArriendo = value; }
		}
		public string Comision {
			get { return _comision; }
			set { _comision = value; }
		}
		public int Estado {
			get { return _estado; }
			set { _estado = value; }
		}
		public string Rol {
			get { return _rol; }
			set { _rol = value; }
		}
		public string Loging {
			get { return _loging; }
			set { _loging = value; }
		}
		public string Feching {
			get { return _feching; }
			set { _feching = value; }
		}
		public string Logmod {
			get { return _logmod; }
			set { _logmod = value; }
		}
		public string Fechmod {
			get { return _fechmod; }
			set { _fechmod = value; }
		}
		public int Idsucursal {
			get { return _idsucursal; }
			set { _idsucursal = value; }
		}
		public int Idunidad {
			get { return _idunidad; }
			set { _idunidad = value; }
		}
		public int Idvendedor {
			get { return _idvendedor; }
			set { _idvendedor = value; }
		}
		public string Comentario {
			get { return _comentario; }
			set { _comentario = value; }
		}
		public string CantHabitaciones {
			get { return _cantHabitaciones; }
			set { _cantHabitaciones = value; }
		}
		public string CantBaños {
			get { return _cantBaños; }
			set { _cantBaños = value; }
		}
		public string CantMetros {
			get { return _cantMetros; }
			set { _cantMetros = value; }
		}
		public string CantEstacionamientos {
			get { return _cantEstacionamientos; }
			set { _cantEstacionamientos = value; }
		}

		/// <summary>
		/// Reads the record for the current Id into the fields and returns a boxed bool: true if
		/// the procedure returned a row, false otherwise. Id must be set before calling.
		/// </summary>
		public object PropiedadLeer() {
			object val = false;
			// Id is appended as an integer literal, so Id 15 gives " sp_arrBienes_sel 15".
			string strSQL = " sp_arrBienes_sel " + _id;
			SqlDataReader dr = _bd.obtenerDatos(strSQL);
			// Only the first row is used. A NULL column leaves its field unchanged, so an instance
			// reused for several reads can keep a value from an earlier record.
			if (dr.Read()) {
				if (!Information.IsDBNull(dr["descripcion"]))
					_descripcion = Convert.ToString(dr["descripcion"]);
				if (!Information.IsDBNull(dr["idTipoBien"]))
					_idTipoBien = Convert.ToInt32(dr["idTipoBien"]);
				if (!Information.IsDBNull(dr["descripcionTipoBien"]))
					_descripcionTipoBien = Convert.ToString(dr["descripcionTipoBien"]);
				if (!Information.IsDBNull(dr["contribuciones"]))
					_contribucion = Convert.ToInt32(dr["contribuciones"]);
				if (!Information.IsDBNull(dr["fecContribuciones"]))
					_fecContribuciones = Convert.ToString(dr["fecContribuciones"]);
				if (!Information.IsDBNull(dr["montoContribuciones"]))
					_montoContribuciones = Convert.ToString(dr["montoContribuciones"]);
				if (!Information.IsDBNull(dr["tipoDepreciacion"]))
					_tipoDepreciacion = Convert.ToInt32(dr["tipoDepreciacion"]);
				if (!Information.IsDBNull(dr["vidaUtil"]))
					_vidaUtil = Convert.ToString(dr["vidaUtil"]);
				if (!Information.IsDBNull(dr["valorBien"]))
					_valorBien = Convert.ToString(dr["valorBien"]);
				if (!Information.IsDBNull(dr["vidaUtilAcelerada"]))
					_vidaUtilAcelerada = Convert.ToString(dr["vidaUtilAcelerada"]);
				if (!Information.IsDBNull(dr["valorBienAcelerada"]))
					_valorBienAcelerada = Convert.ToString(dr["valorBienAcelerada"]);
				if (!Information.IsDBNull(dr["direccion"]))
					_direccion = Convert.ToString(dr["direccion"]);
				if (!Information.IsDBNull(dr["idComuna"]))
					_idComuna = Convert.ToInt32(dr["idComuna"]);
				// Some column names differ from the field names: comuna fills _descripcionComuna,
				// region fills _descripcionRegion and fecing fills _feching.
				if (!Information.IsDBNull(dr["comuna"]))
					_descripcionComuna = Convert.ToString(dr["comuna"]);
				if (!Information.IsDBNull(dr["idRegion"]))
					_idRegion = Convert.ToInt32(dr["idRegion"]);
				if (!Information.IsDBNull(dr["region"]))
					_descripcionRegion = Convert.ToString(dr["region"]);
				if (!Information.IsDBNull(dr["rutPropietario"]))
					_rutPropietario = Convert.ToInt32(dr["rutPropietario"]);
				if (!Information.IsDBNull(dr["nombrePropietario"]))
					_nombrePropietario = Convert.ToString(dr["nombrePropietario"]);
				if (!Information.IsDBNull(dr["valorArriendo"]))
					_valorArriendo = Convert.ToString(dr["valorArriendo"]);
				if (!Information.IsDBNull(dr["monedaArriendo"]))
					_monedaArriendo = Convert.ToInt32(dr["monedaArriendo"]);
				if (!Information.IsDBNull(dr["rol"]))
					_rol = Convert.ToString(dr["rol"]);
				if (!Information.IsDBNull(dr["estado"]))
					_estado = Convert.ToInt32(dr["estado"]);
				if (!Information.IsDBNull(dr["loging"]))
					_loging = Convert.ToString(dr["loging"]);
				if (!Information.IsDBNull(dr["fecing"]))
					_feching = Convert.ToString(dr["fecing"]);
				if (!Information.IsDBNull(dr["logmod"]))
					_logmod = Convert.ToString(dr["logmod"]);
				if (!Information.IsDBNull(dr["fecmod"]))
					_fechmod = Convert.ToString(dr["fecmod"]);
				if (!Information.IsDBNull(dr["idSucursal"]))
					_idsucursal = Convert.ToInt32(dr["idSucursal"]);
				if (!Information.IsDBNull(dr["IdUnidadNegocio"]))
					_idunidad = Convert.ToInt32(dr["IdUnidadNegocio"]);
				if (!Information.IsDBNull(dr["idVendedor"]))
					_idvendedor = Convert.ToInt32(dr["idVendedor"]);
				if (!Information.IsDBNull(dr["Comentario"]))
					_comentario = Convert.ToString(dr["Comentario"]);
				if (!Information.IsDBNull(dr["metrosCuadrados"]))
					_cantMetros = Convert.ToString(dr["metrosCuadrados"]);
				if (!Information.IsDBNull(dr["Baños"]))
					_cantBaños = Convert.ToString(dr["Baños"]);
				if (!Information.IsDBNull(dr["Estacionamientos"]))
					_cantEstacionamientos = Convert.ToString(dr["Estacionamientos"]);
				if (!Information.IsDBNull(dr["cantidadHabitaciones"]))
					_cantHabitaciones = Convert.ToString(dr["cantidadHabitaciones"]);
				// Set only after every column has been copied; if a conversion throws, the method
				// exits with the reader still open.
				val = true;
			}

			dr.Close();
			return val;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
		/// O'Higgins becomes O''Higgins. Null stays null, and string concatenation then turns it
		/// into nothing between the quotes.
		/// </summary>
		private static string SqlTexto(string valor) {
			return valor == null ? null : valor.Replace("'", "''");
		}

		/// <summary>
		/// Returns the trimmed text if it parses as a number in invariant culture, otherwise the
		/// SQL word NULL. Worked cases: " 7 " gives "7", "12.5" stays "12.5", and "1,5" and null
		/// both give NULL, because NumberStyles.Float accepts surrounding white space, a sign, a
		/// decimal point and an exponent, but no thousands separator.
		/// </summary>
		private static string SqlNumero(string valor) {
			double numero;
			return double.TryParse(valor, NumberStyles.Float, CultureInfo.InvariantCulture, out numero) ? valor.Trim() : "NULL";
		}

		/// <summary>
		/// Builds one positional call to sp_arrbienes_ins_upd with nuevo passed through as the
		/// first argument and then Id. The order of the appended values must match the procedure's
		/// parameter order exactly, because nothing is named. Returns whatever EjecutarSQL returns,
		/// boxed.
		/// </summary>
		public object GrabarPropiedad(int nuevo) {
			object val = true;
			string strSQL = "sp_arrbienes_ins_upd " + nuevo;
			strSQL += ",   " + _id;
			strSQL += ",  '" + SqlTexto(_descripcion) + "'";
			strSQL += ",   " + _idTipoBien;
			strSQL += ",   " + _contribucion;
			strSQL += ",  '" + SqlTexto(_fecContribuciones) + "'";
			// Numeric fields are written without quotes, using SqlNumero's result, so an invalid
			// entry reaches the procedure as NULL rather than as text.
			strSQL += ",   " + SqlNumero(_montoContribuciones);
			strSQL += ",   " + _tipoDepreciacion;
			strSQL += ",   " + SqlNumero(_vidaUtil);
			strSQL += ",   " + SqlNumero(_valorBien);
			strSQL += ",   " + SqlNumero(_vidaUtilAcelerada);
			strSQL += ",   " + SqlNumero(_valorBienAcelerada);
			strSQL += ",  '" + SqlTexto(_direccion) + "'";
			strSQL += ",   " + _idComuna;
			strSQL += ",   " + _idRegion;
			strSQL += ",   " + _rutPropietario;
			strSQL += ",  '" + SqlTexto(_nombrePropietario) + "'";
			strSQL += ",   " + SqlNumero(_valorArriendo);
			strSQL += ",   " + _monedaArriendo;
			// A literal 0 fills this position.
			strSQL += ",  " + 0;
			strSQL += ",   '" + SqlTexto(_rol) + "'";
			strSQL += ",   '" + SqlTexto(_loging) + "'";
			strSQL += ",   '" + SqlTexto(_feching) + "'";
			strSQL += ",   '" + SqlTexto(_logmod) + "'";
			strSQL += ",   '" + SqlTexto(_fechmod) + "'";
			// These three integer fields are wrapped in quotes, unlike the other integer fields in
			// the call.
			strSQL += ",   '" + _idsucursal + "'";
			strSQL += ",   '" + _idunidad + "'";
			strSQL += ",   '" + _idvendedor + "'";
			strSQL += ",   '" + SqlTexto(_comentario) + "'";
			strSQL += ",    " + SqlNumero(_cantMetros);
			strSQL += ",    " + SqlNumero(_cantHabitaciones);
			strSQL += ",    " + SqlNumero(_cantBaños);
			strSQL += ",    " + SqlNumero(_cantEstacionamientos);
			val = _bd.EjecutarSQL(strSQL);
			return val;
		}

		/// <summary>
		/// Deletes the record for the current Id, closes the connection and returns EjecutarSQL's
		/// result.
		/// </summary>
		public bool EliminarPropiedad() {
			bool val = false;
			try {
				val = true;
				string strSQL = "sp_arrBienes_del " + _id;
				val = _bd.EjecutarSQL(strSQL);
				_bd.CerrarBD();
				return val;
			}
			catch (Exception ex) {
				// If EjecutarSQL throws, val still holds true from before the call and is flipped
				// to false. If CerrarBD throws instead, val holds EjecutarSQL's result and is
				// returned negated.
				val = !val;
			}

			return val;
		}
	}
}
