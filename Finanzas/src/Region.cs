/*
 * Looks up a commune's region, city and commune identifiers and names through the stored procedure
 * sp_RegCiuCom_Sel in the alremex database. The caller sets Id_Comuna, calls LeerRegCiuCom, then
 * reads the filled properties, whose region name is exposed as df.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
namespace Finanzas
{
    public class Region
    {
        private string _Id_Region;
        private string _Id_Ciudad;
        private string _Id_Comuna;       
        private string _Region;
        private string _Ciudad;
        private string _Comuna;
        private BD _bd;
        /// <summary>
        /// Set by LeerRegCiuCom to whether the lookup found a row; nothing else in this class reads
        /// it.
        /// </summary>
        private bool _isondatabase;
    public Region(string strCon)
        {
     
            _bd = new BD(strCon);
        }

    public string Id_Region
        {
            get { return _Id_Region; }
            set { _Id_Region = value; }
        }
        public string Id_Ciudad
        {
            get { return _Id_Ciudad; }
            set { _Id_Ciudad = value; }
        }
        public string Id_Comuna
        {
            get { return _Id_Comuna; }
            set { _Id_Comuna = value; }
        }     
        public string df
        {
            get { return _Region; }
            set { _Region = value; }
        }
        public string Ciudad
        {
            get { return _Ciudad; }
            set { _Ciudad = value; }
        }
        public string Comuna
        {
            get { return _Comuna; }
            set { _Comuna = value; }
        }
        /// <summary>
        /// Returns true when the procedure yields a row for Id_Comuna, copying each non-NULL column
        /// into its field; NULL columns keep the old values.
        /// </summary>
        public bool LeerRegCiuCom()
        {
            bool leer_RegCiuCom=false;

            string strsql = "exec alremex..sp_RegCiuCom_Sel '" + (_Id_Comuna == null ? null : _Id_Comuna.Replace("'", "''")) + "'";
            // The Visual Basic compare treats null as equal to "", so a null or empty Id_Comuna
            // skips the query and returns false with no field changed.
            if (Operators.CompareString(_Id_Comuna, "", false) != 0)
            {

                SqlDataReader rd = _bd.obtenerDatos(strsql);
                if (rd.Read())
                {
                    if (!Information.IsDBNull(rd["Id_Region"])) _Id_Region = Conversions.ToString(rd["Id_Region"]);
                    if (!Information.IsDBNull(rd["Region"])) _Region = Conversions.ToString(rd["Region"]);
                    if (!Information.IsDBNull(rd["Id_Ciudad"])) _Id_Ciudad = Conversions.ToString(rd["Id_Ciudad"]);
                    if (!Information.IsDBNull(rd["Ciudad"])) _Ciudad = Conversions.ToString(rd["Ciudad"]);
                    if (!Information.IsDBNull(rd["Id_Comuna"])) _Id_Comuna = Conversions.ToString(rd["Id_Comuna"]);
                    if (!Information.IsDBNull(rd["Comuna"])) _Comuna = Conversions.ToString(rd["Comuna"]);
                    _isondatabase = true;
                    leer_RegCiuCom = true;
                }
                else
                {
                    _isondatabase = false;
                    leer_RegCiuCom = false;
                }
                rd.Close();
            }

            return leer_RegCiuCom;
        }
    }
}
