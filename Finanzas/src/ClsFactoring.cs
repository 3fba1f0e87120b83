/*
 * Maps one row of the finFactoring table onto fields and moves it to and from the database through
 * the BD helper made in the constructor. Leer selects a row by numero and copies each non-null
 * column into the fields, GrabarFactoring inserts the fields as a new row, and ActualizarFactoring
 * rewrites every column of the row whose idfactoring matches. All three build their SQL by joining
 * field values into text, quoting strings through Texto and dates through MdlVariables.FechaSql.
 * Before calling ActualizarFactoring, numero must hold positive numeric text and idfactoring must
 * hold the row's key, either filled by Leer or set by the caller.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
namespace Finanzas
{
    public class ClsFactoring
    {
        /// <summary>
        /// Row key. Leer fills it, GrabarFactoring leaves it out of the INSERT column list, and
        /// ActualizarFactoring uses it alone in its WHERE clause.
        /// </summary>
        private int _idfactoring;
        /// <summary>
        /// Public field that also sits behind the string property codpago, so callers can set it
        /// either as a number or as text.
        /// </summary>
        public long _codpago;
        private string _numero;
        private DateTime _fechaemision;
        private int _rutcte;
        private string _cuenta;
        private long _monto;
        private string _glosa;
        private int _uninegocio;
        private int _item;
        private int _rut;
        private int _tipodocto;
        private int _numdocto;
        private DateTime _fvencimiento;
        private int _analisis;
        private long _moneda;
        private long _tasa;
        private int _flujo;
        private long _saldo;
        private string _loging;
        private DateTime _fecing;
        private string _logmod;
        private DateTime _fecmod;
        /// <summary>
        /// Database helper built from the connection string. It runs every query and command in
        /// this class.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// Set by Leer and GrabarFactoring to record whether the fields are known to match a stored
        /// row. No shown member reads it.
        /// </summary>
        private bool _isondatabase;

        public ClsFactoring(string strCon)
        {
            this._bd = new BD(strCon);
        }

        public int idfactoring
        {
            get { return _idfactoring; }
            set { _idfactoring = value; }
        }

        public string codpago
        {
            // Reads as text, e.g. 4711 becomes "4711". Assigning text that Conversions.ToLong
            // cannot parse throws rather than storing a value.
            get { return Conversions.ToString(_codpago); }
            set { _codpago = Conversions.ToLong(value); }
        }

        public string numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        public DateTime fechaemision
        {
            get { return _fechaemision; }
            set { _fechaemision = value; }
        }

        public int rutcte
        {
            get { return _rutcte; }
            set { _rutcte = value; }
        }

        public string cuenta
        {
            get { return _cuenta; }
            set { _cuenta = value; }
        }

        public long monto
        {
            get { return _monto; }
            set { _monto = value; }
        }

        public string glosa
        {
            get { return _glosa; }
            set { _glosa = value; }
        }

        public int uninegocio
        {
            get { return _uninegocio; }
            set { _uninegocio = value; }
        }

        public int item
        {
            get { return _item; }
            set { _item = value; }
        }

        public int rut
        {
            get { return _rut; }
            set { _rut = value; }
        }

        public int tipodocto
        {
            get { return _tipodocto; }
            set { _tipodocto = value; }
        }

        public int numdocto
        {
            get { return _numdocto; }
            set { _numdocto = value; }
        }

        public DateTime fvencimiento
        {
            get { return _fvencimiento; }
            set { _fvencimiento = value; }
        }

        public int analisis
        {
            get { return _analisis; }
            set { _analisis = value; }
        }

        public long moneda
        {
            get { return _moneda; }
            set { _moneda = value; }
        }

        public long tasa
        {
            get { return _tasa; }
            set { _tasa = value; }
        }

        public int flujo
        {
            get { return _flujo; }
            set { _flujo = value; }
        }

        public long saldo
        {
            get { return _saldo; }
            set { _saldo = value; }
        }

        public string loging
        {
            get { return _loging; }
            set { _loging = value; }
        }

        public DateTime fecing
        {
            get { return _fecing; }
            set { _fecing = value; }
        }

        public string logmod
        {
            get { return _logmod; }
            set { _logmod = value; }
        }

        public DateTime fecmod
        {
            get { return _fecmod; }
            set { _fecmod = value; }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal, e.g. d'x
        /// becomes d''x. A null input gives null, which the string concatenation turns into an
        /// empty literal ''.
        /// </summary>
        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        // Leer Registro en Factoring
        public bool Leer()
        {
            // Returns true only when numero is positive and a matching row was read. Otherwise it
            // returns false, and for a non-positive numero it leaves every field, _isondatabase
            // included, as it was.
            bool IsTrue = default;
            string sSQL = " SELECT idfactoring, codpago, numero, fechaemision, rutcte, cuenta, monto, glosa, uninegocio, item, rut, tipodocto, numdocto ";
            sSQL = sSQL + " , fvencimiento, analisis, moneda, tasa, flujo, saldo, loging, fecing, logmod, fecmod  ";
            sSQL = sSQL + " FROM finFactoring ";
            // The round trip through double normalises the text into a bare numeric literal, e.g.
            // "00125" becomes 125. Text that is not numeric throws here, before any query is sent.
            sSQL = sSQL + " WHERE numero = " + Conversions.ToString(Conversions.ToDouble(_numero));
            var drd = _bd.obtenerDatos(sSQL);
            // For zero or negative numbers the reader is opened but never read, so the result
            // stays false.
            if (Conversions.ToDouble(_numero) > 0)
            {
                // Only the first returned row is copied. Any further rows with the same numero are
                // ignored.
                if (drd.Read())
                {
                    // Each column is copied only when it is not DBNull. A null column therefore
                    // keeps whatever the field held before the call, instead of being reset.
                    if (!Information.IsDBNull(drd["idfactoring"]))
                        _idfactoring = Conversions.ToInteger(drd["idfactoring"]);
                    if (!Information.IsDBNull(drd["codpago"]))
                        _codpago = Conversions.ToLong(drd["codpago"]);
                    if (!Information.IsDBNull(drd["numero"]))
                        _numero = Conversions.ToString(drd["numero"]);
                    if (!Information.IsDBNull(drd["fechaemision"]))
                        _fechaemision = Conversions.ToDate(drd["fechaemision"]);
                    if (!Information.IsDBNull(drd["rutcte"]))
                        _rutcte = Conversions.ToInteger(drd["rutcte"]);
                    if (!Information.IsDBNull(drd["cuenta"]))
                        _cuenta = Conversions.ToString(drd["cuenta"]);
                    if (!Information.IsDBNull(drd["monto"]))
                        _monto = Conversions.ToLong(drd["monto"]);
                    if (!Information.IsDBNull(drd["glosa"]))
                        _glosa = Conversions.ToString(drd["glosa"]);
                    if (!Information.IsDBNull(drd["uninegocio"]))
                        _uninegocio = Conversions.ToInteger(drd["uninegocio"]);
                    if (!Information.IsDBNull(drd["item"]))
                        _item = Conversions.ToInteger(drd["item"]);
                    if (!Information.IsDBNull(drd["rut"]))
                        _rut = Conversions.ToInteger(drd["rut"]);
                    if (!Information.IsDBNull(drd["tipodocto"]))
                        _tipodocto = Conversions.ToInteger(drd["tipodocto"]);
                    if (!Information.IsDBNull(drd["numdocto"]))
                        _numdocto = Conversions.ToInteger(drd["numdocto"]);
                    if (!Information.IsDBNull(drd["fvencimiento"]))
                        _fvencimiento = Conversions.ToDate(drd["fvencimiento"]);
                    if (!Information.IsDBNull(drd["analisis"]))
                        _analisis = Conversions.ToInteger(drd["analisis"]);
                    if (!Information.IsDBNull(drd["moneda"]))
                        _moneda = Conversions.ToLong(drd["moneda"]);
                    if (!Information.IsDBNull(drd["tasa"]))
                        _tasa = Conversions.ToLong(drd["tasa"]);
                    if (!Information.IsDBNull(drd["tipodocto"]))
                        _tipodocto = Conversions.ToInteger(drd["tipodocto"]);
                    if (!Information.IsDBNull(drd["flujo"]))
                        _flujo = Conversions.ToInteger(drd["flujo"]);
                    if (!Information.IsDBNull(drd["saldo"]))
                        _saldo = Conversions.ToLong(drd["saldo"]);
                    if (!Information.IsDBNull(drd["loging"]))
                        _loging = Conversions.ToString(drd["loging"]);
                    if (!Information.IsDBNull(drd["fecing"]))
                        _fecing = Conversions.ToDate(drd["fecing"]);
                    if (!Information.IsDBNull(drd["logmod"]))
                        _logmod = Conversions.ToString(drd["logmod"]);
                    if (!Information.IsDBNull(drd["fecmod"]))
                        _fecmod = Conversions.ToDate(drd["fecmod"]);
                    _isondatabase = true;
                    IsTrue = true;
                }
                else
                {
                    _isondatabase = false;
                    IsTrue = false;
                }
            }

            // Closed on both the found and not-found paths, so the BD connection behind the reader
            // is released before returning.
            drd.Close();
            return IsTrue;
        }

        // Grabar en Factoring
        public bool GrabarFactoring()
        {
            // Writes all fields except idfactoring as one INSERT. The result is whatever
            // EjecutarSQL reports for the statement.
            bool IsTrue;
            string sSQL = "  INSERT INTO finFactoring";
            sSQL = sSQL + " (codpago, numero, fechaemision, rutcte, cuenta, monto, glosa, uninegocio, item, rut, tipodocto, numdocto ";
            sSQL = sSQL + " ,fvencimiento, analisis, moneda, tasa, flujo, saldo, loging, fecing, logmod, fecmod)";
            sSQL = sSQL + " VALUES ( ";
            // The numeric code is sent quoted as a string literal, unlike the other numeric
            // columns.
            sSQL = sSQL + " '" + Conversions.ToString(_codpago) + "' ";
            sSQL = sSQL + ", '" + Texto(_numero) + "' ";
            // Dates are written as yyyyMMdd HH:mm:ss, which the server reads the same under any
            // language. An unset DateTime goes in as DateTime.MinValue.
            sSQL = sSQL + ", '" + MdlVariables.FechaSql(_fechaemision) + "' ";
            // Integer and long fields are appended unquoted as their plain digit text, e.g. rutcte
            // 12345678 gives ,12345678.
            sSQL = sSQL + "," + Conversions.ToString(_rutcte);
            sSQL = sSQL + ", '" + Texto(_cuenta) + "'";
            sSQL = sSQL + "," + Conversions.ToString(_monto);
            sSQL = sSQL + ", '" + Texto(_glosa) + "'";
            sSQL = sSQL + "," + Conversions.ToString(_uninegocio);
            sSQL = sSQL + "," + Conversions.ToString(_item);
            sSQL = sSQL + "," + Conversions.ToString(_rut);
            sSQL = sSQL + "," + Conversions.ToString(_tipodocto);
            sSQL = sSQL + "," + Conversions.ToString(_numdocto);
            sSQL = sSQL + ", '" + MdlVariables.FechaSql(_fvencimiento) + "' ";
            sSQL = sSQL + "," + Conversions.ToString(_analisis);
            sSQL = sSQL + "," + Conversions.ToString(_moneda);
            sSQL = sSQL + "," + Conversions.ToString(_tasa);
            sSQL = sSQL + "," + Conversions.ToString(_flujo);
            sSQL = sSQL + "," + Conversions.ToString(_saldo);
            // loging and logmod go through Texto like the other text fields, so a null login is
            // stored as an empty string, not as NULL.
            sSQL = sSQL + ", '" + Texto(_loging) + "' ";
            sSQL = sSQL + ", '" + MdlVariables.FechaSql(_fecing) + "' ";
            sSQL = sSQL + ", '" + Texto(_logmod) + "' ";
            sSQL = sSQL + ", '" + MdlVariables.FechaSql(_fecmod) + "' ";
            sSQL = sSQL + " )";
            IsTrue = _bd.EjecutarSQL(sSQL);
            _isondatabase = true;
            return IsTrue;
        }

        // Actualizar en Factoring
        public bool ActualizarFactoring()
        {
            // Stays false and sends nothing when numero is not positive. Otherwise it carries the
            // result of EjecutarSQL.
            bool IsTrue = default;
            if (Conversions.ToDouble(_numero) > 0)
            {
                string sSQL = " UPDATE   finFactoring";
                sSQL = sSQL + " SET     codpago = " + Conversions.ToString(_codpago);
                // numero is written back in the same normalised numeric form that Leer uses in its
                // WHERE, so a later Leer with the same text finds this row.
                sSQL = sSQL + " ,numero = " + Conversions.ToString(Conversions.ToDouble(_numero));
                sSQL = sSQL + " ,fechaemision = '" + MdlVariables.FechaSql(_fechaemision) + "' ";
                sSQL = sSQL + " ,rutcte = " + Conversions.ToString(_rutcte);
                sSQL = sSQL + " ,cuenta = '" + Texto(_cuenta) + "' ";
                sSQL = sSQL + " ,monto = " + Conversions.ToString(_monto);
                sSQL = sSQL + " ,glosa = '" + Texto(_glosa) + "' ";
                sSQL = sSQL + " ,uninegocio = " + Conversions.ToString(_uninegocio);
                sSQL = sSQL + " ,item = " + Conversions.ToString(_item);
                sSQL = sSQL + " ,rut = " + Conversions.ToString(_rut);
                sSQL = sSQL + " ,tipodocto = " + Conversions.ToString(_tipodocto);
                sSQL = sSQL + " ,numdocto = " + Conversions.ToString(_numdocto);
                sSQL = sSQL + " ,fvencimiento = '" + MdlVariables.FechaSql(_fvencimiento) + "' ";
                sSQL = sSQL + " ,analisis = " + Conversions.ToString(_analisis);
                sSQL = sSQL + " ,moneda = " + Conversions.ToString(_moneda);
                sSQL = sSQL + " ,tasa = " + Conversions.ToString(_tasa);
                sSQL = sSQL + " ,flujo = " + Conversions.ToString(_flujo);
                sSQL = sSQL + " ,saldo = " + Conversions.ToString(_saldo);
                sSQL = sSQL + " ,loging = '" + Texto(_loging) + "' ";
                sSQL = sSQL + " ,fecing = '" + MdlVariables.FechaSql(_fecing) + "' ";
                sSQL = sSQL + " ,logmod = '" + Texto(_logmod) + "' ";
                sSQL = sSQL + " ,fecmod = '" + MdlVariables.FechaSql(_fecmod) + "' ";
                // Matches on idfactoring, not numero. With an idfactoring of 0 the statement only
                // changes a row whose key is 0.
                sSQL = sSQL + " WHERE idfactoring=" + Conversions.ToString(_idfactoring);
                IsTrue = _bd.EjecutarSQL(sSQL);
            }

            return IsTrue;
        }
    }
}
