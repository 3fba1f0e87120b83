using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>Accounting parameters (conParametros): open period, voucher numbering and the posting account.</summary>
    public class ClsParametrosCon
    {
        private readonly BD _bd;

        public int Periodo { get; set; }
        public int Foliacion { get; set; }
        public string ctacentralizacion { get; set; } = "";

        public ClsParametrosCon(string strCon)
        {
            _bd = new BD(strCon);
        }

        public bool Leer()
        {
            SqlDataReader dr = _bd.obtenerDatos("SELECT periodo, foliacion, ctacentralizacion FROM conParametros");
            bool result = dr != null && dr.Read();
            if (result)
            {
                Periodo = Conversions.ToInteger(dr["periodo"]);
                Foliacion = Conversions.ToInteger(dr["foliacion"]);
                ctacentralizacion = Conversions.ToString(dr["ctacentralizacion"]);
            }
            dr?.Close();
            return result;
        }
    }
}
