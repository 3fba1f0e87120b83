/*
 * Loads the settings of one payment condition from venCondicionPago, chosen by codpag, into
 * properties that callers read after Leer returns true.
 */
using CifraSol;
using Prixus.Framework.Componentes;
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace Finanzas
{
    public class ClsDatosPago
    {
        private long _tippag;
        private long _codpag;
        private long _depositable;
        private int _dctoaFecha;
        private int _cartola;

        private BD _bd;

        public ClsDatosPago(string strCon)
        { _bd = new BD(strCon); }
        public long tippag
        {
            set { _tippag = value; }
            get { return _tippag; }
        }
        public long codpag
        {
            set { _codpag = value; }
            get { return _codpag; }
        }
        public long depositable
        {
            set { _depositable = value; }
            get { return _depositable; }
        }
        public int DctoaFecha
        {
            set { _dctoaFecha = value; }
            get { return _dctoaFecha; }
        }
        public int cartola
        {
            set { _cartola = value; }
            get { return _cartola; }
        }
        /// <summary>
        /// codpag must be set first; it selects the row and is not reloaded from it. Returns true
        /// when a row is found, and DBNull columns leave the previous field values in place. The
        /// conceptoCartola column is stored in cartola. Any exception makes the method return false
        /// after CerrarBD is called on the helper.
        /// </summary>
        public bool Leer()
        {
            bool resultado;
            try
            {
                // codpag is a long appended bare, so 7 produces WHERE codpag = 7.
                string sql = "SELECT tippag, depositable, dctoaFecha, conceptoCartola FROM venCondicionPago WHERE codpag = " + _codpag;
                System.Data.SqlClient.SqlDataReader dr = _bd.obtenerDatos(sql);
                if (dr.Read())
                {
                    if (!Information.IsDBNull(dr["tippag"]))
                        _tippag = Conversions.ToLong(dr["tippag"]);
                    if (!Information.IsDBNull(dr["depositable"]))
                        _depositable = Conversions.ToLong(dr["depositable"]);
                    if (!Information.IsDBNull(dr["dctoaFecha"]))
                        _dctoaFecha = Conversions.ToInteger(dr["dctoaFecha"]);
                    if (!Information.IsDBNull(dr["conceptoCartola"]))
                        _cartola = Conversions.ToInteger(dr["conceptoCartola"]);
                    resultado = true;
                }
                else
                {
                    resultado = false;
                }
                dr.Close();
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception emsg = ex;
                _bd.CerrarBD();

                resultado = false;
                ProjectData.ClearProjectError();
            }
            return resultado;
        } // fin Leer
    } // fin ClsDatosPago
}
