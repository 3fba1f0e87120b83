/*
 * Reads, saves and deletes one status code and its description through the stored procedures
 * sp_cobEstadosSel, sp_cobEstadosIns and sp_cobEstadosDel. Each call is built as text with
 * trimmed, quote-doubled arguments. Leer and Grabar set the flag that Borrar requires, and errors
 * come back as false.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace Finanzas {
    public class clsEstados {
        public string _codigo;
        public string _descripcion;
        private BD _bd;
        private bool _isondatabase;

        public clsEstados(string strCon) {
            _bd = new BD(strCon);
        }
        public string codigo {
            get {
                return _codigo;
            }
            set {
                _codigo = value;
            }
        }

        public string descripcion {
            get {
                return _descripcion;
            }
            set {
                _descripcion = value;
            }
        }


        public bool Leer() {
            bool result = false;
            try {
                // The command is built before the check. Strings.Trim turns a null code into an
                // empty string and CompareString treats null as empty, so a null or empty code
                // skips the query and returns false.
                var strSql = "sp_cobEstadosSel '" + Strings.Trim(_codigo).Replace("'", "''") + "'";
                if (Operators.CompareString(_codigo, "", false) != 0) {
                    var reader = _bd.obtenerDatos(strSql);
                    if (reader.Read()) {
                        // Values read back are trimmed of padding before being stored in the
                        // fields.
                        if (!Information.IsDBNull(reader["codigo"])) _codigo = Strings.Trim(Conversions.ToString(reader["codigo"]));
                        if (!Information.IsDBNull(reader["descripcion"])) _descripcion = Strings.Trim(Conversions.ToString(reader["descripcion"]));
                        _isondatabase = true;
                        result = true;
                    }
                    else {
                        _isondatabase = false;
                        result = false;
                    }
                    reader.Close();
                }
            }
            catch (Exception ex) {
                result = false;
            }
            return result;
        }

        public bool Grabar() {
            try {
                // Always calls the insert procedure and never consults the existence flag; how an
                // existing code is handled is left to the procedure.
                string strSql = "sp_cobEstadosIns ";
                strSql = strSql + " '" + Strings.Trim(_codigo).Replace("'", "''") + "'";
                strSql = strSql + ", '" + Strings.Trim(_descripcion).Replace("'", "''") + "' ";
                _bd.EjecutarSQL(strSql);
                _isondatabase = true;
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }

        public bool Borrar() {
            bool result = false;
            try {
                // Without a prior successful Leer or Grabar nothing is deleted and the result is
                // false; the flag is cleared either way.
                if (_isondatabase) {
                    string strSql = "sp_cobEstadosDel '" + Strings.Trim(_codigo).Replace("'", "''") + "'";
                    _bd.EjecutarSQL(strSql);
                    result = true;
                }
                _isondatabase = false;
            }
            catch (Exception ex) {
                result = false;
            }
            return result;
        }
    }
}
