/*
 * Holds one row of the venCondicionPago table as string fields and moves it to and from the
 * database through one BD instance built from a connection string. The read methods fill the
 * fields from a query and set a shared flag saying whether the row exists. Grabar uses that flag
 * to choose between UPDATE and INSERT, and Borrar deletes only when the flag is set. Statements
 * are built by concatenation, with values passed through Texto or Numero where they are spliced
 * in. Every public method catches its own exceptions: the read and write methods return false
 * silently, while the three checks show an alert and return the value reached so far.
 */
using System;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Strings = Microsoft.VisualBasic.Strings;

namespace Finanzas
{
	public class FormaPago
	{
		/// <summary>
		/// All column values, numeric ones included, are kept as text. Each is spliced into SQL
		/// either quoted through Texto or unquoted through Numero.
		/// </summary>
		private string _codpag;
		private string _nompag;
		private string _candia;
		private string _tippag;
		private string _coment;
		private string _loging;
		private string _fecing;
		private string _logmod;
		private string _fecmod;
		private string _cuentacontable;
		private string _depositable;
		private string _dctoaFecha;
		private string _cuentagastosfactoring;
		private string _cuentacomisionbancaria;
		private string _conceptoCartola;
		private string _pagoKhipu;
		private BD _bd;
		/// <summary>
		/// True when the current fields are known to match a stored row. It makes Grabar update
		/// instead of insert, and it lets Borrar run. A read that finds a row sets it, as does a
		/// successful Grabar; a read with no row clears it, as does Borrar.
		/// </summary>
		private bool _isondatabase;

		/// <summary>
		/// Every query and statement in this class goes through this one BD instance.
		/// </summary>
		public FormaPago(string strCon)
		{
			_bd = new BD(strCon);
		}

		/// <summary>
		/// Key of the row. Every lookup, update, delete and Khipu check filters on it, so it must
		/// be numeric text for those statements to run.
		/// </summary>
		public string codpag
		{
			get
			{
				return _codpag;
			}
			set
			{
				_codpag = value;
			}
		}

		public string nompag
		{
			get
			{
				return _nompag;
			}
			set
			{
				_nompag = value;
			}
		}

		public string candia
		{
			get
			{
				return _candia;
			}
			set
			{
				_candia = value;
			}
		}

		public string tippag
		{
			get
			{
				return _tippag;
			}
			set
			{
				_tippag = value;
			}
		}

		public string coment
		{
			get
			{
				return _coment;
			}
			set
			{
				_coment = value;
			}
		}

		public string loging
		{
			get
			{
				return _loging;
			}
			set
			{
				_loging = value;
			}
		}

		public string fecing
		{
			get
			{
				return _fecing;
			}
			set
			{
				_fecing = value;
			}
		}

		public string logmod
		{
			get
			{
				return _logmod;
			}
			set
			{
				_logmod = value;
			}
		}

		public string fecmod
		{
			get
			{
				return _fecmod;
			}
			set
			{
				_fecmod = value;
			}
		}

		public string cuentacontable
		{
			get
			{
				return _cuentacontable;
			}
			set
			{
				_cuentacontable = value;
			}
		}

		public string depositable
		{
			get
			{
				return _depositable;
			}
			set
			{
				_depositable = value;
			}
		}

		public string cuentacomisionbancaria
		{
			get
			{
				return _cuentacomisionbancaria;
			}
			set
			{
				_cuentacomisionbancaria = value;
			}
		}

		public string cuentagastosfactoring
		{
			get
			{
				return _cuentagastosfactoring;
			}
			set
			{
				_cuentagastosfactoring = value;
			}
		}

		public string DctoaFecha
		{
			get
			{
				return _dctoaFecha;
			}
			set
			{
				_dctoaFecha = value;
			}
		}

		public string ConceptoCartola
		{
			get
			{
				return _conceptoCartola;
			}
			set
			{
				_conceptoCartola = value;
			}
		}

		public string pagoKhipu
		{
			get
			{
				return _pagoKhipu;
			}
			set
			{
				_pagoKhipu = value;
			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Hara
		/// becomes O''Hara. Null stays null, and between the surrounding quotes it yields an empty
		/// string.
		/// </summary>
		private static string Texto(string valor)
		{
			return valor?.Replace("'", "''");
		}

		/// <summary>
		/// Checks that a value is a plain decimal number before it is written unquoted into SQL,
		/// then returns the original text unchanged, surrounding spaces included.
		/// </summary>
		private static string Numero(string valor)
		{
			// Null or empty passes through unchecked, so callers must fill an empty position
			// themselves, as Grabar's insert does with a leading 0.
			if (string.IsNullOrEmpty(valor))
				return valor;
			decimal n;
			// Only whitespace, a leading sign and a decimal point are allowed. " -12.50 " passes,
			// while "1,000" or "1e3" throw, and the calling methods catch that and report failure.
			NumberStyles estilo = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
			if (!decimal.TryParse(valor, estilo, CultureInfo.InvariantCulture, out n))
				throw new FormatException("Valor numérico no válido: " + valor);
			return valor;
		}

		/// <summary>
		/// Loads all fields for the current codpag. An empty codpag skips the query and returns
		/// false, leaving the flag untouched. A non-numeric codpag makes Numero throw, which also
		/// yields false. Columns that are NULL leave the previous field value in place.
		/// </summary>
		public bool Leer()
		{
			bool functionReturnValue = false;
			try
			{
				string sql = " SELECT nompag, candia, tippag, candia, tippag, coment, loging, fecing, logmod, fecmod, cuentacontable,";
				sql += " depositable, ctacomisionbancaria, ctagastosfactoring, dctoaFecha, conceptoCartola, PagoKhipu ";
				sql += " FROM venCondicionPago ";
				sql = sql + " WHERE codpag = " + Numero(_codpag);
				// CompareString treats null as an empty string, so a null codpag is skipped here
				// too.
				if (Operators.CompareString(_codpag, "", false) != 0)
				{
					System.Data.SqlClient.SqlDataReader rs = _bd.obtenerDatos(sql);
					if (rs.Read())
					{
						if (!Information.IsDBNull(rs["nompag"]))
							_nompag = Conversions.ToString(rs["nompag"]);
						if (!Information.IsDBNull(rs["candia"]))
							_candia = Conversions.ToString(rs["candia"]);
						if (!Information.IsDBNull(rs["tippag"]))
							_tippag = Conversions.ToString(rs["tippag"]);
						if (!Information.IsDBNull(rs["candia"]))
							_candia = Conversions.ToString(rs["candia"]);
						if (!Information.IsDBNull(rs["tippag"]))
							_tippag = Conversions.ToString(rs["tippag"]);
						if (!Information.IsDBNull(rs["coment"]))
							_coment = Conversions.ToString(rs["coment"]);
						if (!Information.IsDBNull(rs["loging"]))
							_loging = Conversions.ToString(rs["loging"]);
						if (!Information.IsDBNull(rs["fecing"]))
							_fecing = Conversions.ToString(rs["fecing"]);
						if (!Information.IsDBNull(rs["logmod"]))
							_logmod = Conversions.ToString(rs["logmod"]);
						if (!Information.IsDBNull(rs["fecmod"]))
							_fecmod = Conversions.ToString(rs["fecmod"]);
						if (!Information.IsDBNull(rs["cuentacontable"]))
							_cuentacontable = Conversions.ToString(rs["cuentacontable"]);
						if (!Information.IsDBNull(rs["depositable"]))
							_depositable = Conversions.ToString(rs["depositable"]);
						if (!Information.IsDBNull(rs["dctoaFecha"]))
							_dctoaFecha = Conversions.ToString(rs["dctoaFecha"]);
						if (!Information.IsDBNull(rs["ctacomisionbancaria"]))
							_cuentacomisionbancaria = Conversions.ToString(rs["ctacomisionbancaria"]);
						if (!Information.IsDBNull(rs["ctagastosfactoring"]))
							_cuentagastosfactoring = Conversions.ToString(rs["ctagastosfactoring"]);
						if (!Information.IsDBNull(rs["conceptoCartola"]))
							_conceptoCartola = Conversions.ToString(rs["conceptoCartola"]);
						if (!Information.IsDBNull(rs["PagoKhipu"]))
							_pagoKhipu = Conversions.ToString(rs["PagoKhipu"]);
						_isondatabase = true;
						functionReturnValue = true;
					}
					else
					{
						_isondatabase = false;
						functionReturnValue = false;
					}
					rs.Close();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Loads a row whose ctacomisionbancaria lies between the form's cmIni and cmFin and whose
		/// ctagastosfactoring lies between fgIni and fgFin, with both bounds inclusive as in SQL
		/// BETWEEN. A new FrmFormaPago is created just to read these four values. codpag is not
		/// read, so _codpag keeps whatever value it had.
		/// </summary>
		public bool LeerCtasFactoring()
		{
			bool functionReturnValue = false;
			FrmFormaPago f = new FrmFormaPago();
			try
			{
				string sql = " SELECT *  FROM venCondicionPago ";
				sql = sql + " WHERE (ctacomisionbancaria BETWEEN " + Conversions.ToString(f.cmIni) + " AND " + Conversions.ToString(f.cmFin) + ")";
				sql = sql + " AND (ctagastosfactoring BETWEEN " + Conversions.ToString(f.fgIni) + " AND " + Conversions.ToString(f.fgFin) + ")";
				System.Data.SqlClient.SqlDataReader rs = _bd.obtenerDatos(sql);
				// With several matching rows, only the first is loaded, in whatever order the
				// server returns them, since the query has no ORDER BY.
				if (rs.Read())
				{
					if (!Information.IsDBNull(rs["nompag"]))
						_nompag = Conversions.ToString(rs["nompag"]);
					if (!Information.IsDBNull(rs["candia"]))
						_candia = Conversions.ToString(rs["candia"]);
					if (!Information.IsDBNull(rs["tippag"]))
						_tippag = Conversions.ToString(rs["tippag"]);
					if (!Information.IsDBNull(rs["candia"]))
						_candia = Conversions.ToString(rs["candia"]);
					if (!Information.IsDBNull(rs["tippag"]))
						_tippag = Conversions.ToString(rs["tippag"]);
					if (!Information.IsDBNull(rs["coment"]))
						_coment = Conversions.ToString(rs["coment"]);
					if (!Information.IsDBNull(rs["loging"]))
						_loging = Conversions.ToString(rs["loging"]);
					if (!Information.IsDBNull(rs["fecing"]))
						_fecing = Conversions.ToString(rs["fecing"]);
					if (!Information.IsDBNull(rs["logmod"]))
						_logmod = Conversions.ToString(rs["logmod"]);
					if (!Information.IsDBNull(rs["fecmod"]))
						_fecmod = Conversions.ToString(rs["fecmod"]);
					if (!Information.IsDBNull(rs["cuentacontable"]))
						_cuentacontable = Conversions.ToString(rs["cuentacontable"]);
					if (!Information.IsDBNull(rs["depositable"]))
						_depositable = Conversions.ToString(rs["depositable"]);
					if (!Information.IsDBNull(rs["dctoaFecha"]))
						_dctoaFecha = Conversions.ToString(rs["dctoaFecha"]);
					if (!Information.IsDBNull(rs["ctacomisionbancaria"]))
						_cuentacomisionbancaria = Conversions.ToString(rs["ctacomisionbancaria"]);
					if (!Information.IsDBNull(rs["ctagastosfactoring"]))
						_cuentagastosfactoring = Conversions.ToString(rs["ctagastosfactoring"]);
					if (!Information.IsDBNull(rs["conceptoCartola"]))
						_conceptoCartola = Conversions.ToString(rs["conceptoCartola"]);
					if (!Information.IsDBNull(rs["PagoKhipu"]))
						_pagoKhipu = Conversions.ToString(rs["PagoKhipu"]);
					_isondatabase = true;
					functionReturnValue = true;
				}
				else
				{
					_isondatabase = false;
					functionReturnValue = false;
				}
				rs.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Puts the highest codpag into _codpag, leaving out codes 9997, 9998 and 9999; for
		/// example, codes 1, 5 and 9999 give 5. A MAX query always returns one row, so on an empty
		/// table the value is NULL. _codpag then keeps its previous value, yet the method returns
		/// true and sets the flag.
		/// </summary>
		public bool Leecodigo()
		{
			bool functionReturnValue = false;
			try
			{
				string sql = " SELECT MAX(codpag) as 'codpag' FROM venCondicionPago WHERE codpag <> 9999 AND codpag <> 9998 AND codpag <> 9997";
				System.Data.SqlClient.SqlDataReader rs = _bd.obtenerDatos(sql);
				if (rs.Read())
				{
					if (!Information.IsDBNull(rs["codpag"]))
						_codpag = Conversions.ToString(rs["codpag"]);
					_isondatabase = true;
					functionReturnValue = true;
				}
				else
				{
					_isondatabase = false;
					functionReturnValue = false;
				}
				rs.Close();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Writes the fields back: an UPDATE keyed on codpag when the flag is set, otherwise an
		/// INSERT of all sixteen columns. On success the flag becomes true, so calling Grabar again
		/// updates the row just inserted.
		/// </summary>
		public bool Grabar()
		{
			bool functionReturnValue = false;
			try
			{
				string sql;
				if (_isondatabase)
				{
					// Numeric columns are written unquoted with no default, so each must hold a
					// number here. An empty one leaves a gap in the statement; the server rejects
					// it and Grabar returns false. A null text field is stored as an empty string.
					sql = " UPDATE venCondicionPago ";
					sql = sql + " SET    nompag = '" + Texto(_nompag) + "'";
					sql = sql + "       ,candia = " + Numero(_candia);
					sql = sql + "       ,tippag = " + Numero(_tippag);
					sql = sql + "       ,coment = '" + Texto(_coment) + "'";
					sql = sql + "       ,loging = '" + Texto(_loging) + "'";
					sql = sql + "       ,fecing = '" + Texto(_fecing) + "'";
					sql = sql + "       ,logmod = '" + Texto(_logmod) + "'";
					sql = sql + "       ,fecmod = '" + Texto(_fecmod) + "'";
					sql = sql + "       ,cuentacontable = " + Numero(_cuentacontable);
					sql = sql + "       ,depositable = " + Numero(_depositable);
					sql = sql + "       ,dctoaFecha = " + Numero(_dctoaFecha);
					sql = sql + "       ,ctacomisionbancaria = " + Numero(_cuentacomisionbancaria);
					sql = sql + "       ,ctagastosfactoring = " + Numero(_cuentagastosfactoring);
					sql = sql + "       ,conceptoCartola = " + Numero(_conceptoCartola);
					sql = sql + "       ,PagoKhipu = " + Numero(_pagoKhipu);
					sql = sql + " WHERE  codpag = " + Numero(_codpag);
				}
				else
				{
					sql = " INSERT INTO venCondicionPago (codpag ";
					sql += "                   ,nompag ";
					sql += "                   ,candia ";
					sql += "                   ,tippag ";
					sql += "                   ,coment ";
					sql += "                   ,loging ";
					sql += "                   ,fecing ";
					sql += "                   ,logmod ";
					sql += "                   ,fecmod ";
					sql += "                   ,cuentacontable ";
					sql += "                   ,depositable ";
					sql += "                   ,dctoaFecha ";
					sql += "                   ,ctacomisionbancaria ";
					sql += "                   ,ctagastosfactoring ";
					sql += "                   ,conceptoCartola ";
					sql += "                   ,PagoKhipu ";
					sql += ")";
					sql = sql + " VALUES ( " + Numero(_codpag);
					sql = sql + "        ,'" + Texto(_nompag) + "'";
					// Prefixing 0 turns an empty value into 0 and keeps a number's value: candia
					// "" gives 0, and "15" gives 015, which the server reads as 15.
					sql = sql + "        ,0" + Numero(_candia);
					sql = sql + "        ,0" + Numero(_tippag);
					sql = sql + "        ,'" + Texto(_coment) + "'";
					sql = sql + "        ,'" + Texto(_loging) + "'";
					sql = sql + "        ,'" + Texto(_fecing) + "'";
					sql = sql + "        ,'" + Texto(_logmod) + "'";
					sql = sql + "        ,'" + Texto(_fecmod) + "'";
					sql = sql + "        ,0" + Numero(_cuentacontable);
					sql = sql + "        ,0" + Numero(_depositable);
					// dctoaFecha, conceptoCartola and PagoKhipu get no 0 prefix, so they must be
					// non-empty for the insert to succeed.
					sql = sql + "        ," + Numero(_dctoaFecha);
					sql = sql + "        ,0" + Numero(_cuentacomisionbancaria);
					sql = sql + "        ,0" + Numero(_cuentagastosfactoring);
					sql = sql + "        ," + Numero(_conceptoCartola);
					sql = sql + "        ," + Numero(_pagoKhipu);
					sql += " )";
				}
				// Execution errors go to the catch below, so the flag turns true only when the
				// statement ran without an exception.
				_bd.EjecutarSQL(sql);
				_isondatabase = true;
				functionReturnValue = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Deletes the row keyed on codpag, but only when the flag says it exists. Otherwise
		/// nothing is sent and false is returned.
		/// </summary>
		public bool Borrar()
		{
			bool functionReturnValue = false;
			try
			{
				if (_isondatabase)
				{
					string sql = " DELETE venCondicionPago ";
					sql = sql + " WHERE  codpag = " + Numero(_codpag);
					_bd.EjecutarSQL(sql);
					functionReturnValue = true;
				}
				// The flag is cleared whether or not a row was deleted.
				_isondatabase = false;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// A lighter read that refreshes only nompag and cuentacontable for the current codpag.
		/// Every other field keeps its earlier value, yet the flag is set just as after a full
		/// read. Empty and non-numeric codpag behave as in Leer.
		/// </summary>
		public bool LeerFormaPagoAnticipo()
		{
			bool functionReturnValue = false;
			try
			{
				string sql = " SELECT nompag, cuentacontable ";
				sql += " FROM venCondicionPago ";
				sql = sql + " WHERE codpag = " + Numero(_codpag);
				if (Operators.CompareString(_codpag, "", false) != 0)
				{
					System.Data.SqlClient.SqlDataReader rs = _bd.obtenerDatos(sql);
					if (rs.Read())
					{
						if (!Information.IsDBNull(rs["nompag"]))
							_nompag = Conversions.ToString(rs["nompag"]);
						if (!Information.IsDBNull(rs["cuentacontable"]))
							_cuentacontable = Conversions.ToString(rs["cuentacontable"]);
						_isondatabase = true;
						functionReturnValue = true;
					}
					else
					{
						_isondatabase = false;
						functionReturnValue = false;
					}
					rs.Close();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				functionReturnValue = false;
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Scans tippag across every row of the table, not just the current codpag. It returns
		/// false if any row has tippag 2 and true otherwise, including when the table is empty.
		/// </summary>
		public bool RevisaPagoExcedente()
		{
			bool functionReturnValue = true;
			try
			{
				string strSql = " SELECT tippag FROM venCondicionPago ";
				_bd.SetSentencia(strSql);
				var dataSet = _bd.ObtenerDataset();

				if (dataSet.Tables.Count > 0)
				{
					if (dataSet.Tables[0].Rows.Count > 0)
					{
						var dataTable = dataSet.Tables[0];
						_bd.CerrarBD();
						// The connection is closed before the loop, since the rows are already
						// held in the DataSet. When there are no rows, CerrarBD is not called
						// here.
						foreach (System.Data.DataRow dr in dataTable.Rows)
						{
							// A NULL tippag makes ToInteger throw. The alert is then shown and the
							// value reached so far is returned: true unless an earlier row already
							// had tippag 2.
							if (Conversions.ToInteger(dr[0]) == 2)
								functionReturnValue = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Returns true when some other row, with a different codpag, already has PagoKhipu = 1.
		/// For example, with rows 3 and 7 marked and current codpag 3, the count is 1, so the
		/// result is true. With only row 3 marked, the count is 0, so the result is false.
		/// </summary>
		public bool ValidaKhipu()
		{
			bool functionReturnValue = false;

			int noCont = 0;
			try
			{
				// An empty codpag leaves the comparison without a right-hand value, so the query
				// fails, an alert is shown and false is returned.
				string sql = " SELECT COUNT(PagoKhipu) as khipu FROM venCondicionPago WHERE PagoKhipu = 1 AND codpag <> " + Numero(_codpag);
				System.Data.SqlClient.SqlDataReader rs = _bd.obtenerDatos(sql);
				if (rs.Read())
				{
					if (!Information.IsDBNull(rs["khipu"]))
						noCont = Conversions.ToInteger(rs["khipu"]);
					if (noCont == 0)
						functionReturnValue = false;
					else
					{
						functionReturnValue = true;
					}
				}
				rs.Close();
				_bd.CerrarBD();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				MdlVariables.Alerta_Msgbox(ex2.Message, "Alerta");
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Returns true only when the row for the current codpag has PagoKhipu equal to 1. A
		/// missing row or a NULL value leaves chkVal at 0 and gives false.
		/// </summary>
		public bool RevisaKhipu()
		{
			bool functionReturnValue = false;

			int chkVal = 0;
			try
			{
				string sql = " SELECT PagoKhipu FROM venCondicionPago WHERE codpag = " + Numero(_codpag);
				System.Data.SqlClient.SqlDataReader rs = _bd.obtenerDatos(sql);
				if (rs.Read())
				{
					if (!Information.IsDBNull(rs["PagoKhipu"]))
						chkVal = Conversions.ToInteger(rs["PagoKhipu"]);
					if (chkVal == 1)
						functionReturnValue = true;
					else
					{
						functionReturnValue = false;
					}
				}
				rs.Close();
				_bd.CerrarBD();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				MdlVariables.Alerta_Msgbox(ex2.Message, "Alerta");
				ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
	}
}
