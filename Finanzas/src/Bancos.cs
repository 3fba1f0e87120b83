/*
 * Models bank records and keeps them in step with two SQL Server tables, conBancos and
 * cobMisBancos, through its own BD instance created from the given connection string. Leer,
 * LeerMisBancos and LeerPorId fill the fields from one matching row, Grabar writes them back and
 * Borrar deletes the row; reads go through obtenerDatos and writes through EjecutarSQL. The
 * private _isondatabase flag links these calls: a successful read marks the record as present,
 * Grabar then chooses UPDATE instead of INSERT, and Borrar deletes only a record marked present.
 * ObtenerConceptoTop1 also sets that flag, so call order matters when one instance serves several
 * of these methods.
 */
using Finanzas.Properties;
using System;
using System.Data;
using System.Data.SqlClient;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace Finanzas
{
    /// <summary>
    /// Carries two groups of fields. The first mirrors conBancos columns; the second, declared
    /// further down, holds the cobMisBancos columns read by LeerPorId.
    /// </summary>
    public class Bancos
    {

        //Variables Privadas
        private string _idBanco;
        private string _nombre;
        private string _codsbif;
        private string _ctaContable;
        private int _detalle;
        /// <summary>
        /// Each Bancos owns its own BD, so connection objects are not shared between instances.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// Set true by a read that finds a row or by a successful save, and cleared by a read that
        /// finds none or by a successful delete. It decides between UPDATE and INSERT in Grabar and
        /// whether Borrar runs, and ObtenerConceptoTop1 writes it too.
        /// </summary>
        private Boolean _isondatabase;

        /// <summary>
        /// Passes the connection string straight to BD; no database access happens here.
        /// </summary>
        public Bancos(string strCon)
        {
            _bd = new BD(strCon);
        }

        //Propiedades Publicas
        public string idBanco
        {
            get { return _idBanco; }
            set { _idBanco = value; }
        }

        public string codsbif
        {
            get { return _codsbif; }
            set { _codsbif = value; }
        }

        public string ctaContable
        {
            get { return _ctaContable; }
            set { _ctaContable = value; }
        }

        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }

        /// <summary>
        /// Maps to _detalle, the value written to the "detalle" column by Grabar and read from
        /// "ndepositos" by LeerPorId.
        /// </summary>
        public int ndepositos
        {
            get { return _detalle; }
            set { _detalle = value; }
        }

        /// <summary>
        /// LEER BANCO - Devuelve un valor "Verdadero" o "Falso".
        /// </summary>
        public Boolean Leer()
        {
            // If obtenerDatos returns null after a SQL error, reader.Read throws, the catch
            // returns false, and _isondatabase keeps its previous value.
            try
            {
                string strSql;
                strSql =
                    " SELECT nombre, codSBIF, ctaContable FROM conBancos ";
                strSql = strSql + "WHERE idBanco = @idBanco";

                SqlDataReader reader;
                // The key is bound as "0" followed by _idBanco, so an id of "12" is searched as
                // "012" and a null id as "0".
                reader = _bd.obtenerDatos(strSql, new SqlParameter("@idBanco", "0" + this._idBanco));

                Boolean leido;
                if ((reader.Read()))
                {
                    // A column holding NULL leaves the matching field unchanged, so values from an
                    // earlier read can survive.
                    if (!(Information.IsDBNull(reader["nombre"]))) { this._nombre = Conversions.ToString(reader["nombre"]); }
                    if (!(Information.IsDBNull(reader["codsbif"]))) { this._codsbif = Conversions.ToString(reader["codsbif"]); }
                    if (!(Information.IsDBNull(reader["ctaContable"]))) { this._ctaContable = Conversions.ToString(reader["ctaContable"]); }
                    this._isondatabase = true;
                    leido = true;
                }
                else
                {
                    this._isondatabase = false;
                    leido = false;
                }
                // Closing the reader leaves BD's connection open for the next query.
                reader.Close();
                return leido;
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ex = e;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// LEER BANCO - Devuelve un valor "Verdadero" o "Falso".
        /// </summary>
        public Boolean LeerMisBancos()
        {
            // Same flow as Leer, but against cobMisBancos. It matches codban with the same "0"
            // prefix and stores nomban in _nombre.
            try
            {
                string strSql;
                strSql =
                    " SELECT nomban, codSBIF, ctaContable FROM cobMisBancos ";
                strSql = strSql + "WHERE codban = @codban";

                SqlDataReader reader;
                reader = _bd.obtenerDatos(strSql, new SqlParameter("@codban", "0" + this._idBanco));

                Boolean leido;
                if ((reader.Read()))
                {
                    if (!(Information.IsDBNull(reader["nomban"]))) { this._nombre = Conversions.ToString(reader["nomban"]); }
                    if (!(Information.IsDBNull(reader["codsbif"]))) { this._codsbif = Conversions.ToString(reader["codsbif"]); }
                    if (!(Information.IsDBNull(reader["ctaContable"]))) { this._ctaContable = Conversions.ToString(reader["ctaContable"]); }
                    this._isondatabase = true;
                    leido = true;
                }
                else
                {
                    this._isondatabase = false;
                    leido = false;
                }
                reader.Close();
                return leido;
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ex = e;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// GRABAR Banco - Devuelve: "Verdadero" o "Falso"
        /// </summary>

        public Boolean Grabar()
        {
            try
            {
                string strSql;

                // UPDATE when a read or an earlier save marked the row present, INSERT otherwise.
                if (this._isondatabase)
                {
                    strSql = " UPDATE conBancos ";
                    strSql = strSql + " SET    nombre = @nombre";
                    strSql = strSql + "       ,codsbif = @codsbif";
                    strSql = strSql + "       ,ctaContable = @ctaContable";
                    strSql = strSql + "        , detalle = @detalle";
                    strSql = strSql + " WHERE  idBanco = @idBanco";
                }
                else
                {
                    strSql = " INSERT INTO conBancos (idBanco ";
                    strSql = strSql + "                   ,nombre ";
                    strSql = strSql + "                   ,codsbif ";
                    strSql = strSql + "                   ,ctaContable ";
                    strSql = strSql + "                    ,detalle ";
                    strSql = strSql + ")";
                    strSql = strSql + " VALUES ( @idBanco";
                    strSql = strSql + "         ,@nombre";
                    strSql = strSql + "         ,@codsbif";
                    strSql = strSql + "         ,@ctaContable";
                    strSql = strSql + "        , @detalle";
                    strSql = strSql + " )";
                }

                // Null strings are sent as empty text and a null id as DBNull. idBanco is bound as
                // stored, without the "0" prefix that Leer and LeerMisBancos add.
                if (!_bd.EjecutarSQL(strSql,
                    new SqlParameter("@idBanco", (object)this._idBanco ?? DBNull.Value),
                    new SqlParameter("@nombre", this._nombre ?? ""),
                    new SqlParameter("@codsbif", this._codsbif ?? ""),
                    new SqlParameter("@ctaContable", this._ctaContable ?? ""),
                    new SqlParameter("@detalle", _detalle)))
                    return false;
                // EjecutarSQL reports SQL errors through its return value and the log rather than
                // by throwing. This line therefore runs only when the statement succeeded.
                this._isondatabase = true;
                return true;
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ex = e;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// BORRAR Banco - Devuelve: "Verdadero" o "Falso"
        /// </summary>
        public Boolean Borrar()
        {
            try
            {
                string strSql;

                // Stays false when the record was not marked present, so Borrar then reports false
                // without touching the database.
                bool borrar = false;

                if (this._isondatabase)
                {

                    strSql = " DELETE conBancos ";
                    strSql = strSql + " WHERE  idBanco = @idBanco";

                    borrar = _bd.EjecutarSQL(strSql, new SqlParameter("@idBanco", (object)this._idBanco ?? DBNull.Value));

                }

                // The flag is cleared unless the delete failed, so a later Grabar inserts the record
                // again.
                this._isondatabase = this._isondatabase && !borrar;
                return borrar;

            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ex = e;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Fields for the cobMisBancos row, filled by LeerPorId.
        /// </summary>
        string _id_misbancos;
        string _codban,_nomban;
        int _unineg;
        string _cuenta,_ctacorriente,_nomejecutivo,_fonoejecutivo;
        decimal _saldoInicial;
        string _mes, _agno, _cuentaafecha, _itemgasto, _tipodocto;
        /// <summary>
        /// Set by ObtenerConceptoTop1, which resets it to 0 when no concept matches.
        /// </summary>
        int _codConcepto;
        #region Propiedades
        public string id_misbancos
        {
            get { return _id_misbancos; }
            set { _id_misbancos = value; }
        }
        public int unineg
        {
            get { return _unineg; }
            set { _unineg = value; }
        }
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
        public decimal SaldoInicial
        {
            get { return _saldoInicial; }
            set { _saldoInicial = value; }
        }

        public string codban
        {
            get { return _codban; }
            set { _codban = value; }
        }
        public string nomban
        {
            get { return _nomban; }
            set { _nomban = value; }
        }
        public int codConcepto
        {
            get { return _codConcepto; }
            set { _codConcepto = value; }
        }
        #endregion


        /// <summary>
        /// LEER BANCO - Devuelve un valor "Verdadero" o "Falso".
        /// </summary>
        public Boolean LeerPorId(Boolean porid = false)
        {
            // When porid is true, the row is looked up by id_MisBancos using _id_misbancos;
            // otherwise by codban using _codban. There is no catch here: a null reader from a
            // failed query, a missing column or a value that will not convert throws to the
            // caller.
            string strSql;
            strSql =" SELECT * FROM cobMisBancos ";
            if (porid)
                strSql = strSql + " WHERE id_MisBancos = @id";
            else {
                strSql = strSql + " WHERE codban = @id";
            }
            SqlDataReader reader;
            reader = _bd.obtenerDatos(strSql, new SqlParameter("@id", (object)(porid ? this._id_misbancos : this._codban) ?? DBNull.Value));

            Boolean leido;
            if (reader.Read())
            {
                // Columns are read by name from SELECT *, so each listed column must exist in
                // cobMisBancos. NULL columns keep earlier field values.
                if (!(Information.IsDBNull(reader["id_misbancos"]))) { this._id_misbancos = Conversions.ToString(reader["id_misbancos"]); }
                if (!(Information.IsDBNull(reader["nomban"]))) { this._nomban = Conversions.ToString(reader["nomban"]); }
                if (!(Information.IsDBNull(reader["codban"]))) { this._codban = Conversions.ToString(reader["codban"]); }
                // ndepositos goes into _detalle, the same field Grabar writes to
                // conBancos.detalle.
                if (!(Information.IsDBNull(reader["ndepositos"]))) { this._detalle = Conversions.ToInteger(reader["ndepositos"]); }
                // ctacontable is stored in _cuenta, exposed as cuenta, and not in _ctaContable.
                if (!(Information.IsDBNull(reader["ctacontable"]))) { this._cuenta = Conversions.ToString(reader["ctacontable"]); }
                if (!(Information.IsDBNull(reader["nomejecutivo"]))) { this._nomejecutivo = Conversions.ToString(reader["nomejecutivo"]); }
                if (!(Information.IsDBNull(reader["fonoejecutivo"]))) { this._fonoejecutivo = Conversions.ToString(reader["fonoejecutivo"]); }
                if (!(Information.IsDBNull(reader["saldoInicial"]))) { this._saldoInicial = Conversions.ToDecimal(reader["saldoInicial"]); }
                if (!(Information.IsDBNull(reader["mes"]))) { this._mes = Conversions.ToString(reader["mes"]); }
                if (!(Information.IsDBNull(reader["agno"]))) { this._agno = Conversions.ToString(reader["agno"]); }
                if (!(Information.IsDBNull(reader["cuentaafecha"]))) { this._cuentaafecha = Conversions.ToString(reader["cuentaafecha"]); }
                if (!(Information.IsDBNull(reader["unineg"]))) { this._unineg = Conversions.ToInteger(reader["unineg"]); }
                if (!(Information.IsDBNull(reader["itemgasto"]))) { this._itemgasto = Conversions.ToString(reader["itemgasto"]); }
                if (!(Information.IsDBNull(reader["tipodocto"]))) { this._tipodocto = Conversions.ToString(reader["tipodocto"]); }
                if (!(Information.IsDBNull(reader["ctacorriente"]))) { this._ctacorriente = Conversions.ToString(reader["ctacorriente"]); }
                this._isondatabase = true;
                leido = true;
            }
            else
            {
                this._isondatabase = false;
                leido = false;
            }
            reader.Close();
            return leido;
        }

        /// <summary>
        /// Fetches one finConceptos codigo for the given tipo into codConcepto and returns whether
        /// one was found.
        /// </summary>
        public Boolean ObtenerConceptoTop1(int tipoConcepto)
        {
            string strSql;
            strSql = " SELECT top(1) codigo FROM finConceptos ";
            // The integer is written into the SQL text, so 3 gives "WHERE tipo = 3". With no ORDER
            // BY, which matching row TOP(1) returns is left to the server.
            strSql = strSql + " WHERE tipo = " + Conversions.ToString(tipoConcepto);
            SqlDataReader reader;
            reader = _bd.obtenerDatos(strSql);

            Boolean leido;
            if (reader.Read())
            {
                if (!(Information.IsDBNull(reader["codigo"]))) { this._codConcepto = Conversions.ToInteger(reader["codigo"]); }
                // This shares _isondatabase with the record methods, so calling it before Grabar
                // or Borrar changes whether they update, insert or delete.
                this._isondatabase = true;
                leido = true;
            }
            else
            {
                this._codConcepto = 0;
                this._isondatabase = false;
                leido = false;
            }
            reader.Close();
            return leido;
        }
    }
}
