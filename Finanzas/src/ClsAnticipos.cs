/*
 * Keeps one row of the cobAnticipos table in memory as plain fields and moves it to and from the
 * database through a single BD instance built from a connection string. Grabar sends every field
 * to the sp_cobAnticiposIns procedure, takes back the id it returns and then calls LeerAnticipo to
 * reload the stored row. Later updates (deposit data, balance, accounting mark) each write their
 * own columns keyed by id_anticipo, and RevisaAnticipoEnCartola checks finCartola for a link.
 * Every method catches all exceptions and reports failure as false, so callers learn only success
 * or failure.
 */
using System;

using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public class ClsAnticipos
    {
        /// <summary>
        /// Shared by every method for all reads and writes.
        /// </summary>
        BD _bd;

        private int _id_anticipo;
        private int _rut;
        private int _monto;
        private DateTime _fechamov;
        private DateTime _fechapago;
        private DateTime _fecvencimiento;
        private int _tipo;
        private int _codpag;
        private int _numero;
        private int _tipodocto;
        private int _numdocto;
        private string _comentario;
        private int _foliodep;
        private string _numerodep;
        private DateTime _fechadep;
        private int _bancodep;
        private string _depositado;
        private string _cdeposito;
        private int _conceptoDeposito;
        private string _centralizado;
        private int _comprocontable;
        private int _tipocontable;
        private DateTime _fechacontable;
        private long _idCartola;
        private string _loging;
        private DateTime _fecing;
        private string _logmod;
        private DateTime _fecmod;


        /// <summary>
        /// The connection string is handed to BD unchanged, and nothing touches the database until
        /// a method is called.
        /// </summary>
        public ClsAnticipos(string strCon)
        {
            _bd = new BD(strCon);
        }

        public int rut
        {
            get { return _rut; }
            set { _rut = value; }
        }

        public int comprocontable
        {
            get { return _comprocontable; }
            set { _comprocontable = value; }
        }        //comprocontable
        public int tipocontable
        {
            get { return _tipocontable; }
            set { _tipocontable = value; }
        }        //tipocontable
        public DateTime fechamov
        {
            get { return _fechamov; }
            set { _fechamov = value; }
        }         //fecha de anticipo
        public DateTime fechapago
        {
            get { return _fechapago; }
            set { _fechapago = value; }
        }
        public DateTime fechacontable
        {
            get { return _fechacontable; }
            set { _fechacontable = value; }
        }   //fecha de comprocontable
        /// <summary>
        /// LeerAnticipo fills this from the monto column, but ActualizaMonto writes it to the saldo
        /// column.
        /// </summary>
        public int monto
        {
            get { return _monto; }
            set { _monto = value; }
        }               //monto
        /// <summary>
        /// MarcaCentralizado stores 's' in this column in the table without changing this field, so
        /// the field shows it only after LeerAnticipo runs.
        /// </summary>
        public string centralizado
        {
            get { return _centralizado; }
            set { _centralizado = value; }
        }        //centralizado s/n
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
        public DateTime fecmod
        {
            get { return _fecmod; }
            set { _fecmod = value; }
        }
        public string logmod
        {
            get { return _logmod; }
            set { _logmod = value; }
        }
        public string comentario
        {
            get { return _comentario; }
            set { _comentario = value; }
        }        //comentario

        public int foliodep
        {
            get { return _foliodep; }
            set { _foliodep = value; }
        }        //foliodep
        public string numerodep
        {
            get { return _numerodep; }
            set { _numerodep = value; }
        }       //documento
        public DateTime fechadep
        {
            get { return _fechadep; }
            set { _fechadep = value; }
        }
        public int bancodep
        {
            get { return _bancodep; }
            set { _bancodep = value; }
        }            //banco
        public string cdeposito
        {
            get { return _cdeposito; }
            set { _cdeposito = value; }
        }
        public string depositado
        {
            get { return _depositado; }
            set { _depositado = value; }
        }
        public int conceptoDeposito
        {
            get { return _conceptoDeposito; }
            set { _conceptoDeposito = value; }
        }   //CONCEPTO DE DEPOSITO

        public int codpag
        {
            get { return _codpag; }
            set { _codpag = value; }
        }               //condicion de pago

        /// <summary>
        /// Grabar sends this to the insert procedure and replaces it with the id the procedure
        /// returns, and every other method uses it as the row key.
        /// </summary>
        public int id_anticipo
        {
            get { return _id_anticipo; }
            set { _id_anticipo = value; }
        }

        public int tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        public int numero
        {
            get { return _numero; }
            set { _numero = value; }
        }

        public int tipodocto
        {
            get { return _tipodocto; }
            set { _tipodocto = value; }
        }        //tipodocto
        public int numdocto
        {
            get { return _numdocto; }
            set { _numdocto = value; }
        }         //numdocto
        public DateTime fecvencimiento
        {
            get { return _fecvencimiento; }
            set { _fecvencimiento = value; }
        }

        /// <summary>
        /// Only LeerAnticipo sets this, from the idcartola column.
        /// </summary>
        public long idCartola
        {
            get { return _idCartola; }
            set { _idCartola = value; }
        }

        /// <summary>
        /// Doubles each single quote so text stays inside its quoted SQL literal, and turns null
        /// into an empty string. For example, O'Hara becomes O''Hara.
        /// </summary>
        private static string EscaparTexto(string texto)
        {
            return (texto ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when the procedure gives back a row. In that case the fields are also
        /// reloaded from the table by LeerAnticipo.
        /// </summary>
        public bool Grabar()
        {
            bool gra;
            try
            {
                string cmd;

                // Parameters are passed by position, so their order here must match the
                // declaration of sp_cobAnticiposIns.
                cmd = " EXEC sp_cobAnticiposIns " + Conversions.ToString(_id_anticipo);
                // The leading "0" makes each number literal read the same in SQL: rut 12345
                // becomes 012345, which is 12345, and -5 becomes 0-5, which the server evaluates
                // to -5.
                cmd += ", 0" + Conversions.ToString(_rut);
                //--------------------monto
                cmd += ", 0" + Conversions.ToString(_monto);
                // Dates go as quoted text in the form Conversions.ToString gives, and the server
                // must be able to parse that form.
                cmd += ", '" + Conversions.ToString(_fechamov) + "' ";
                cmd += ", '" + Conversions.ToString(_fechapago) + "' ";
                cmd += ", '" + Conversions.ToString(_fecvencimiento) + "' ";
                cmd += ", 0" + Conversions.ToString(_tipo);
                cmd += ", 0" + Conversions.ToString(_codpag);
                // An int always passes the IsNumeric test, so _numero is sent in the same way as
                // the other numbers.
                cmd += ", 0" + Conversions.ToString(Interaction.IIf(Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric(_numero), _numero, 0));
                cmd += ", '" + EscaparTexto(_comentario) + "' ";
                cmd += ", 0" + Conversions.ToString(_tipodocto);
                cmd += ", 0" + Conversions.ToString(_numdocto);
                // The user id is the last parameter and is quoted without going through
                // EscaparTexto.
                cmd += ", '" + MdlVariables.login_id + "' ";

                SqlDataReader drd = _bd.obtenerDatos(cmd);

                if (drd.Read())
                {
                    // If the id_anticipo column is null, the current _id_anticipo is kept, so a
                    // returned row still counts as a save.
                    _id_anticipo = Conversions.ToInteger(Interaction.IIf(!Information.IsDBNull(drd["id_anticipo"]), drd["id_anticipo"], _id_anticipo));
                    // The reader is closed before LeerAnticipo opens its own reader on the same
                    // BD.
                    drd.Close();

                    // Reloads the row just written, so any column values the procedure set are
                    // copied back into the fields. The result of this call is ignored.
                    LeerAnticipo();

                    gra = true;
                }
                else
                {
                    drd.Close();
                    gra = false;
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded, so the caller sees only false.
                gra = false;
            }


            return gra;
        }      


        /// <summary>
        /// Writes the current monto field into the saldo column and stamps logmod with the user id
        /// and fecmod with the current time. The result is what EjecutarSQL returns.
        /// </summary>
        public bool ActualizaMonto()
        {
            bool gra = false;

            try
            {
                string comm = "  UPDATE cobAnticipos";
                comm += " SET saldo =" + Conversions.ToString(_monto);
                comm += " , logmod = '" + MdlVariables.login_id + "'";
                comm += " , fecmod = '" + Conversions.ToString(DateAndTime.Now) + "'";
                comm += " WHERE id_anticipo = " + Conversions.ToString(_id_anticipo);

                gra = _bd.EjecutarSQL(comm);
            }
            catch (Exception ex)
            {
                gra = false;
            }

            return gra;
        }

        /// <summary>
        /// Copies one cobAnticipos row into the fields. A column that is null leaves its field with
        /// its old value. rut, tipo, tipodocto, fechapago, foliodep and fechacontable are not read
        /// and keep what they held.
        /// </summary>
        public bool LeerAnticipo()
        {
            bool ler = false;
            try
            {
                string comm = " SELECT * FROM cobAnticipos ";
                comm += " WHERE id_anticipo = " + Conversions.ToString(_id_anticipo);

                // An id of zero or less returns false without any query. This is the case for a
                // new object that was never saved.
                if (_id_anticipo > 0)
                {
                    SqlDataReader drd = _bd.obtenerDatos(comm);

                    if (drd.Read())
                    {

                        if (!Information.IsDBNull(drd["fechamov"])) _fechamov = Conversions.ToDate(drd["fechamov"]);
                        if (!Information.IsDBNull(drd["codpag"])) _codpag = Conversions.ToInteger(drd["codpag"]);
                        if (!Information.IsDBNull(drd["numero"])) _numero = Conversions.ToInteger(drd["numero"]);
                        if (!Information.IsDBNull(drd["numDocto"])) _numdocto = Conversions.ToInteger(drd["numDocto"]);
                        if (!Information.IsDBNull(drd["monto"])) _monto = Conversions.ToInteger(drd["monto"]);
                        // The vencimiento column fills _fecvencimiento, while the insert procedure
                        // receives that value by position.
                        if (!Information.IsDBNull(drd["vencimiento"])) _fecvencimiento = Conversions.ToDate(drd["vencimiento"]);
                        if (!Information.IsDBNull(drd["comentario"])) _comentario = Conversions.ToString(drd["comentario"]);
                        if (!Information.IsDBNull(drd["centralizado"])) _centralizado = Conversions.ToString(drd["centralizado"]);
                        if (!Information.IsDBNull(drd["idcartola"])) _idCartola = Conversions.ToLong(drd["idcartola"]);


                        if (!Information.IsDBNull(drd["comprocontable"])) _comprocontable = Conversions.ToInteger(drd["comprocontable"]);
                        if (!Information.IsDBNull(drd["tipocontable"])) _tipocontable = Conversions.ToInteger(drd["tipocontable"]);

                        if (!Information.IsDBNull(drd["numerodep"])) _numerodep = Conversions.ToString(drd["numerodep"]);
                        if (!Information.IsDBNull(drd["fechadep"])) _fechadep = Conversions.ToDate(drd["fechadep"]);
                        if (!Information.IsDBNull(drd["bancodep"])) _bancodep = Conversions.ToInteger(drd["bancodep"]);
                        if (!Information.IsDBNull(drd["depositado"])) _depositado = Conversions.ToString(drd["depositado"]);
                        if (!Information.IsDBNull(drd["cdeposito"])) _cdeposito = Conversions.ToString(drd["cdeposito"]);
                        if (!Information.IsDBNull(drd["conceptoDeposito"])) _conceptoDeposito = Conversions.ToInteger(drd["conceptoDeposito"]);
                        
                        if (!Information.IsDBNull(drd["loging"])) _loging = Conversions.ToString(drd["loging"]);
                        if (!Information.IsDBNull(drd["fecing"])) _fecing = Conversions.ToDate(drd["fecing"]);
                        if (!Information.IsDBNull(drd["logmod"])) _logmod = Conversions.ToString(drd["logmod"]);
                        if (!Information.IsDBNull(drd["fecmod"])) _fecmod = Conversions.ToDate(drd["fecmod"]);
                       
                        // The reader is closed only after all columns have been read, because
                        // every column is taken from the open row.
                        drd.Close();

                        ler = true;
                    }
                    else
                    {
                        drd.Close();
                        ler = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ler = false;
            }

            return ler;
        }

        /// <summary>
        /// Runs sp_cobAnticiposDel with the current id. Without EXEC, SQL Server runs a procedure
        /// name this way only when it is the first statement of the batch, as it is here.
        /// </summary>
        public bool Eliminar()
        {
            bool eli = false;
            try
            {
                string comm = " sp_cobAnticiposDel " + Conversions.ToString(_id_anticipo);
                eli = _bd.EjecutarSQL(comm);
            }
            catch (Exception ex)
            {
                eli = false;
            }

            return eli;
        }

        /// <summary>
        /// Writes only the deposit columns for the current id, so all other columns of the row stay
        /// as they are. The result is what EjecutarSQL returns.
        /// </summary>
        public bool GrabarDepositado()
        {
            bool gra;
            try
            {
                string cmd = "  UPDATE cobAnticipos";
                cmd += " SET foliodep =" + Conversions.ToString(_foliodep);
                cmd += " , numerodep = '" + EscaparTexto(_numerodep) + "'";
                cmd += " , fechadep = '" + Conversions.ToString(_fechadep) + "'";

                cmd += " , bancodep = " + Conversions.ToString(_bancodep);
                cmd += " , depositado = '" + EscaparTexto(_depositado) + "'";
                cmd += " , cdeposito = '" + EscaparTexto(_cdeposito) + "'";
                // conceptoDeposito is an int but is sent inside quotes, leaving the conversion to
                // the server.
                cmd += " , conceptoDeposito = '" + Conversions.ToString(_conceptoDeposito) + "'";
                cmd += " WHERE id_anticipo = " + Conversions.ToString(_id_anticipo);

                gra = _bd.EjecutarSQL(cmd);
            }
            catch (Exception ex)
            {
                gra = false;
            }

            return gra;
        }

        /// <summary>
        /// Returns true only when finCartola holds a row whose idAnticipo equals the current id. It
        /// returns false for an id of zero or less, for no row, for a null idAnticipo and for any
        /// exception.
        /// </summary>
        public bool RevisaAnticipoEnCartola()
        {

            try
            {
                if (_id_anticipo > 0)
                {
                    string cmd = "  SELECT idAnticipo FROM finCartola";
                    cmd += " WHERE idAnticipo = " + Conversions.ToString(_id_anticipo);

                    SqlDataReader drd = _bd.obtenerDatos(cmd);
                    
                    if (drd.Read())
                    {
                        if (!Information.IsDBNull(drd["idAnticipo"]))
                        {
                         
                            // The WHERE clause already filters on this id, so the comparison
                            // confirms the match on the first row returned.
                            var retval = (_id_anticipo == Conversions.ToInteger(drd["idAnticipo"]));
                            drd.Close();
                            return retval;
                        }


                        drd.Close();
                        return false;
                    }
                    drd.Close();
                    return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }

        }


        /// <summary>
        /// Marks the row whose key is the id argument, which can differ from _id_anticipo, as
        /// centralized with the given accounting voucher type, number and date. None of the
        /// in-memory fields change.
        /// </summary>
        public bool MarcaCentralizado(string id, string tipocompro, string numcompro, DateTime fechacompro)
        {
            bool gra;

            try
            {
                // _bd.CerrarBD() is called before the update is built and run through EjecutarSQL.
                _bd.CerrarBD();
                string comm = " UPDATE  cobAnticipos ";
                comm += " SET tipocontable ='" + EscaparTexto(tipocompro) + "'";
                comm += " , comprocontable ='" + EscaparTexto(numcompro) + "'";
                comm += " , fechacontable ='" + Conversions.ToString(fechacompro) + "'";
                comm += " , centralizado = 's'";
                // The id is quoted as text, so the server converts it to compare with the
                // id_anticipo column.
                comm += " WHERE id_anticipo = '" + EscaparTexto(id) + "'";
               
                gra = _bd.EjecutarSQL(comm);
            }
            catch (Exception ex)
            {
                gra = false;
            }

            return gra;

        }


    }
}
