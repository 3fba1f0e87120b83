/*
 * Maps one row of the cobInscripcionSocios table onto the fields of an object, and writes those
 * fields back. A caller sets the key property (correlativo, or rutsoc, or both), calls one of the
 * Leer methods to load the row, and can then change the properties and call GrabarInscripcion or
 * ActualizarInscripcion. ActualizarComprobanteEliminado and eliminarInscripcion act on the row
 * keyed by the current correlativo. Each method builds its own SQL text by concatenation and hands
 * it to the BD instance made in the constructor. The read methods close the reader and then the
 * connection after a lookup that returned a reader.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;

namespace Finanzas
{


    /// <summary>
    /// Clase para tabla cobInscripcionSocios
    /// </summary>
    public class ClsInscripciones
    {
        /// <summary>
        /// Key of the table: reads by correlativo and every update and delete select the row with
        /// this value.
        /// </summary>
        private int _correlativo;
        public int correlativo
        {
            get { return _correlativo; }
            set { _correlativo = value; }
        }
        /// <summary>
        /// Loaded only by LeerInscripcionRut; the other read methods leave it as it was.
        /// </summary>
        private int _numsocio;
        public int numsocio
        {
            get { return _numsocio; }
            set { _numsocio = value; }
        }
        private DateTime _fecha;
        public DateTime fecha
        {
            get { return _fecha; }
            set { _fecha = value; }
        }
        /// <summary>
        /// Second lookup key, used by LeerRutSocInscrip and LeerInscripcionRut; both skip the query
        /// unless it is greater than zero.
        /// </summary>
        private int _rutsoc;
        public int rutsoc
        {
            get { return _rutsoc; }
            set { _rutsoc = value; }
        }
        private string _digsoc;
        public string digsoc
        {
            get { return _digsoc; }
            set { _digsoc = value; }
        }
        private int _tipodocto;
        public int tipodocto
        {
            get { return _tipodocto; }
            set { _tipodocto = value; }
        }
        private int _unineg;
        public int unineg
        {
            get { return _unineg; }
            set { _unineg = value; }
        }
        private int _concepto;
        public int concepto
        {
            get { return _concepto; }
            set { _concepto = value; }
        }
        private decimal _monto;
        public decimal monto
        {
            get { return _monto; }
            set { _monto = value; }
        }
        /// <summary>
        /// Together with tipo and correlativocontab, this is set back to 0 in the table by
        /// ActualizarComprobanteEliminado, which does not change these in-memory fields.
        /// </summary>
        private int _contabilizado;
        public int contabilizado
        {
            get { return _contabilizado; }
            set { _contabilizado = value; }
        }
        private int _tipo;
        public int tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }
        private int _correlativocontab;
        public int correlativocontab
        {
            get { return _correlativocontab; }
            set { _correlativocontab = value; }
        }
        /// <summary>
        /// Filled by reads only; GrabarInscripcion writes MdlVariables.login_id into loging and
        /// logmod instead of these property values.
        /// </summary>
        private string _loging;
        public string loging
        {
            get { return _loging; }
            set { _loging = value; }
        }
        private DateTime _fecing;
        public DateTime fecing
        {
            get { return _fecing; }
            set { _fecing = value; }
        }
        private string _logmod;
        public string logmod
        {
            get { return _logmod; }
            set { _logmod = value; }
        }
        private DateTime _fecmod;
        public DateTime fecmod
        {
            get { return _fecmod; }
            set { _fecmod = value; }
        }
        /// <summary>
        /// Created once per instance in the constructor and shared by every query and command this
        /// object runs.
        /// </summary>
        private BD _bd = null;
        /// <summary>
        /// Set true by a read that found a row and false by one that found none or got a null
        /// reader; a read skipped for a key of zero or less leaves it unchanged.
        /// </summary>
        private bool _isondatabase;

        /// <summary>
        /// Constructor de la clase
        /// se asocia la conexión enviada
        /// </summary>
        /// <param name="strCon">ConnectionString de dirección y datos de la BD</param>
        public ClsInscripciones(string strCon)
        {
            // Every method of this instance talks to the database through this one BD object, so
            // one object serves one connection string.
            _bd = new BD(strCon);
        }

        /// <summary>
        /// Duplica las comillas simples de un texto para incluirlo en una sentencia SQL
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal, e.g. a'b
            // becomes a''b; null stays null, and concatenating null in C# adds nothing, so the
            // statement gets ''.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Lee datos inscripción
        /// </summary>
        /// <returns> true si encontró la inscripción por correlativo </returns>
        public bool LeerInscripcion()
        {
            bool result;
            // The text is built before the key is checked, but it is sent only when the check
            // below passes.
            string strNOrden = " SELECT * FROM cobInscripcionSocios ";
                   strNOrden = strNOrden + " WHERE correlativo = " + _correlativo;
            // A correlativo of zero or less never reaches the database; the method returns false
            // at once.
            if (_correlativo > 0)
            {
                SqlDataReader oNReader = _bd.obtenerDatos(strNOrden);
                // A null reader from obtenerDatos counts as not found, and nothing is closed on
                // this path.
                if (oNReader == null)
                {
                    _isondatabase = false;
                    result = false;
                }
                else
                {
                    // Only the first returned row is read. A column that is NULL leaves the
                    // matching field at its previous value, so values from an earlier read or
                    // assignment can survive.
                    if (oNReader.Read())
                    {
                        if (!Information.IsDBNull(oNReader["correlativo"]))
                            _correlativo = Convert.ToInt32(oNReader["correlativo"]);
                        if (!Information.IsDBNull(oNReader["fecha"]))
                            _fecha = Convert.ToDateTime(oNReader["fecha"]);
                        if (!Information.IsDBNull(oNReader["rutsoc"]))
                            _rutsoc = Convert.ToInt32(oNReader["rutsoc"]);
                        if (!Information.IsDBNull(oNReader["digsoc"]))
                            _digsoc = Convert.ToString(oNReader["digsoc"]);
                        if (!Information.IsDBNull(oNReader["tipodocto"]))
                            _tipodocto = Convert.ToInt32(oNReader["tipodocto"]);
                        if (!Information.IsDBNull(oNReader["unineg"]))
                            _unineg = Convert.ToInt32(oNReader["unineg"]);
                        if (!Information.IsDBNull(oNReader["concepto"]))
                            _concepto = Convert.ToInt32(oNReader["concepto"]);
                        if (!Information.IsDBNull(oNReader["monto"]))
                            _monto = Convert.ToDecimal(oNReader["monto"]);
                        if (!Information.IsDBNull(oNReader["contabilizado"]))
                            _contabilizado = Convert.ToInt32(oNReader["contabilizado"]);
                        if (!Information.IsDBNull(oNReader["tipo"]))
                            _tipo = Convert.ToInt32(oNReader["tipo"]);
                        if (!Information.IsDBNull(oNReader["correlativocontab"]))
                            _correlativocontab = Convert.ToInt32(oNReader["correlativocontab"]);
                        if (!Information.IsDBNull(oNReader["loging"]))
                            _loging = Convert.ToString(oNReader["loging"]);
                        if (!Information.IsDBNull(oNReader["fecing"]))
                            _fecing = Convert.ToDateTime(oNReader["fecing"]);
                        if (!Information.IsDBNull(oNReader["logmod"]))
                            _logmod = Convert.ToString(oNReader["logmod"]);
                        if (!Information.IsDBNull(oNReader["fecmod"]))
                            _fecmod = Convert.ToDateTime(oNReader["fecmod"]);
                        // Marks that the object now mirrors a stored row.
                        _isondatabase = true;
                        result = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        result = false;
                    }
                    // The reader is closed before CerrarBD so the connection is released only
                    // after the reader is done with it.
                    oNReader.Close();
                    _bd.CerrarBD();
                }
            }
            else
            {
                // _isondatabase keeps its earlier value here because no lookup took place.
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Lee datos unidad de negocio
        /// </summary>
        /// <returns> true si encontró la inscripción por correlativo </returns>
        public bool LeerUnidadNegocio()
        {
            bool result;
            // Looks up by correlativo and loads the same columns as LeerInscripcion, unineg among
            // them, with the same guard, NULL handling and closing order.
            string strNOrden = " SELECT * FROM cobInscripcionSocios ";
            strNOrden = strNOrden + " WHERE correlativo = " + _correlativo;
            // As in LeerInscripcion, a key of zero or less returns false without a query.
            if (_correlativo > 0)
            {
                SqlDataReader oNReader = _bd.obtenerDatos(strNOrden);
                if (oNReader == null)
                {
                    _isondatabase = false;
                    result = false;
                }
                else
                {
                    // Only the first row is used; NULL columns keep the fields' earlier values.
                    if (oNReader.Read())
                    {
                        if (!Information.IsDBNull(oNReader["correlativo"]))
                            _correlativo = Convert.ToInt32(oNReader["correlativo"]);
                        if (!Information.IsDBNull(oNReader["fecha"]))
                            _fecha = Convert.ToDateTime(oNReader["fecha"]);
                        if (!Information.IsDBNull(oNReader["rutsoc"]))
                            _rutsoc = Convert.ToInt32(oNReader["rutsoc"]);
                        if (!Information.IsDBNull(oNReader["digsoc"]))
                            _digsoc = Convert.ToString(oNReader["digsoc"]);
                        if (!Information.IsDBNull(oNReader["tipodocto"]))
                            _tipodocto = Convert.ToInt32(oNReader["tipodocto"]);
                        if (!Information.IsDBNull(oNReader["unineg"]))
                            _unineg = Convert.ToInt32(oNReader["unineg"]);
                        if (!Information.IsDBNull(oNReader["concepto"]))
                            _concepto = Convert.ToInt32(oNReader["concepto"]);
                        if (!Information.IsDBNull(oNReader["monto"]))
                            _monto = Convert.ToDecimal(oNReader["monto"]);
                        if (!Information.IsDBNull(oNReader["contabilizado"]))
                            _contabilizado = Convert.ToInt32(oNReader["contabilizado"]);
                        if (!Information.IsDBNull(oNReader["tipo"]))
                            _tipo = Convert.ToInt32(oNReader["tipo"]);
                        if (!Information.IsDBNull(oNReader["correlativocontab"]))
                            _correlativocontab = Convert.ToInt32(oNReader["correlativocontab"]);
                        if (!Information.IsDBNull(oNReader["loging"]))
                            _loging = Convert.ToString(oNReader["loging"]);
                        if (!Information.IsDBNull(oNReader["fecing"]))
                            _fecing = Convert.ToDateTime(oNReader["fecing"]);
                        if (!Information.IsDBNull(oNReader["logmod"]))
                            _logmod = Convert.ToString(oNReader["logmod"]);
                        if (!Information.IsDBNull(oNReader["fecmod"]))
                            _fecmod = Convert.ToDateTime(oNReader["fecmod"]);
                        _isondatabase = true;
                        result = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        result = false;
                    }
                    // Closes the reader and then the connection, only when a reader was returned.
                    oNReader.Close();
                    _bd.CerrarBD();
                }
            }
            else
            {
                result = false;
            }
            return result;

        }
        /// <summary>
        /// Lee datos inscripción
        /// </summary>
        /// <returns> true si encontró la inscripción por rut de socio </returns>
        public bool LeerRutSocInscrip()
        {
            bool result;
            string strNOrden = " SELECT * FROM cobInscripcionSocios ";
            // The filter is by rutsoc alone, so several rows can match; the query has no ORDER BY,
            // so which row comes first is not fixed by the statement.
            strNOrden = strNOrden + " WHERE rutsoc = " + _rutsoc;
            // A rutsoc of zero or less returns false without a query.
            if (_rutsoc > 0)
            {
                SqlDataReader oNReader = _bd.obtenerDatos(strNOrden);
                if (oNReader == null)
                {
                    _isondatabase = false;
                    result = false;
                }
                else
                {
                    // Only the first matching row is read, and only six columns are loaded:
                    // correlativo, rutsoc, digsoc, contabilizado, tipo and correlativocontab.
                    // fecha, monto, concepto, numsocio and the audit fields keep their earlier
                    // values.
                    if (oNReader.Read())
                    {
                        // Overwrites correlativo with the found row's key, so later updates or
                        // deletes on this object act on that row.
                        if (!Information.IsDBNull(oNReader["correlativo"]))
                            _correlativo = Convert.ToInt32(oNReader["correlativo"]);
                        if (!Information.IsDBNull(oNReader["rutsoc"]))
                            _rutsoc = Convert.ToInt32(oNReader["rutsoc"]);
                        if (!Information.IsDBNull(oNReader["digsoc"]))
                            _digsoc = Convert.ToString(oNReader["digsoc"]);
                        if (!Information.IsDBNull(oNReader["contabilizado"]))
                            _contabilizado = Convert.ToInt32(oNReader["contabilizado"]);
                        if (!Information.IsDBNull(oNReader["tipo"]))
                            _tipo = Convert.ToInt32(oNReader["tipo"]);
                        if (!Information.IsDBNull(oNReader["correlativocontab"]))
                            _correlativocontab = Convert.ToInt32(oNReader["correlativocontab"]);
                        // Set true even though only part of the row was loaded.
                        _isondatabase = true;
                        result = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        result = false;
                    }
                    oNReader.Close();
                    _bd.CerrarBD();
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Lee datos inscripción
        /// </summary>
        /// <returns> true si encontró la inscripción del socio por correlativo y rut de socio </returns>
        public bool LeerInscripcionRut()
        {
            bool result;
            string strNOrden = " SELECT * FROM cobInscripcionSocios ";
            // Both keys must match, e.g. rutsoc 123 with correlativo 7 finds only row 7 and only
            // if its rutsoc is 123.
            strNOrden = strNOrden + " WHERE rutsoc = " + _rutsoc;
            strNOrden = strNOrden + " AND correlativo = " + _correlativo;
            // Only rutsoc is checked before the query; a correlativo of 0 still goes into the
            // WHERE clause.
            if (_rutsoc > 0)
            {
                SqlDataReader oNReader = _bd.obtenerDatos(strNOrden);
                if (oNReader == null)
                {
                    _isondatabase = false;
                    result = false;
                }
                else
                {
                    // Loads correlativo, numsocio, rutsoc, digsoc, concepto and contabilizado;
                    // this is the only read here that fills numsocio. Other fields keep their
                    // earlier values.
                    if (oNReader.Read())
                    {
                        if (!Information.IsDBNull(oNReader["correlativo"])) _correlativo = Convert.ToInt32(oNReader["correlativo"]);
                        if (!Information.IsDBNull(oNReader["numsocio"])) _numsocio = Convert.ToInt32(oNReader["numsocio"]);
                        if (!Information.IsDBNull(oNReader["rutsoc"])) _rutsoc = Convert.ToInt32(oNReader["rutsoc"]);
                        if (!Information.IsDBNull(oNReader["digsoc"])) _digsoc = Convert.ToString(oNReader["digsoc"]);
                        if (!Information.IsDBNull(oNReader["concepto"])) _concepto = Convert.ToInt32(oNReader["concepto"]);
                        if (!Information.IsDBNull(oNReader["contabilizado"])) _contabilizado = Convert.ToInt32(oNReader["contabilizado"]);
                        _isondatabase = true;
                        result = true;
                    }
                    else
                    {
                        _isondatabase = false;
                        result = false;
                    }
                    // Same close order as the other reads: reader first, then the connection.
                    oNReader.Close();
                    _bd.CerrarBD();
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Grabar datos en tabla cobInscripcionSocios
        /// </summary>
        /// <returns>true si grabó</returns>
        public bool GrabarInscripcion()
        {
            // Inserts the key too, so correlativo must be set by the caller to a value the table
            // accepts; the column list order must match the VALUES list built below, one to one.
            string strNOrden = " INSERT INTO cobInscripcionSocios(";

            // insert into cobInscripcionSocios(
            //    ------------------------------
            strNOrden = strNOrden + " correlativo";
            strNOrden = strNOrden + ", numsocio";
            strNOrden = strNOrden + ", fecha";
            strNOrden = strNOrden + ", rutsoc";
            strNOrden = strNOrden + ", digsoc";
            strNOrden = strNOrden + ", tipodocto";
            strNOrden = strNOrden + ", unineg";
            strNOrden = strNOrden + ", concepto";
            strNOrden = strNOrden + ", monto";
            strNOrden = strNOrden + ", contabilizado";
            strNOrden = strNOrden + ", tipo";
            strNOrden = strNOrden + ", correlativocontab";
            strNOrden = strNOrden + ", loging";
            strNOrden = strNOrden + ", fecing";
            strNOrden = strNOrden + ", logmod";
            strNOrden = strNOrden + ", fecmod";
            strNOrden = strNOrden + ") ";

            // values(
            //    -------
            strNOrden = strNOrden + " VALUES(";
            // Numbers are appended through their default string form with no quotes, so int fields
            // go in as plain integers.
            strNOrden = strNOrden + " " + _correlativo;
            strNOrden = strNOrden + ", " + _numsocio;
            // Dates are written as yyyyMMdd HH:mm:ss, which the server reads the same under any
            // language.
            strNOrden = strNOrden + ", '" + MdlVariables.FechaSql(_fecha) + "' ";
            strNOrden = strNOrden + ", " + _rutsoc;
            // digsoc is quoted and escaped; a null digsoc is stored as an empty string.
            strNOrden = strNOrden + ", '" + EscaparTexto(_digsoc) + "' ";
            strNOrden = strNOrden + ", " + _tipodocto;
            strNOrden = strNOrden + ", " + _unineg;
            strNOrden = strNOrden + ", " + _concepto;
            // InvariantCulture always writes a dot as decimal separator, e.g. 1234.5 gives 1234.5;
            // a comma-separated form such as 1234,5 would split into two values and break the
            // column count.
            strNOrden = strNOrden + ", " + _monto.ToString(System.Globalization.CultureInfo.InvariantCulture);
            strNOrden = strNOrden + ", " + _contabilizado;
            strNOrden = strNOrden + ", " + _tipo;
            strNOrden = strNOrden + ", " + _correlativocontab;
            // Both login columns get the current MdlVariables.login_id and both date columns get
            // the same DateTime.Now, so a new row starts with creator equal to last modifier.
            strNOrden = strNOrden + ", '" + EscaparTexto(MdlVariables.login_id) + "' ";
            // The audit timestamps are turned to text by Conversions.ToString rather than by
            // FechaSql, which fecha goes through.
            strNOrden = strNOrden + ", '" + Conversions.ToString(DateTime.Now) + "' ";
            strNOrden = strNOrden + ", '" + EscaparTexto(MdlVariables.login_id) + "' ";
            strNOrden = strNOrden + ", '" + Conversions.ToString(DateTime.Now) + "' ";
            strNOrden = strNOrden + ")";
            // Returns whatever EjecutarSQL reports; this method does not read back or change any
            // field.
            return _bd.EjecutarSQL(strNOrden);
        }
        /// <summary>
        /// Actualizar datos en tabla cobInscripcionSocios
        /// </summary>
        /// <returns>true si actualizó</returns>
        public bool ActualizarInscripcion()
        {
            // Rewrites every business column of the row keyed by correlativo from the current
            // fields; numsocio, loging and fecing are not in the SET list and keep their stored
            // values.
            string strNOrden = " UPDATE cobInscripcionSocios SET fecha = '" + MdlVariables.FechaSql(_fecha) + "' ";
            strNOrden = strNOrden + ", rutsoc = " + _rutsoc;
            strNOrden = strNOrden + ", digsoc = '" + EscaparTexto(_digsoc) + "' ";
            strNOrden = strNOrden + ", tipodocto = " + _tipodocto;
            strNOrden = strNOrden + ", unineg = " + _unineg;
            strNOrden = strNOrden + ", concepto = " + _concepto;
            // Same invariant-culture formatting as the insert, so the decimal point survives any
            // culture.
            strNOrden = strNOrden + ", monto = " + _monto.ToString(System.Globalization.CultureInfo.InvariantCulture);
            strNOrden = strNOrden + ", contabilizado = " + _contabilizado;
            strNOrden = strNOrden + ", tipo = " + _tipo;
            strNOrden = strNOrden + ", correlativocontab = " + _correlativocontab;
            // Stamps the row with the current login and time on every update, whatever logmod and
            // fecmod hold in memory.
            strNOrden = strNOrden + ", logmod = '" + EscaparTexto(MdlVariables.login_id) + "' ";
            strNOrden = strNOrden + ", fecmod = '" + Conversions.ToString(DateTime.Now) + "' ";
            // Only correlativo selects the row; the rutsoc set above can change the row's rutsoc.
            strNOrden = strNOrden + " WHERE correlativo = " + _correlativo;

            return _bd.EjecutarSQL(strNOrden);
        }
        /// <summary>
        /// Actualiza datos en tabla cobInscripcionSocios
        /// cuando la inscripción es eliminada en contabilidad
        /// contabilizado = 0,  tipo = 0,  correlativocontab = 0
        /// </summary>
        /// <returns>true si actualizó</returns>
        public bool ActualizarComprobanteEliminado()
        {
            string strNOrden = " UPDATE cobInscripcionSocios ";
            // Clears the accounting link by putting contabilizado, tipo and correlativocontab to 0
            // in the table, leaving all other business columns as they are.
            strNOrden = strNOrden + " SET contabilizado = 0";
            strNOrden = strNOrden + ", tipo = 0";
            strNOrden = strNOrden + ", correlativocontab = 0";
            // The audit stamp is updated together with the reset.
            strNOrden = strNOrden + ", logmod = '" + EscaparTexto(MdlVariables.login_id) + "' ";
            strNOrden = strNOrden + ", fecmod = '" + Conversions.ToString(DateTime.Now) + "' ";
            // Keyed by the current correlativo, so the object must be loaded or have correlativo
            // set before the call.
            strNOrden = strNOrden + " WHERE correlativo = " + _correlativo;
            return _bd.EjecutarSQL(strNOrden);
        }
        /// <summary>
        /// Eliminar datos en tabla cobInscripcionSocios
        /// </summary>
        /// <returns>true si eliminó</returns>
        public bool eliminarInscripcion()
        {
            // Deletes every row with the current correlativo; unlike the read methods there is no
            // check that the key is greater than zero before the command is sent.
            string strNOrden = "DELETE cobInscripcionSocios WHERE correlativo =  " + _correlativo;
            return _bd.EjecutarSQL(strNOrden);
        }
    }
}
