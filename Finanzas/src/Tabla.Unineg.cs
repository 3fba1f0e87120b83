/*
 * Keeps one business-unit row from conUnidadNegocio and, separately, one commitment row from
 * cobCompromisos in memory, reading, saving and deleting them through the BD helper built from the
 * connection string. Callers set the key property (codcen or codcom) and call Leer or
 * LeerCompromiso, which loads the descriptive fields and records whether the row exists. They then
 * edit the properties and call Grabar or GrabarCompromiso, which sends an UPDATE when the row is
 * known to exist and an INSERT otherwise. Two flags, one per table, carry that existence state
 * between calls, so a read should come before a save or delete. Uso and Carga_Combo report where a
 * unit code is used and fill a combo box with all units.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Data.SqlClient;

namespace Finanzas
{

    public class UniNeg
    {
        // Atributos Miembros de la clase
        private string _codcen;
        private string _nomcen;
        private string _codcom; // compromiso
        private string _nomcom; // compromiso
        private string _coment; // comentario
        private BD _bd;
        /// <summary>
        /// Set by a successful Leer or by Grabar and cleared by Borrar or a Leer that finds
        /// nothing; Grabar uses it to choose UPDATE or INSERT.
        /// </summary>
        private bool _isondatabase;
        /// <summary>
        /// Same role as _isondatabase, but for the cobCompromisos row, managed only by the
        /// Compromiso methods.
        /// </summary>
        private bool _compromisoondatabase;

        public UniNeg(string strCon)
        {
           // Every statement this instance runs goes through this one BD object.
           _bd = new BD(strCon);
        }
       
        public string codcen
        {
            get { return _codcen; }
            set { _codcen = value; }
        }
        
        public string nomcen
        {
            get { return _nomcen; }

            set { _nomcen = value; }
        }

        public string codcom
        {
            get { return _codcom; }
            set { _codcom = value; }
        }

        public string nomcom
        {
            get { return _nomcom; }

            set { _nomcom = value; }
        }

        public string coment
        {
            get { return _coment; }

            set { _coment = value; }
        }

        // Escapa las comillas simples de un texto que va entre comillas en la sentencia SQL
        private static string Texto(string valor)
        {
            // Doubling each quote keeps it inside the literal, so O'Neil becomes O''Neil; null
            // becomes an empty string.
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Método para leer de la tabla
        /// </summary>
        /// <returns></returns>
        public bool Leer()
        {
            bool Retorno = false;// Valor de retorno sólo si existe en la bd
            string strSQL;

            strSQL = " SELECT * FROM conUnidadNegocio "; 
            strSQL = strSQL + "WHERE idunineg = '" + Texto(_codcen) + "'";

            // With a null or empty code no query runs, Leer returns false and _isondatabase keeps
            // whatever value it had before.
            if (!string.IsNullOrEmpty(_codcen))
            {
                SqlDataReader xRec = _bd.obtenerDatos(strSQL);

                // Only the first matching row is used; descripcion fills nomcen and comentario
                // fills coment.
                if (xRec.Read())
                {
                    // Acá vamos actualizando de la BD a la clase
                    _nomcen = Conversions.ToString(xRec["descripcion"]);
                    _coment = Conversions.ToString(xRec["comentario"]);
                    _isondatabase = true;
                    Retorno = true;
                }
                else
                {
                    _isondatabase = false;
                    Retorno = false;
                }

                xRec.Close();
            }
            return Retorno;
        } // fin leer


        /// <summary>
        /// Método para actualizar o insertar
        /// </summary>
        /// <returns></returns>
        public bool Grabar()
        {
            string strSQL;

            // A new instance starts with the flag false, so saving without a prior successful Leer
            // always inserts.
            if (_isondatabase)
            {
                // Modificar al registro
                strSQL = " UPDATE conUnidadNegocio ";
                strSQL = strSQL + " SET    descripcion  = '" + Texto(_nomcen) + "'";
                strSQL = strSQL + "       ,comentario  = '" + Texto(_coment) + "'";
                // logmod holds MdlVariables.login_id as text. If codcen was changed after Leer,
                // the WHERE targets the new code rather than the row that was read.
                strSQL = strSQL + "       ,logmod  = '" + Texto(Conversions.ToString(MdlVariables.login_id)) + "'";
                strSQL = strSQL + " WHERE  idunineg  = '" + Texto(_codcen) + "'";
            }
            else
            {
                // Ingresar al registro
                strSQL = " INSERT INTO conUnidadNegocio (idunineg ";
                strSQL += "                   ,descripcion ";
                strSQL += "                   ,comentario ";
                strSQL += "                   ,loging ";
                strSQL += ")";
                strSQL = strSQL + " VALUES ( '" + Texto(_codcen) + "'";
                strSQL = strSQL + "        ,'" + Texto(_nomcen) + "'";
                strSQL = strSQL + "        ,'" + Texto(_coment) + "'";
                strSQL = strSQL + "        ,'" + Texto(Conversions.ToString(MdlVariables.login_id)) + "'";
                strSQL += " )";
            }

            // Here the result of EjecutarSQL is not checked, so Grabar returns true and sets the
            // flag whatever the execution reports, unlike GrabarCompromiso.
            _bd.EjecutarSQL(strSQL);
            _isondatabase = true;
            return true;
        } //Fin de Grabar

        /// <summary>
        /// Metodo para eliminar el registro
        /// </summary>
        /// <returns></returns>
        public bool Borrar()
        {
            bool re = false;
            // Deletes only when the row is known to exist; the flag is cleared either way, so a
            // following Grabar inserts.
            if (_isondatabase)
            {
                string strSQL = " DELETE conUnidadNegocio ";
                strSQL = strSQL + " WHERE  idunineg = '" + Texto(_codcen) + "'";
                _bd.EjecutarSQL(strSQL);
                re = true;
            }
            _isondatabase = false;
            return re;
        }  //Fin de Borrar


        /// <summary>
        /// Métodos para COBCOMPROMISOS
        /// </summary>
        /// <returns></returns>

        public bool LeerCompromiso()
        {
            bool Retorno;
            string strSQL;

            // Unlike Leer, there is no empty-code check, so the query runs even when codcom is
            // null, matching codcompromiso = ''.
            strSQL = " SELECT * FROM cobCompromisos ";
            strSQL = strSQL + "WHERE codcompromiso = '" + Texto(_codcom) + "'";

            SqlDataReader xRec = _bd.obtenerDatos(strSQL);

            if (xRec.Read())
            {
                // Acá vamos actualizando de la BD a la clase
                _nomcom = Conversions.ToString(xRec["descripcion"]);
                // Only descripcion is loaded; no comment field is read for commitments.
                _compromisoondatabase = true;
                Retorno = true;
            }
            else
            {
                _compromisoondatabase = false;
                Retorno = false;
            }

            xRec.Close();

            return Retorno;
        } // fin leer

        public bool GrabarCompromiso()
        {
            string strSQL;

            if (_compromisoondatabase)
            {
                // Modificar al registro
                strSQL = " UPDATE cobCompromisos ";
                strSQL = strSQL + " SET    descripcion  = '" + Texto(_nomcom) + "'";

                strSQL = strSQL + "       ,logmod  = '" + Texto(Conversions.ToString(MdlVariables.login_id)) + "'";
                // fecmod takes the server's current time on updates only; the INSERT branch leaves
                // it to the table.
                strSQL += "       ,fecmod  = GETDATE()";

                strSQL = strSQL + " WHERE  codCompromiso  = '" + Texto(_codcom) + "'";
            }
            else
            {
                // Ingresar al registro
                strSQL = " INSERT INTO cobCompromisos (codCompromiso ";
                strSQL += "                   ,descripcion ";
                strSQL += "                   ,loging ";
                strSQL += ")";
                strSQL = strSQL + " VALUES ( '" + Texto(_codcom) + "'";
                strSQL = strSQL + "        ,'" + Texto(_nomcom) + "'";

                strSQL = strSQL + "        ,'" + Texto(Conversions.ToString(MdlVariables.login_id)) + "'";
                strSQL += " )";
            }

            // On failure the flag stays unchanged, so a retry sends the same kind of statement
            // again.
            if (!_bd.EjecutarSQL(strSQL)) return false;
            _compromisoondatabase = true;
            return true;
        } //Fin de Grabar


        public bool BorrarCompromiso()
        {
            bool re = false;
            // Deletes only a commitment known to exist; the flag is cleared even when nothing was
            // deleted.
            if (_compromisoondatabase)
            {
                string strSQL = " DELETE cobCompromisos ";
                strSQL = strSQL + " WHERE  codCompromiso = '" + Texto(_codcom) + "'";
                _bd.EjecutarSQL(strSQL);
                re = true;
            }
            _compromisoondatabase = false;
            return re;
        }  //Fin 

        /// <summary>
        /// Usos para el código
        /// </summary>
        /// <returns></returns>

        public string Uso()
        {
            string re;
            // The escaped code is placed after a literal 0 inside the quotes, so codcen "12" is
            // sent as '012'.
            string strSQL = "exec sp_conUnidadNegocio_uso '0" + Texto(_codcen) + "'";

            SqlDataReader rd = _bd.obtenerDatos(strSQL);
            re = "";

            // A null reader yields an empty string, the same result as a code with no usage.
            if (Information.IsNothing(rd))
            {
                return re;
            }
            else
            {


                if (rd.HasRows)
                {
                    if (rd.Read())
                    {
                        // Each count column above zero adds one line ending in CRLF; for TOTVEN 3,
                        // TOTCOT 0 and TOTINV 1 the result lists Ventas and Inventario. Only the
                        // first row of the result is examined.
                        if (Conversions.ToInteger(rd["TOTVEN"]) > 0)
                            re += "* Sistema de Ventas" + Constants.vbCrLf;
                        if (Conversions.ToInteger(rd["TOTCOT"]) > 0)
                            re += "* Cotizaciones" + Constants.vbCrLf;
                        if (Conversions.ToInteger(rd["TOTINV"]) > 0)
                            re += "* Sistema de Inventario" + Constants.vbCrLf;
                    }
                }

                rd.Close();
                return re;
            }
        }


        public bool Carga_Combo(System.Windows.Forms.ComboBox cmb)
        {
            bool Retorno = false;

            // Loads through SetSentencia and ObtenerDataset instead of a reader, ordered by code.
            string strSQL = "SELECT idunineg,descripcion FROM [conUnidadNegocio] ORDER BY idunineg";
            _bd.SetSentencia(strSQL);
            DataSet ds = _bd.ObtenerDataset();

            if (ds.Tables.Count >= 1)
            {
                System.Windows.Forms.ComboBox tCombo = cmb;
                // The combo shows descripcion and returns idunineg as SelectedValue; with no table
                // returned it is left untouched and the method returns false.
                tCombo.DataSource = ds.Tables[0];
                tCombo.DisplayMember = "descripcion";
                tCombo.ValueMember = "idunineg";
                tCombo = null;
                Retorno = true;
            }

            return Retorno;
        }
    } // Fin Clase tabla

} // Fin NameSpace 
