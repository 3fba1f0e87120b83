/*
 * Represents one payment from the finPago table, together with fields for a single payment
 * document line, and uses a BD helper built from the connection string. leer looks the payment up
 * by the pair idPago and tipo, so both must be set first. It copies each non-NULL column into the
 * matching field and then closes both the reader and the connection. The document-line fields are
 * only set and read through their properties, because leer does not fill them.
 */
using System;
using System.CodeDom;

namespace Finanzas
{
    public class ClsPagos {
		private BD _bd;
		private int _idPago;
		private int _idBanco;
		private int _tipo;
		private int _concepto;
		private string _rut;
		private string _glosa;
		/// <summary>
		/// Stays at DateTime.MinValue if leer finds a NULL FECHA and nothing has set it.
		/// </summary>
		private DateTime _fecha;
		private int _unineg;
		private int _item;
		private int _analisis;
		private int _moneda;
		private double _paridad;
		private double _totPago;
		private string _comentario;
		private int _num_compro;
		private int _tipo_compro;
		private System.DateTime _fec_compro;
		private int _idFinCartola;
		private int _contabilizado;

		//variables para los documentos
		private int _idDetalle;
		/// <summary>
		/// Document-line values are separate from the payment columns; no method here loads them
		/// from or saves them to the database.
		/// </summary>
		private int _tipoDocto;
		private int _numDocto;
		private double _montoDocto;
		private double _montoPago;
		private bool _importado;

		public ClsPagos(string strCon) {
			_bd = new BD(strCon);
		}

		public int idPago {
			get { return _idPago; }
			set { _idPago = value; }
		}
		public int idBanco {
			get { return _idBanco; }
			set { _idBanco = value; }
		}
		public int tipo {
			get { return _tipo; }
			set { _tipo = value; }
		}
		public int concepto {
			get { return _concepto; }
			set { _concepto = value; }
		}
		public string rut {
			get { return _rut; }
			set { _rut = value; }
		}
		public string glosa {
			get { return _glosa; }
			set { _glosa = value; }
		}
		public DateTime fecha {
			get { return _fecha; }
			set { _fecha = value; }
		}
		public int unineg {
			get { return _unineg; }
			set { _unineg = value; }
		}
		public int item {
			get { return _item; }
			set { _item = value; }
		}
		public int analisis {
			get { return _analisis; }
			set { _analisis = value; }
		}
		public int moneda {
			get { return _moneda; }
			set { _moneda = value; }
		}
		public double paridad {
			get { return _paridad; }
			set { _paridad = value; }
		}
		public double totPago {
			get { return _totPago; }
			set { _totPago = value; }
		}
		public string comentario {
			get { return _comentario; }
			set { _comentario = value; }
		}
		public int num_compro {
			get { return _num_compro; }
			set { _num_compro = value; }
		}
		public int tipo_compro {
			get { return _tipo_compro; }
			set { _tipo_compro = value; }
		}
		public DateTime fec_compro {
			get { return _fec_compro; }
			set { _fec_compro = value; }
		}
		public int idFinCartola {
			get { return _idFinCartola; }
			set { _idFinCartola = value; }
		}
		public int contabilizado {
			get { return _contabilizado; }
			set { _contabilizado = value; }
		}
		public int idDetalle {
			get { return _idDetalle; }
			set { _idDetalle = value; }
		}
		public int tipoDocto {
			get { return _tipoDocto; }
			set { _tipoDocto = value; }
		}
		public int numDocto {
			get { return _numDocto; }
			set { _numDocto = value; }
		}
		public double montoDocto {
			get { return _montoDocto; }
			set { _montoDocto = value; }
		}
		public double montoPago {
			get { return _montoPago; }
			set { _montoPago = value; }
		}

		/// <summary>
		/// Loads the payment matching idPago and tipo into the fields and returns true, or returns
		/// false when no row matches. Both keys must be set before calling.
		/// </summary>
		public bool leer() {
			bool val;
			string strSQL = " SELECT * FROM finPago ";
			// Both keys are integers formatted straight into the statement, e.g. idPago 42 and
			// tipo 1 give " WHERE IDPAGO = 42 AND TIPO = 1".
			strSQL += $" WHERE IDPAGO = {_idPago}";
			strSQL += $" AND TIPO = {_tipo}";
			
			System.Data.SqlClient.SqlDataReader dr = _bd.obtenerDatos(strSQL);
			// Only the first row is used. A NULL column leaves its field holding whatever it had
			// before the call.
			if (dr.Read()) {
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["CONCEPTO"]))
					_concepto = Convert.ToInt32(dr["CONCEPTO"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["IDBANCO"]))
					_idBanco = Convert.ToInt32(dr["IDBANCO"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["RUT"]))
					_rut = dr["RUT"].ToString();
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["GLOSA"]))
					_glosa = dr["GLOSA"].ToString();
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["FECHA"]))
					_fecha = Convert.ToDateTime(dr["FECHA"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["UNINEG"]))
					_unineg = Convert.ToInt32(dr["UNINEG"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["ITEM"]))
					_item = Convert.ToInt32(dr["ITEM"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["ANALISIS"]))
					_analisis = Convert.ToInt32(dr["ANALISIS"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["MONEDA"]))
					_moneda = Convert.ToInt32(dr["MONEDA"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["PARIDAD"]))
					_paridad = Convert.ToDouble(dr["PARIDAD"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["TOTPAGO"]))
					_totPago = Convert.ToDouble(dr["TOTPAGO"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["COMENTARIO"]))
					_comentario = dr["COMENTARIO"].ToString();
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["tipo_compro"]))
					_tipo_compro = Convert.ToInt32(dr["tipo_compro"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["num_compro"]))
					_num_compro = Convert.ToInt32(dr["num_compro"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["fec_compro"]))
					_fec_compro = Convert.ToDateTime(dr["fec_compro"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["idFinCartola"]))
					_idFinCartola = Convert.ToInt32(dr["idFinCartola"].ToString());
				if (!Microsoft.VisualBasic.Information.IsDBNull(dr["contabilizado"]))
					_contabilizado = Convert.ToInt32(dr["contabilizado"].ToString());
				val = true;
			}
			else {
				val = false;
			}
			dr.Close();
			// The reader is closed before the connection is closed, and both happen whether or not
			// a row was found.
			_bd.CerrarBD();
			return val;
		}
	}
}
