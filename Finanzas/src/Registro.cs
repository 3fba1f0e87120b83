/*
 * Reads the company row matching MdlVariables.rutempresa through sp_Registro_Sel into four text
 * properties; Leer returns true only when a row came back, and otherwise every property keeps its
 * empty default.
 */
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>The company's own row (sp_Registro_Sel).</summary>
    public class Registro
    {
        private readonly BD _bd;

        public string empresa { get; set; } = "";
        public string rutemp { get; set; } = "";
        public string digemp { get; set; } = "";
        public string nombrefantasia { get; set; } = "";

        public Registro(string strCon)
        {
            _bd = new BD(strCon);
        }

        public bool Leer()
        {
            // A null rutempresa is sent as an empty string rather than as a missing parameter.
            SqlDataReader dr = _bd.obtenerDatos("EXEC sp_Registro_Sel @rutemp", new SqlParameter("@rutemp", MdlVariables.rutempresa ?? ""));
            bool result = dr != null && dr.Read();
            if (result)
            {
                empresa = Conversions.ToString(dr["empresa"]);
                rutemp = Conversions.ToString(dr["rutemp"]);
                digemp = Conversions.ToString(dr["digemp"]);
                nombrefantasia = Conversions.ToString(dr["nombre_fantasia"]);
            }
            // Closes the reader whether or not a row was read, and also copes with BD returning no
            // reader at all.
            dr?.Close();
            return result;
        }
    }
}
