/*
 * Maps one finConceptos row, keyed by tipo and codigo, to fields and keeps it in step with SQL
 * Server through the BD helper. Leer loads the row and sets _isondatabase, which Grabar uses to
 * choose UPDATE over INSERT and Borrar uses to decide whether to delete. A caller therefore sets
 * tipo and codigo and calls Leer before changing an existing concept. The other readers each fill
 * extra fields: the lowest and highest accounts of type 4 concepts, a cash-flow description and a
 * payment's business unit, without touching _isondatabase.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{

	public class clsConceptos
	{
		private string _tipo;
		private string _codigo;
		private string _descripcion;
		private string _cuentaContable;

		private BD _bd;
		/// <summary>
		/// True once Leer finds the row or Grabar succeeds; a failed Leer and Borrar clear it.
		/// </summary>
		private bool _isondatabase;

		private int _moneda;
		private int _analisis;
		private int _item;
		private int _unineg;
		private int _docsii;
		private int _flujo;
        private string _descripcionflujo;

        private int _cuentaMayor;
        private int _cuentaMenor;

        private int _uninegPago;

        private int _formaPago;

		public clsConceptos(string strCon)
		{
			_bd = new BD(strCon);
		}

		/// <summary>
		/// Doubles single quotes for use inside a quoted SQL literal; null stays null.
		/// </summary>
		private static string Texto(string valor)
		{
			return valor == null ? null : valor.Replace("'", "''");
		}

		/// <summary>
		/// Accepts only a plain invariant-culture decimal and returns the trimmed text; null, empty
		/// or malformed values throw ArgumentException.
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

		public string codigo
		{
			get {
				return _codigo;
			}
			set {
				_codigo = value;
			}
		}
		public string descripcion
		{
			get {
				return _descripcion;
			}
			set {
				_descripcion = value;
			}
		}

        public string descripcionflujo
        {
	        get {
		        return _descripcionflujo;
		         }
	        set {
		        _descripcionflujo = value;
		        }
        }





        public string cuentaContable
		{
			get {
				return _cuentaContable;
			}
			set {
				_cuentaContable = value;
			}
		}

		public int docsii
		{
			get {
				return _docsii;
			}
			set {
				_docsii = value;
			}
		}

		public int flujo
		{
			get {
				return _flujo;
			}
			set {
				_flujo = value;
			}
		}

		public int unineg
		{
			get {
				return _unineg;
			}
			set {
				_unineg = value;
			}
		}

		public int item
		{
			get {
				return _item;
			}
			set {
				_item = value;
			}
		}


		public int analisis
		{
			get {
				return _analisis;
			}
			set {
				_analisis = value;
			}
		}

		public int moneda
		{
			get {
				return _moneda;
			}
			set {
				_moneda = value;
			}
		}

        public int cuentaMenor
        {
            get
            {
                return _cuentaMenor;
            }
            set
            {
                _cuentaMenor = value;
            }
        }

        public int cuentaMayor
        {
            get
            {
                return _cuentaMayor;
            }
            set
            {
                _cuentaMayor = value;
            }
        }


        public int uninegPago
        {
            get
            {
                return _uninegPago;
            }
            set
            {
                _uninegPago = value;
            }
        }

        public int formaPago
        {
            get
            {
                return _formaPago;
            }
            set
            {
                _formaPago = value;
            }
        }








        /// <summary>
        /// Reads the concept for the current tipo and codigo. Numero runs outside any try, so a
        /// null or non-numeric key throws to the caller. On a match, NULL integer columns become 0
        /// but NULL text columns keep any description or cuentaContable already set; with no match
        /// the fields stay as they were and the result is false.
        /// </summary>
        public bool Leer()
		{
			// Cleared first so a missed row leaves the object set for an insert.
			_isondatabase = false;
			bool Resp = false;
			string strSQL = " SELECT * FROM finConceptos ";
			strSQL = strSQL + "WHERE tipo = " + Numero(_tipo);
			strSQL = strSQL + " AND codigo = " + Numero(_codigo);
			SqlDataReader dr = _bd.obtenerDatos(strSQL);
			if (dr.Read()) {
				if (!Information.IsDBNull(dr["descripcion"])) {
					this._descripcion = Convert.ToString(dr["descripcion"]);
				}
				if (!Information.IsDBNull(dr["cuentaContable"])) {
					this._cuentaContable = Convert.ToString(dr["cuentaContable"]);
				}
				if (!Information.IsDBNull(dr["docsii"])) {
					this._docsii = Convert.ToInt32(dr["docsii"]);
				} else {
					this._docsii = 0;
				}
				if (!Information.IsDBNull(dr["unineg"])) {
					this._unineg = Convert.ToInt32(dr["unineg"]);
				} else {
					this._unineg = 0;
				}
				if (!Information.IsDBNull(dr["item"])) {
					this._item = Convert.ToInt32(dr["item"]);
				} else {
					this._item = 0;
				}
				if (!Information.IsDBNull(dr["analisis"])) {
					this._analisis = Convert.ToInt32(dr["analisis"]);
				} else {
					this._analisis = 0;
				}
				if (!Information.IsDBNull(dr["moneda"])) {
					this._moneda = Convert.ToInt32(dr["moneda"]);
				} else {
					this._moneda = 0;
				}
				if (!Information.IsDBNull(dr["flujo"])) {
					this._flujo = Convert.ToInt32(dr["flujo"]);
				} else {
					this._flujo = 0;
				}
				if (!Information.IsDBNull(dr["formaPago"])) {
					this._formaPago = Convert.ToInt32(dr["formaPago"]);
				} else {
					this._formaPago = 0;
				}
				this._isondatabase = true;
				Resp = true;
			}
			dr.Close();
			return Resp;
		}

        /// <summary>
        /// Takes the lowest and highest cuentaContable among type 4 concepts. The EXISTS subquery
        /// is uncorrelated, so it holds whenever finConceptos has any row. Aggregates always return
        /// one row, so the result is true even with no type 4 concepts; both columns are then NULL
        /// and cuentaMenor and cuentaMayor keep their old values.
        /// </summary>
        public bool LeerCuentasMayorMenor()
        {
            bool Resp = false;
            string strSQL = " SELECT max(cuentaContable) as maximo, min(cuentaContable) as minimo FROM finConceptos ";
            strSQL += "WHERE tipo = 4 AND ";
            strSQL += " exists (select tipo,cuentaContable  from finConceptos group by tipo,cuentaContable)  ";

            SqlDataReader dr = _bd.obtenerDatos(strSQL);
            if (dr.Read())
            {
                if (!Information.IsDBNull(dr["minimo"]))
                {
                    this._cuentaMenor = Convert.ToInt32(dr["minimo"]);
                }
                if (!Information.IsDBNull(dr["maximo"]))
                {
                    this._cuentaMayor = Convert.ToInt32(dr["maximo"]);
                }
               
                Resp = true;
            }
            dr.Close();
            return Resp;
        }





        /// <summary>
        /// Updates when the record was read or saved before, otherwise inserts. Returns what
        /// EjecutarSQL reports and, on success, marks the record as stored so the next call updates.
        /// </summary>
        public bool Grabar()
		{
			try {
				bool Resp = default(bool);
				string strSQL = null;
				// The UPDATE finds the row by tipo and codigo and leaves them unchanged; integer
				// fields are written with Conversions.ToString, so unset ones are stored as 0.
				if (_isondatabase) {
					// Graba
					strSQL = " UPDATE finConceptos ";
					strSQL = strSQL + " SET    descripcion = '" + Texto(_descripcion) + "'";
					strSQL = strSQL + "       ,cuentaContable = " + Numero(_cuentaContable);
					strSQL = strSQL + "       ,docsii = " + Conversions.ToString(_docsii);
					strSQL = strSQL + "       ,unineg = " + Conversions.ToString(_unineg);
					strSQL = strSQL + "       ,item = " + Conversions.ToString(_item);
					strSQL = strSQL + "       ,analisis = " + Conversions.ToString(_analisis);
					strSQL = strSQL + "       ,moneda = " + Conversions.ToString(_moneda);
					strSQL = strSQL + "       ,flujo = " + Conversions.ToString(_flujo);
					strSQL = strSQL + "       ,formaPago = " + Conversions.ToString(_formaPago);
					strSQL = strSQL + " WHERE tipo = " + Numero(_tipo);
					strSQL = strSQL + " AND codigo = " + Numero(_codigo);
				} else {
					// agrega
					strSQL = " INSERT INTO finConceptos (tipo ";
					strSQL += "                   ,codigo ";
					strSQL += "                   ,descripcion ";
					strSQL += "                   ,cuentaContable ";
					strSQL += "                   ,docsii ";
					strSQL += "                   ,unineg ";
					strSQL += "                   ,item ";
					strSQL += "                   ,analisis ";
					strSQL += "                   ,moneda ";
					strSQL += "                   ,flujo ";
					strSQL += "                   ,formaPago "; 
					strSQL +=  ")";


					// Values follow the column list in the same order; a non-numeric
					// cuentaContable makes Numero throw, which the catch turns into false.
					strSQL = strSQL + " VALUES ( " + Numero(_tipo);
					strSQL = strSQL + "         ," + Numero(_codigo);
					strSQL = strSQL + "         ,'" + Texto(_descripcion) + "'";
					strSQL = strSQL + "         ," + Numero(_cuentaContable);
					strSQL = strSQL + "         ," + Conversions.ToString(_docsii);
					strSQL = strSQL + "         ," + Conversions.ToString(_unineg);
					strSQL = strSQL + "         ," + Conversions.ToString(_item);
					strSQL = strSQL + "         ," + Conversions.ToString(_analisis);
					strSQL = strSQL + "         ," + Conversions.ToString(_moneda);
					strSQL = strSQL + "         ," + Conversions.ToString(_flujo);
					strSQL = strSQL + "         ," + Conversions.ToString(_formaPago);
					strSQL += " )";
				}
				Resp = _bd.EjecutarSQL(strSQL);
				// The flag is only ever set here, so a failed update keeps the object in update
				// mode.
				_isondatabase = _isondatabase || Resp;
				return Resp;
			} catch (Exception exc) {
				return false;
			}
		}
		/// <summary>
		/// Deletes only when the record is marked as stored, otherwise returns false. The flag is
		/// cleared either way.
		/// </summary>
		public bool Borrar()
		{
			try {
				bool Resp = default(bool);
				if (_isondatabase) {
					string strSQL = " DELETE finConceptos ";
					strSQL = strSQL + "WHERE tipo = " + Numero(_tipo);
					strSQL = strSQL + " AND codigo = " + Numero(_codigo);
					// Resp becomes true once the DELETE is sent, whatever EjecutarSQL returns.
					_bd.EjecutarSQL(strSQL);
					Resp = true;
				}
				_isondatabase = false;
				return Resp;
			} catch (Exception exc) {
				return false;
			}
		}
		/// <summary>
		/// Looks up the description of a cash-flow account. The account is compared as text, e.g.
		/// 1101 is sent as '1101'. It leaves _isondatabase as it was, so Grabar still inserts or
		/// updates the concept itself.
		/// </summary>
		public bool LeerCuentaFlujo(int cuentaflujo)
		{
			bool Resp = false;
			string strSQL = " SELECT  descripcion FROM conPlanFlujoEfectivo ";
			strSQL = strSQL + " WHERE  cuenta='" + Conversions.ToString(cuentaflujo) + "'";
			SqlDataReader dr = _bd.obtenerDatos(strSQL);
			// With no matching account, descripcionflujo keeps its previous value.
			if (dr.Read()) {
				if (!Information.IsDBNull(dr["descripcion"])) {
					this._descripcionflujo = Convert.ToString(dr["descripcion"]);
				}
				Resp = true;
			} else {
				Resp = false;
			}
			dr.Close();
			return Resp;
		}

        /// <summary>
        /// Asks the CentroCostoDocumento database function for the business unit tied to an account
        /// holder, document type and number. A scalar SELECT always returns one row, so the result
        /// is true even when the value is NULL and uninegPago keeps its old value.
        /// </summary>
        public bool LeerUnidadNegocioPago(int ctacte, int codsii, int numdoc)
        {
            bool Resp = false;
            // The three integers go into the SQL text as they are, e.g. 100, 33 and 1050 give
            // CentroCostoDocumento( 100,33,1050).
            string strSQL = " SELECT  [dbo].[CentroCostoDocumento]( " + Conversions.ToString(ctacte) + "," + Conversions.ToString(codsii) + "," + Conversions.ToString(numdoc) + ") uni_negocio";
            SqlDataReader dr = _bd.obtenerDatos(strSQL);
            if (dr.Read())
            {
                if (!Information.IsDBNull(dr["uni_negocio"]))
                {
                    this._uninegPago = Convert.ToInt32(dr["uni_negocio"]);
                }
                Resp = true;
            }
            else
            {
                Resp = false;
            }
            dr.Close();
            return Resp;
        }

	}
}
