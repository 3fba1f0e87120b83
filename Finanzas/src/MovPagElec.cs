/*
 * Keeps payroll (nómina) lines in the finNomina table in step with the fields of this object, and
 * also runs older statements against the Nominas, CobDocumentos, Documentos and cyvEncabezado
 * tables. Callers set the public properties and then call a method, which builds SQL from those
 * fields and runs it through the BD helper. The private flag _isondatabase is the shared state
 * between calls: LeerNomina sets it when a row is found, and GrabarNomina uses it to choose UPDATE
 * or INSERT. GrabarNomina then clears it again, so an update needs a fresh LeerNomina first.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PeldarexUtiles;
using System;
using System.Data.SqlClient;

namespace Finanzas
{
    public class MovPagElec
    {
        /// <summary>
        /// Every query and command in the class goes through this single BD instance built from the
        /// given connection string.
        /// </summary>
        public MovPagElec(string strCon)
        {
            _bd = new BD(strCon);
        }

        private string _seleccion;
        public string seleccion { get => _seleccion; set => _seleccion = value; }

        /// <summary>
        /// Kept as object so LeerNomina can store the raw column value; the property converts it to
        /// string only when it is read.
        /// </summary>
        private object _concepto;
        public string concepto { get => Conversions.ToString(_concepto); set => _concepto = value; }

        private string _tipo;
        public string tipo { get => _tipo; set => _tipo = value; }

        private string _numero;
        public string numero { get => _numero; set => _numero = value; }

        private string _fechaemi;
        public string fechaemi { get => _fechaemi; set => _fechaemi = value; }

        private string _fecharec;
        public string fecharec { get => _fecharec; set => _fecharec = value; }

        private string _fechaven;
        public string fechaven { get => _fechaven; set => _fechaven = value; }

        private string _rut;
        public string rut { get => _rut; set => _rut = value; }

        private string _dv;
        public string dv { get => _dv; set => _dv = value; }

        private string _saldo;
        public string saldo { get => _saldo; set => _saldo = value; }

        private string _debe;
        public string debe { get => _debe; set => _debe = value; }

        private string _haber;
        public string haber { get => _haber; set => _haber = value; }

        private string _monto;
        public string monto { get => _monto; set => _monto = value; }

        private string _tip_comp;
        public string tip_comp { get => _tip_comp; set => _tip_comp = value; }

        private string _compro;
        public string compro { get => _compro; set => _compro = value; }

        private string _fechacomp;
        public string fechacomp { get => _fechacomp; set => _fechacomp = value; }

        private string _tc;
        public string tc { get => _tc; set => _tc = value; }

        private string _nomina;
        public string nomina { get => _nomina; set => _nomina = value; }

        private string _fechanom;
        public string fechanom { get => _fechanom; set => _fechanom = value; }

        private string _costo;
        public string costo { get => _costo; set => _costo = value; }

        private string _cuentacontable;
        public string cuentacontable
        {
            get => _cuentacontable;
            set => _cuentacontable = value;
        }

        private string _cuentabanco;
        public string cuentabanco
        {
            get => _cuentabanco;
            set => _cuentabanco = value;
        }

        private string _usuario_sel;
        public string usuario_sel { get => _usuario_sel; set => _usuario_sel = value; }

        private string _usuario_imp;
        public string usuario_imp { get => _usuario_imp; set => _usuario_imp = value; }

        private string _usuario_con;
        public string usuario_con { get => _usuario_con; set => _usuario_con = value; }

        private string _mediopago;
        public string mediopago { get => _mediopago; set => _mediopago = value; }

        private int _id_cheque;
        public int id_cheque { get => _id_cheque; set => _id_cheque = value; }

        private int _idCartola;
        public int IdCartola { get => _idCartola; set => _idCartola = value; }

        private int _aprobacion;
        public int aprobacion { get => _aprobacion; set => _aprobacion = value; }

        private int _rrhh;
        public int rrhh { get => _rrhh; set => _rrhh = value; }

        private int _uninegocio;

        public int uninegocio { get => _uninegocio; set => _uninegocio = value; }

        private BD _bd;
        /// <summary>
        /// Set to true when LeerNomina finds a row, and also by several of the older methods;
        /// GrabarNomina updates when it is true and inserts when it is false.
        /// </summary>
        private bool _isondatabase = false;

        #region Nomina
        /// <summary>The payroll line's key, dates and RUT as parameters of the same names; a missing value goes as empty text.</summary>
        private SqlParameter[] Parametros()
        {
            // The same eight-parameter array serves the read, update, insert and delete
            // statements, including ones that reference only some of the names.
            return new[] { new SqlParameter("@nomina", _nomina ?? ""), new SqlParameter("@cuentabanco", _cuentabanco ?? ""), new SqlParameter("@tipo", _tipo ?? ""),
                new SqlParameter("@numero", _numero ?? ""), new SqlParameter("@rut", _rut ?? ""), new SqlParameter("@fechanom", _fechanom ?? ""),
                new SqlParameter("@fechaemi", _fechaemi ?? ""), new SqlParameter("@fechaven", _fechaven ?? "") };
        }

        public bool LeerNomina(bool encabezado)
        {
            bool nFuncion;
            string sql;
            if (encabezado)
            {
                sql = " SELECT TOP 1 * FROM finNomina ";
                sql = sql + " WHERE  nomina = @nomina";
            }
            else
            {
                sql = "  SELECT  id_misbancos, nomina,fecha_nomina,concepto, tipo_documento, num_documento, rut, fecha,monto, id_cheque, idCartola, fecha_vencimiento, rrhh, uninegocio FROM finNomina";
                sql = sql + " WHERE  nomina  = @nomina";
                sql = sql + " AND  id_misbancos = @cuentabanco";
                sql = sql + " AND  tipo_documento = @tipo";
                sql = sql + " AND  num_documento = @numero";
                sql = sql + " AND  rut = @rut";
            }

            // Declared outside the try so the finally block can close the reader even when the
            // query or a conversion throws.
            SqlDataReader dr = null;
            try
            {
                dr = _bd.obtenerDatos(sql, Parametros());
                if (dr.Read())
                {
                    if (!Information.IsDBNull(dr["id_misbancos"]))
                        _cuentabanco = Conversions.ToString(dr["id_misbancos"]);
                    if (!Information.IsDBNull(dr["fecha_nomina"]))
                        _fechanom = Conversions.ToString(dr["fecha_nomina"]);
                    if (!Information.IsDBNull(dr["concepto"]))
                        _concepto = dr["concepto"];
                    if (!Information.IsDBNull(dr["tipo_documento"]))
                        _tipo = Conversions.ToString(dr["tipo_documento"]);
                    if (!Information.IsDBNull(dr["num_documento"]))
                        _numero = Conversions.ToString(dr["num_documento"]);
                    if (!Information.IsDBNull(dr["id_cheque"]))
                        _id_cheque = Conversions.ToInteger(dr["id_cheque"]);
                    if (!Information.IsDBNull(dr["idCartola"]))
                        IdCartola = Conversions.ToInteger(dr["idCartola"]);
                    if (!Information.IsDBNull(dr["fecha_vencimiento"]))
                        _fechaven = Conversions.ToString(dr["fecha_vencimiento"]);
                    if (!Information.IsDBNull(dr["rrhh"]))
                        _rrhh = Conversions.ToInteger(dr["rrhh"]);
                    if (!Information.IsDBNull(dr["uninegocio"]))
                        _uninegocio = Conversions.ToInteger(dr["uninegocio"]);
                    _isondatabase = true;
                    nFuncion = true;
                }
                else
                {
                    _isondatabase = false;
                    nFuncion = false;
                }
            }
            catch (Exception)
            {
                nFuncion = false;
            }
            finally
            {
                if (dr != null && !dr.IsClosed)
                    dr.Close();
            }
            return nFuncion;
        }

        public bool GrabarNomina(int rrhh = 0)
        {
            string sql;
            if (_isondatabase)
            {
                sql = "   UPDATE finNomina ";
                // The leading 0 keeps the SET clause valid when the formatted amount is empty
                // ("0"), and it does not change a number: "250.00" becomes 0250.00, which SQL
                // reads as 250.
                sql = sql + "  SET monto = 0" + _monto.F2_FormattedValue();
                sql = sql + "  ,logmod ='" + MdlVariables.login_id + "'";
                sql += "  ,fecmod = GETDATE()";
                sql = sql + " WHERE  nomina  = @nomina";
                sql = sql + " AND  id_misbancos = @cuentabanco";
                sql = sql + " AND  tipo_documento = @tipo";
                sql = sql + " AND  num_documento = @numero";
                sql = sql + " AND  rut = @rut";
            }
            else
            {
                sql = " INSERT INTO finNomina ";
                sql += "   ( [id_misbancos]";
                sql += "    ,[nomina]";
                sql += "    ,[fecha_nomina]";
                sql += "    ,[concepto]";
                sql += "    ,[tipo_documento]";
                sql += "    ,[num_documento]";
                sql += "    ,[fecha]";
                sql += "    ,[rut]";
                sql += "    ,[monto]";
                sql += "    ,[loging]";
                sql += "    ,[fecing]";
                sql += "    ,[logmod]";
                sql += "    ,[fecmod]";
                if (rrhh == 1)
                {
                    sql += "    ,[rrhh]";
                    sql += "    ,[uninegocio]";
                    sql += "    ,[fecha_vencimiento]";
                }
                sql += ")";
                sql = sql + " VALUES ( @cuentabanco";
                sql = sql + "         ,@nomina";
                sql = sql + "         ,@fechanom";
                // The concept is put straight into the SQL text, so single quotes are doubled to
                // keep it inside the literal: it's becomes 'it''s'.
                sql = sql + "         ,'" + (Conversions.ToString(_concepto) ?? "").Replace("'", "''") + "'";
                sql = sql + "         ,@tipo";
                sql = sql + "         ,@numero";
                // The fecha column receives the emission date, not the payroll date.
                sql = sql + "         ,@fechaemi";
                sql = sql + "         ,@rut";
                sql = sql + "         ," + _monto.F2_FormattedValue();
                sql = sql + "         ,'" + MdlVariables.login_id + "'";
                sql += "         ,GETDATE()";
                sql = sql + "         ,'" + MdlVariables.login_id + "'";
                sql += "         ,GETDATE()";
                if (rrhh == 1)
                {
                    sql = sql + "         ," + Conversions.ToString(rrhh);
                    sql = sql + "         ," + Conversions.ToString(_uninegocio);
                    sql = sql + "         ,@fechaven";
                }
                sql += " )";
            }

            // Cleared before the command runs, so the next GrabarNomina inserts unless LeerNomina
            // is called again. The result of EjecutarSQL is returned as is.
            _isondatabase = false;
            return _bd.EjecutarSQL(sql, Parametros());
        }

        /// <summary>
        /// True when any line of the current payroll has a nonzero id_cheque. _nomina is placed
        /// into the SQL unquoted, so it must hold numeric text.
        /// </summary>
        public bool ConCheque()
        {
            bool nFuncion;
            string sql;
            nFuncion = false;
            sql = " SELECT TOP 1 [id_cheque] FROM finNomina";
            sql = sql + " WHERE  nomina = " + _nomina + " AND id_cheque <> 0";
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
                nFuncion = true;
            dr.Close();
            return nFuncion;
        }

        /// <summary>
        /// Deletes the one line matching the five-column key. It returns true whatever EjecutarSQL
        /// reports, and clears the flag so a later save inserts.
        /// </summary>
        public bool BorrarLineaNomina()
        {
            bool nFuncion;
            string sql;
            sql = " DELETE FROM finNomina ";
            sql = sql + " WHERE  nomina  = @nomina";
            sql = sql + " AND  id_misbancos = @cuentabanco";
            sql = sql + " AND  tipo_documento = @tipo";
            sql = sql + " AND  num_documento = @numero";
            sql = sql + " AND  rut = @rut";
            _bd.EjecutarSQL(sql, Parametros());
            nFuncion = true;
            _isondatabase = false;
            return nFuncion;
        }

        /// <summary>
        /// Removes every line of the payroll number in _nomina, which is concatenated unquoted. It
        /// always returns true.
        /// </summary>
        public bool BorrarNomina()
        {
            bool nFuncion;
            string sql;
            sql = " DELETE FROM finNomina ";
            sql = sql + " WHERE  nomina  = " + _nomina;
            _bd.EjecutarSQL(sql);
            nFuncion = true;
            _isondatabase = false;
            return nFuncion;
        }
        #endregion

        #region Antiguos
        /// <summary>
        /// Inserts one row into Nominas from the fields. rut, tipo, numero, debe, haber, saldo and
        /// nomina go in unquoted, so they must hold numeric text. The two account fields are
        /// prefixed with 0, so an empty value becomes 0 and "15" becomes 015. The EjecutarSQL
        /// result is ignored and the method returns true.
        /// </summary>
        public bool GrabarNominaNom()
        {
            string sql;
            sql = " INSERT INTO Nominas (rut ";
            sql += "                   ,tipo ";
            sql += "                   ,numero ";
            sql += "                   ,dv ";
            sql += "                   ,fecharec ";
            sql += "                   ,fechaven ";
            sql += "                   ,debe ";
            sql += "                   ,haber ";
            sql += "                   ,saldo ";
            sql += "                   ,nomina ";
            sql += "                   ,fechanom ";
            sql += "                   ,usuario_sel ";
            sql += "                   ,usuario_imp ";
            sql += "                   ,cuentacontable ";
            sql += "                   ,cuentabanco ";
            sql += "                   ,mediopago ";
            sql += ")";
            sql = sql + " VALUES ( " + _rut;
            sql = sql + "         ," + _tipo;
            sql = sql + "         ," + _numero;
            sql = sql + "         ,'" + _dv + "'";
            sql = sql + "         ,'" + _fecharec + "'";
            sql = sql + "         ,'" + _fechaven + "'";
            sql = sql + "         ," + _debe;
            sql = sql + "         ," + _haber;
            sql = sql + "         ," + _saldo;
            sql = sql + "         ," + _nomina;
            sql = sql + "         ,'" + _fechanom + "'";
            sql = sql + "         ,'" + _usuario_sel + "'";
            sql = sql + "         ,'" + _usuario_imp + "'";
            sql = sql + "         ,0" + _cuentacontable;
            sql = sql + "         ,0" + _cuentabanco;
            sql = sql + "         ,'" + _mediopago + "'";
            sql += " )";
            _bd.EjecutarSQL(sql);
            _isondatabase = true;
            return true;
        }

        /// <summary>
        /// Stamps the document identified by rut, tipo and numero in CobDocumentos with the payroll
        /// number, date and balance. usuario_sel is taken from the logged-in user, not from the
        /// _usuario_sel field.
        /// </summary>
        public bool GrabarNominaDoc()
        {
            string sql;
            sql = " UPDATE CobDocumentos ";
            sql = sql + " SET    fechanom = '" + _fechanom + "'";
            sql = sql + "       ,nomina = " + _nomina;
            sql = sql + "       ,saldo = " + _saldo;
            sql = sql + "       ,usuario_sel = '" + MdlVariables.login_id + "'";
            sql = sql + " WHERE  rut = " + _rut;
            sql = sql + " AND  tipo = " + _tipo;
            sql = sql + " AND  numero = " + _numero;
            _bd.EjecutarSQL(sql);
            _isondatabase = true;
            return true;
        }

        /// <summary>
        /// Marks every Nominas row of the payroll with the current server time and the logged-in
        /// user in usuario_con.
        /// </summary>
        public bool GrabarCentraNomina()
        {
            string sql;
            sql = " UPDATE Nominas ";
            sql += " SET    fechacomp = GETDATE()";
            sql = sql + "       ,usuario_con = '" + MdlVariables.login_id + "'";
            sql = sql + " WHERE  nomina = " + _nomina;
            _bd.EjecutarSQL(sql);
            _isondatabase = true;
            return true;
        }

        /// <summary>
        /// Undoes GrabarCentraNomina by writing the fixed date 01-01-1900 into fechacomp instead of
        /// NULL, and still records the user.
        /// </summary>
        public bool GrabarNoCentraNomina()
        {
            string sql;
            sql = " UPDATE Nominas ";
            sql += " SET    fechacomp = '01-01-1900'";
            sql = sql + "       ,usuario_con = '" + MdlVariables.login_id + "'";
            sql = sql + " WHERE  nomina = " + _nomina;
            _bd.EjecutarSQL(sql);
            _isondatabase = true;
            return true;
        }

        /// <summary>
        /// Moves the payroll's rows back into Documentos. The INSERT ... SELECT * relies on both
        /// tables having the same columns in the same order. The DELETE runs only if the copy
        /// succeeded, and its own result is not checked.
        /// </summary>
        public bool ReversaNomina()
        {
            bool nFuncion;
            string sql;
            nFuncion = false;
            sql = " INSERT INTO Documentos ";
            sql += " SELECT     * ";
            sql += " FROM Nominas ";
            sql = sql + " WHERE     nomina = " + _nomina;
            if (!_bd.EjecutarSQL(sql)) return false;
            sql = " DELETE FROM Nominas";
            sql = sql + " WHERE nomina = " + _nomina;
            _bd.EjecutarSQL(sql);
            _isondatabase = true;
            nFuncion = true;
            return nFuncion;
        }

        /// <summary>
        /// Detaches the documents from the payroll by resetting nomina to 0, the date to 01-01-1900
        /// and usuario_sel to empty. It always returns true.
        /// </summary>
        public bool LimpiaNominaDoc()
        {
            string sql;
            sql = " UPDATE Documentos ";
            sql += " SET    fechanom = '01-01-1900'";
            sql += "       ,nomina = 0";
            sql += "       ,usuario_sel = ''";
            sql = sql + " WHERE  nomina = " + _nomina;
            _bd.EjecutarSQL(sql);
            _isondatabase = true;
            return true;
        }

        /// <summary>
        /// Does the same reset on the Nominas rows, clearing usuario_imp instead of usuario_sel.
        /// </summary>
        public bool LimpiaNominaNom()
        {
            string sql;
            sql = " UPDATE Nominas ";
            sql += " SET    fechanom = '01-01-1900'";
            sql += "       ,nomina = 0";
            sql += "       ,usuario_imp = ''";
            sql = sql + " WHERE  nomina = " + _nomina;
            _bd.EjecutarSQL(sql);
            _isondatabase = true;
            return true;
        }

        /// <summary>
        /// Deletes only when _isondatabase is true and returns false otherwise. The flag is cleared
        /// in both cases, so a second call does nothing until the flag is set again.
        /// </summary>
        public bool BorrarUno()
        {
            bool nFuncion = default;
            string sql;
            if (_isondatabase)
            {
                sql = " DELETE FROM Documentos ";
                sql = sql + " WHERE  rut = " + _rut;
                sql = sql + " AND  tipo = " + _tipo;
                sql = sql + " AND  numero = " + _numero;
                _bd.EjecutarSQL(sql);
                nFuncion = true;
            }

            _isondatabase = false;
            return nFuncion;
        }

        /// <summary>
        /// Has no WHERE clause, so every row of Documentos is removed.
        /// </summary>
        public bool BorrarToda()
        {
            bool nFuncion;
            string sql;
            sql = " DELETE FROM Documentos ";
            _bd.EjecutarSQL(sql);
            nFuncion = true;
            _isondatabase = false;
            return nFuncion;
        }

        /// <summary>
        /// Removes from Documentos all rows that carry the payroll number in _nomina.
        /// </summary>
        public bool BorrarNominaDoc()
        {
            bool nFuncion;
            string sql;
            sql = " DELETE FROM Documentos ";
            sql = sql + " WHERE nomina = " + _nomina;
            _bd.EjecutarSQL(sql);
            nFuncion = true;
            _isondatabase = false;
            return nFuncion;
        }

        /// <summary>
        /// Reads the highest nomina from cyvEncabezado into _nomina. MAX on an empty table still
        /// returns one row holding NULL, so the method returns true and _nomina keeps its previous
        /// value.
        /// </summary>
        public bool MaxNominaDoc()
        {
            bool nFuncion;
            string sql;
            sql = " SELECT     MAX(nomina) AS nomina FROM cyvEncabezado ";
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
            {
                if (!Information.IsDBNull(dr["nomina"]))
                    _nomina = Conversions.ToString(dr["nomina"]);
                _isondatabase = true;
                nFuncion = true;
            }
            else
            {
                _isondatabase = false;
                nFuncion = false;
            }

            dr.Close();
            return nFuncion;
        }

        /// <summary>
        /// COALESCE turns an empty finNomina into 0, so after this call _nomina is "0" when no
        /// payroll exists, or the current highest number otherwise.
        /// </summary>
        public bool MaxNominaNom()
        {
            bool nFuncion;
            string sql;
            sql = " SELECT    COALESCE(MAX(nomina),0) AS nomina FROM finNomina ";
            var dr = _bd.obtenerDatos(sql);
            if (dr.Read())
            {
                if (!Information.IsDBNull(dr["nomina"]))
                    _nomina = Conversions.ToString(dr["nomina"]);
                _isondatabase = true;
                nFuncion = true;
            }
            else
            {
                _isondatabase = false;
                nFuncion = false;
            }

            dr.Close();
            return nFuncion;
        }
        #endregion
    }
}
