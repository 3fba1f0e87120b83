/*
 * Reads, saves and deletes the names of a three-level grouping kept in tables cobGrupo1, cobGrupo2
 * and cobGrupo3, where each level's key includes the keys of the levels above it. The caller sets
 * the grupo and nomgru properties, then calls one of the numbered methods. Each SQL statement is
 * built as text through SqlNumero and SqlTexto and handed to the BD object created in the
 * constructor. A single flag, _isondatabase, is shared by all three levels: LeerGn sets it from
 * whether a row was found, a successful GrabarGn sets it, and BorrarGn clears it. Whichever of
 * these ran last decides whether the next GrabarGn updates or inserts, and whether BorrarGn
 * deletes, even for a different level.
 */
using System;
using System.Data.SqlClient;

namespace Finanzas
{
    public  class Grupos
    {

        private String _grupo1;
        private String _grupo2;
        private String _grupo3;
        private String _nomgru1;
        private String _nomgru2;
        private String _nomgru3;
        /// <summary>
        /// Used for every query and command this class builds; created once per instance from the
        /// connection string.
        /// </summary>
        private BD _bd;
        /// <summary>
        /// Starts false, so a fresh instance inserts on save. It is true after a found read or a
        /// successful save, and false after a missed read or any delete.
        /// </summary>
        private Boolean _isondatabase;

        public Grupos(String strCon)
        {
            _bd = new BD(strCon);
        }
        
        public String grupo1
        {
            get { return _grupo1; }
            set { _grupo1 = value; } 
        }
        public String nomgru1
        {
            get { return _nomgru1; }
            set { _nomgru1 = value; }
        }
        public String grupo2
        {
            get { return _grupo2; }
            set { _grupo2 = value; }
        }
        public String nomgru2
        {
            get { return _nomgru2; }
            set { _nomgru2 = value; }
        }
        public String grupo3
        {
            get { return _grupo3; }
            set { _grupo3 = value; }
        }
        public String nomgru3
        {
            get { return _nomgru3; }
            set { _nomgru3 = value; }
        }

        /// <summary>
        /// Turns a key into an SQL number literal. Text that parses as a 16-bit integer is written
        /// back in canonical form (" 07" gives "7"), while null, non-numeric or out-of-range text
        /// such as "40000" gives the literal NULL.
        /// </summary>
        private static String SqlNumero(String valor)
        {
            Int16 numero;
            if (Int16.TryParse(valor, out numero)) return numero.ToString();
            return "NULL";
        }

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each quote, so "O'Neil"
        /// becomes "O''Neil"; null becomes an empty string, so a null name is saved as ''.
        /// </summary>
        private static String SqlTexto(String valor)
        {
            if (valor == null) return "";
            return valor.Replace("'", "''");
        }

        public Boolean FamEnUso()
        // No se puede borrar familia en uso 
        {
            Boolean resp = false ;
            return resp;
        } 

        public Boolean LeerG1()
        {
            Boolean resp;

            String strSqer;
            strSqer = " SELECT nomgru1 FROM cobGrupo1 ";
            strSqer = strSqer + "WHERE grupo1 = " + SqlNumero(_grupo1);
            
            // The reader is advanced at most once, so only the first matching row is used.
            SqlDataReader Codrer = _bd.obtenerDatos (strSqer);
            if ( Codrer.Read() == true)
            {
                
                // A database NULL becomes an empty string here through ToString.
                _nomgru1 = Codrer["nomgru1"].ToString();
                _isondatabase = true ;
                resp = true;
            }
            else
            {
                _isondatabase = false;
                resp = false;
            }
            // Closed on both paths before returning.
            Codrer.Close();

            return resp ; 
        }
        public Boolean LeerG2()
        {
            Boolean resp;

            String strSqer;
            strSqer = " SELECT nomgru2 FROM cobGrupo2 ";
            // Level-two rows are identified by grupo1 and grupo2 together, so grupo1 must be set
            // as well.
            strSqer = strSqer + "WHERE grupo1 = " + SqlNumero(_grupo1);
            strSqer = strSqer + " AND grupo2 = " + SqlNumero(_grupo2);
            

            SqlDataReader Codrer = _bd.obtenerDatos(strSqer);
            if (Codrer.Read() == true)
            {

                _nomgru2 = Codrer["nomgru2"].ToString();
                _isondatabase = true;
                resp = true;
            }
            else
            {
                _isondatabase = false;
                resp = false;
            }
            Codrer.Close();

            return resp;
        }
        public Boolean LeerG3()
        {
            Boolean resp;

            String strSqer;
            strSqer = " SELECT nomgru3 FROM cobGrupo3 ";
            strSqer = strSqer + "WHERE grupo1 = " + SqlNumero(_grupo1);
            strSqer = strSqer + " AND grupo2 = " + SqlNumero(_grupo2);
            strSqer = strSqer + " AND grupo3 = " + SqlNumero(_grupo3);

            SqlDataReader Codrer = _bd.obtenerDatos(strSqer);
            if (Codrer.Read() == true)
            {
                // Unlike LeerG1 and LeerG2, a NULL name leaves _nomgru3 with whatever value it
                // held before, instead of replacing it with an empty string.
                if (!(Codrer["nomgru3"] is DBNull)) _nomgru3 = Codrer["nomgru3"].ToString();
                _isondatabase = true;
                resp = true;
            }
            else
            {
                _isondatabase = false;
                resp = false;
            }
            Codrer.Close();
            return resp;
        }

        public Boolean GrabarG1()
        {
           
            String strSq;
            // The shared flag picks the statement. After LeerG1 found the row, or after an earlier
            // successful save, the name is updated; otherwise a new row is inserted with grupo1 as
            // its key.
            if (_isondatabase)
            {
                strSq = " UPDATE cobGrupo1 ";
                strSq = strSq + " SET    nomgru1       = '" + SqlTexto(_nomgru1) + "'";
                strSq = strSq + " WHERE  grupo1 = " + SqlNumero(_grupo1);
            }
            else
            {

                strSq = " INSERT INTO cobGrupo1 (grupo1, nomgru1";
                strSq = strSq + ") VALUES (";
                strSq = strSq + SqlNumero(_grupo1);
                strSq = strSq + " ,'" + SqlTexto(_nomgru1) + "')";
            }
            
            // On failure the flag is left as it was. On success it is set, so calling GrabarG1
            // again updates the row just inserted instead of inserting it twice.
            if (!_bd.EjecutarSQL(strSq)) return false;
            _isondatabase = true;
            return true;

        }
        public Boolean GrabarG2()
        {

            String strSq;
            // The flag may come from an operation on another level; for example, a successful
            // LeerG1 followed by GrabarG2 issues an UPDATE of cobGrupo2.
            if (_isondatabase)
            {
                strSq = " UPDATE cobGrupo2 ";
                strSq = strSq + " SET    nomgru2       = '" + SqlTexto(_nomgru2) + "'";
                strSq = strSq + " WHERE  grupo1 = " + SqlNumero(_grupo1);
                strSq = strSq + " AND  grupo2 = " + SqlNumero(_grupo2);
            }
            else
            {

                strSq = " INSERT INTO cobGrupo2 (grupo1, grupo2, nomgru2) VALUES (";
                strSq = strSq + SqlNumero(_grupo1);
                strSq = strSq + " ," + SqlNumero(_grupo2);
                strSq = strSq + " ,'" + SqlTexto(_nomgru2) + "')";
            }

            if (!_bd.EjecutarSQL(strSq)) return false;
            _isondatabase = true;
            return true;

        }
        public Boolean GrabarG3()
        {

            String strSq;
            if (_isondatabase)
            {
                strSq = " UPDATE cobGrupo3 ";
                strSq = strSq + " SET    nomgru3       = '" + SqlTexto(_nomgru3) + "'";
                strSq = strSq + " WHERE  grupo1 = " + SqlNumero(_grupo1);
                strSq = strSq + " AND  grupo2 = " + SqlNumero(_grupo2);
                strSq = strSq + " AND  grupo3 = " + SqlNumero(_grupo3);
            }
            else
            {

                // Inserts all three keys with the name; any key that SqlNumero cannot parse is
                // written as NULL.
                strSq = " INSERT INTO cobGrupo3 (grupo1, grupo2, grupo3, nomgru3) VALUES (";
                strSq = strSq + SqlNumero(_grupo1);
                strSq = strSq + ", " + SqlNumero(_grupo2);
                strSq = strSq + ", " + SqlNumero(_grupo3);
                strSq = strSq + ", '" + SqlTexto(_nomgru3) + "')";
            }

            if (!_bd.EjecutarSQL(strSq)) return false;
            _isondatabase = true;
            return true;

        }

        public Boolean BorrarG1()
        {
            Boolean resp = false;
            // A DELETE is issued only when the flag marks the row as loaded or saved, and the
            // method returns true whenever it issued one.
            if (_isondatabase)
            {
                String  strSq = " DELETE cobGrupo1 ";
                strSq = strSq + " WHERE  grupo1 = " + SqlNumero(_grupo1);
                _bd.EjecutarSQL(strSq);
                resp = true;
            }
            // Cleared in every case, so a following GrabarG1 inserts a new row.
            _isondatabase = false;
            return resp ;

        }
        public Boolean BorrarG2()
        {
           Boolean resp = false;
           if (_isondatabase)
            {
                String  strSq = " DELETE cobGrupo2 ";
                // Targets the level-two rows matching both keys.
                strSq = strSq + " WHERE  grupo1 = " + SqlNumero(_grupo1);
                strSq = strSq + " AND  grupo2 = " + SqlNumero(_grupo2);
                _bd.EjecutarSQL(strSq);
                resp = true;
            }
            _isondatabase = false;
            return resp;

        }
        public Boolean BorrarG3()
        {
            Boolean resp = false;
            if (_isondatabase)
            {
                String strSq = " DELETE cobGrupo3 ";
                strSq = strSq + " WHERE  grupo1 = " + SqlNumero(_grupo1);
                strSq = strSq + " AND  grupo2 = " + SqlNumero(_grupo2);
                strSq = strSq + " AND  grupo3 = " + SqlNumero(_grupo3);
                _bd.EjecutarSQL(strSq);
                resp = true;
            }
            // Clearing the flag here also affects the other levels, because the flag is shared.
            _isondatabase = false;
            return resp;

        }

    }
}
