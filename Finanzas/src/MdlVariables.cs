using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Finanzas
{
    /// <summary>
    /// Settings, hand-over fields and message helpers shared by every form (the VB module).
    /// </summary>
    public static class MdlVariables
    {
        // Conexión y sesión: los fija Program desde el archivo ini.
        public static string StrCon;
        public static string mi_Servidor;
        public static string bdempresa;
        public static string usuario;
        public static string pass;
        public static string login_id;
        public static string rutempresa;
        public static string server_version;
        public static string token;
        // Servicios externos: API de bancos (vínculo de cuentas y movimientos) y base Maestros; también del ini.
        public static string urlAccountLink;
        public static string urlBancos;
        public static int idContrato;
        public static int idEmpresa;
        public static string StrConMaestros;
        public static string dirini;
        public static string dirdellog;
        public static string uni_import;
        public static string uni_export;
        public static int pais;
        public static DateTime FechaSrv;
        public static string mensaje_ex;
        public static int modoexit;

        // Valores que devuelven las ayudas y los formularios.
        public static string codigocte;
        public static int retornoInteger;
        public static string retornoString;
        public static string retornoString2;
        public static string codigogru1;
        public static string codigogru2;
        public static string codigopag;
        public static string perfil;
        public static int idanticipo;
        public static int lanomina;
        public static int rut;
        public static int rutDocGestion;
        public static string rutGestion;
        public static int Tipo_Analisis;
        public static int exan;
        public static long cartola;
        public static long rendicion;
        public static DateTime fecini;
        public static DateTime fecfin;
        public static DataTable tablaDocumentos = new DataTable();

        // Modos y banderas.
        public static int tipoPago;
        public static bool abridoc;
        public static bool abreGrillaGestion;
        public static bool formsocios;
        public static bool pagos;
        public static bool grabaDetalleContable;
        public static bool nuevo_registro;
        public static bool nuevo_registro_ok;
        public static bool CentralizacionOK;
        public static bool CentralizacionPagos;
        public static bool CentralizacionAnticipos;

        /// <summary>Shows every box of this module; tests put their own answer here.</summary>
        public static Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> MostrarMensaje = MessageBox.Show;

        public static void Alerta_Msgbox(string mensaje, string titulo = "Alerta")
        {
            MostrarMensaje(mensaje, titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Info_Msgbox(string mensaje, string titulo = "Información")
        {
            MostrarMensaje(mensaje, titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Yes/No question; answers 6 for Yes and 7 for No, as MsgBoxResult numbers them.</summary>
        public static int PreguntaSimple_Msgbox(string mensaje, string titulo)
        {
            return (int)MostrarMensaje(mensaje, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static MsgBoxResult Pregunta_Msgbox(string mensaje, string titulo)
        {
            return (MsgBoxResult)MostrarMensaje(mensaje, titulo, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>Appends a line to the day's log in the log folder; shows it too when mostrar is set.</summary>
        public static void Log(string dir, string titulo, string detalle, bool mostrar = false, MessageBoxIcon icono = MessageBoxIcon.None, string caption = "", bool registrar = false)
        {
            try
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "Finanzas_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + login_id + " " + titulo + " " + detalle + Environment.NewLine);
            }
            catch (Exception)
            {
            }
            if (mostrar)
                MostrarMensaje(titulo, caption, MessageBoxButtons.OK, icono);
        }

        /// <summary>Records this machine as the one where the user's session is open (or closed).</summary>
        public static void Insertar_Log(bool conectado)
        {
            new BD(StrCon).EjecutarSQL("DELETE FROM finSesiones WHERE login_id = @login; INSERT INTO finSesiones (login_id, host, conectado, fecha) VALUES (@login, @host, @conectado, GETDATE())",
                new System.Data.SqlClient.SqlParameter("@login", login_id ?? ""),
                new System.Data.SqlClient.SqlParameter("@host", My.MyProject.Computer.Name),
                new System.Data.SqlClient.SqlParameter("@conectado", conectado));
        }

        /// <summary>Shows a passing notice over the owner: tipo 1 information, 2 error, otherwise a warning.</summary>
        public static void Mensaje_Balloom(Form owner, string titulo, string texto, int segundos, int tipo = 0)
        {
            Form globo = tipo == 1 ? new BalloonInfo(titulo, texto, segundos) : tipo == 2 ? (Form)new BalloonError(titulo, texto, segundos) : new BalloonAlert(titulo, texto, segundos);
            globo.Show(owner);
        }

        /// <summary>RUT check digit.</summary>
        public static string dv(string rut)
        {
            return new Cls_Utiles().digAprob(rut);
        }

        /// <summary>
        /// Writes a date for SQL as yyyyMMdd HH:mm:ss, which the server reads the same under any language.
        /// A value on the first day of year 1 (a date never set) is written as its time of day only.
        /// </summary>
        public static string FechaSql(DateTime valor)
        {
            if (valor.Date == DateTime.MinValue.Date)
                return valor.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            return valor.ToString("yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
