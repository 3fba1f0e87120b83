/*
 * Reads, saves, deletes and flags as default rows of the cobMisBancos table, one bank account per
 * instance, keyed by codban plus ctacorriente, or by id_MisBancos when reading. Each method builds
 * a SQL string from the instance fields and sends it through the BD object created from the
 * connection string. Numeric fields go through Numero and text fields have single quotes doubled.
 * Leer fills the fields and sets the flag that makes Grabar choose UPDATE over INSERT and lets
 * Borrar delete. The default-flag methods turn off other rows' [default] before turning on the
 * current one.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace Finanzas
{
    public class ClsMisBancos
    {
        /// <summary>
        /// Numeric bank code; with _ctacorriente it forms the key used by every update, delete and
        /// default query.
        /// </summary>
        private string _codban;
        private string _nomban;
        private string _codsbif;
        /// <summary>
        /// Holds the ctacontable column, not a column named cuenta.
        /// </summary>
        private string _cuenta;
        private Int32 _ndepositos;
        private string _ctacorriente;
        private string _nomejecutivo;
        private string _fonoejecutivo;
        private decimal _saldoInicial;
        private string _mes;
        private string _agno;
        private string _cuentaafecha;
        private Int32 _unineg;
        /// <summary>
        /// Kept as text and passed through Numero before use, so it must hold a plain number when
        /// ExisteOtroDefault or Leer(porid: true) runs.
        /// </summary>
        private string _id_misbancos;
        private string _itemgasto;
        private string _tipodocto;
        /// <summary>
        /// Created once in the constructor and shared by every query this instance runs.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// True only after Leer found the row or Grabar succeeded. Grabar uses it to choose UPDATE
        /// or INSERT, and Borrar uses it to decide whether to delete.
        /// </summary>
        private bool _isondatabase;
        /// <summary>
        /// Mirrors the [default] bit column, written as 0 or 1.
        /// </summary>
        private bool _default;

        public string ctacorriente
        {
            get { return _ctacorriente; }
            set { _ctacorriente = value; }
        }

        public string nomejecutivo
        {
            get { return _nomejecutivo; }
            set { _nomejecutivo = value; }
        }

        public string fonoejecutivo
        {
            get { return _fonoejecutivo; }
            set { _fonoejecutivo = value; }
        }

        public string codban
        {
            get { return _codban; }
            set { _codban = value; }
        }

        public string codsbif
        {
            get { return _codsbif; }
            set { _codsbif = value; }
        }

        public string cuenta
        {
            get { return _cuenta; }
            set { _cuenta = value; }
        }

        public string cuentaafecha
        {
            get { return _cuentaafecha; }
            set { _cuentaafecha = value; }
        }

        public string nomban
        {
            get { return _nomban; }
            set { _nomban = value; }
        }

        public int ndepositos
        {
            get { return _ndepositos; }
            set { _ndepositos = value; }
        }

        public string mes
        {
            get { return _mes; }
            set { _mes = value; }
        }

        public string agno
        {
            get { return _agno; }
            set { _agno = value; }
        }

        public string id_misbancos
        {
            get { return _id_misbancos; }
            set { _id_misbancos = value; }
        }

        public string itemgasto
        {
            get { return _itemgasto; }
            set { _itemgasto = value; }
        }

        public string tipodocto
        {
            get { return _tipodocto; }
            set { _tipodocto = value; }
        }

        public int unineg
        {
            get { return _unineg; }
            set { _unineg = value; }
        }

        public decimal SaldoInicial
        {
            get
            {
                return _saldoInicial;
            }

            set
            {
                _saldoInicial = value;
            }
        }

        public bool Default
        {
            get
            {
                return _default;
            }

            set
            {
                _default = value;
            }
        }

        /// <summary>
        /// No query runs here; the fields stay null or zero until Leer or the setters fill them.
        /// </summary>
        public ClsMisBancos(string strCon)
        {
            _bd = new BD(strCon);
        }

        /// <summary>
        /// Checks that the text parses as a decimal under the invariant culture, allowing
        /// surrounding spaces, a sign and a point, then returns the original text unchanged. For
        /// example " -12.5 " passes as is, while "1,000", "" and null throw FormatException,
        /// because thousands separators are not allowed.
        /// </summary>
        private static string Numero(string valor)
        {
            decimal d;
            if (valor == null || !decimal.TryParse(valor,
                    NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                    NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                    CultureInfo.InvariantCulture, out d))
                throw new FormatException("Valor numérico no válido.");
            return valor;
        }

        /// <summary>
        /// Returns true when a matching row was found. Any exception, including a FormatException
        /// from Numero on a bad key, is caught and gives false.
        /// </summary>
        public bool Leer(bool porid = false, bool desdeCheck = false) //id=true, codban=false (defecto)
        {
            SqlDataReader locdr;
            string locsql;
            bool returnValue;
            // Reset first, so a failed or empty lookup makes a later Grabar insert instead of
            // update.
            _isondatabase = false;
            returnValue = false;
            try
            {
                locsql = " SELECT * FROM cobMisBancos ";
                // porid looks up by id_MisBancos alone; otherwise the lookup needs both codban and
                // ctacorriente.
                if (porid)
                {
                    locsql = locsql + " WHERE id_MisBancos = " + Numero(_id_misbancos);
                }
                else
                {
                    locsql = locsql + " WHERE codban = " + Numero(_codban);
                    locsql = locsql + @" AND ctacorriente = '" + Strings.Replace(_ctacorriente, "'", "''") + "'";
                }

                locdr = _bd.obtenerDatos(locsql);
                // Only the first row is used. Each field is overwritten only when its column is
                // not NULL, so values set earlier survive NULL columns.
                if (locdr.Read())
                {
                    //Si estoy buscando desde un checkbox entonces necesito setear el id del registro
                    if (desdeCheck)
                    {
                        // The id is copied only here, so after a lookup by codban without
                        // desdeCheck, _id_misbancos keeps whatever it held before.
                        if (!Information.IsDBNull(locdr["id_MisBancos"]))
                            _id_misbancos = locdr["id_MisBancos"].ToString();
                    }
                    if (!Information.IsDBNull(locdr["nomban"])) _nomban = Conversions.ToString(locdr["nomban"]);
                    if (!Information.IsDBNull(locdr["ndepositos"])) _ndepositos = Conversions.ToInteger(locdr["ndepositos"]);
                    if (!Information.IsDBNull(locdr["ctacontable"])) _cuenta = Conversions.ToString(locdr["ctacontable"]);
                    if (!Information.IsDBNull(locdr["nomejecutivo"])) _nomejecutivo = Conversions.ToString(locdr["nomejecutivo"]);
                    if (!Information.IsDBNull(locdr["fonoejecutivo"])) _fonoejecutivo = Conversions.ToString(locdr["fonoejecutivo"]);
                    if (!Information.IsDBNull(locdr["saldoInicial"])) _saldoInicial = Conversions.ToDecimal(locdr["saldoInicial"]);
                    if (!Information.IsDBNull(locdr["mes"])) _mes = Conversions.ToString(locdr["mes"]);
                    if (!Information.IsDBNull(locdr["agno"])) _agno = Conversions.ToString(locdr["agno"]);
                    if (!Information.IsDBNull(locdr["cuentaafecha"])) _cuentaafecha = Conversions.ToString(locdr["cuentaafecha"]);
                    if (!Information.IsDBNull(locdr["unineg"])) _unineg = Conversions.ToInteger(locdr["unineg"]);
                    if (!Information.IsDBNull(locdr["itemgasto"])) _itemgasto = Conversions.ToString(locdr["itemgasto"]);
                    if (!Information.IsDBNull(locdr["tipodocto"])) _tipodocto = Conversions.ToString(locdr["tipodocto"]);
                    if (!Information.IsDBNull(locdr["default"])) _default = Conversions.ToBoolean(locdr["default"]);
                    _isondatabase = true;
                    returnValue = true;
                }
                // Reached only when no exception occurred; the catch path does not close the
                // reader.
                locdr.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                returnValue = false;
                ProjectData.ClearProjectError();
            }
            return returnValue;
        }

        /// <summary>
        /// Returns true when the statement ran. Any exception, including Numero rejecting a field
        /// such as an empty _mes, yields false and skips setting _isondatabase.
        /// </summary>
        public bool Grabar()
        {
            string locsql;
            bool returnValue;
            try
            {

                if (_isondatabase)
                {
                    // The update is keyed by codban and ctacorriente, so these two fields select
                    // the row rather than being changed.
                    locsql = " UPDATE cobMisBancos ";
                    locsql = locsql + " SET    nomban        = '" + Strings.Replace(_nomban, "'", "''") + "'";
                    locsql = locsql + "        , ndepositos    = " + Conversions.ToString(_ndepositos);
                    locsql = locsql + "        , ctacontable   = " + Numero(_cuenta);
                    locsql = locsql + "        , nomejecutivo = '" + Strings.Replace(_nomejecutivo, "'", "''") + "'";
                    locsql = locsql + "        , fonoejecutivo = '" + Strings.Replace(_fonoejecutivo, "'", "''") + "'";
                    // Replacing the comma turns a value formatted as 1234,50 under a comma-decimal
                    // culture into the SQL literal 1234.50.
                    locsql = locsql + "        , saldoInicial  = " + _saldoInicial.ToString().Replace(",", ".");
                    locsql = locsql + "        , mes           = " + Numero(_mes);
                    locsql = locsql + "        , agno          = " + Numero(_agno);
                    locsql = locsql + "        , cuentaafecha  = " + Numero(_cuentaafecha);
                    locsql = locsql + "        , unineg        = " + Conversions.ToString(_unineg);
                    locsql = locsql + "        , itemgasto     = " + Numero(_itemgasto);
                    locsql = locsql + "        , tipodocto     = " + Numero(_tipodocto);
                    locsql = locsql + "        , [default]     = " + Convert.ToInt32(_default).ToString();
                    locsql = locsql + " WHERE codban        = " + Numero(_codban);
                    locsql = locsql + @"   AND ctacorriente  = '" + Strings.Replace(_ctacorriente, "'", "''") + "'";
                }
                else
                {
                    // The INSERT does not list id_MisBancos and never reads it back, so
                    // _id_misbancos is not filled by this path.
                    locsql = " INSERT INTO cobMisBancos (codban";
                    locsql += @"                   , ctacorriente";
                    locsql += "                   , nomban";
                    locsql += "                   , ndepositos";
                    locsql += "                   , ctacontable";
                    locsql += "                   , nomejecutivo";
                    locsql += "                   , fonoejecutivo";
                    locsql += "                   , saldoInicial";
                    locsql += "                   , mes";
                    locsql += "                   , agno";
                    locsql += "                   , cuentaafecha";
                    locsql += "                   , unineg";
                    locsql += "                   , itemgasto";
                    locsql += "                   , tipodocto";
                    locsql += "                   , [default]";
                    locsql += ")";
                    locsql = locsql + " VALUES ( " + Numero(_codban);
                    locsql = locsql + @"         , '" + Strings.Replace(_ctacorriente, "'", "''") + "'";
                    locsql = locsql + @"         , '" + Strings.Replace(_nomban, "'", "''") + "'";
                    locsql = locsql + "         , " + Conversions.ToString(_ndepositos);
                    locsql = locsql + "         , " + Numero(_cuenta);
                    locsql = locsql + @"         , '" + Strings.Replace(_nomejecutivo, "'", "''") + "'";
                    locsql = locsql + @"         , '" + Strings.Replace(_fonoejecutivo, "'", "''") + "'";
                    locsql = locsql + "         , " + _saldoInicial.ToString().Replace(",", ".");
                    locsql = locsql + "         , " + Numero(_mes);
                    locsql = locsql + "         , " + Numero(_agno);
                    locsql = locsql + "         , " + Numero(_cuentaafecha);
                    locsql = locsql + "         , " + Conversions.ToString(_unineg);
                    locsql = locsql + "         , " + Numero(_itemgasto);
                    locsql = locsql + "         , " + Numero(_tipodocto);
                    locsql = locsql + "         , " + Convert.ToInt32(_default).ToString();
                    locsql += " )";
                }

                // 1) Si pretendo guardar como default, primero apago todos los default
                if (_default)
                {
                    string sqlOff = "UPDATE dbo.cobMisBancos    SET [default] = 0 ";
                    _bd.EjecutarSQL(sqlOff);
                }

                _bd.EjecutarSQL(locsql);
                // Set after a successful insert, so calling Grabar again on this instance updates
                // the same row.
                _isondatabase = true;
                returnValue = true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                returnValue = false;
                ProjectData.ClearProjectError();
            }
            return returnValue;
        }

        /// <summary>
        /// Deletes only when the row is known to exist. Otherwise it returns false without running
        /// SQL.
        /// </summary>
        public bool Borrar()
        {
            bool returnValue = default;
            string locsql;
            try
            {
                if (_isondatabase)
                {
                    locsql = " DELETE cobMisBancos ";
                    locsql = locsql + " WHERE  codban = " + Numero(_codban);
                    locsql = locsql + @" AND ctacorriente = '" + Strings.Replace(_ctacorriente, "'", "''") + "'";
                    _bd.EjecutarSQL(locsql);
                    returnValue = true;
                }
                // Cleared even when nothing was deleted, so a later Grabar inserts. On an
                // exception this line is skipped and the flag keeps its value.
                _isondatabase = false;
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                returnValue = false;
                ProjectData.ClearProjectError();
            }
            return returnValue;
        }
        /// <summary>
        /// Returns the id of the row with the lowest codban, or 0 when the table is empty or the id
        /// is NULL. It has no try, so database errors reach the caller.
        /// </summary>
        public int PrimerRegistro()
        {
            int returnValue;
            string locsql;
            SqlDataReader locdr;
            returnValue = 0;
            locsql = " SELECT TOP (1) id_MisBancos FROM cobMisBancos ORDER BY codban";
            locdr = _bd.obtenerDatos(locsql);
            if (locdr.Read())
            {
                if (!Information.IsDBNull(locdr["id_MisBancos"])) returnValue = Conversions.ToInteger(locdr["id_MisBancos"]);
            }
            locdr.Close();
            return returnValue;
        }

        /// <summary>
        /// Asks the database rather than the _default field. Returns true only when the row with
        /// this codban and ctacorriente has [default] = 1; errors and an invalid key give false.
        /// </summary>
        public bool EsDefault()
        {
            SqlDataReader dr = null;
            try
            {
                // CASE WHEN EXISTS always returns exactly one row, so a missing account reads as 0
                // rather than as an empty result.
                string sql = "SELECT CASE WHEN EXISTS (" +
                             "   SELECT 1 FROM dbo.cobMisBancos " +
                             "   WHERE codban = " + Numero(_codban) +
                             "     AND ctacorriente = '" + Strings.Replace(_ctacorriente, "'", "''") + "'" +
                             "     AND [default] = 1) THEN 1 ELSE 0 END AS EsDefault;";

                dr = _bd.obtenerDatos(sql);

                if (dr.Read() && !Information.IsDBNull(dr["EsDefault"]))
                {
                    return Convert.ToInt32(dr["EsDefault"]) == 1;
                }

                return false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
                return false;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }

        /// <summary>
        /// ¿Existe otro registro [default]=1? (global, o por banco si se filtra con codban)
        /// </summary>
        public bool ExisteOtroDefault(bool porBanco = true)
        {
            // With porBanco only rows of the same codban are checked; without it, the whole table
            // is checked.
            string filtroBanco = porBanco ? " AND codban = " + Numero(_codban) : "";
            string sql = "SELECT TOP 1 1\r\n  FROM dbo.cobMisBancos\r\n WHERE [default] = 1" + filtroBanco;

            // Si el actual ya existe en BD, lo exceptuamos por id_MisBancos
            if (_isondatabase)
                sql += "\r\n   AND id_MisBancos <> " + Numero(_id_misbancos);

            sql += ";";

            SqlDataReader dr = null;
            try
            {
                dr = _bd.obtenerDatos(sql);
                return dr.Read(); // Si viene una fila, hay otro default
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }


        /// <summary>
        /// Runs both updates in one server-side transaction and returns the Ok value it selects: 1
        /// after COMMIT, 0 after a rollback.
        /// </summary>
        public bool EstablecerComoDefault(bool porBanco = true)
        {
            // porBanco limits which other rows are turned off to the same codban. Rows of other
            // banks keep their [default] = 1 in that case.
            string filtroBanco = porBanco ? " AND codban = " + Numero(_codban) : "";
            string sql =
@"BEGIN TRY
  BEGIN TRAN;
    -- Apagar otros default dentro del alcance
    UPDATE dbo.cobMisBancos WITH (ROWLOCK)
       SET [default] = 0
     WHERE [default] = 1" + filtroBanco + @"
       AND NOT (codban = " + Numero(_codban) + @" AND ctacorriente = '" + Strings.Replace(_ctacorriente, "'", "''") + @"');

    -- Encender el default del actual
    UPDATE dbo.cobMisBancos WITH (ROWLOCK)
       SET [default] = 1
     WHERE codban = " + Numero(_codban) + @" AND ctacorriente = '" + Strings.Replace(_ctacorriente, "'", "''") + @"';

  COMMIT;
  SELECT CAST(1 AS INT) AS Ok;
END TRY
BEGIN CATCH
  IF @@TRANCOUNT > 0 ROLLBACK;
  SELECT CAST(0 AS INT) AS Ok;
END CATCH;";

            SqlDataReader dr = null;
            try
            {
                // Numero runs while the SQL text is built, before this try, so an invalid codban
                // throws to the caller instead of returning false.
                dr = _bd.obtenerDatos(sql);
                if (dr.Read() && !Information.IsDBNull(dr["Ok"]))
                {
                    _default = true;
                    return Convert.ToInt32(dr["Ok"]) == 1;
                }
                return false;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }



        /// <summary>
        /// Clears [default] only for this codban and ctacorriente inside a transaction, and returns
        /// 1 from Ok on success or 0 after a rollback.
        /// </summary>
        public bool QuitarDefault()
        {
            string sql =
@"BEGIN TRY
  BEGIN TRAN;
    UPDATE dbo.cobMisBancos WITH (ROWLOCK)
       SET [default] = 0
     WHERE codban = " + Numero(_codban) + @" AND ctacorriente = '" + Strings.Replace(_ctacorriente, "'", "''") + @"';
  COMMIT;
  SELECT CAST(1 AS INT) AS Ok;
END TRY
BEGIN CATCH
  IF @@TRANCOUNT > 0 ROLLBACK;
  SELECT CAST(0 AS INT) AS Ok;
END CATCH;";

            SqlDataReader dr = null;
            try
            {
                dr = _bd.obtenerDatos(sql);
                if (dr.Read() && !Information.IsDBNull(dr["Ok"]))
                {
                    // The local field is updated only when a result row came back, keeping it in
                    // step with what EsDefault would read.
                    _default = false;
                    return Convert.ToInt32(dr["Ok"]) == 1;
                }
                return false;
            }
            finally
            {
                if (dr != null) dr.Close();
            }
        }




    }

}
