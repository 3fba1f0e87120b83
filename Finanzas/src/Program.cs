/*
 * Starts the program. It sets up WinForms, installs a handler for UI-thread exceptions and fixes
 * the culture to es-CL. It then reads the ini file next to the executable into MdlVariables. With
 * the resulting connection string it checks the database, storing the server version and clock,
 * and only then runs the main menu. If the connection fails, the error is logged and shown, and
 * the program ends without opening any form.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Finanzas
{
    /// <summary>
    /// Entry point class holding Main and the settings loader.
    /// </summary>
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handler is attached before Application.Run, so exceptions on the UI thread reach
            // it rather than the default WinForms dialog.
            Application.ThreadException += new ExceptionHandler().OnThreadException;
            // The program writes dates and amounts into its SQL as Chilean Spanish text.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("es-CL");
            // This must run before the connection test below, because that test reads
            // MdlVariables.StrCon.
            LeerConfiguracion(Path.Combine(My.MyProject.Application.Info.DirectoryPath, "Finanzas.ini"));
            try
            {
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                {
                    cn.Open();
                    MdlVariables.server_version = cn.ServerVersion;
                    // FechaSrv holds the server's clock at startup, not the local machine's.
                    MdlVariables.FechaSrv = Convert.ToDateTime(new SqlCommand("SELECT GETDATE()", cn).ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Conexión’", ex.Message, true, MessageBoxIcon.Error, "Finanzas");
                // Returning here skips Application.Run, so the program exits after the message.
                return;
            }
            // Reading FrmMenuprincipal creates its default instance, which becomes the main form.
            Application.Run(My.MyProject.Forms.FrmMenuprincipal);
        }

        /// <summary>Takes the settings from the [DEFAULT] section of the ini file and builds the connection string.</summary>
        public static void LeerConfiguracion(string archivoIni)
        {
            // Every key is read from the DEFAULT section. The third argument is the value used
            // when a key is absent.
            var ini = new CIniClass { Archivo = archivoIni };
            MdlVariables.dirini = archivoIni;
            MdlVariables.mi_Servidor = ini.LeeIni("DEFAULT", "SERVIDOR", "127.0.0.1").ToString();
            MdlVariables.bdempresa = ini.LeeIni("DEFAULT", "BASEDATOS", "Finanzas").ToString();
            MdlVariables.usuario = ini.LeeIni("DEFAULT", "USUARIO", "").ToString();
            MdlVariables.pass = ini.LeeIni("DEFAULT", "PASSWORD", "").ToString();
            MdlVariables.login_id = ini.LeeIni("DEFAULT", "LOGIN_ID", "").ToString();
            MdlVariables.rutempresa = ini.LeeIni("DEFAULT", "RUTEMPRESA", "").ToString();
            // PAIS, ID_CONTRATO and ID_EMPRESA must hold digits, since Convert.ToInt32 throws on
            // other text, and this runs outside Main's try.
            MdlVariables.pais = Convert.ToInt32(ini.LeeIni("DEFAULT", "PAIS", "56"));
            MdlVariables.uni_import = ini.LeeIni("DEFAULT", "UNI_IMPORT", "").ToString();
            MdlVariables.uni_export = ini.LeeIni("DEFAULT", "UNI_EXPORT", "").ToString();
            // DIRLOG is resolved against the ini file's folder. With the ini at
            // C:\App\Finanzas.ini and no DIRLOG key, logs go to C:\App\Log. An absolute DIRLOG is
            // used as it stands.
            MdlVariables.dirdellog = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(archivoIni)), ini.LeeIni("DEFAULT", "DIRLOG", "Log").ToString());
            // BDD_ is called after the server, database, user and password are set, and before the
            // URL and token keys are read.
            new ClsConexion().BDD_(MdlVariables.bdempresa);
            MdlVariables.urlAccountLink = ini.LeeIni("DEFAULT", "URL_ACCOUNTLINK", "").ToString();
            MdlVariables.urlBancos = ini.LeeIni("DEFAULT", "URL_BANCOS", "").ToString();
            MdlVariables.token = ini.LeeIni("DEFAULT", "TOKEN", "").ToString();
            MdlVariables.idContrato = Convert.ToInt32(ini.LeeIni("DEFAULT", "ID_CONTRATO", "0"));
            MdlVariables.idEmpresa = Convert.ToInt32(ini.LeeIni("DEFAULT", "ID_EMPRESA", "0"));
            // The second connection string falls back to the main server, user and password when
            // its own keys are missing. It allows 40 seconds to connect.
            MdlVariables.StrConMaestros = "Data Source=" + ini.LeeIni("DEFAULT", "SERVIDOR_MAESTROS", MdlVariables.mi_Servidor) + ";Initial Catalog=" + ini.LeeIni("DEFAULT", "BASEDATOS_MAESTROS", "Maestros") +
                ";Persist Security Info=False;User ID=" + ini.LeeIni("DEFAULT", "USUARIO_MAESTROS", MdlVariables.usuario) + ";Password=" + ini.LeeIni("DEFAULT", "PASSWORD_MAESTROS", MdlVariables.pass) + ";Connect Timeout=40";
        }
    }
}
