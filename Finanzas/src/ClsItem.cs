using System;
using Microsoft.VisualBasic;
using System.Data.SqlClient;


namespace Finanzas
{
    /// <summary>
    /// Clase para tabla conItem
    /// </summary>
    public class ClsItem
    {
        private string _coditem;
        private string _nomitem;
        private string _ctaitem;
        private string _tipo;
        private BD _bd = null;
        private bool _isondatabase;
        private int _activo;

        /// <summary>
        /// Constructor de la clase
        /// se asocia la conexión enviada
        /// </summary>
        /// <param name="strCon">ConnectionString de dirección y datos de la BD</param>
        public ClsItem(string strCon)
        {
            _bd = new BD(strCon);
        }
        public int activo
        {
            get { return _activo; }
            set { _activo = value; }
        }
        public string coditem
        {
            get { return _coditem; }
            set { _coditem = value; }
        }
        public string nomitem
        {
            get { return _nomitem; }
            set { _nomitem = value; }
        }
        public string ctaitem
        {
            get { return _ctaitem; }
            set { _ctaitem = value; }
        }

        /// <summary>
        /// Duplica las comillas simples de un texto para incluirlo en una sentencia SQL
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal, for example
            // O'Neil becomes O''Neil; null is returned as null.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Lee Datos de la item
        /// </summary>
        /// <returns> true si encontró el registro </returns>
        public bool Leer()
        {
            bool result;
            string strNOrden = " SELECT * FROM ConItem ";
            // ConItem is matched on its codigo column, which the coditem property holds.
            strNOrden = strNOrden + " WHERE codigo = '" + EscaparTexto(_coditem) + "'";
            // The reader is used without a null check, unlike the reads in ClsInscripciones.
            SqlDataReader oNReader = _bd.obtenerDatos(strNOrden);
            if (oNReader.Read())
            {
                // leyendo datos y guardando en las variables
                if (!Information.IsDBNull(oNReader["descripcion"]))
                    _nomitem = Convert.ToString(oNReader["descripcion"]);
                // A NULL column leaves the previous value in place, so reading a different code
                // after another can keep old data.
                if (!Information.IsDBNull(oNReader["cuenta"]))
                    _ctaitem = Convert.ToString(oNReader["cuenta"]);
                if (!Information.IsDBNull(oNReader["activo"]))
                    _activo = Convert.ToInt32(oNReader["activo"]);
                // This flag decides whether Grabar runs an UPDATE or an INSERT, so Leer must run
                // before Grabar on an existing code.
                _isondatabase = true;
                result = true;
            }
            else
            {
                _isondatabase = false;
                result = false;
            }
            oNReader.Close();
            return result;
        }

        /// <summary>
        /// Graba datos de la clase
        /// </summary>
        /// <returns> true si grabó </returns>
        public bool Grabar(bool sincod = false)
        {
            bool result;
            string strNOrden;
            // modifica el registro
            if (_isondatabase)
            {
                // The update changes only descripcion and cuenta; activo is never written by this
                // class.
                strNOrden = " UPDATE conItem ";
                strNOrden = strNOrden + " SET    descripcion = '" + EscaparTexto(_nomitem) + "'";
                strNOrden = strNOrden + ",       cuenta = '" + EscaparTexto(_ctaitem) + "'";
                strNOrden = strNOrden + " WHERE   codigo = '" + EscaparTexto(_coditem) + "'";
            }
            // inserta un nuevo registro
            else
            {
                // activo is not in the insert list, so a new item gets the column's database
                // default.
                strNOrden = " INSERT INTO conitem (codigo,descripcion ";
                strNOrden = strNOrden + "                   ,cuenta";
                strNOrden = strNOrden + ")";
                strNOrden = strNOrden + " VALUES ( '" + EscaparTexto(_coditem) + "'";
                strNOrden = strNOrden + "         ,'" + EscaparTexto(_nomitem) + "'";
                strNOrden = strNOrden + "         ,'" + EscaparTexto(_ctaitem) + "'";
                strNOrden = strNOrden + " )";
            }
            result = _bd.EjecutarSQL(strNOrden); 
            // After a failed UPDATE the flag becomes false, so the next Grabar tries an INSERT
            // with the same code.
            _isondatabase = result;
            return result;
        }

        /// <summary>
        /// Borra el registro si es que existe
        /// </summary>
        /// <returns> true si borró el registro </returns>
        public bool Borrar()
        {
            bool result = false;
            if (_isondatabase)
            {
                string strNOrden;
                strNOrden = " DELETE conitem ";
                strNOrden = strNOrden + " WHERE  codigo = '" + EscaparTexto(_coditem) + "'";
                result = _bd.EjecutarSQL(strNOrden);
            }
            _isondatabase = _isondatabase && !result;
            return result;
        }

        /// <summary>
        /// Indica si el registro está siendo usado en conComprobantes
        /// </summary>
        /// <returns> true si esta en uso </returns>
        public bool Uso()
        {
            bool result = false;
            // COUNT always returns one row, so the answer depends only on Total being above zero.
            string strNOrden = " select COUNT(numero) as Total from conComprobantes";
            strNOrden =strNOrden+" WHERE item = '" + EscaparTexto(_coditem) + "'";
            SqlDataReader oNReader = _bd.obtenerDatos(strNOrden);
            // If the query cannot run, the item is reported as not in use.
            if (oNReader == null)
            {
            }
            else
            {
                if (oNReader.HasRows)
                {
                    if (oNReader.Read())
                    {
                        if (Convert.ToInt32(oNReader["Total"]) > 0)
                        {
                            result = true;
                        }
                    }
                }
                oNReader.Close();
            }
            return result;
        }
   }
}
