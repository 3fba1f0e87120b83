/*
 * Marks payment-document and advance rows as centralized over a date range, stamping them with an
 * accounting voucher's type, number and date. It also looks up existing and highest voucher
 * numbers, runs stored procedures that mark or reverse a voucher, and inserts one line into
 * conComprobantes. Every method reads the instance's properties at call time, so callers set the
 * date range, voucher fields, `tipo` and line fields before calling. Each statement is built as
 * SQL text and run through `_bd`. Most methods return false on any exception without detail;
 * `BuscaUltimoCompro` and `centralizaGrillaInscripciones` show a message box instead.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data.SqlClient;
using System.Globalization;

namespace Finanzas
{
    /// <summary>
    /// One instance carries both the range and voucher filter state and the fields of a single
    /// conComprobantes line; `tipo` belongs to both groups.
    /// </summary>
    public class Clscentralizacion
    {
        /// <summary>
        /// Inclusive lower bound of the date range; every range query turns it into a literal with
        /// Conversions.ToString.
        /// </summary>
        private DateTime _fechaini;
        private DateTime _fechafin;
        /// <summary>
        /// Chooses the branch in updatepagos (below 2 runs the stored procedure, otherwise the
        /// excedente update) and is also written as the tipo column by
        /// centralizaGrillaInscripciones.
        /// </summary>
        private int _tipo;
        /// <summary>
        /// Voucher type, number and date kept as strings; tcompro and ncompro must parse as
        /// integers through Numero, or the calling method's catch returns false.
        /// </summary>
        private string _tcompro;
        private string _ncompro;
        private string _fcompro;
        /// <summary>
        /// Created once in the constructor from the connection string and used by every query
        /// method.
        /// </summary>
        private BD _bd;

        public Clscentralizacion(String strCon)
        {
            _bd = new Finanzas.BD(strCon);

        }

        /// <summary>
        /// Doubles each single quote so the value can sit between quotes in a SQL literal, e.g.
        /// "it's" becomes "it''s"; null passes through unchanged.
        /// </summary>
        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Round-trips the text through long with the invariant culture, so only an integer reaches
        /// the SQL: " 0045" becomes "45", "+7" becomes "7", while "4a" throws FormatException and
        /// null throws ArgumentNullException.
        /// </summary>
        private static string Numero(string valor)
        {
            return long.Parse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        public DateTime fechaini
        {
            get
            {
                return _fechaini;
            }
            set
            {
                _fechaini = value;
            }
        }

        public DateTime fechafin
        {
            get
            {
                return _fechafin;
            }
            set
            {
                _fechafin = value;
            }
        }

        public int tipo
        {
            get
            {
                return _tipo;
            }
            set
            {
                _tipo = value;
            }
        }

        public string tcompro
        {
            get
            {
                return _tcompro;
            }
            set
            {
                _tcompro = value;
            }
        }

        public string ncompro
        {
            get
            {
                return _ncompro;
            }
            set
            {
                _ncompro = value;
            }
        }

        public string fcompro
        {
            get
            {
                return _fcompro;
            }
            set
            {
                _fcompro = value;
            }
        }

        /// <summary>
        /// Sets both c and cexcedente to 's' on payment documents still at c = 'n', excluding
        /// tippag 3 and 4, whose fechamov falls in the range; no voucher fields are stamped.
        /// </summary>
        public bool update()
        {
            try
            {
                string strSQL = "UPDATE cobPagoDocumentos ";
                strSQL = strSQL + " SET c = 's' , cexcedente = 's' ";
                // Converting fechamov to style-103 text and back drops its time part, so a
                // movement late on the end day still matches; the bound text itself is read
                // day-first with style 103.
                strSQL = strSQL + " WHERE CONVERT(DATETIME,CONVERT(NVARCHAR,fechamov,103),105) <= CONVERT(DATETIME,'" + Conversions.ToString(fechafin) + "',103)";
                strSQL = strSQL + " AND   convert(DATETIME,CONVERT(NVARCHAR,fechamov,103),105) >= CONVERT(DATETIME,'" + Conversions.ToString(fechaini) + "',103)";
                strSQL = strSQL + " AND c = 'n'";
                strSQL = strSQL + " AND tippag NOT IN (3,4) ";
                _bd.EjecutarSQL(strSQL);
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when any payment document already carries this voucher number and type in
        /// either the first or the second voucher slot; false covers both no match and any
        /// exception.
        /// </summary>
        public bool BuscaCompro()
        {
            try
            {
                string strSQL = " SELECT rut FROM cobPagoDocumentos ";
                strSQL = strSQL + "WHERE (comprocontable = " + Numero(ncompro);
                strSQL = strSQL + "AND   tipocontable = " + Numero(tcompro) + ")";
                strSQL = strSQL + "OR    (comprocontable2 = " + Numero(ncompro);
                strSQL = strSQL + "AND   tipocontable2 = " + Numero(tcompro) + ")";
                SqlDataReader ReaderRut = _bd.obtenerDatos(strSQL);

                bool encontrado;
                // One row is enough to decide; the reader is closed before returning.
                if (ReaderRut.Read())
                {
                    encontrado = true;
                }
                else
                {
                    encontrado = false;
                }
                ReaderRut.Close();
                return encontrado;

            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        public int BuscaUltimoCompro(int tipo)
        {
            SqlDataReader ReaderRut = null;
            try
            {
                string strSQL = " SELECT (SELECT MAX(comprocontable) FROM cobPagoDocumentos WHERE tipocontable = @tipo) AS compro1,";
                strSQL += " (SELECT MAX(comprocontable2) FROM cobPagoDocumentos WHERE tipocontable2 = @tipo) AS compro2,";
                strSQL += " (SELECT MAX(comprocontable3) FROM cobPagoDocumentos WHERE tipocontable3 = @tipo) AS compro3,";
                strSQL += " (SELECT MAX(comprocontable) FROM cobAnticipos WHERE tipocontable = @tipo) AS compro4,";
                strSQL += " (SELECT MAX(comprocontable3) FROM cobAnticipos WHERE tipocontable3 = @tipo) AS compro5";
                ReaderRut = _bd.obtenerDatos(strSQL, new SqlParameter("@tipo", tipo));

                int ultimo;
                // The query has no FROM clause, so it yields one row of five scalar subqueries;
                // the else branch only covers a reader that returns nothing.
                if (ReaderRut.Read())
                {
                    int compro1 = 0;
                    int compro2 = 0;
                    int compro3 = 0;
                    int compro4 = 0;
                    int compro5 = 0;
                    // MAX over no matching rows is DBNull, so each column defaults to 0.
                    if (!Information.IsDBNull(ReaderRut["compro1"])) compro1 = Conversions.ToInteger(ReaderRut["compro1"]);
                    if (!Information.IsDBNull(ReaderRut["compro2"])) compro2 = Conversions.ToInteger(ReaderRut["compro2"]);
                    if (!Information.IsDBNull(ReaderRut["compro3"])) compro3 = Conversions.ToInteger(ReaderRut["compro3"]);
                    if (!Information.IsDBNull(ReaderRut["compro4"])) compro4 = Conversions.ToInteger(ReaderRut["compro4"]);
                    if (!Information.IsDBNull(ReaderRut["compro5"])) compro5 = Conversions.ToInteger(ReaderRut["compro5"]);
                    // Example: compro1 120, compro2 null (0), compro3 118, compro4 125, compro5
                    // null (0) gives 125.
                    ultimo = Math.Max(Math.Max(Math.Max(compro1, compro2), Math.Max(compro3, compro4)), compro5);
                }
                else
                {
                    ultimo = 0;
                }
                ReaderRut.Close();
                return ultimo;

            }
            catch (Exception Ex)
            {
                if (ReaderRut != null) ReaderRut.Close();
                Microsoft.VisualBasic.Interaction.MsgBox(Ex.Message, Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                return 0;
            }
        }

        /// <summary>
        /// Runs two UPDATE statements in one batch, separated by ';', through a single EjecutarSQL
        /// call. Both stamp cdeposito = 's' and the third voucher slot on deposited rows (foliodep
        /// &gt; 0) whose fechadep is in the range; payment documents also skip tippag 3 and 4.
        /// </summary>
        public bool updatedepositos()
        {
            try
            {
                string strSQL = "UPDATE cobPagoDocumentos SET cdeposito = 's' ";
                strSQL = strSQL + ", comprocontable3 = " + Numero(ncompro);
                strSQL = strSQL + ", fechacontable3 = '" + Texto(fcompro) + "'";
                strSQL = strSQL + ", tipocontable3 = " + Numero(tcompro);
                // Bounds are read with style 105, day first, and compared to fechadep directly, so
                // its time part counts. this._fechafin here and the fechafin property below hold
                // the same value.
                strSQL = strSQL + " WHERE fechadep <= CONVERT(DATETIME,'" + Conversions.ToString(this._fechafin) + "',105)";
                strSQL = strSQL + " AND   fechadep >= CONVERT(DATETIME,'"+ Conversions.ToString(this._fechaini) + "',105)";
                // Only rows still at 'n' are touched, so running again for the same range leaves
                // already stamped rows unchanged.
                strSQL = strSQL + " AND  (cdeposito = 'n') ";
                strSQL = strSQL + " AND  (tippag NOT IN (3, 4)) ";
                strSQL = strSQL + " AND  (foliodep > 0) ";
                strSQL = strSQL + "; ";
                //Anticipos
                strSQL = strSQL + "UPDATE cobAnticipos SET cdeposito = 's' ";
                strSQL = strSQL + ", comprocontable3 = " + Numero(ncompro);
                strSQL = strSQL + ", fechacontable3 = '" + Texto(fcompro) + "'";
                strSQL = strSQL + ", tipocontable3 = " + Numero(tcompro);
                strSQL = strSQL + " WHERE fechadep <= CONVERT(DATETIME,'" + Conversions.ToString(fechafin) + "',105)";
                strSQL = strSQL + " AND   fechadep >= CONVERT(DATETIME,'" + Conversions.ToString(fechaini) + "',105)";
                strSQL = strSQL + " AND (foliodep > 0) ";
                strSQL = strSQL + " AND (cdeposito = 'n')";
                _bd.EjecutarSQL(strSQL);
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// For tipo below 2 it calls sp_cobCentralizacionPagosMarca with range, tipo and voucher
        /// fields; otherwise it stamps the second voucher slot on tippag 2 payments in the range.
        /// </summary>
        public bool updatepagos()
        {
            try
            {
                string strSQL =null;
                if(_tipo<2)
                {
                    strSQL = "sp_cobCentralizacionPagosMarca ";
                    strSQL = strSQL + "'" + Conversions.ToString(fechaini) +"'";
                    strSQL = strSQL + ",'" + Conversions.ToString(fechafin) + "'";
                    // Passes the tipo property, the same _tipo that selected this branch.
                    strSQL = strSQL + ", " + tipo.ToString();
                    strSQL = strSQL + ", " + Numero(ncompro);
                    strSQL = strSQL + ", '" + Texto(fcompro)+" '";
                    strSQL = strSQL + ", " + Numero(tcompro);
                }
                else //Excedente
                { 
                    strSQL = "UPDATE cobPagoDocumentos ";
                    strSQL = strSQL + " SET cexcedente = 's' ";
                    strSQL = strSQL + ", comprocontable2 = " + Numero(ncompro);
                    strSQL = strSQL + ", fechacontable2 = '" + Texto(fcompro) + "'";
                    strSQL = strSQL + ", tipocontable2 = " + Numero(tcompro);
                    strSQL = strSQL + " WHERE fechapago <= CONVERT(DATETIME,'" + Conversions.ToString(fechafin) + "',105)";
                    strSQL = strSQL + " AND   fechapago >= CONVERT(DATETIME,'" + Conversions.ToString(fechaini) + "',105)";
                    strSQL = strSQL + " AND   tippag IN (2) ";
                    // Restricting to cexcedente = 'n' keeps rows from an earlier excedente run, or
                    // from update(), from being stamped again.
                    strSQL = strSQL + " AND   cexcedente = 'n'";
                }

                _bd.EjecutarSQL(strSQL);
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Calls sp_cobDescentralizacion with voucher type, number and the given period. Example:
        /// tcompro "3", ncompro "0045", periodo 7 gives "sp_cobDescentralizacion 3, 45, 7".
        /// </summary>
        public bool ProcesaDesc(int periodo)
        {
            try
            {
                string strSQL = "sp_cobDescentralizacion ";
                strSQL= strSQL + Numero(tcompro);
                strSQL= strSQL + ", " + Numero(ncompro);
                strSQL= strSQL + ", " + periodo;
                _bd.EjecutarSQL(strSQL);
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }


        /// <summary>
        /// Values for one conComprobantes line; set them through the properties below, then call
        /// centralizaGrillaInscripciones.
        /// </summary>
        private int _periodo;
        private int _numero;
        private int _linea;
        private int _mes;
        private int _clasificacion;
        private DateTime _fecha;
        private string _glosa;
        /// <summary>
        /// Held as text but exposed as an int through cuenta, and written into the INSERT without
        /// quotes.
        /// </summary>
        private string _cuenta;
        private decimal _debe;
        private decimal _haber;
        private string _glosa_linea;
        private int _ctacte;
        private int _tipo_docto;
        private int _num_docto;
        /// <summary>
        /// Stored as an int although saldo_docto exposes decimal, so any fraction is lost on
        /// assignment.
        /// </summary>
        private int _saldo_docto;
        private int _item;
        private int _analisis;
        private int _uni_negocio;
        private DateTime _vencimiento;
        private int _moneda;
        /// <summary>
        /// Stored as an int although tasa_cambio exposes decimal, so an exchange rate keeps no
        /// fraction.
        /// </summary>
        private int _tasa_cambio;
        private int _grupo;
        private int _flujo;
        private string _sistema;
        public int  periodo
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
        public int numero
        {
            get
            {
                return _numero;
            }
            set
            {
                _numero = value;
            }
        }
        public int linea
        {
            get
            {
                return _linea;
            }
            set
            {
                _linea = value;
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
        public int clasificacion
        {
            get
            {
                return _clasificacion;
            }
            set
            {
                _clasificacion = value;
            }
        }
        public DateTime fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                _fecha = value;
            }
        }
        public string glosa
        {
            get
            {
                return _glosa;
            }
            set
            {
                _glosa = value;
            }
        }
        public int cuenta
        {
            get
            {
                return Conversions.ToInteger(_cuenta);
            }
            set
            {
                _cuenta= Conversions.ToString(value);
            }
        }
        public decimal debe
        {
            get
            {
                return _debe;
            }
            set
            {
                _debe = value;
            }
        }
        public decimal haber
        {
            get
            {
                return _haber;
            }
            set
            {
                _haber = value;
            }
        }
        public string glosa_linea
        {
            get
            {
                return _glosa_linea;
            }
            set
            {
                _glosa_linea = value;
            }
        }
        public int ctacte
        {
            get
            {
                return _ctacte;
            }
            set
            {
                _ctacte = value;
            }
        }
        public int tipo_docto
        {
            get
            {
                return _tipo_docto;
            }
            set
            {
                _tipo_docto = value;
            }
        }
        public int num_docto
        {
            get
            {
                return _num_docto;
            }
            set
            {
                _num_docto = value;
            }
        }
        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties to even (10.5 becomes 10, 11.5
        /// becomes 12) and throws OverflowException outside the int range.
        /// </summary>
        public decimal saldo_docto
        {
            get
            {
                decimal xx = Convert.ToDecimal(_saldo_docto);
                return xx;
            }
            set
            {
                _saldo_docto = Convert.ToInt32(value);
            }
        }
        public int  item
        {
            get
            {
                return _item;
            }
            set
            {
                _item = value;
            }
        }
        public int  analisis
        {
            get
            {
                return _analisis;
            }
            set
            {
                _analisis = value;
            }
        }
        public int uni_negocio
        {
            get
            {
                return _uni_negocio;
            }
            set
            {
                _uni_negocio = value;
            }
        }
        public DateTime  vencimiento
        {
            get
            {
                return _vencimiento;
            }
            set
            {
                _vencimiento = value;
            }
        }
        public int moneda
        {
            get
            {
                return _moneda;
            }
            set
            {
                _moneda = value;
            }
        }
        /// <summary>
        /// Same rounding as saldo_docto: 0.5 becomes 0, 1.5 becomes 2, 2.7 becomes 3.
        /// </summary>
        public decimal tasa_cambio
        {
            get
            {
                decimal xx = Convert.ToDecimal(_tasa_cambio);
                return xx;
            }
            set
            {
                _tasa_cambio = Convert.ToInt32(value);
            }
        }
        public int grupo
        {
            get
            {
                return _grupo;
            }
            set
            {
                _grupo = value;
            }
        }
        public int flujo
        {
            get
            {
                return _flujo;
            }
            set
            {
                _flujo = value;
            }
        }
        public string  sistema
        {
            get
            {
                return _sistema;
            }
            set
            {
                _sistema = value;
            }
        }
        //Inscripciones
        public bool centralizaGrillaInscripciones()
        {
            // Returns false unless EjecutarSQL runs and returns true; an exception shows its full
            // text, stack included, and leaves false.
            bool xx=default;
            string strSQL=default;
            try
            {
                // strSQL starts null, and += on a null string yields just the appended text, so
                // the statement begins cleanly here.
                strSQL += "INSERT INTO conComprobantes(";
                strSQL += "periodo";
                strSQL += ",tipo";
                strSQL += ",numero";
                strSQL += ",linea";
                strSQL += ",mes";
                strSQL += ",clasificacion";
                strSQL += ",fecha";
                strSQL += ",glosa";
                strSQL += ",cuenta";
                strSQL += ",debe";
                strSQL += ",haber";
                strSQL += ",glosa_linea";
                strSQL += ",ctacte";
                strSQL += ",item";
                strSQL += ",tipo_docto";
                strSQL += ",num_docto";
                strSQL += ",saldo_docto";
                strSQL += ",vencimiento";
                strSQL += ",analisis";
                strSQL += ",uni_negocio";
                strSQL += ",moneda";
                strSQL += ",tasa_cambio";
                strSQL += ",grupo";
                strSQL += ",flujo";
                strSQL += ",sistema";
                strSQL += ",loging";
                strSQL += ",fecing";
                strSQL += ",logmod";
                strSQL += ",fecmod";
                strSQL += ")";
                // Values are appended in the same order as the column list above; adding or moving
                // a column needs the matching change in both places.
                strSQL = strSQL + "VALUES(" + Conversions.ToString(_periodo);
                // Writes _tipo, the same field that chooses the branch in updatepagos.
                strSQL = strSQL + "," + Conversions.ToString(_tipo);
                strSQL = strSQL + "," + Conversions.ToString(_numero);
                strSQL = strSQL + "," + Conversions.ToString(_linea);
                strSQL = strSQL + "," + Conversions.ToString(_mes);
                strSQL = strSQL + "," + Conversions.ToString(_clasificacion);
                // Dates go in as quoted text from Conversions.ToString, so their parsing depends
                // on how the server reads that text.
                strSQL = strSQL + ", '" + Conversions.ToString(_fecha) + "' ";
                strSQL = strSQL + ", '" + Texto(_glosa) + "' ";
                strSQL = strSQL + "," + _cuenta + "";
                // Invariant culture keeps '.' as the decimal separator, e.g. 1234.50 stays
                // "1234.50"; a comma separator would split the amount into two values in the
                // comma-separated list.
                strSQL = strSQL + "," + _debe.ToString(CultureInfo.InvariantCulture);
                strSQL = strSQL + "," + _haber.ToString(CultureInfo.InvariantCulture);
                strSQL = strSQL + ", '" + Texto(_glosa_linea) + "' ";
                strSQL = strSQL + "," + Conversions.ToString(_ctacte);
                strSQL = strSQL + "," + Conversions.ToString(_item);
                strSQL = strSQL + "," + Conversions.ToString(_tipo_docto);
                strSQL = strSQL + "," + Conversions.ToString(_num_docto);
                strSQL = strSQL + "," + Conversions.ToString(_saldo_docto);
                strSQL = strSQL + ", '" + Conversions.ToString(_vencimiento) + "' ";
                strSQL = strSQL + "," + Conversions.ToString(_analisis);
                strSQL = strSQL + "," + Conversions.ToString(_uni_negocio);
                strSQL = strSQL + "," + Conversions.ToString(_moneda);
                strSQL = strSQL + "," + Conversions.ToString(_tasa_cambio);
                strSQL = strSQL + "," + Conversions.ToString(_grupo);
                strSQL = strSQL + "," + Conversions.ToString(_flujo);
                strSQL = strSQL + ", '" + Texto(_sistema) + "' ";
                // The same login id fills both creator and modifier, and fecing and fecmod each
                // take the current time, so a new line starts as unmodified.
                strSQL = strSQL + ", '" + MdlVariables.login_id + "' ";
                strSQL = strSQL + ", '" + Conversions.ToString(System.DateTime.Now) + "' ";
                strSQL = strSQL + ", '" + MdlVariables.login_id + "' ";
                strSQL = strSQL + ", '" + Conversions.ToString(System.DateTime.Now) + "' ";
                strSQL = strSQL + ")";
                xx = _bd.EjecutarSQL(strSQL);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
            }
            return xx;
        }
    }
}
