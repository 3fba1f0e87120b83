using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    /// <summary>The logged-in user's session (finSesiones), which MdlVariables.Insertar_Log records.</summary>
    public class ClsUsuario
    {
        private readonly BD _bd;

        /// <summary>Machine where the user's session is open.</summary>
        public string hostObus { get; set; } = "";

        public ClsUsuario(string strCon)
        {
            _bd = new BD(strCon);
        }

        /// <summary>True while the user's session is open; hostObus tells on which machine.</summary>
        public bool LeerUsuarioObusToken()
        {
            SqlDataReader dr = _bd.obtenerDatos("SELECT host FROM finSesiones WHERE login_id = @login AND conectado = 1", new SqlParameter("@login", MdlVariables.login_id ?? ""));
            bool result = dr != null && dr.Read();
            if (result)
                hostObus = Conversions.ToString(dr["host"]);
            dr?.Close();
            return result;
        }
    }
}
