/*
 * Loads, saves and deletes one customer document in cobDocumentos, keyed by rut, tipo and numero,
 * plus the follow-up records in cobGestion tied to it or addressed by id. Values are held mostly
 * as strings and turned into SQL text when a statement is built: Numero reparses numerics through
 * an invariant decimal, and Texto doubles single quotes. Leer records whether the document row
 * exists, and Grabar reads that flag to choose UPDATE or INSERT, so a caller that wants an update
 * must call Leer first. Every database method catches all exceptions and reports them only as a
 * false result.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Globalization;

namespace Finanzas {
    public class DoctosClientes {

        /// <summary>
        /// Most columns are kept as their database text; only fechacomp and fechages, read through
        /// Conversions.ToDate, are held as DateTime.
        /// </summary>
        private string _seleccion;
        private string _tipo;
        private string _numero;
        private string _fechaemi;
        private string _fecharec;
        private string _fechaven;
        private string _rut;
        private string _dv;
        private string _debe;
        private string _haber;
        private string _saldo;
        private string _tip_comp;
        private string _compro;
        private DateTime _fechacomp;
        private string _tc;
        private string _nomina;
        private string _fechanom;
        private string _costo;
        private string _usuario;
        private string _glosa;
        private DateTime _fechages;
        /// <summary>
        /// Stored as text; the fechacom property converts on each get and set, and GrabarGestion
        /// writes this text between quotes as it stands.
        /// </summary>
        private string _fechacom;
        private string _id;

        private BD _bd;
        private string _cheque;
        private string _tipogestion;
        /// <summary>
        /// Set by Leer, by a successful Grabar and cleared by Borrar; Grabar uses it to pick UPDATE
        /// over INSERT.
        /// </summary>
        private bool _isondatabase;
        private int _cobrador;

        public DoctosClientes(string strCon) {
            _bd = new BD(strCon);
        }

        public string seleccion { get => _seleccion; set => _seleccion = value; }
        public string tipo { get => _tipo; set => _tipo = value; }
        public string numero { get => _numero; set => _numero = value; }
        public string fechaemi { get => _fechaemi; set => _fechaemi = value; }
        public string fecharec { get => _fecharec; set => _fecharec = value; }
        public string fechaven { get => _fechaven; set => _fechaven = value; }
        public string rut { get => _rut; set => _rut = value; }
        public string dv { get => _dv; set => _dv = value; }
        public string debe { get => _debe; set => _debe = value; }
        public string haber { get => _haber; set => _haber = value; }
        public string saldo { get => _saldo; set => _saldo = value; }
        public string tip_comp { get => _tip_comp; set => _tip_comp = value; }
        public string compro { get => _compro; set => _compro = value; }
        public DateTime fechacomp { get => _fechacomp; set => _fechacomp = value; }
        public string tc { get => _tc; set => _tc = value; }
        public string nomina { get => _nomina; set => _nomina = value; }
        public string fechanom { get => _fechanom; set => _fechanom = value; }
        public string costo { get => _costo; set => _costo = value; }
        public string usuario { get => _usuario; set => _usuario = value; }
        public string id { get => _id; set => _id = value; }
        public string glosa { get => _glosa; set => _glosa = value; }
        public DateTime fechages { get => _fechages; set => _fechages = value; }

        /// <summary>
        /// The getter converts the stored text on every read, and the setter stores the
        /// culture-formatted text of the date, so what reaches cobGestion depends on the current
        /// culture.
        /// </summary>
        public DateTime fechacom { get => Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(_fechacom); set => _fechacom = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(value); }
        /// <summary>
        /// cheque and tipogestion also keep string backing fields, filled either straight from the
        /// reader or through these int conversions.
        /// </summary>
        public int cheque { get => Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(_cheque); set => _cheque = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(value); }
        public int tipogestion { get => Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(_tipogestion); set => _tipogestion = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(value); }
        public int cobrador { get => _cobrador; set => _cobrador = value; }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien.
        /// </summary>
        private static string Texto(string valor) {
            return Strings.Replace(valor, "'", "''");
        }

        /// <summary>
        /// Emits the canonical invariant text of the parsed decimal, so only digits, a sign and a
        /// dot reach the SQL; e.g. " -1500.0 " gives "-1500.0". Null, empty or comma-decimal input
        /// such as "12,5" raises FormatException, which the calling method turns into false.
        /// </summary>
        private static string Numero(string valor) {
            decimal valorNumerico;
            if (!decimal.TryParse(valor, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out valorNumerico))
                throw new FormatException("Valor numerico no valido: " + valor);
            return valorNumerico.ToString(CultureInfo.InvariantCulture);
        }

        public bool Leer() {
            bool result;
            try {
                // All three key fields must already hold numeric text; a null key makes Numero
                // throw before any query is sent.
                var strSql = " SELECT * FROM cobDocumentos ";
                strSql = strSql + " WHERE  rut = " + Numero(_rut);
                strSql = strSql + " AND  tipo = " + Numero(_tipo);
                strSql = strSql + " AND  numero = " + Numero(_numero);

                // Only the first returned row is read.
                var reader = _bd.obtenerDatos(strSql);
                if (reader.Read()) {
                    // A column that comes back NULL leaves the field's previous value in place, so
                    // data from an earlier read can survive on a reused instance.
                    if (!Information.IsDBNull(reader["seleccion"])) _seleccion = Conversions.ToString(reader["seleccion"]);
                    if (!Information.IsDBNull(reader["fechaemi"])) _fechaemi = Conversions.ToString(reader["fechaemi"]);
                    if (!Information.IsDBNull(reader["fecharec"])) _fecharec = Conversions.ToString(reader["fecharec"]);
                    if (!Information.IsDBNull(reader["fechaven"])) _fechaven = Conversions.ToString(reader["fechaven"]);
                    if (!Information.IsDBNull(reader["dv"])) _dv = Conversions.ToString(reader["dv"]);
                    if (!Information.IsDBNull(reader["debe"])) _debe = Conversions.ToString(reader["debe"]);
                    if (!Information.IsDBNull(reader["haber"])) _haber = Conversions.ToString(reader["haber"]);
                    if (!Information.IsDBNull(reader["saldo"])) _saldo = Conversions.ToString(reader["saldo"]);
                    if (!Information.IsDBNull(reader["tip_comp"])) _tip_comp = Conversions.ToString(reader["tip_comp"]);
                    if (!Information.IsDBNull(reader["compro"])) _compro = Conversions.ToString(reader["compro"]);
                    if (!Information.IsDBNull(reader["fechacomp"])) _fechacomp = Conversions.ToDate(reader["fechacomp"]);
                    if (!Information.IsDBNull(reader["tc"])) _tc = Conversions.ToString(reader["tc"]);
                    if (!Information.IsDBNull(reader["nomina"])) _nomina = Conversions.ToString(reader["nomina"]);
                    if (!Information.IsDBNull(reader["fechanom"])) _fechanom = Conversions.ToString(reader["fechanom"]);
                    if (!Information.IsDBNull(reader["costo"])) _costo = Conversions.ToString(reader["costo"]);
                    if (!Information.IsDBNull(reader["usuario"])) _usuario = Conversions.ToString(reader["usuario"]);
                    _isondatabase = true;
                    result = true;
                }
                else {
                    // A miss clears the flag, so a following Grabar inserts the document instead
                    // of updating it.
                    _isondatabase = false;
                    result = false;
                }

                reader.Close();
            }
            catch (Exception ex) {
                result = false;
            }
            return result;
        }
        public bool Grabar() {
            try {
                string strSql;
                // The UPDATE path changes only the two dates and the three amounts; dv and costo
                // are written only when the row is inserted.
                if (_isondatabase) {
                    strSql = " UPDATE cobDocumentos ";
                    // Dates go out as their stored text, so that text must be in a format the
                    // database accepts for the column.
                    strSql = strSql + " SET    fechaven = '" + Texto(_fechaven) + "'";
                    strSql = strSql + "       ,fechaemi = '" + Texto(_fechaemi) + "'";
                    strSql = strSql + "       ,debe = " + Numero(_debe);
                    strSql = strSql + "       ,haber = " + Numero(_haber);
                    strSql = strSql + "       ,saldo = " + Numero(_saldo);
                    strSql = strSql + " WHERE  rut = " + Numero(_rut);
                    strSql = strSql + " AND  tipo = " + Numero(_tipo);
                    strSql = strSql + " AND  numero = " + Numero(_numero);
                }
                else {
                    // The INSERT needs every numeric field, costo included, to hold numeric text;
                    // a null among them makes Grabar return false before the database is touched.
                    strSql = " INSERT INTO cobDocumentos (rut ";
                    strSql += "                   ,tipo ";
                    strSql += "                   ,numero ";
                    strSql += "                   ,dv ";
                    strSql += "                   ,fechaven ";
                    strSql += "                   ,fechaemi ";
                    strSql += "                   ,debe ";
                    strSql += "                   ,haber ";
                    strSql += "                   ,saldo ";
                    strSql += "                   , costo ";
                    strSql += ")";
                    strSql = strSql + " VALUES ( " + Numero(_rut);
                    strSql = strSql + "         ," + Numero(_tipo);
                    strSql = strSql + "         ," + Numero(_numero);
                    strSql = strSql + "        ,'" + Texto(_dv) + "'";
                    strSql = strSql + "        ,'" + Texto(_fechaven) + "'";
                    strSql = strSql + "        ,'" + Texto(_fechaemi) + "'";
                    strSql = strSql + "         ," + Numero(_debe);
                    strSql = strSql + "         ," + Numero(_haber);
                    strSql = strSql + "         ," + Numero(_saldo);
                    strSql = strSql + "         ," + Numero(_costo);
                    strSql += " )";
                }

                _bd.EjecutarSQL(strSql);
                // Setting the flag after an insert makes a second Grabar on the same instance
                // update the row rather than insert it again.
                _isondatabase = true;
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }
        public bool Borrar() {
            try {
                // Here the key values travel as SqlParameter objects holding the normalised
                // strings, so their conversion to the column types happens on the server.
                string strSql = " DELETE FROM cobDocumentos WHERE rut = @rut AND tipo = @tipo AND numero = @numero ";
                _bd.EjecutarSQL(strSql, new System.Data.SqlClient.SqlParameter("@rut", Numero(_rut)),
                    new System.Data.SqlClient.SqlParameter("@tipo", Numero(_tipo)), new System.Data.SqlClient.SqlParameter("@numero", Numero(_numero)));
                // Clearing the flag means a later Grabar on this instance inserts the row again.
                _isondatabase = false;
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }
        /// <summary>
        /// Reads the gestion for the current document key; if several exist, only the first row
        /// returned is used, and the query fixes no order.
        /// </summary>
        public bool LeerGestiones() {
            bool result;
            try {
                var strSql = " SELECT id, glosa, fechages, fechacom, cheque FROM cobGestion ";
                strSql = strSql + " WHERE  rut = " + Numero(_rut);
                strSql = strSql + " AND  tipo = " + Numero(_tipo);
                strSql = strSql + " AND  numero = " + Numero(_numero);

                var reader = _bd.obtenerDatos(strSql);
                if (reader.Read()) {
                    if (!Information.IsDBNull(reader["id"])) _id = Conversions.ToString(reader["id"]);
                    if (!Information.IsDBNull(reader["glosa"])) _glosa = Conversions.ToString(reader["glosa"]);
                    if (!Information.IsDBNull(reader["fechages"])) _fechages = Conversions.ToDate(reader["fechages"]);
                    // Assigning through the property stores the date in its text form in
                    // _fechacom, the form GrabarGestion later writes.
                    if (!Information.IsDBNull(reader["fechacom"])) fechacom = Conversions.ToDate(reader["fechacom"]);
                    if (!Information.IsDBNull(reader["cheque"])) _cheque = Conversions.ToString(reader["cheque"]);
                    result = true;
                }
                else {
                    result = false;
                }
                reader.Close();
            }
            catch (Exception ex) {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Looks a gestion up by id alone and reloads rut, tipo and numero from it, so after a hit
        /// the document key fields point at the document it belongs to.
        /// </summary>
        public bool LeerGestion() {
            bool result;
            try {
                var strSql = " SELECT rut, tipo, numero, glosa, fechages, fechacom, cheque, tipogestion FROM cobGestion ";
                strSql = strSql + " WHERE  id = " + Numero(_id);

                var reader = _bd.obtenerDatos(strSql);
                if (reader.Read()) {
                    if (!Information.IsDBNull(reader["rut"])) _rut = Conversions.ToString(reader["rut"]);
                    if (!Information.IsDBNull(reader["tipo"])) _tipo = Conversions.ToString(reader["tipo"]);
                    if (!Information.IsDBNull(reader["numero"])) _numero = Conversions.ToString(reader["numero"]);
                    if (!Information.IsDBNull(reader["glosa"])) _glosa = Conversions.ToString(reader["glosa"]);
                    if (!Information.IsDBNull(reader["fechages"])) _fechages = Conversions.ToDate(reader["fechages"]);
                    if (!Information.IsDBNull(reader["fechacom"])) fechacom = Conversions.ToDate(reader["fechacom"]);
                    if (!Information.IsDBNull(reader["cheque"])) _cheque = Conversions.ToString(reader["cheque"]);
                    if (!Information.IsDBNull(reader["tipogestion"])) _tipogestion = Conversions.ToString(reader["tipogestion"]);
                    result = true;
                }
                else {
                    result = false;
                }
                reader.Close();
            }
            catch (Exception ex) {
                result = false;
            }
            return result;
        }

        public bool GrabarGestion() {
            try {
                string strSql;
                if (Conversions.ToDouble(_id) > 0) {
                    strSql = " UPDATE cobGestion ";
                    strSql = strSql + " SET    glosa = '" + Texto(_glosa) + "'";
                    // fechages is formatted by Conversions.ToString, which follows the current
                    // culture, and is quoted without going through Texto.
                    strSql = strSql + "       ,fechages = '" + Conversions.ToString(_fechages) + "'";
                    strSql = strSql + "       ,fechacom = '" + Texto(_fechacom) + "'";
                    strSql = strSql + "       ,cheque = " + Numero(_cheque);
                    // Only the insert path writes cobrador.
                    strSql = strSql + "       ,tipogestion = " + Numero(_tipogestion);
                    strSql = strSql + " WHERE  id = " + Numero(_id);
                }
                else {
                    strSql = " INSERT INTO cobGestion (rut ";
                    strSql += "                   ,tipo ";
                    strSql += "                   ,numero ";
                    strSql += "                   ,glosa ";
                    strSql += "                   ,fechages ";
                    strSql += "                   ,fechacom ";
                    strSql += "                   ,cheque ";
                    strSql += "                   ,cobrador ";
                    strSql += "                   ,tipogestion ";
                    strSql += ")";
                    strSql = strSql + " VALUES ( " + Numero(_rut);
                    strSql = strSql + "         ," + Numero(_tipo);
                    strSql = strSql + "         ," + Numero(_numero);
                    strSql = strSql + "         ,'" + Texto(_glosa) + "'";
                    strSql = strSql + "         ,'" + Conversions.ToString(_fechages) + "'";
                    strSql = strSql + "         ,'" + Texto(_fechacom) + "'";
                    strSql = strSql + "         , " + Numero(_cheque);
                    // cobrador is an int field, written as its plain text and 0 when never set.
                    strSql = strSql + "         , " + Conversions.ToString(_cobrador);
                    strSql = strSql + "         , " + Numero(_tipogestion ?? "0");
                    strSql += " )";

                }
                _bd.EjecutarSQL(strSql);
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }
        /// <summary>
        /// Deletes by id only and, unlike Borrar, neither checks nor changes any existence flag.
        /// </summary>
        public bool BorrarGestion() {
            try {
                string strSql = " DELETE FROM cobGestion ";
                strSql = strSql + " WHERE id = " + Numero(_id);
                _bd.EjecutarSQL(strSql);
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }

        /// <summary>
        /// Recomputes saldo for every row of cobDocumentos, then moves the surplus of overpaid rows
        /// into excedente. Trace: debe 100, haber 130 gets saldo -30 from the first statement; the
        /// second then sets saldo 0, excedente 30 and haber 100. The order matters, since running
        /// the first statement last would restore the negative saldo.
        /// </summary>
        public bool incorporacion_de_datos() {
            try {
                string strSql;
                strSql = "UPDATE cobDocumentos";
                strSql += " SET saldo = debe - haber ;";
                strSql += " UPDATE cobDocumentos";
                strSql += " SET saldo = 0 , ";
                // Within one UPDATE the right-hand sides read the row as it was before the
                // statement, so excedente uses the original haber even though haber is reassigned
                // in the same SET.
                strSql += " excedente = haber - debe,";
                strSql += "     haber = debe";
                strSql += " WHERE haber > debe";
                _bd.EjecutarSQL(strSql);
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }
    }
}
