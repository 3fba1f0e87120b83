/*
 * Records payments made against documents, advances and surpluses, with their bank deposit data;
 * also reads, numbers and stamps cheques, links payments to bank statement lines and builds the
 * data for printing cheques. Callers set the public properties, then call a method that
 * concatenates the current field values into SQL text or a stored procedure call and runs it
 * through the BD helper made in the constructor. Read methods copy the first result row back into
 * the same fields, so one call's output becomes the next call's input (LeerPorIdPago fills _id,
 * which updatefpago then uses). Most methods catch every exception and report failure as false or
 * 0 instead of throwing. DatosPlantillaCheque opens its own connection, fills a multi-table
 * DataSet and spells each cheque amount in Spanish words through Num2Text.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{

    /// <summary>
    /// Mutable record of one payment, cheque or statement line; the same instance is reused across
    /// calls, so fields left over from an earlier read or write stay in place until they are
    /// overwritten or cleared by borrarmemoria.
    /// </summary>
    public class Clscancelaciones
    {
        /// <summary>
        /// Row id kept as text and pasted unquoted into clauses such as "WHERE id = ", so it must
        /// hold digits; LeerConciliado and LeerPorIdPago overwrite it with ids read from the
        /// database.
        /// </summary>
        private string _id;
        private long _saldo;
        private double _excedente;
        private long _fpago;
        private long _ndocumento;
        private double _monto;

        private string _serie;

        private DateTime _fecha;
        /// <summary>
        /// Held as a number although the rut property exchanges it as text; assigning rut a value
        /// that Conversions.ToLong cannot parse throws at the setter.
        /// </summary>
        private long _rut;
        private string _dv;
        private string _nomcte;
        private long _tippag;
        private string _banco;
        /// <summary>
        /// Document type; Grabar and update write it into the tipondcto column and the two payment
        /// procedures receive it as their type argument.
        /// </summary>
        private long _tipo;
        /// <summary>
        /// Movement date, sent as quoted text produced by Conversions.ToString, so the server reads
        /// it according to that text format.
        /// </summary>
        private DateTime _fechamov;
        private string _c;


        private long _tipondcto;
        // para la cuenta corriente de excedentes...
        private long _id_excedente;
        /// <summary>
        /// Filled from the "debe" column of the first row returned by sp_cobPagoConAnticipo or
        /// sp_cobPagoConExcedentes; a NULL column leaves the previous value.
        /// </summary>
        private long _debe;
        /// <summary>
        /// Remaining balance of the advance or surplus, read from the "saldo" column of the same
        /// result row as _debe.
        /// </summary>
        private long _saldoexcedente;
        private long _totpag;

        private string _numerodep;
        private DateTime _fechadep;
        /// <summary>
        /// Deposit bank; a value above zero makes pago_con_anticipo and pagoconexcedentes record
        /// the deposit data before applying the payment.
        /// </summary>
        private long _bancodep;
        private string _cdeposito;
        /// <summary>
        /// Written after a literal "0", so an empty folio becomes 0 and "45" becomes 045, which SQL
        /// reads as 45.
        /// </summary>
        private string _foliodep;
        /// <summary>
        /// Stored as int but exposed as long through FLUJO; the setter's Convert.ToInt32 throws
        /// OverflowException for values outside the int range.
        /// </summary>
        private int _FLUJO;

        /// <summary>
        /// Database helper built from the constructor's connection string and shared by every
        /// method except DatosPlantillaCheque.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// Advance id kept as text; Grabar converts it with Conversions.ToInteger before sending
        /// it.
        /// </summary>
        private string _idanticipo;
        private int _tipoConcepto;
        private long _id_Cheque;
        private long _num_Cheque;
        private long _id_Misbancos;
        private long _concepto_Pago;
        private DateTime _fecha_Ingreso;
        private DateTime _fecha_Cheque;
        private DateTime _vencimiento;
        private long _estado;
        private long _tipoCompro;
        private long _numCompro;
        private DateTime _fecCompro;
        private long _contabilizado;
        private string _girador;
        /// <summary>
        /// Comma-separated cheque numbers, such as "101,102,103", pasted inside IN (...) by
        /// ComprobanteCheque.
        /// </summary>
        private string _loscheques;
        private long _afecha;
        private long _uniNeg;
        private long _item;
        private long _analisis;
        private long _moneda;
        private decimal _paridad;

        public string Comentarios { get; set; }

        /// <summary>
        /// The connection string is held only by the BD helper; DatosPlantillaCheque and its helper
        /// classes use MdlVariables.StrCon instead.
        /// </summary>
        public Clscancelaciones(string strCon)
        {
            _bd = new BD(strCon);
        }

        public string ficha { get { return _ficha; } set { _ficha = value; } }
        public int diseñoLiquidacion { get { return _diseñoLiquidacion; } set { _diseñoLiquidacion = value; } }
        public DateTime fechaCheque { get { return _fechaCheque; } set { _fechaCheque = value; } }
        public string c { get { return _c; } set { _c = value; } }
        public long tipondcto { get { return _tipondcto; } set { _tipondcto = value; } }
        public long tipo { get { return _tipo; } set { _tipo = value; } }
        public long tippag { get { return _tippag; } set { _tippag = value; } }
        public string banco { get { return _banco; } set { _banco = value; } }
        public string ID { get { return _id; } set { _id = value; } }
        /// <summary>
        /// Exposes the numeric RUT as text, e.g. setting "12345678" stores 12345678 and reading
        /// returns "12345678"; no check digit is included, that lives in dv.
        /// </summary>
        public string rut { get { return Conversions.ToString(_rut); } set { _rut = Conversions.ToLong(value); } }
        public long saldo { get { return _saldo; } set { _saldo = value; } }
        public string dv { get { return _dv; } set { _dv = value; } }
        public string nomcte { get { return _nomcte; } set { _nomcte = value; } }
        public double excedente { get { return _excedente; } set { _excedente = value; } }
        public long fpago { get { return _fpago; } set { _fpago = value; } }
        public double monto { get { return _monto; } set { _monto = value; } }
        public string serie { get { return _serie; } set { _serie = value; } }
        public long ndocumento { get { return _ndocumento; } set { _ndocumento = value; } }
        public DateTime fecha { get { return _fecha; } set { _fecha = value; } }
        public DateTime fechamov { get { return _fechamov; } set { _fechamov = value; } }
        public long id_excedente { get { return _id_excedente; } set { _id_excedente = value; } }
        public long saldoexcedente { get { return _saldoexcedente; } set { _saldoexcedente = value; } }
        public long debe { get { return _debe; } set { _debe = value; } }
        public long totpag { get { return _totpag; } set { _totpag = value; } }
        public string numerodep { get { return _numerodep; } set { _numerodep = value; } }
        public DateTime fechadep { get { return _fechadep; } set { _fechadep = value; } }
        public long bancodep { get { return _bancodep; } set { _bancodep = value; } }
        public string cdeposito { get { return _cdeposito; } set { _cdeposito = value; } }
        public string foliodep { get { return _foliodep; } set { _foliodep = value; } }
        public virtual long Id_cheque { get { return _id_Cheque; } set { _id_Cheque = value; } }
        public virtual long Num_Cheque { get { return _num_Cheque; } set { _num_Cheque = value; } }
        public virtual long Id_misbancos { get { return _id_Misbancos; } set { _id_Misbancos = value; } }
        public virtual long Concepto_pago { get { return _concepto_Pago; } set { _concepto_Pago = value; } }
        public virtual DateTime Fecha_ingreso { get { return _fecha_Ingreso; } set { _fecha_Ingreso = value; } }
        public virtual DateTime Fecha_cheque { get { return _fecha_Cheque; } set { _fecha_Cheque = value; } }
        public virtual DateTime vencimiento { get { return _vencimiento; } set { _vencimiento = value; } }
        public virtual long Estado { get { return _estado; } set { _estado = value; } }
        public virtual long tipoCompro { get { return _tipoCompro; } set { _tipoCompro = value; } }
        public virtual long numCompro { get { return _numCompro; } set { _numCompro = value; } }
        public virtual DateTime fecCompro { get { return _fecCompro; } set { _fecCompro = value; } }
        public virtual long contabilizado { get { return _contabilizado; } set { _contabilizado = value; } }
        public virtual string girador { get { return _girador; } set { _girador = value; } }
        public virtual string loscheques { get { return _loscheques; } set { _loscheques = value; } }
        public virtual long afecha { get { return _afecha; } set { _afecha = value; } }
        public virtual long uniNeg { get { return _uniNeg; } set { _uniNeg = value; } }
        public virtual long item { get { return _item; } set { _item = value; } }
        public virtual long analisis { get { return _analisis; } set { _analisis = value; } }
        public virtual long moneda { get { return _moneda; } set { _moneda = value; } }
        public virtual decimal paridad { get { return _paridad; } set { _paridad = value; } }
        public virtual string glosa { get { return _glosa; } set { _glosa = value; } }
        public virtual string idanticipo { get { return _idanticipo; } set { _idanticipo = value; } }
        /// <summary>
        /// Widened to long for callers while the backing field stays int.
        /// </summary>
        public long FLUJO { get { return _FLUJO; } set { _FLUJO = Convert.ToInt32(value); } }
        /// <summary>
        /// Backs the saldopago argument that Grabar sends to sp_cobPagoDocumentosIns.
        /// </summary>
        public virtual long salgopago { get { return _saldopago; } set { _saldopago = value; } }
        public virtual int conceptocobranza { get { return _conceptocobranza; } set { _conceptocobranza = value; } }
        public int IdPago { get { return _idPago; } set { _idPago = value; } }
        public long idCartola { get { return _idCartola; } set { _idCartola = value; } }
        public int ImportadorCartola { get { return _importadorCartola; } set { _importadorCartola = value; } }
        public int TipoConcepto { get { return _tipoConcepto; } set { _tipoConcepto = value; } }
        public int Numdcto { get { return _numdcto; } set { _numdcto = value; } }



        /// <summary>
        /// Applies an advance to a document: records deposit data first when a deposit bank is set,
        /// then runs sp_cobPagoConAnticipo with positional arguments and keeps the debit and
        /// remaining balance it returns in _debe and _saldoexcedente.
        /// </summary>
        public bool pago_con_anticipo()
        {
            // When the deposit update fails the procedure is never called, so no payment is
            // applied with stale deposit data; with bancodep at zero or below the update is
            // skipped.
            if (_bancodep > 0L && !actualiza_anticipo())
                return false;
            try
            {
                // Arguments are positional, in the order id_excedente, ndocumento, rut, tipo,
                // fechamov; this order differs from sp_cobPagoConExcedentes, so the two builders
                // are not interchangeable.
                string sql = "sp_cobPagoConAnticipo";
                sql += " " + _id_excedente;             // ID:    proviene de la tabla cobAnticipos
                sql += " ," + _ndocumento;              // DCTO:  numero del documento de pago
                sql += ", " + _rut;                     // RUT: cliente
                sql += ", " + _tipo.ToString();            // TIPO:
                sql += ", '" + Conversions.ToString(_fechamov) +"' ";      // FECHAMOV
                var dr = _bd.obtenerDatos(sql);
                // Only the first result row is read; when the procedure returns no row the method
                // still returns true and _debe and _saldoexcedente keep their earlier values.
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["debe"])==false)
                    {
                        _debe = Conversions.ToLong(dr["debe"]);
                    }
                    if (Information.IsDBNull(dr["saldo"])==false)
                    {
                        _saldoexcedente = Conversions.ToLong(dr["saldo"]);
                    }
                }
                dr.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a conversion error on the result columns, is swallowed
                // after setting and clearing the VB error state, and the caller only sees false.
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }
        /// <summary>
        /// Writes the deposit bank, number, date and deposit code onto the cobAnticipos row whose
        /// id_anticipo equals _id_excedente; the same _cdeposito value goes into both cdeposito and
        /// depositado.
        /// </summary>
        private bool actualiza_anticipo()
        {
            try
            {
                string sql = "UPDATE cobAnticipos SET ";
                sql += " bancodep = " + _bancodep;
                sql += ", numerodep = @numerodep ";
                sql += ", fechadep = '" + Conversions.ToString(_fechadep) + "' ";
                sql += ", cdeposito = '" + _cdeposito + "' ";
                sql += ", depositado = '" + _cdeposito + "' ";
                sql += " WHERE id_anticipo = " + _id_excedente;
                // The UPDATE runs through obtenerDatos, which returns a reader; closing it right
                // away releases it, since the statement yields no rows.
                var dr = _bd.obtenerDatos(sql, new SqlParameter("@numerodep", _numerodep ?? ""));
                dr.Close();
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Applies a surplus to a document: the same two-step pattern as pago_con_anticipo, but the
        /// deposit data goes to cobPagoDocumentos and the procedure is sp_cobPagoConExcedentes.
        /// </summary>
        public bool pagoconexcedentes()
        {
            // Deposit data is written only when a bank is set, and a failed write returns false
            // before the payment procedure runs.
            if (_bancodep>0)
                if( actualiza_excedente() == false)
                    return false;

            try
            {
                // Positional order here is ndocumento, rut, dv, tipo, id_excedente, fechamov; dv
                // is quoted as text while the others are inlined as numbers.
                string sql = "sp_cobPagoConExcedentes";
                sql += " " + _ndocumento;               // DCTO
                sql += ", " + _rut;                     // RUT
                sql += ", '" + _dv + "' ";       // DV
                sql += ", " + _tipo;                    // TIPO
                sql += " , " + _id_excedente;           // id_excedente
                sql += " , '" + Conversions.ToString(_fechamov) + "' ";  // fecha de movimiento

                var dr = _bd.obtenerDatos(sql);
                // As in pago_con_anticipo, an empty result still counts as success and only
                // non-NULL debe and saldo columns replace the fields.
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["debe"])==false)
                    {
                        _debe = Conversions.ToLong(dr["debe"]);
                    }
                    if (Information.IsDBNull(dr["saldo"])==false)
                    {
                        _saldoexcedente = Conversions.ToLong(dr["saldo"]); 
                    }
                }
                dr.Close();
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }
        /// <summary>
        /// Stores deposit data on the cobPagoDocumentos row whose id is _id_excedente, i.e. the
        /// surplus row itself, not the document being paid.
        /// </summary>
        private bool actualiza_excedente()
        {
            try
            {
                string sql = "UPDATE cobPagoDocumentos SET ";
                sql += " bancodep = " + _bancodep;
                sql += ", numerodep = @numerodep ";
                sql += ", fechadep = '" + Conversions.ToString(_fechadep) + "' ";
                sql += ", cdeposito = '" + _cdeposito + "' ";
                // The "0" prefix turns an empty folio into 0, so the numeric column always
                // receives a number.
                sql += ", foliodep = 0" + _foliodep;
                sql += " WHERE id = " + _id_excedente;
                var dr = _bd.obtenerDatos(sql, new SqlParameter("@numerodep", _numerodep ?? ""));
                dr.Close();
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }



        /// <summary>
        /// Adds _monto to the existing amount of the matching cobPagoDocumentos row rather than
        /// replacing it; e.g. a stored monto of 5000 and _monto of 1500.5 leaves 6500.5.
        /// </summary>
        public bool update()
        {
            try
            {
                string sql = "UPDATE cobPagoDocumentos SET";
                // Invariant culture keeps the decimal point as '.', so 1500.5 is written as
                // "1500.5" and not "1500,5" under a comma-decimal culture that would break the
                // SQL.
                sql = sql + " monto = monto + " + _monto.ToString(CultureInfo.InvariantCulture);
                sql = sql + " WHERE serie = @serie ";
                // _banco is inlined without quotes, so it must hold a number here.
                sql = sql + " AND banco = " + _banco;
                sql = sql + " AND ndcto = " + _ndocumento;
                sql = sql + " AND tipondcto = " + _tipo;
                sql = sql + " AND rut = " + _rut;
                // The row must also match the current balance held by the FrmDatosPago form, so
                // this method depends on that form's state and updates nothing if the balances
                // differ.
                sql = sql + " AND saldopago = " + Conversions.ToString(My.MyProject.Forms.FrmDatosPago.saldoactual);
                // The result of EjecutarSQL is ignored, so the method returns true whenever no
                // exception is thrown, even if no row matched.
                _bd.EjecutarSQL(sql, new SqlParameter("@serie", _serie ?? ""));
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Sets the payment form for the single row whose id equals _id; like update it returns
        /// true whenever no exception occurs.
        /// </summary>
        public bool updatefpago()
        {
            try
            {
                string sql = "UPDATE cobPagoDocumentos SET";
                sql = sql + " fpago = " + _fpago;
                sql = sql + " WHERE id = " + _id;
                _bd.EjecutarSQL(sql);
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }
        string _glosa;

        /// <summary>
        /// Inserts one payment row through sp_cobPagoDocumentosIns with 25 positional arguments
        /// taken from the fields, closes the database through CerrarBD on both success and failure,
        /// and returns EjecutarSQL's result or false on an exception.
        /// </summary>
        public bool Grabar()
        {
            bool res;
            try
            {
                // The procedure name already ends with a space, so _id becomes the first argument
                // directly; every later argument is prefixed with a comma, and the whole order
                // must match the procedure's parameter list.
                string sql = "sp_cobPagoDocumentosIns ";
                sql += _id;               // id               CON
                sql = sql + " , " + Conversions.ToString(System.Convert.ToInt64(_ndocumento));     // ndcto
                sql = sql + " , " + _fpago;    // fpago         CON
                sql = sql + " , " + _monto.ToString(CultureInfo.InvariantCulture);    // monto            debe
                // serie, numerodep and glosa go as SQL parameters; the remaining values are
                // inlined, dates as quoted Conversions.ToString text.
                sql = sql + " , @serie ";       // serie   CON
                sql = sql + " , '" + Conversions.ToString(_fecha) + "' ";        // fecha  CON
                sql = sql + ", " + _rut;   //rut
                sql = sql + ", '" + _dv + "' ";      // dv
                sql = sql + ", " + _tippag;     // tippag
                // _banco is converted to an integer first; a non-numeric bank code throws here and
                // Grabar returns false without calling the procedure.
                sql = sql + ", " + Conversions.ToInteger(_banco);    // banco
                sql = sql + ", " + _tipo;     // tipondcto
                sql = sql + ", '" + Conversions.ToString(_fechamov) + "'";      // fechamov
                sql = sql + ", " + _totpag; // totpag
                sql = sql + ", " + _bancodep;    // bancodep
                sql = sql + ", @numerodep ";  // numerodep
                sql = sql + ", '" + Conversions.ToString(_fechadep) + "' ";      // fechadep
                sql = sql + ", '" + _cdeposito + "' ";       // cdeposito
                // Same "0" prefix as elsewhere, so an empty folio is sent as 0.
                sql = sql + ", 0" + _foliodep;     // foliodep
                sql = sql + ", '" + Conversions.ToString(_vencimiento) + "' ";      // vencimiento
                sql = sql + ", @glosa ";      // glosa
                // The advance id is converted to an integer and then quoted, so the procedure
                // receives it as text such as '15'.
                sql = sql + ", '" + Conversions.ToInteger(_idanticipo) + "' ";
                sql += " , " + _saldopago;
                sql += " , " + _conceptocobranza;
                sql += " , " + _importadorCartola;
                sql += " , " + _idPago;
                res = _bd.EjecutarSQL(sql, new SqlParameter("@serie", _serie ?? ""), new SqlParameter("@numerodep", _numerodep ?? ""), new SqlParameter("@glosa", _glosa ?? ""));
                // The description is cleared only after a successful call, so the next Grabar on
                // this instance does not repeat it; after an exception it is kept.
                _glosa = "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                res = false;
                ProjectData.ClearProjectError();
            }
            // Runs after the try/catch so the connection is closed whether the insert worked or
            // not.
            _bd.CerrarBD();
            return res;
        }
        /// <summary>
        /// Deletes a payment through sp_cobPagoDocumentosDel, passing id, bank, quoted series, RUT
        /// and _fecha as the movement date; unlike Grabar it does not call CerrarBD.
        /// </summary>
        public bool Borrar()
        {
            try
            {
                string sql = "sp_cobPagoDocumentosDel ";
                sql = sql + " " + _id;              //@id                 numeric(18, 0),
                // banco goes through the property and is inlined unquoted, so it must be numeric
                // for the call to parse.
                sql = sql + ", " + banco;           //@banco              int,
                sql = sql + ", '" + serie + "' ";   //@serie              varchar(20),
                sql = sql + ", " + _rut;   //@rut                numeric(18, 0),
                sql = sql + ", '" + Conversions.ToString(_fecha) + "' ";  //@fecmovimientos     datetime
                return _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Deletes every cobPagoDocumentos row sharing _idPago, i.e. all documents paid in one
        /// payment, not only the row in _id.
        /// </summary>
        public bool BorrarConIdPago()
        {
            try
            {
                string sql = " DELETE FROM cobPagoDocumentos WHERE idPago = " + _idPago;
                return _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }
        /// <summary>
        /// Clears the identifying and amount fields of the first payment group and resets the
        /// shared MdlVariables.exan counter; deposit, cheque, cartola and idPago fields are left as
        /// they were, and the method returns true in every case.
        /// </summary>
        public bool borrarmemoria()
        {
            _id = null;
            _saldo = 0L;
            _excedente = 0d;
            _fpago = 0L;
            _ndocumento = 0L;
            _monto = 0d;
            _serie = null;
            _fecha = DateTime.MinValue;
            _rut = 0L;
            _dv = null;
            _tippag = 0L;
            _banco = null;
            // MdlVariables.exan is global, so clearing it here affects every other user of that
            // variable.
            MdlVariables.exan = 0;
            return true;
        }

        /// <summary>
        /// Balance sent to sp_cobPagoDocumentosIns, exposed through the salgopago property.
        /// </summary>
        private long _saldopago;

        private int _conceptocobranza;

        private int _importadorCartola;

        /// <summary>
        /// Groups the rows of one payment; filled by RevisaCentralizacionPagos and
        /// CantidadDocumentos and used as a filter by BorrarConIdPago, InsertaCartola and
        /// LeerPorIdPago.
        /// </summary>
        private int _idPago;

        private int _numdcto;

        /// <summary>
        /// Bank statement line that payments are linked to by InsertaCartola and stamped through by
        /// ActualizarPagoDocto.
        /// </summary>
        private long _idCartola;
        /// <summary>
        /// Worker file number used by DatosPlantillaCheque for the liquidation data; filled by
        /// LeerFicha or forced to "0" in designer mode.
        /// </summary>
        private string _ficha;
        private int _diseñoLiquidacion;
        private DateTime _fechaCheque;

        /// <summary>
        /// Metodo de lectura del saldo de los documentos cobranzas
        /// </summary>
        public long Leesaldo(long documento, long ltipo, long lrut, string ldv)
        {
            // Returns the document's debit minus all payments recorded for it, or 0 when the
            // document is not found or any error occurs; a fully paid document and an unknown one
            // both return 0.
            try
            {
                // With no payment rows SUM is NULL, the subtraction becomes NULL and COALESCE
                // falls back to the full debit; e.g. debe 10000 with payments of 3000 and 2000
                // gives 5000, and with no payments gives 10000.
                string sql = " SELECT COALESCE(documentos.debe - (SELECT SUM(monto) FROM cobPagoDocumentos WHERE ndcto = " + documento;
                sql += " AND rut = " + lrut;
                // The inner sum matches ndcto, rut and tipondcto but not dv, while the outer
                // document lookup also requires dv.
                sql = sql + " AND tipondcto = " + ltipo.ToString() + "  ),documentos.debe) FROM cobDocumentos documentos WHERE numero = " + documento;
                sql = sql + " AND tipo = " + ltipo;
                sql = sql + " AND rut = " + lrut;
                sql = sql + " AND dv = '" + ldv + "'";
                var dr = _bd.obtenerDatos(sql);
                if (dr.Read() == true)
                {
                    if (Information.IsDBNull(dr[0]) == false)
                    {
                        // The value is copied out before the reader is closed, since reading a
                        // closed reader throws.
                        object val = dr[0];
                        dr.Close();
                        return Conversions.ToLong(val);
                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
            }
            return 0L;
        }
        /// <summary>
        /// Counts payment rows with the given series, bank and RUT; COUNT never returns NULL, so a
        /// found row yields the count and only an error gives 0 through the fallback.
        /// </summary>
        public long Leepagos(string serie, long banco, long rut)
        {
            try
            {
                // serie is quoted in the text while banco and rut are inlined as numbers.
                string sql = "SELECT COUNT(1) FROM cobPagoDocumentos WHERE serie = '" + serie + "' AND banco = " + banco + " AND rut = " + rut;
                var dr = _bd.obtenerDatos(sql);
                if (dr.Read() == true)
                {
                    if (Information.IsDBNull(dr[0]) == false)
                    {
                        object val = dr[0];
                        dr.Close();
                        return Conversions.ToLong(val);
                    }
                }
                dr.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
            }
            return 0L;
        }
        #region Metodos de la pagina de Cheque

        /// <summary>
        /// metodo que trae todos los datos de la primera pagina
        /// del formulario de cheque
        /// </summary>
        public bool LeerCheque(bool por_id)
        {

            // Returns true only when a cheque row is found; no try/catch surrounds this method, so
            // a query or conversion error propagates to the caller, unlike most methods here.
            bool result = false;
            string sql = " SELECT [id_cheque]";
            sql += " ,[Num_Cheque]";
            sql += " ,[id_misbancos]";
            sql += " ,[rut]";
            sql += " ,[concepto_pago]";
            sql += " ,[fecha_ingreso]";
            sql += " ,[fecha_cheque]";
            sql += " ,[estado]";
            sql += " ,[monto]";
            sql += " ,[tipoCompro]";
            sql += " ,[numCompro]";
            sql += " ,[fecCompro]";
            sql += " ,[contabilizado]";
            sql += " ,[girador]";
            sql += " ,[afecha]";
            sql += " ,[uniNeg]";
            sql += " ,[item]";
            sql += " ,[analisis]";
            sql += " ,[moneda]";
            sql += " ,[paridad]";
            sql += " ,[glosa]";
            // flujo and comentarios are replaced by 0 and empty text in SQL, so those two fields
            // are always overwritten when a row is found.
            sql += " ,COALESCE([flujo],0) AS flujo";
            sql += " ,ISNULL(comentarios, '') AS comentarios";
            sql += "  FROM FinCheques";
            // With por_id the cheque is found by its id; otherwise by the pair of cheque number
            // and bank account, since numbers are only distinct per account.
            if (por_id)
                sql = sql + "  WHERE id_cheque=" + _id_Cheque;
            else
            {
                sql = sql + "  WHERE Num_Cheque=" + _num_Cheque;
                sql = sql + "  AND id_misbancos=" + _id_Misbancos;
            }
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
            {
                // Each column is copied only when not NULL, so a NULL column leaves the value from
                // an earlier read or assignment in the field.
                if (Information.IsDBNull(dr["id_cheque"]) == false)
                    _id_Cheque = Conversions.ToLong(dr["id_cheque"].ToString());

                if (Information.IsDBNull(dr["Num_cheque"]) == false)
                    _num_Cheque = Conversions.ToLong(dr["Num_cheque"].ToString());

                if (Information.IsDBNull(dr["id_misbancos"]) == false)
                    _id_Misbancos = Conversions.ToLong(dr["id_misbancos"].ToString());

                if (Information.IsDBNull(dr["rut"]) == false)
                    _rut = Conversions.ToLong(dr["rut"].ToString());
                if (Information.IsDBNull(dr["concepto_pago"]) == false)
                    _concepto_Pago = Conversions.ToLong(dr["concepto_pago"].ToString());
                // Dates are turned into text and parsed back by Conversions.ToDate, which relies
                // on the current culture reading its own date format.
                if (Information.IsDBNull(dr["fecha_ingreso"]) == false)
                    _fecha_Ingreso = Conversions.ToDate(dr["fecha_ingreso"].ToString());

                if (Information.IsDBNull(dr["fecha_cheque"]) == false)
                    _fecha_Cheque = Conversions.ToDate(dr["fecha_cheque"].ToString());

                if (Information.IsDBNull(dr["estado"]) == false)
                    _estado = Conversions.ToLong(dr["estado"].ToString());

                if (Information.IsDBNull(dr["monto"]) == false)
                    _monto = Conversions.ToDouble(dr["monto"].ToString());

                if (Information.IsDBNull(dr["tipoCompro"]) == false)
                    _tipoCompro = Conversions.ToLong(dr["tipoCompro"].ToString());

                if (Information.IsDBNull(dr["numCompro"]) == false)
                    _numCompro = Conversions.ToLong(dr["numCompro"].ToString());

                if (Information.IsDBNull(dr["fecCompro"]) == false)
                    _fecCompro = Conversions.ToDate(dr["fecCompro"].ToString());

                if (Information.IsDBNull(dr["contabilizado"]) == false)
                    _contabilizado = Conversions.ToLong(dr["contabilizado"].ToString());

                if (Information.IsDBNull(dr["girador"]) == false)
                    _girador = dr["girador"].ToString();

                if (Information.IsDBNull(dr["afecha"]) == false)
                    _afecha = Conversions.ToLong(dr["afecha"].ToString());

                if (Information.IsDBNull(dr["uniNeg"]) == false)
                    _uniNeg = Conversions.ToLong(dr["uniNeg"].ToString());

                if (Information.IsDBNull(dr["item"]) == false)
                    _item = Conversions.ToLong(dr["item"].ToString());

                if (Information.IsDBNull(dr["analisis"]) == false)
                    _analisis = Conversions.ToLong(dr["analisis"].ToString());

                if (Information.IsDBNull(dr["moneda"]) == false)
                    _moneda = Conversions.ToLong(dr["moneda"].ToString());

                if (Information.IsDBNull(dr["paridad"]) == false)
                    _paridad = Conversions.ToDecimal(dr["paridad"].ToString());

                if (Information.IsDBNull(dr["glosa"]) == false)
                    _glosa = dr["glosa"].ToString();

                if (Information.IsDBNull(dr["flujo"]) == false)
                    _FLUJO = Conversions.ToInteger(dr["flujo"].ToString());

                if (Information.IsDBNull(dr["comentarios"]) == false)
                    Comentarios = dr["comentarios"].ToString();

                result = true;
            }
            dr.Close();
            // Closes the database after every read, found or not.
            _bd.CerrarBD();
            return result;
        }

        /// <summary>
        /// Proposes the next cheque number for the account in _id_Misbancos: the highest stored
        /// number plus one, returned as text; e.g. a highest number of 1540 yields "1541" and
        /// leaves 1540 in _num_Cheque.
        /// </summary>
        public string UltimoCheque()
        {
            string output = Conversions.ToString(0);
            string sql = "  SELECT    MAX(Num_Cheque) as numero ";
            sql += " FROM FinCheques";
            sql = sql + " WHERE     id_misbancos =" + _id_Misbancos;
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
            {
                // With no cheques for the account MAX returns NULL, _num_Cheque keeps its earlier
                // value and that value plus one is returned, e.g. "1" when it was 0.
                if (Information.IsDBNull(dr["numero"]) == false)
                    _num_Cheque = Conversions.ToLong(dr["numero"]);
                output = Conversions.ToString(this.Num_Cheque);
                dr.Close();
            }
            else
            {
                dr.Close();
            }

            // The value goes through double and back to text, so "1540" becomes "1541".
            output = Conversions.ToString(Conversions.ToDouble(output) + 1d);
            return output;
        }

        /// <summary>
        /// Returns false when any cheque in finCheques, of any account, has a number between numini
        /// and numfin inclusive; both bounds are inlined as text and must be numeric.
        /// </summary>
        public bool RangoDisponible(string numini, string numfin)
        {
            bool output = true;
            string sql = "  SELECT  TOP 1 id_cheque,Num_Cheque";
            sql += "  FROM finCheques";
            sql = sql + "  WHERE num_cheque  between " + numini;
            sql = sql + "  AND " + numfin;
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
            {
                output = false;
                dr.Close();
            }
            else
            {
                dr.Close();
            }
            // This call also runs UltimoCheque, which overwrites _num_Cheque with the highest
            // number stored for _id_Misbancos.
            output &= !(Conversions.ToDouble(UltimoCheque()) + 1.0 == 0.0);
            return output;
        }


        #endregion
        /// <summary>The listing filters named, as parameters of the same names; a missing value goes as empty text.</summary>
        private static SqlParameter[] Parametros(Dictionary<string, string> filtro, params string[] claves)
        {
            // A key absent from filtro throws KeyNotFoundException; only a key present with a null
            // value is sent as empty text, and every value goes as a string for the server to
            // convert.
            return Array.ConvertAll(claves, clave => new SqlParameter("@" + clave, filtro[clave] ?? ""));
        }

        /// <summary>
        /// Listado de Cheques Emitidos F10
        /// </summary>

        public DataSet ListadoPagosProv(Dictionary<string, string> filtro)
        {
            // The procedure call names each argument as a parameter, and Parametros supplies them
            // from filtro under the same names, so the order of keys in the array does not matter.
            string sql = "  sp_finListadoPagosProv";
            sql = sql + " @FecIni";
            sql = sql + ", @FecFin";
            sql = sql + ", @id_misbancos";
            sql = sql + ", @Estado";
            sql = sql + ", @Nulos";
            sql = sql + ", @Rut";
            sql = sql + ", @concepto";
            sql = sql + ", @contabilizado";
            sql = sql + ", @tipo";
            _bd.SetSentencia(sql);
            return _bd.ObtenerDataset(Parametros(filtro, "FecIni", "FecFin", "id_misbancos", "Estado", "Nulos", "Rut", "concepto", "contabilizado", "tipo"));
        }

        /// <summary>
        /// Same filters as ListadoPagosProv except tipo, plus a Nomina flag.
        /// </summary>
        public DataSet ListadoCheques(Dictionary<string, string> filtro)
        {
            string sql = "  sp_finListadoCheques";
            sql = sql + " @FecIni";
            sql = sql + ", @FecFin";
            sql = sql + ", @id_misbancos";
            sql = sql + ", @Estado";
            sql = sql + ", @Nulos";
            sql = sql + ", @Rut";
            sql = sql + ", @concepto";
            sql = sql + ", @contabilizado";
            // Nomina is converted to an integer and inlined instead of being passed as a
            // parameter, so filtro must contain a numeric Nomina entry or the conversion throws.
            sql = sql + ", " + Conversions.ToInteger(filtro["Nomina"]);
            _bd.SetSentencia(sql);
            return _bd.ObtenerDataset(Parametros(filtro, "FecIni", "FecFin", "id_misbancos", "Estado", "Nulos", "Rut", "concepto", "contabilizado"));
        }

        /// <summary>
        /// Bank statement listing; filtro must contain all eight keys named below.
        /// </summary>
        public DataSet ListadoCartola(Dictionary<string, string> filtro)
        {
            string sql = "  sp_finListadoCartola ";
            sql = sql + " @FecIni";
            sql = sql + ", @FecFin";
            sql = sql + ", @id_misbancos";
            sql = sql + ", @Estado";
            sql = sql + ", @Contabilizado";
            sql = sql + ", @AFecha";
            sql = sql + ", @idconcepto";
            sql = sql + ", @rutcte";
            _bd.SetSentencia(sql);
            return _bd.ObtenerDataset(Parametros(filtro, "FecIni", "FecFin", "id_misbancos", "Estado", "Contabilizado", "AFecha", "idconcepto", "rutcte"));
        }

        /// <summary>
        /// Collection follow-up listing filtered by dates, collector, state and customer; filtro
        /// must contain those five keys.
        /// </summary>
        public DataSet ListadoGestiones(Dictionary<string, string> filtro)
        {
            string sql = "  sp_finListadoGestiones ";
            sql = sql + " @FecIni";
            sql = sql + ", @FecFin";
            sql = sql + ", @cobrador";
            sql = sql + ", @Estado";
            sql = sql + ", @cliente";
            _bd.SetSentencia(sql);
            return _bd.ObtenerDataset(Parametros(filtro, "FecIni", "FecFin", "cobrador", "Estado", "cliente"));
        }

        /// <summary>
        /// Builds the DataSet used to print the cheque in _id_Cheque: runs the template procedure,
        /// adds liquidation tables when MdlVariables.pais is 507, fills the spelled-out amount, the
        /// formatted amount and three account descriptions in each cheque row, then renames the
        /// tables by position.
        /// </summary>
        public DataSet DatosPlantillaCheque(bool diseñador)
        {
            ClsPlandeCuentas cuenta = new ClsPlandeCuentas(MdlVariables.StrCon);
            ClsParametrosCon parametrosCon = new ClsParametrosCon(MdlVariables.StrCon);
            ClsParametro repositorioParametros = new ClsParametro(MdlVariables.StrCon);
            string aux = "";
            DataSet dts = new DataSet();
            var conn = new SqlConnection(MdlVariables.StrCon);
            // The adapter is created with empty command text; the real text is set just before
            // each Fill, and both Fills use the same command object.
            var adaptertablas =new SqlDataAdapter(aux, conn);
            conn.Open();
            dts.DataSetName = "DATOS";
            // Mode 1 serves the template designer and mode 2 a real cheque; the cheque id follows
            // as the second argument.
            if(diseñador)
            aux = "sp_finDatosPlantillaCheque 1";
            else{
            aux = "sp_finDatosPlantillaCheque 2";
            }
            aux = aux + "," + Conversions.ToString(_id_Cheque);
            adaptertablas.SelectCommand.CommandText = aux;
            // Each result set of the procedure becomes its own table (TABLAS, TABLAS1, TABLAS2 and
            // so on) in order, which the renaming below relies on.
            adaptertablas.Fill(dts, "TABLAS");
            if(MdlVariables.pais == 507)
            {
                // In designer mode the liquidation fields are overwritten with layout 1, file "0"
                // and the current date, discarding whatever the caller had set.
                if(diseñador)
                {
                    _diseñoLiquidacion = 1;
                    _ficha = Conversions.ToString(0);
                    _fechaCheque = DateAndTime.Now;
                }
                // Arguments are the layout, the fixed value 3, the year and month of _fechaCheque,
                // and the file number passed twice through the single @ficha parameter.
                adaptertablas.SelectCommand.CommandText = "sp_finDatosPlantillaChequeLiquidacion " + Conversions.ToString(_diseñoLiquidacion) + ", " + Conversions.ToString(3) + "," + Conversions.ToString(DateAndTime.Year(_fechaCheque)) + "," + Conversions.ToString(DateAndTime.Month(_fechaCheque)) + ",@ficha,@ficha";
                adaptertablas.SelectCommand.Parameters.AddWithValue("@ficha", _ficha ?? "");
                adaptertablas.Fill(dts, "LIQUIDACION");
            }
            // leo de cuenta corriente la cuenta contable y su descripcion
            parametrosCon.Leer();
            // The chart-of-accounts reader must know the current period before Leer can find
            // account descriptions.
            cuenta.Periodo = parametrosCon.Periodo;
            string textoExtensor = Conversions.ToString(0);
            repositorioParametros.Leer();
            // When decimals are allowed the integer and cent parts are handled apart; otherwise
            // the whole amount is spelled and formatted without decimals.
            if(repositorioParametros.PermitirDecimales){
            
            foreach (DataRow rwActual in dts.Tables[0].Rows)
            {
                var valorEscrito = "";
                var parteEntera = "";
                var parteDecimal = "";
                valorEscrito = "";
                parteEntera = "";
                parteDecimal = "";
                decimal valorCheque = Convert.ToDecimal(rwActual["MONTO_CHEQUE"]);
                // Formatting with two decimals in en-US always uses '.' as separator, so 1234.5
                // becomes "1234.50" and splits into "1234" and "50".
                var splitValores = valorCheque.ToString("F2", new System.Globalization.CultureInfo("en-US")).Split('.'); 
                var valEscParteEntera = "";
                var valEscParteDecimal ="";
                if(!(splitValores.Length < 1))
                {
                    parteEntera = splitValores[0];
                    parteDecimal = splitValores[1];
                }
                // Both parts are spelled, although only the integer words are used; the cents
                // appear as digits over 100.
                valEscParteEntera =  (Num2Text(Conversions.ToDouble(parteEntera)));
                valEscParteDecimal =  (Num2Text(Conversions.ToDouble(parteDecimal)));

                // e.g. 1234.50 gives "MIL DOSCIENTOS TREINTA Y CUATRO CON 50/100", and 1234.00
                // gives "MIL DOSCIENTOS TREINTA Y CUATRO CON 00/100".
                if (Conversions.ToInteger(parteDecimal) > 0)
                    rwActual["MONTO_ESCRITO_CHEQUE"] = valEscParteEntera + " CON " + parteDecimal + "/100";
                else
                {
                    rwActual["MONTO_ESCRITO_CHEQUE"] = valEscParteEntera + " CON " + "00/100";
                }
                // FormatNumber uses the current culture's separators, and the asterisks and
                // trailing ".-" pad the figure, e.g. "****1,234.50.-" under en-US.
                textoExtensor = Strings.FormatNumber(rwActual["MONTO_CHEQUE"].ToString(), 2);
                rwActual["MONTO_FORMATEADO_CHEQUE"] = "****" + textoExtensor + ".-";
                // Each of the three account columns is looked up in turn; a description is written
                // only when Leer finds the account, otherwise the column keeps what the procedure
                // returned.
                cuenta.Cuenta = Conversions.ToString(rwActual["CUENTA_CONTABLE_BANCO_CTATE"]);
                if (cuenta.Leer(false))
                    rwActual["DESCRIPCION_CUENTA_CONTABLE_BANCO_CTATE"] = cuenta.Descripcion;

                cuenta.Cuenta = Conversions.ToString(rwActual["CUENTA_CONTABLE_AFECHA_CTATE"]);
                if (cuenta.Leer(false))
                    rwActual["DESCRIPCION_CUENTA_CONTABLE_AFECHA_CTATE"] = cuenta.Descripcion;

                cuenta.Cuenta = Conversions.ToString(rwActual["CUENTA_CONTABLE_CONCEPTO_PAGO"]);
                if (cuenta.Leer(false))
                    rwActual["DESCRIPCION_CUENTA_CONTABLE_CONCEPTO_PAGO"] = cuenta.Descripcion;
            }
            }else{
                foreach (DataRow rwActual in dts.Tables[0].Rows)
            {

                // Without decimals the whole amount is spelled, e.g. 2500 becomes "DOS MIL
                // QUINIENTOS", and the figure is formatted with no decimal places.
                rwActual["MONTO_ESCRITO_CHEQUE"] = Num2Text(Conversions.ToDouble(rwActual["MONTO_CHEQUE"]));
                textoExtensor = Strings.FormatNumber(rwActual["MONTO_CHEQUE"].ToString(), 0);
                rwActual["MONTO_FORMATEADO_CHEQUE"] = "****" + textoExtensor + ".-";
                cuenta.Cuenta = Conversions.ToString(rwActual["CUENTA_CONTABLE_BANCO_CTATE"]);
                if (cuenta.Leer(false))
                    rwActual["DESCRIPCION_CUENTA_CONTABLE_BANCO_CTATE"] = cuenta.Descripcion;

                cuenta.Cuenta = Conversions.ToString(rwActual["CUENTA_CONTABLE_AFECHA_CTATE"]);
                if (cuenta.Leer(false))
                    rwActual["DESCRIPCION_CUENTA_CONTABLE_AFECHA_CTATE"] = cuenta.Descripcion;

                cuenta.Cuenta = Conversions.ToString(rwActual["CUENTA_CONTABLE_CONCEPTO_PAGO"]);
                if (cuenta.Leer(false))
                    rwActual["DESCRIPCION_CUENTA_CONTABLE_CONCEPTO_PAGO"] = cuenta.Descripcion;
            }
            }

            // Table names depend on position, so the template procedure must return at least three
            // result sets in this order.
            dts.Tables[0].TableName = "DATOS CHEQUE";
            dts.Tables[1].TableName = "DOCUMENTOS";
            dts.Tables[2].TableName = "DETALLE CONTABLE";

            // The liquidation procedure must add nine more result sets, taking the count to
            // twelve, in the order named here.
            if(MdlVariables.pais == 507){
                dts.Tables[3].TableName = "FICHA";
                dts.Tables[4].TableName = "HABERES";
                dts.Tables[5].TableName = "DESCUENTOS";
                dts.Tables[6].TableName = "MENSUALES";
                dts.Tables[7].TableName = "RESULTADOS";
                dts.Tables[8].TableName = "DATOS PLANTILLA";
                dts.Tables[9].TableName = "MOVIMIENTOS PERSONAL";
                dts.Tables[10].TableName = "FACTORES";
                dts.Tables[11].TableName = "DATOS FIJOS FICHA";
            }
            conn.Close();
            return dts;
        }


        /// <summary>
        /// Finds the active worker row for _rut in the year and month of _fechaCheque and copies
        /// its file number into _ficha; returns true when a row exists, even if its ficha is NULL.
        /// </summary>
        public bool LeerFicha()
        {
            bool result = false;
            string sql = " SELECT ficha FROM remTrabajadores";
            sql = sql + "  WHERE rut=" + Conversions.ToString(_rut);
            sql = sql + "  AND periodo=" + Conversions.ToString(DateAndTime.Year(_fechaCheque));
            sql = sql + "  AND mes=" + Conversions.ToString(DateAndTime.Month(_fechaCheque));
            sql += "  AND activo = 1";
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
            {
                if (Information.IsDBNull(dr["ficha"]) == false)
                    _ficha = dr["ficha"].ToString();

                result = true;
            }
            else
            {
                result = false;
            }
            dr.Close();
            _bd.CerrarBD();
            return result;
        }

        /// <summary>
        /// Spells a number in Spanish capital words by recursion: small values come from a fixed
        /// list, larger ones are split into a leading part and a remainder that are spelled
        /// separately. The branches compare exact values and split by integer division, so they
        /// give these words only for non-negative whole numbers.
        /// </summary>
        public string Num2Text(double value)
        {
            string output;
            double dValue = value;

            if (dValue == 0) output = "CERO";
            else if (dValue == 1) output = "UN";
            else if (dValue == 2) output = "DOS";
            else if (dValue == 3) output = "TRES";
            else if (dValue == 4) output = "CUATRO";
            else if (dValue == 5) output = "CINCO";
            else if (dValue == 6) output = "SEIS";
            else if (dValue == 7) output = "SIETE";
            else if (dValue == 8) output = "OCHO";
            else if (dValue == 9) output = "NUEVE";
            else if (dValue == 10) output = "DIEZ";
            else if (dValue == 11) output = "ONCE";
            else if (dValue == 12) output = "DOCE";
            else if (dValue == 13) output = "TRECE";
            else if (dValue == 14) output = "CATORCE";
            else if (dValue == 15) output = "QUINCE";
            else if (dValue < 20) output = "DIECI" + Num2Text(value - 10);
            else if (dValue == 20) output = "VEINTE";
            else if (dValue < 30) output = "VEINTI" + Num2Text(value - 20);
            else if (dValue == 30) output = "TREINTA";
            else if (dValue == 40) output = "CUARENTA";
            else if (dValue == 50) output = "CINCUENTA";
            else if (dValue == 60) output = "SESENTA";
            else if (dValue == 70) output = "SETENTA";
            else if (dValue == 80) output = "OCHENTA";
            else if (dValue == 90) output = "NOVENTA";
            else if (dValue < 100) output = Num2Text(checked(Conversion.Int((long)Math.Round(value) / 10L) * 10L)) + " Y " + Num2Text(value % 10);
            else if (dValue == 100) output = "CIEN";
            else if (dValue < 200) output = "CIENTO " + Num2Text(value - 100);
            else if ((dValue == 200) || (dValue == 300) || (dValue == 400) || (dValue == 600) || (dValue == 800)) output = Num2Text(Conversion.Int(checked((long)Math.Round(value)) / 100L)) + "CIENTOS";
            else if (dValue == 500) output = "QUINIENTOS";
            else if (dValue == 700) output = "SETECIENTOS";
            else if (dValue == 900) output = "NOVECIENTOS";
            else if (dValue < 1000) output = Num2Text(checked(Conversion.Int((long)Math.Round(value) / 100L) * 100L)) + " " + Num2Text(value % 100);
            else if (dValue == 1000) output = "MIL";
            else if (dValue < 2000) output = "MIL " + Num2Text(value % 1000);
            else if (dValue < 1000000.0)
            {
                // Thousands from 2000 spell the thousands count then " MIL", adding the remainder
                // only when non-zero, e.g. 21000 gives "VEINTIUN MIL" and 2500 gives "DOS MIL
                // QUINIENTOS".
                output = Num2Text(Conversion.Int(checked((long)Math.Round(value)) / 1000L)) + " MIL";
                if ((value % 1000.0) != 0.0) output = output + " " + Num2Text(value % 1000.0);
            }
            else if (dValue == 1000000.0) output = "UN MILLON";
            else if (dValue < 2000000.0) output = "UN MILLON " + Num2Text(value % 1000000.0);
            else if (dValue < 1.0E+12)
            {
                // "MILLONES " ends with a space and a space is added again before the remainder,
                // so 3000000 gives "TRES MILLONES " and 3500000 gives "TRES MILLONES  QUINIENTOS
                // MIL" with two spaces.
                output = Num2Text(Conversion.Int(value / 1000000.0)) + " MILLONES ";
                if ((value - Conversion.Int(value / 1000000.0) * 1000000.0) != 0.0) output = output + " " + Num2Text(value - Conversion.Int(value / 1000000.0) * 1000000.0);
            }
            else if (dValue == 1.0E+12) output = "UN BILLON";
            else if (dValue < 2.0E+12) output = "UN BILLON " + Num2Text(value - Conversion.Int(value / 1.0E+12) * 1.0E+12);
            else
            {
                output = Num2Text(Conversion.Int(value / 1.0E+12)) + " BILLONES";
                if ((value - Conversion.Int(value / 1.0E+12) * 1.0E+12) != 0.0) output = output + " " + Num2Text(value - Conversion.Int(value / 1.0E+12) * 1.0E+12);
            }
            return output;
        }

        /// <summary>
        /// Runs the same sp_cobPagoDocumentosDel call with the same arguments as Borrar, returning
        /// false on an exception.
        /// </summary>
        public bool BorrarCheque()
        {
            bool borrarChequeRet = default;
            try
            {
                string sql = "sp_cobPagoDocumentosDel ";
                sql = sql + " " + _id;              //@id                 numeric(18, 0),
                sql = sql + ", " + banco;           //@banco              int,
                sql = sql + ", '" + serie + "' ";   //@serie              varchar(20),
                sql = sql + ", " + _rut;             //@rut                numeric(18, 0),
                sql = sql + ", '" + Conversions.ToString(_fecha) + "' ";  //@fecmovimientos     datetime
                borrarChequeRet = _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                borrarChequeRet = false;
                ProjectData.ClearProjectError();
            }
            return borrarChequeRet;
        }

        /// <summary>
        /// Sets the state of the cheque whose id is _id_Cheque and returns EjecutarSQL's result, or
        /// false on an exception.
        /// </summary>
        public bool EstadoCheque()
        {
            try
            {
                string sql = "UPDATE finCheques ";
                sql = sql + "SET estado =" + _estado;
                sql = sql + "WHERE id_cheque=" + _id_Cheque;
                return _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Stamps the accounting voucher type, number and date on the listed cheques of the account
        /// in _id_Misbancos and marks them contabilizado = 1.
        /// </summary>
        public bool ComprobanteCheque()
        {
            try
            {
                string sql = "  UPDATE finCheques ";
                sql = sql + " SET    tipoCompro = " + _tipoCompro;
                sql = sql + " ,      numCompro = " + _numCompro;
                sql = sql + " ,      fecCompro = '" + Conversions.ToString(_fecCompro) + "'";
                sql += " ,      contabilizado = 1 ";
                sql = sql + " WHERE  id_misbancos = " + _id_Misbancos;
                sql = sql + " AND    Num_Cheque IN (" + _loscheques + ")";
                return _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Stamps a voucher on every payment or advance row in the fechamov range that has no
        /// voucher yet; concepto 1 touches only type 1 advances, any other value touches document
        /// payments and then type 2 advances.
        /// </summary>
        public bool ComprobantePagos(long concepto, string fechaIni, string fechaFin)
        {
            bool output = false;
            string sql;

            if (concepto == 1L)
            {
                sql = "  UPDATE cobAnticipos ";
                sql = sql + " SET    tipocontable = " + _tipoCompro;
                sql = sql + ",       comprocontable = " + _numCompro;
                sql = sql + ",       fechacontable = '" + Conversions.ToString(_fecCompro) + "'";
                // Only this branch also sets centralizado to 's'; the type 2 advances below are
                // stamped without it.
                sql += ",       centralizado = 's'";
                sql += " WHERE (comprocontable = 0)";
                // BETWEEN includes both dates, and the bounds are inlined as quoted text, so their
                // format must be one the server accepts.
                sql = sql + " AND   (fechamov BETWEEN '" + fechaIni + "' AND '" + fechaFin + "')";
                sql += " AND   tipo=1";
                output = _bd.EjecutarSQL(sql);
            }
            else
            {
                sql = "  UPDATE cobPagoDocumentos ";
                sql = sql + " SET    tipocontable = " + _tipoCompro;
                sql = sql + ",       comprocontable = " + _numCompro;
                sql = sql + ",       fechacontable = '" + Conversions.ToString(_fecCompro) + "'";
                sql += " WHERE (comprocontable = 0)";
                sql = sql + " AND   (fechamov BETWEEN '" + fechaIni + "' AND '" + fechaFin + "')";
                // The advance update runs only when the payment update reports success, so a
                // failure there leaves both tables untouched by the second step; no try/catch
                // wraps these calls.
                if (_bd.EjecutarSQL(sql) == true)
                {
                    sql = "  UPDATE cobAnticipos ";
                    sql = sql + " SET    tipocontable = " + _tipoCompro;
                    sql = sql + ",       comprocontable = " + _numCompro;
                    sql = sql + ",       fechacontable = '" + Conversions.ToString(_fecCompro) + "'";
                    sql += " WHERE (comprocontable = 0)";
                    sql = sql + " AND   (fechamov BETWEEN '" + fechaIni + "' AND '" + fechaFin + "')";
                    sql += " AND   tipo=2";
                    output = _bd.EjecutarSQL(sql);
                }
            }

            return output;
        }

        /// <summary>
        /// Like ComprobantePagos but selects rows by id instead of date: concepto 1 stamps the type
        /// 1 advance whose id equals the ID property and ignores idini and idfin, while other
        /// values stamp the payment rows with ids from idini to idfin inclusive.
        /// </summary>
        public bool ComprobantePagosAuto(long concepto, int idini, int idfin)
        {
            bool output = false;
            string sql;

            if (concepto == 1L)
            {
                sql = "  UPDATE cobAnticipos ";
                sql = sql + " SET    tipocontable = " + _tipoCompro;
                sql = sql + ",       comprocontable = " + _numCompro;
                sql = sql + ",       fechacontable = '" + Conversions.ToString(_fecCompro) + "'";
                sql += " WHERE (comprocontable = 0)";
                sql = sql + " AND   id = " + ID;
                sql += " AND   tipo=1";
                output = _bd.EjecutarSQL(sql);
            }
            else
            {
                sql = "  UPDATE cobPagoDocumentos ";
                sql = sql + " SET    tipocontable = " + _tipoCompro;
                sql = sql + ",       comprocontable = " + _numCompro;
                sql = sql + ",       fechacontable = '" + Conversions.ToString(_fecCompro) + "'";
                sql += " WHERE (comprocontable = 0)";
                // e.g. idini 120 and idfin 130 stamp rows 120 through 130 that still have
                // comprocontable 0.
                sql += $" AND   (id BETWEEN {idini} AND {idfin} )";
                output = _bd.EjecutarSQL(sql);
            }

            return output;

        }


        /// <summary>
        /// Stamps one advance (concepto 1, also marked centralizado) or one payment row with the
        /// given voucher; unlike ComprobantePagos it does not require comprocontable to be 0, so an
        /// existing stamp is replaced.
        /// </summary>
        public bool MarcaCentralizacionPagos(string concepto, string id, string tipocompro, string numcompro, DateTime fechacompro)
        {
            bool output;

            try
            {
                string sql;

                // concepto is compared as a number, so a non-numeric value throws, is caught, and
                // yields false.
                if (Conversions.ToDouble(concepto) == 1d)
                {
                    sql = "  UPDATE cobAnticipos ";
                    sql = sql + " SET    tipocontable = " + tipocompro;
                    sql = sql + ",       comprocontable = " + numcompro;
                    sql = sql + ",       fechacontable = '" + Conversions.ToString(fechacompro) + "'";
                    sql += ",       centralizado = 's'";
                    sql = sql + " WHERE id_anticipo = " + id;
                    output = _bd.EjecutarSQL(sql);
                }
                else
                {
                    sql = "  UPDATE cobPagoDocumentos ";
                    sql = sql + " SET    tipocontable = " + tipocompro;
                    sql = sql + ",       comprocontable = " + numcompro;
                    sql = sql + ",       fechacontable = '" + Conversions.ToString(fechacompro) + "'";
                    sql = sql + " WHERE id = " + id;
                    output = _bd.EjecutarSQL(sql);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                output = false;
                ProjectData.ClearProjectError();
            }

            return output;
        }

        /// <summary>
        /// Stamps a voucher on every cheque whose id is in the comma-separated list; it leaves
        /// contabilizado unchanged and returns true whenever no exception occurs, whatever
        /// EjecutarSQL reports.
        /// </summary>
        public bool MarcaCentralizado(string id, string tipocompro, string numcompro, DateTime fechacompro)
        {
            try
            {
                string sql = " UPDATE  finCheques ";
                sql = sql + " SET tipoCompro =" + tipocompro;
                sql = sql + " , numCompro =" + numcompro;
                sql = sql + " , fecCompro ='" + Conversions.ToString(fechacompro) + "'";
                sql = sql + " WHERE Id_Cheque IN (" + id + ")";
                _bd.EjecutarSQL(sql);
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Stamps the voucher on every payment linked to the given statement line and returns
        /// EjecutarSQL's result.
        /// </summary>
        public bool MarcaDesdeCartola(string idCartola, string tipocompro, string numcompro, DateTime fechacompro)
        {
            try
            {
                string sql = " UPDATE  cobPagoDocumentos ";
                sql = sql + " SET tipocontable =" + tipocompro;
                sql = sql + " , comprocontable =" + numcompro;
                sql = sql + " , fechacontable ='" + Conversions.ToString(fechacompro) + "'";
                sql = sql + " WHERE idcartola = " + idCartola;
                var flag = _bd.EjecutarSQL(sql);
                return flag;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Cancelaciones Cheque F10
        /// </summary>
        public DataSet CancelacionesCheque()
        {
            // Lists the documents cancelled by the cheque; the id is read through the virtual
            // Id_cheque property rather than the field.
            string sql = "  SELECT     id_cheque, cta_cte, Num_Documento, Tipo_Documento, Fecha_Vencimiento, monto";
            sql += " FROM         finCancelaciones ";
            sql = sql + " WHERE id_cheque =" + this.Id_cheque;
            _bd.SetSentencia(sql);
            return _bd.ObtenerDataset();
        }

        /// <summary>
        /// Montos rendicion
        /// </summary>
        public long Monto_Rendicion()
        {
            // Sums the detail amounts of type 1 returns whose header numero equals the cheque id;
            // with no rows SUM is NULL and the method returns 0.
            long output = 0L;
            string sql = " SELECT     SUM(finDetRendiciones.monto) AS monto";
            sql += " FROM         finEncRendiciones INNER JOIN";
            sql += " finDetRendiciones ON finEncRendiciones.id_rendicion = finDetRendiciones.id_rendicion";
            sql += " WHERE     (finEncRendiciones.tipo_ingreso = 1) ";
            sql = sql + " AND finEncRendiciones.numero = " + _id_Cheque;
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
            {
                if (Information.IsDBNull(dr["monto"]) == false)
                    output = Conversions.ToLong(dr["monto"]);
                dr.Close();
            }
            else
            {
                dr.Close();
            }

            return output;
        }

        /// <summary>
        /// Cancelaciones Otros Pagos F7
        /// </summary>
        public bool BorrarAnticipo()
        {
            // Deletes the advance whose id_anticipo equals id_excedente; false on an exception.
            try
            {
                string sql = "DELETE COBANTICIPOS WHERE ID_ANTICIPO=" + id_excedente;
                return _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        #region FUNCIONES EXPORTACION


        /// <summary>
        /// Payment grid; filtro must contain all ten keys, the last being ndoc.
        /// </summary>
        public DataSet listarPagos(Dictionary<string, string> filtro)
        {
            string sql = "  sp_finGrillaPagos ";
            sql = sql + " @rut";
            sql = sql + ", @fechaIni";
            sql = sql + ", @fechaFin";
            sql = sql + ", @estado";
            sql = sql + ", @tipoAnticipo";
            sql = sql + ", @codsuc";
            sql = sql + ", @codven";
            sql = sql + ", @codcob";
            sql = sql + ", @formapago";
            sql = sql + ", @ndoc";
            _bd.SetSentencia(sql);
            return _bd.ObtenerDataset(Parametros(filtro, "rut", "fechaIni", "fechaFin", "estado", "tipoAnticipo", "codsuc", "codven", "codcob", "formapago", "ndoc"));
        }


        /// <summary>
        /// Advance grid with the same filters as listarPagos except the last key, nref instead of
        /// ndoc.
        /// </summary>
        public DataSet listarAnticipos(Dictionary<string, string> filtro)
        {
            string sql = "  sp_finGrillaAnticipos ";
            sql = sql + " @rut";
            sql = sql + ", @fechaIni";
            sql = sql + ", @fechaFin";
            sql = sql + ", @estado";
            sql = sql + ", @tipoAnticipo";
            sql = sql + ", @codsuc";
            sql = sql + ", @codven";
            sql = sql + ", @codcob";
            sql = sql + ", @formapago";
            sql = sql + ", @nref";
            _bd.SetSentencia(sql);
            return _bd.ObtenerDataset(Parametros(filtro, "rut", "fechaIni", "fechaFin", "estado", "tipoAnticipo", "codsuc", "codven", "codcob", "formapago", "nref"));
        }


        /// <summary>
        /// Overwrites payment form, amount, due date and description of row _id, unlike update,
        /// which adds to the amount; returns true whenever no exception occurs and does not clear
        /// _glosa.
        /// </summary>
        public bool updatePagoDoc()
        {
            try
            {
                string sql = "UPDATE cobPagoDocumentos SET";
                sql = sql + " fpago = " + _fpago;
                sql = sql + ", monto = " + _monto.ToString(CultureInfo.InvariantCulture);
                sql = sql + ", vencimiento = '" + Conversions.ToString(_vencimiento) + "'";
                sql = sql + ", glosa = @glosa";
                sql = sql + " WHERE id = " + _id;
                _bd.EjecutarSQL(sql, new SqlParameter("@glosa", _glosa ?? ""));
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Writes the importer value onto row _id; returns true whenever no exception occurs.
        /// </summary>
        public bool ActualizarImportadorCartola()
        {
            try
            {
                string sql = "UPDATE cobPagoDocumentos SET";
                sql = sql + " importacionCartola = " + _importadorCartola;
                sql = sql + " WHERE id = " + _id;
                _bd.EjecutarSQL(sql);
                return true;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Looks for a statement line in finCartola with the same date, concept type and exact
        /// amount; the first match is copied into _id, TipoConcepto, _fecha and _monto, so _id then
        /// holds the statement line id rather than a payment id.
        /// </summary>
        public bool LeerConciliado()
        {
            bool result = default;
            SqlDataReader dr = default;

            try
            {
                string sql = "select id, tipoConcepto, fecha, monto from finCartola";
                sql = sql + " WHERE fecha = '" + Conversions.ToString(_fecha) + "' ";
                sql = sql + " and tipoConcepto = " + TipoConcepto;
                // Amounts are compared for exact equality, written with '.' by the invariant
                // culture, e.g. 1500.5.
                sql = sql + " and monto = " + _monto.ToString(CultureInfo.InvariantCulture);
                dr = _bd.obtenerDatos(sql);
                // A null reader is treated as not found instead of raising an exception.
                if (Information.IsNothing(dr))
                {
                    return false;
                }

                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["id"]) == false)
                        _id = Conversions.ToString(dr["id"]);
                    if (Information.IsDBNull(dr["tipoConcepto"]) == false)
                        TipoConcepto = Conversions.ToInteger(dr["tipoConcepto"].ToString());
                    if (Information.IsDBNull(dr["fecha"]) == false)
                        _fecha = Conversions.ToDate(dr["fecha"].ToString());
                    if (Information.IsDBNull(dr["monto"]) == false)
                        _monto = Conversions.ToDouble(dr["monto"]);
                    result = true;
                }

                dr.Close();
                _bd.CerrarBD();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                result = false;
                // The reader is closed on failure only if it was opened, and the method returns
                // false.
                if (dr != null)
                    dr.Close();
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// Runs the same query and copies the same columns as LeerConciliado.
        /// </summary>
        public bool LeerTransactionReference()
        {
            bool result = default;
            SqlDataReader dr = default;

            try
            {
                string sql = "select id, tipoConcepto, fecha, monto from finCartola";
                sql = sql + " WHERE fecha = '" + Conversions.ToString(_fecha) + "' ";
                sql = sql + " and tipoConcepto = " + TipoConcepto;
                sql = sql + " and monto = " + _monto.ToString(CultureInfo.InvariantCulture);
                dr = _bd.obtenerDatos(sql);
                if (Information.IsNothing(dr))
                {
                    return false;
                }

                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["id"]) == false)
                        _id = Conversions.ToString(dr["id"]);
                    if (Information.IsDBNull(dr["tipoConcepto"]) == false)
                        TipoConcepto = Conversions.ToInteger(dr["tipoConcepto"].ToString());
                    if (Information.IsDBNull(dr["fecha"]) == false)
                        _fecha = Conversions.ToDate(dr["fecha"].ToString());
                    if (Information.IsDBNull(dr["monto"]) == false)
                        _monto = Conversions.ToDouble(dr["monto"]);
                    result = true;
                }

                dr.Close();
                _bd.CerrarBD();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                result = false;
                if (dr != null)
                    dr.Close();
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// Matches a statement line by document number and amount instead of date and concept,
        /// copying id, number and amount from the first match.
        /// </summary>
        public bool LeerConciliadoTipo1()
        {
            bool result = default;
            SqlDataReader dr = default;

            try
            {
                string sql = "select id, numDocumento, monto from finCartola";
                sql = sql + " WHERE numDocumento = " + _numdcto;
                sql = sql + " and monto = " + _monto.ToString(CultureInfo.InvariantCulture);
                dr = _bd.obtenerDatos(sql);
                if (Information.IsNothing(dr))
                {
                    return false;
                }

                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["id"]) == false)
                        _id = Conversions.ToString(dr["id"]);
                    if (Information.IsDBNull(dr["numDocumento"]) == false)
                        _numdcto = Conversions.ToInteger(dr["numDocumento"]);
                    if (Information.IsDBNull(dr["monto"]) == false)
                        _monto = Conversions.ToDouble(dr["monto"]);
                    result = true;
                }

                dr.Close();
                _bd.CerrarBD();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                result = false;
                if (dr != null)
                    dr.Close();
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// Stamps the voucher on every payment linked to _idCartola; the "0" prefix turns an empty
        /// number or type into 0, e.g. "35" is sent as 035.
        /// </summary>
        public bool ActualizarPagoDocto(string nCompro, string tipoCompro, DateTime fechaCompro)
        {
            try
            {
                string sql = " UPDATE cobPagoDocumentos ";
                sql = sql + " SET comprocontable = 0" + nCompro;
                sql = sql + ", tipocontable = 0" + tipoCompro;
                sql = sql + ", fechacontable = '" + Conversions.ToString(fechaCompro) + "'";
                sql = sql + " WHERE idcartola = " + _idCartola;
                return _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Links all rows of payment group _idPago to the statement line _idCartola, e.g. idCartola
        /// 15 is written as 015, which SQL reads as 15.
        /// </summary>
        public bool InsertaCartola()
        {
            try
            {
                string sql = " UPDATE cobPagoDocumentos ";
                sql = sql + " SET idcartola = 0" + _idCartola;
                sql = sql + " WHERE idPago = " + _idPago;
                return _bd.EjecutarSQL(sql);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                ProjectData.ClearProjectError();
                return false;
            }
        }

        /// <summary>
        /// Returns the voucher number of payment row _id, 0 when the row is missing, has no voucher
        /// or the query fails, and as a side effect loads its idPago into _idPago.
        /// </summary>
        public int RevisaCentralizacionPagos()
        {
            int output;
            string sql;
            SqlDataReader dr;
            var cont = 0;

            try
            {
                sql = " SELECT comprocontable, idPago ";
                sql += " FROM cobPagoDocumentos ";
                sql = sql + " WHERE id = " + _id;
                dr = _bd.obtenerDatos(sql);
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["idPago"]) == false)
                        _idPago = Conversions.ToInteger(dr["idPago"]);

                    if (Information.IsDBNull(dr["comprocontable"]) == false)
                    {
                        cont = Conversions.ToInteger(dr["comprocontable"]);
                        dr.Close();
                    }

                    dr.Close();
                }
                else
                {
                    dr.Close();
                }

                output = cont;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                output = cont;
                ProjectData.ClearProjectError();
            }

            return output;
        }

        /// <summary>
        /// Counts the payment rows linked to statement line _idCartola and stores their highest
        /// idPago in _idPago; 0 is returned when nothing matches or an error occurs.
        /// </summary>
        public int CantidadDocumentos()
        {
            int output;

            try
            {
                string sql = " SELECT COUNT(ndcto) AS cantidad, MAX(idPago) as idPago FROM cobPagoDocumentos ";
                sql = sql + " WHERE idcartola = " + _idCartola;
                var dr = _bd.obtenerDatos(sql);
                if (dr.Read())
                {
                    output = Conversions.ToInteger(dr["cantidad"]);
                    _idPago = Conversions.ToInteger(dr["idPago"]);
                    dr.Close();
                }
                else
                {
                    dr.Close();
                    output = 0;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                output = 0;
                ProjectData.ClearProjectError();
            }

            return output;
        }

        /// <summary>
        /// Copies the customer name for _rut from conCtaCte into _nomcte and returns true when a
        /// row exists, even if the name is NULL.
        /// </summary>
        public bool LeerCliente()
        {
            bool result = default;

            try
            {
                string sql = " SELECT nomcte FROM conCtaCte ";
                sql = sql + " WHERE rutcte = " + _rut;
                var dr = _bd.obtenerDatos(sql);
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["nomcte"]) == false)
                        _nomcte = Conversions.ToString(dr["nomcte"]);
                    dr.Close();
                    return true;
                }

                dr.Close();
                result = false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        /// <summary>
        /// Copies the ID of a row in payment group _idPago into _id; with several rows there is no
        /// ORDER BY, so which row comes first is up to the server.
        /// </summary>
        public bool LeerPorIdPago()
        {
            bool result = default;

            try
            {
                string sql = " SELECT ID FROM cobPagoDocumentos ";
                sql = sql + " WHERE idPago = " + _idPago;
                var dr = _bd.obtenerDatos(sql);
                if (dr.Read())
                {
                    if (Information.IsDBNull(dr["ID"]) == false)
                        _id = Conversions.ToString(dr["ID"]);
                    dr.Close();
                    return true;
                }

                dr.Close();
                result = false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var err = ex;
                result = false;
                ProjectData.ClearProjectError();
            }
            return result;
        }

        #endregion


    }
}
