/*
 * Keeps one row of the cobTipoGestion table in memory, identified by its code, and runs the SQL
 * that reads, saves and deletes it. The _isondatabase flag links the calls: Leer or Leecodigo set
 * it when a row is found, Grabar uses it to pick UPDATE or INSERT and then sets it, and Borrar
 * deletes only while it is true and then clears it. To change an existing row, call Leer first;
 * otherwise Grabar inserts a new one. Only the code, description, loging and logmod values reach
 * the SQL here; the other properties are just held.
 */
using System;
using Microsoft.VisualBasic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public class ClsTipoGestion
    {
        // Propiedad privadas
        private string _codtipoges;
        private string _nomtipoges;
        private string _candia;
        private string _tippag;
        private string _coment;
        private string _loging;
        private string _fecing;
        private string _logmod;
        private string _fecmod;
        private string _cuentacontable;
        private string _depositable;
        // Conexion a la base de datos
        private BD _bd;
        /// <summary>
        /// True when the current code is known to match a row. It makes Grabar issue an UPDATE
        /// instead of an INSERT and lets Borrar run its DELETE.
        /// </summary>
        private bool _isondatabase;

        public string codtipoges
        {
            get
            {
                return _codtipoges;
            }
            set
            {
                _codtipoges = value;
            }
        }

        public string nomtipoges
        {
            get
            {
                return _nomtipoges;
            }
            set
            {
                _nomtipoges = value;
            }
        }

        public string candia
        {
            get
            {
                return _candia;
            }
            set
            {
                _candia = value;
            }
        }
      

        public string tippag
        {
            get
            {
                return _tippag;
            }
            set
            {
                _tippag = value;
            }
        }

        public string coment
        {
            get
            {
                return _coment;
            }
            set
            {
                _coment = value;
            }
        }

        public string loging
        {
            get
            {
                return _loging;
            }
            set
            {
                _loging = value;
            }
        }
        public string fecing
        {
            get
            {
                return _fecing;
            }
            set
            {
                _fecing = value;
            }
        }

        public string logmod
        {
            get
            {
                return _logmod;
            }
            set
            {
                _logmod = value;
            }
        }
        public string fecmod
        {
            get
            {
                return _fecmod;
            }
            set
            {
                _fecmod = value;
            }
        }

        public string cuentacontable
        {
            get
            {
                return _cuentacontable;
            }
            set
            {
                _cuentacontable = value;
            }
        }

        public string depositable
        {
            get
            {
                return _depositable;
            }
            set
            {
                _depositable = value;
            }
        }


        // Constructor de la Clase
        public ClsTipoGestion(string strCon)
        {
            // Parametro de Coneccion  a la base de Datos
            _bd = new BD(strCon);
        }

        // Escapa las comillas simples de un texto para la sentencia SQL
        private static string EscaparTexto(string valor)
        {
            // Null becomes an empty string, so a null code or name is written as '' rather than
            // failing. Each quote is doubled, e.g. d'a becomes d''a.
            return valor == null ? "" : valor.Replace("'", "''");
        }

        // Metodo para leer registro
        public bool Leer()
        {
            bool functionReturnValue = default;
            try
            {
                // SQL : Sentencia que permite obtener la información
                string strSQL = " SELECT descripcion FROM cobTipoGestion ";
                strSQL = strSQL + "WHERE codigo = '" + EscaparTexto(_codtipoges) + "'";
                // Busca los datos
                if (Conversions.ToBoolean(Operators.CompareString(_codtipoges, "", false)))
                {
                    // Runs only for a non-empty code, because CompareString returns nonzero for
                    // differing strings and ToBoolean turns that into true. With an empty code no
                    // query runs, the method returns false and _isondatabase keeps its earlier
                    // value.
                    SqlDataReader objDataSet = _bd.obtenerDatos(strSQL);
                    if (objDataSet.Read())
                    {
                        // A NULL description leaves _nomtipoges as it was, yet the row still
                        // counts as found.
                        if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(objDataSet["descripcion"])))
                            _nomtipoges = Conversions.ToString(objDataSet["descripcion"]);
                        // A later Grabar will now update this code instead of inserting it.
                        _isondatabase = true;
                        functionReturnValue = true;
                    }
                    else
                    {
                        // A later Grabar will insert a new row with this code.
                        _isondatabase = false;
                        functionReturnValue = false;
                    }
                    objDataSet.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception is swallowed and reported only as false.
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
        // Metodo para leer el codigo mayor
        public bool Leecodigo()
        {
            bool functionReturnValue;
            try
            {
                // SQL : Sentencia que permite obtener la información
                string strSQL = " SELECT MAX(codigo) as codigo FROM cobTipoGestion";

                // Busca los datos
                SqlDataReader objDataSet = _bd.obtenerDatos(strSQL);
                // MAX over an empty table still returns one row holding NULL, so this branch is
                // taken even when the table has no codes.
                if (objDataSet.Read())
                {
                    // On NULL, _codtipoges keeps its previous value while the method still returns
                    // true.
                    if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(objDataSet["codigo"])))
                        _codtipoges = Conversions.ToString(objDataSet["codigo"]);
                   
                    // Marks the loaded code as present, so the next Grabar updates the row with
                    // that code rather than inserting.
                    _isondatabase = true;
                    functionReturnValue = true;
            }
                else
                {
                    _isondatabase = false;
                        functionReturnValue = false;
                }
                    objDataSet.Close();
            }
            catch (Exception ex)
            {
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
        // Metodo para grabar o editar registro
        public bool Grabar()
        {
            bool functionReturnValue;
            try
            {
                string strSQL;
                // The branch depends only on the flag, not on a fresh lookup of the code.
                if (_isondatabase)
                {
                    // SQL : Sentencia que permite Actualizar la información
                    strSQL = " UPDATE cobTipoGestion ";
                    strSQL = strSQL + " SET    descripcion = '" + EscaparTexto(_nomtipoges) + "'";                   
                    // logmod goes in as a SQL parameter, while the other values are inlined with
                    // their quotes doubled.
                    strSQL = strSQL + "       ,logmod = @logmod";
                    // Modification time comes from the server clock, so the fecmod property plays
                    // no part.
                    strSQL = strSQL + "       ,fecmod = GETDATE()";                  
                    strSQL = strSQL + " WHERE  codigo = '" + EscaparTexto(_codtipoges) + "'";
                }
                else
                {
                    // SQL :  Sentencia que permite insertar información
                    strSQL = " INSERT INTO cobTipoGestion (codigo ";
                    strSQL = strSQL + "                   ,descripcion ";                   
                    strSQL = strSQL + "                   ,loging ";
                    strSQL = strSQL + "                   ,fecing ";
                    strSQL = strSQL + "                   ,logmod ";
                    strSQL = strSQL + "                   ,fecmod ";                    
                    strSQL = strSQL + ")";
                    // The new row's code is whatever _codtipoges holds, with no check for a
                    // duplicate before the insert.
                    strSQL = strSQL + " VALUES ( '" + EscaparTexto(_codtipoges) + "'";
                    strSQL = strSQL + "        ,'" + EscaparTexto(_nomtipoges) + "'";                   
                    strSQL = strSQL + "        ,'" + EscaparTexto(_loging) + "'";
                    // Both creation and modification times are set by the server at insert.
                    strSQL = strSQL + "        ,GETDATE()";
                    strSQL = strSQL + "        ,'" + EscaparTexto(_logmod) + "'";
                    strSQL = strSQL + "        ,GETDATE()";                    
                    strSQL = strSQL + " )";
                }
                // The @logmod parameter is passed for both branches, but only the UPDATE text
                // refers to it. A null logmod is sent as an empty string.
                functionReturnValue = _bd.EjecutarSQL(strSQL, new SqlParameter("@logmod", _logmod ?? ""));
                // Set whenever EjecutarSQL returns without throwing, even if it returned false, so
                // the next Grabar becomes an UPDATE.
                _isondatabase = true;
            }
            catch (Exception ex)
            {
                // On an exception the flag is not changed and the caller only sees false.
                functionReturnValue = false;
            }
            return functionReturnValue;
        }
       
        // Metodo para borrar
        public bool Borrar()
        {
            // Starts as true, so calling Borrar on a row never read or saved deletes nothing and
            // still reports success.
            var returnValue = true;
            try
            {
                if (_isondatabase)
                {
                    // SQL : Sentencia que permite borrar la información
                    string strSQL = " DELETE cobTipoGestion ";
                    strSQL = strSQL + " WHERE  codigo = '" + EscaparTexto(_codtipoges) + "'";
                    returnValue = _bd.EjecutarSQL(strSQL);
                }
                // Cleared after the try body completes, so a following Grabar inserts the row
                // again.
                _isondatabase = false;
            }
            catch (Exception ex)
            {
                // An exception skips the reset above, leaving _isondatabase as it was.
                returnValue = false;
            }            
            return returnValue;
        }
    }
}
