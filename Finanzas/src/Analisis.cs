/*
 * Keeps one analysis code or analysis type in memory and moves it to and from the ConAnalisis and
 * ConTipoAnalisis tables by building SQL text run through BD. A caller sets _tipo and, for codes,
 * _codana, then calls Leer or LeerTipo. Those calls set _isondatabase, which the save methods read
 * to choose UPDATE or INSERT and the delete methods read to decide whether a DELETE runs. Each
 * value placed in the SQL text goes through EscaparTexto. Uso asks a stored procedure which other
 * systems refer to the current code.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace Finanzas
{
    public class Analisis
    {
        BD _bd;

        string _codana;
        string _nomana;
        string _ctacontable;
        string _tipo;

        /// <summary>
        /// Set by Leer and LeerTipo from whether a row was found, set true after each save and
        /// false after each delete. LeerNombre leaves it unchanged, so a save after LeerNombre
        /// alone inserts when the flag was false.
        /// </summary>
        bool _isondatabase;


        public Analisis(string strCon)
        {
            _bd = new BD(strCon);
        }

        public string codana
        {
            get { return _codana; }
            set { _codana = value; }
        }
        public string nomana
        {
            get { return _nomana; }
            set { _nomana = value; }
        }
        public string ctacontable
        {
            get { return _ctacontable; }
            set { _ctacontable = value; }
        }
        public string tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        private static string EscaparTexto(string texto)
        {
            // A null becomes an empty string, so a literal is never NULL. For example, O'Brien
            // becomes O''Brien inside the quotes.
            return (texto ?? "").Replace("'", "''");
        }

        private static string LiteralSql(string texto)
        {
            return "'" + EscaparTexto(texto) + "'";
        }

        public bool Leer()
        {
            bool existe;
            string comm = " SELECT * FROM ConAnalisis ";
            comm += " WHERE codigoAnalisis = " + LiteralSql(_codana);
            comm += " AND tipoanalisis = " + LiteralSql(_tipo);

            SqlDataReader drd = _bd.obtenerDatos(comm);
            
            if (drd.Read())
            {
                // Both fields are reset before reading, so NULL columns give "0" and "" instead of
                // keeping values from an earlier lookup.
                _ctacontable = 0.ToString();    //valor cero
                _nomana = "";
                if (!Information.IsDBNull(drd["descripcion"])) _nomana = drd["descripcion"].ToString();
                if (!Information.IsDBNull(drd["ctacontable"])) _ctacontable = drd["ctacontable"].ToString();
               
                _isondatabase = true;
                existe = true;
            }
            else
            {
                _isondatabase = false;
                existe = false;
            }

            drd.Close();

            return existe;
        }

        public bool LeerTipo()
        {
            bool existe;
            string comm = " SELECT * FROM ConTipoAnalisis ";
            comm += "WHERE tipoanalisis= " + LiteralSql(_tipo);

            SqlDataReader drd = _bd.obtenerDatos(comm);

            if (drd.Read())
            {
                // _ctacontable is reset to "0" even though this table's account is not read here.
                // A later Grabar on the same instance writes "0" unless the caller sets it.
                _ctacontable = 0.ToString();    //valor cero
                _nomana = "";
                if (!Information.IsDBNull(drd["descripcion"])) _nomana = drd["descripcion"].ToString();

                _isondatabase = true;
                existe = true;
            }
            else
            {
                _isondatabase = false;
                existe = false;
            }

            drd.Close();

            return existe;
        }

        /// <summary>
        /// Matches on the description alone, across every analysis type, and takes the first row
        /// returned. _tipo is not loaded, and NULL columns keep the old field values.
        /// </summary>
        public bool LeerNombre(string nombre)
        {
            bool existe = false;

            string comm = " SELECT * FROM ConAnalisis ";
            comm += "WHERE descripcion = '" + EscaparTexto(nombre) +"'";

            SqlDataReader drd = _bd.obtenerDatos(comm);

            if (drd.Read())
            {
                if (!Information.IsDBNull(drd["codigoAnalisis"])) _codana = drd["codigoAnalisis"].ToString();
                if (!Information.IsDBNull(drd["descripcion"])) _nomana = drd["descripcion"].ToString();
                if (!Information.IsDBNull(drd["ctacontable"])) _ctacontable = drd["ctacontable"].ToString();
                existe = true;
            }

            drd.Close();

            return existe;
        }

        /// <summary>
        /// UPDATE when the record was loaded or saved before, INSERT otherwise. It returns true
        /// without checking what EjecutarSQL reports. The flag is then set, so a second call
        /// updates the row just inserted.
        /// </summary>
        public bool Grabar(bool sincod = false)
        {
            string comm;
            if (_isondatabase)
            {
                comm = " UPDATE conAnalisis ";
                comm += " SET    descripcion = '" + EscaparTexto(_nomana) + "'";
                comm += ",       ctacontable = " + LiteralSql(_ctacontable);
                comm += " WHERE  codigoAnalisis = " + LiteralSql(_codana);
                comm += " AND  tipoanalisis = " + LiteralSql(_tipo);
            }
            else
            {
                comm = " INSERT INTO conAnalisis (tipoAnalisis,codigoanalisis ";
                comm += "                   ,descripcion,ctacontable";
                comm += ")";
                comm += " VALUES ( " + LiteralSql(_tipo);
                comm += "         ," + LiteralSql(_codana);
                comm += "         ,'" + EscaparTexto(_nomana) + "'";
                comm += "         ," + LiteralSql(_ctacontable);
                comm += " )";
            }

            _bd.EjecutarSQL(comm);

            _isondatabase = true;

            return true;
        }

        /// <summary>
        /// Same UPDATE-or-INSERT choice as Grabar, keyed by _tipo alone and writing only the
        /// description.
        /// </summary>
        public bool GrabarTipo(bool sincod = false)
        {
            string comm;
            if (_isondatabase)
            {
                comm = " UPDATE contipoAnalisis ";
                comm += " SET    descripcion = '" + EscaparTexto(_nomana) + "'";
                comm += " WHERE tipoanalisis = " + LiteralSql(_tipo);
            }
            else
            {
                comm = " INSERT INTO contipoAnalisis (tipoAnalisis,descripcion) ";
                comm += " VALUES ( " + LiteralSql(_tipo);
                comm += "         ,'" + EscaparTexto(_nomana) + "'";
                comm += " )";
            }

            _bd.EjecutarSQL(comm);

            _isondatabase = true;

            return true;
        }
        /// <summary>
        /// The DELETE runs only when the flag is set, so an instance that was never read or saved
        /// returns false. The flag is cleared either way, so a Grabar that follows inserts again.
        /// </summary>
        public bool Borrar()
        {
            bool deleted = false;
            if (_isondatabase)
            {
                string comm = " DELETE conAnalisis ";
                comm += " WHERE  codigoAnalisis = " + LiteralSql(_codana);
                comm += " AND  tipoanalisis = " + LiteralSql(_tipo);
                _bd.EjecutarSQL(comm);
                deleted = true;

            }
            _isondatabase = false;
            return deleted;
        }

        public bool BorrarTipo()
        {
            bool deleted = false;
            if (_isondatabase)
            {
                string comm = " DELETE conTipoAnalisis ";
                comm += " WHERE  tipoanalisis = " + LiteralSql(_tipo);
                _bd.EjecutarSQL(comm);
                deleted = true;

            }
            _isondatabase = false;
            return deleted;
        }

        public string Uso()
        {
            string mr;
            // The code is sent with a leading zero, so a _codana of 12 goes to the procedure as
            // '012'.
            string comm = "exec sp_ConAnalisis_uso " + LiteralSql("0" + _codana);
            SqlDataReader ldrd = _bd.obtenerDatos(comm);
           
            mr = "";
         
            // An empty result means the reader was null, no row came back, or none of the three
            // counts was positive.
            if (ldrd == null)
            {
                return mr;  
            }

            if (ldrd.HasRows == true)
            {
                if (ldrd.Read())
                {   
                    // Each positive total adds one line ending in CRLF. For example, TOTVEN 3,
                    // TOTCOT 0 and TOTINV 1 give the sales line followed by the inventory line.
                    if (Conversions.ToInteger(ldrd["TOTVEN"]) > 0)
                        mr += "* Sistema de Ventas\r\n";
                    if (Conversions.ToInteger(ldrd["TOTCOT"]) > 0)
                        mr += "* Cotizaciones\r\n";
                    if (Conversions.ToInteger(ldrd["TOTINV"]) > 0)
                        mr += "* Sistema de Inventario\r\n";
                }
            }
            ldrd.Close();

            return mr;  
        }
    }
}
