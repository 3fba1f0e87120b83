/*
 * Loads SMTP mail settings from the Parametros table into this object and decrypts the stored
 * password on the server with a passphrase read from the ini file. Callers must first fill every
 * property, because Leer looks the row up by Smtp_usuario and only queries when all of them pass
 * its checks. A found row then overwrites the properties with the database values.
 */
using System;
using System.Data.SqlClient;


namespace Finanzas
{
    public class ClsSmtp
    {
        private string _version;
        private string _Smtp_servidor;
        private long _Smtp_puerto;
        private string _Smtp_usuario;
        private string _Smtp_clave;

        private BD _bd;
        private string _strCon;

        /// <summary>
        /// Set by Leer: true when the last query found a row, false when it found none, and left
        /// unchanged when the query was skipped.
        /// </summary>
        private bool _isondatabase;
        public ClsSmtp(string strCon)
        {
            _bd = new BD(strCon);
            _strCon = strCon;
        }

        public string version
        {
            get { return _version; }
            set { _version = value; }
        }

        public string Smtp_servidor
        {
            get { return _Smtp_servidor; }
            set { _Smtp_servidor = value; }
        }

        public long Smtp_puerto
        {
            get { return _Smtp_puerto; }
            set { _Smtp_puerto = value; }
        }
        public string Smtp_usuario
        {
            get { return _Smtp_usuario; }
            set { _Smtp_usuario = value; }
        }
        public string Smtp_clave
        {
            get { return _Smtp_clave; }
            set { _Smtp_clave = value; }
        }

        public object Leer()
        {
            string strSql;
            object returnLear = null;
            strSql = " SELECT version, Smtp_servidor, Smtp_puerto, Smtp_usuario, Smtp_clave";
            strSql = strSql + " ,convert(VARCHAR,DECRYPTBYPASSPHRASE(@frase,smtp_clave)) as clave";
            strSql = strSql + " From [PELDAREX].[dbo].[Parametros] ";
            strSql = strSql + " WHERE Smtp_usuario = @usuario";

            // All five properties must be set. For example, version "2" with port 587 passes,
            // while a null version converts to 0 and skips the query, and a non-numeric version
            // throws a FormatException.
            if(Convert.ToDouble(version) > 0 && !string.IsNullOrEmpty(Smtp_servidor) && Smtp_puerto > 0 && !string.IsNullOrEmpty(Smtp_usuario) && !string.IsNullOrEmpty(Smtp_clave))
            {
                SqlConnection cn = new SqlConnection(_strCon);
                cn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cn);
                cmd.Parameters.AddWithValue("@usuario", (object)_Smtp_usuario ?? DBNull.Value);
                // The passphrase of the stored SMTP passwords is a setting of Finanzas.ini.
                cmd.Parameters.AddWithValue("@frase", new CIniClass { Archivo = MdlVariables.dirini }.LeeIni("DEFAULT", "FRASE_SMTP", "").ToString());
                SqlDataReader dr = cmd.ExecuteReader();
                // Only the first matching row is read, so duplicate users are not detected.
                if (dr.Read())
                {
                    // A NULL column keeps the value the property already had, so caller-supplied
                    // values survive.
                    if(!(dr["version"] == DBNull.Value))
                        _version = Convert.ToString(dr["version"]);
                    if (!(dr["Smtp_servidor"] == DBNull.Value))
                        _Smtp_servidor = Convert.ToString(dr["Smtp_servidor"]);
                    if (!(dr["Smtp_puerto"] == DBNull.Value))
                        _Smtp_puerto = Convert.ToInt64(dr["Smtp_puerto"]);
                    if (!(dr["Smtp_usuario"] == DBNull.Value))
                        _Smtp_usuario = Convert.ToString(dr["Smtp_usuario"]);
                    // The password is taken from the decrypted "clave" alias, not the raw column,
                    // so it replaces the encrypted value with plain text; a wrong passphrase makes
                    // DECRYPTBYPASSPHRASE return NULL and the old value stays.
                    if (!(dr["clave"] == DBNull.Value))
                        _Smtp_clave = Convert.ToString(dr["clave"]);
                    
                    _isondatabase = true;

                    returnLear = true;
                }
                else
                {
                    _isondatabase = false;
                    returnLear = false;
                }

                dr.Close();
                cn.Close();
                cmd.Dispose();
            }

            // The result is boxed: null when the query was skipped, true when a row was found,
            // false when none was.
            return returnLear;

        }
    }
}
