/*
 * Wraps one SqlConnection for SQL Server access. EjecutarSQL runs statements that return no rows,
 * obtenerDatos returns an open SqlDataReader, ObtenerDataset fills a DataSet from the text stored
 * by SetSentencia, and obtenerEscalar returns a single value as text. Methods open the shared
 * connection when it is closed. EjecutarSQL and ObtenerDataset close it again, while obtenerDatos
 * leaves it open for the reader. Most failures are not thrown to callers: they are written through
 * MdlVariables.Log and reported as false, null or an empty DataSet. AbrirBD swaps in a new
 * connection built from MdlVariables.StrCon, and obtenerEscalar relies on that.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace Finanzas
{
    public class BD
    {
        /// <summary>
        /// Shared by every method below. It keeps its null default if the constructor's catch runs,
        /// and AbrirBD replaces it with a fresh connection.
        /// </summary>
        private SqlConnection conBD = default;

        /// <summary>
        /// Query text for ObtenerDataset, set only through SetSentencia; no other method reads it.
        /// </summary>
        private string _sentenciaSQL;
        /// <summary>
        /// Server and database description built in the catch blocks and appended to log entries.
        /// EjecutarSQL's general catch logs whatever an earlier failure left here.
        /// </summary>
        private string info;
        /// <summary>
        /// Error number of the last SqlException caught by EjecutarSQL or obtenerDatos.
        /// </summary>
        private int number_ex;
        private bool show_msg;

        /// <summary>
        /// Result text of the last ObtenerDataset call, either a success note or the error message;
        /// no other method sets it.
        /// </summary>
        public string Mensaje
        {
            get { return _mensaje; }
            set { _mensaje = value; }
        }

        private string _mensaje;

        public void SetSentencia(string sentencia)
        {
            _sentenciaSQL = sentencia;
        }

        /// <summary>
        /// Only builds the connection object and opens nothing. If the connection string is
        /// rejected, the failure is logged as a warning and conBD keeps its null default.
        /// </summary>
        public BD(string strCon)
        {
            try
            {
                conBD = new SqlConnection(strCon);
            }
            catch (Exception e)
            {
                // SetProjectError and ClearProjectError mirror the exception into the Visual Basic
                // runtime's Err state and then reset it, a pattern repeated in every catch below.
                ProjectData.SetProjectError(e);
                Exception ex = e;
                // The null-conditional access covers conBD still being null here, in which case
                // both parts of the description come out empty.
                info = "Servidor: " + conBD?.DataSource.ToString() + "   BD: " + conBD?.Database.ToString();
                MdlVariables.mensaje_ex = ex.Message;
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’",
                "Problemas al Abrir Base de Datos - " + info), ex.Message.Trim(),
                true, MessageBoxIcon.Warning, "Error de Conexión", true);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Envia Sentencias que no devuelven datos - Insert, Update, etc.
        /// </summary>
        public bool EjecutarSQL(string sql)
        {
            // Delegates with an empty parameter array, so the statement text must be complete on
            // its own.
            return EjecutarSQL(sql, new SqlParameter[0]);
        }

        /// <summary>
        /// Envia Sentencias con parámetros que no devuelven datos - Insert, Update, etc.
        /// </summary>
        public bool EjecutarSQL(string sql, params SqlParameter[] parametros)
        {
            // Returns true once ExecuteNonQuery finishes, whatever the affected row count. A
            // SqlException is logged and yields false, and any other exception is logged and falls
            // through to the final return, which is also false.
            try
            {
                if (conBD.State == ConnectionState.Closed)
                    conBD.Open();
                SqlCommand cmd = new SqlCommand(sql, conBD);
                // The null check covers a caller passing null explicitly instead of omitting the
                // arguments.
                if (parametros != null) cmd.Parameters.AddRange(parametros);
                // Allows up to 90 seconds per statement before the command times out.
                cmd.CommandTimeout = 90;
                cmd.ExecuteNonQuery();
                // The connection is closed after each statement, so the next call reopens it.
                conBD.Close();
                return true;
            }
            catch (SqlException e)
            {
                ProjectData.SetProjectError(e);
                SqlException ex = e;
                // The log detail carries the stack trace twice, then the server and database, then
                // the failing SQL text.
                info = "Servidor: " + conBD.DataSource.ToString() + "   BD: " + conBD.Database.ToString();
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’",
                                                    "Al Ejecutar Consulta " + ex.Message), ex.StackTrace + " - " + info + "-" + ex.StackTrace + sql,
                                                    true, MessageBoxIcon.Error, info, true);
                // Keeps the message and error number so they can be inspected after the false
                // return.
                MdlVariables.mensaje_ex = ex.Message;
                number_ex = ex.Number;
                conBD.Close();
                ProjectData.ClearProjectError();
                return false;
            }
            catch (Exception excepcion)
            {
                ProjectData.SetProjectError(excepcion);
                Exception Ex = excepcion;
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", Ex.Message), info + " - " + Ex.StackTrace + sql, true, MessageBoxIcon.Error, info, true);
                conBD.Close();
                ProjectData.ClearProjectError();
            }
            // Reached only after the general catch; the default for bool is false.
            return default;


        }

        /// <summary>
        /// Counts obtenerDatos calls. The checked increment throws OverflowException past
        /// int.MaxValue, and because it runs outside the try, that error reaches the caller.
        /// </summary>
        int cont_consultas = 0;

        /// <summary>
        /// Envia Sentencias que devuelven Datos  - Select 
        /// </summary>
        public SqlDataReader obtenerDatos(object sql)
        {
            // Delegates with no parameters.
            return obtenerDatos(sql, new SqlParameter[0]);
        }

        /// <summary>
        /// Envia Sentencias con parámetros que devuelven Datos  - Select 
        /// </summary>
        public SqlDataReader obtenerDatos(object sql, params SqlParameter[] parametros)
        {
            // Stays null on any failure, so callers get null instead of a reader.
            SqlDataReader reader = null;
            cont_consultas = checked(cont_consultas + 1);

            try
            {
                // The connection is left open after return because the reader streams rows from
                // it. Closing the reader does not close the connection, so the next call reuses
                // the open one.
                if (conBD.State == ConnectionState.Closed)
                    conBD.Open();

                // Conversions.ToString turns the object argument into command text. No
                // CommandTimeout is set, so the SqlCommand default applies.
                SqlCommand cmd = new SqlCommand(Conversions.ToString(sql), conBD);
                if (parametros != null) cmd.Parameters.AddRange(parametros);
                
                reader = cmd.ExecuteReader();
            }
            catch (SqlException e)
            {
                ProjectData.SetProjectError(e);
                SqlException ex = e;
                info = "Servidor: " + conBD.DataSource.ToString() + "   BD: " + conBD.Database.ToString();
                // show_msg is set true just before the tests, so the first test holds when the
                // error number is 208 and the second when the uppercased SQL contains "SP_". The
                // first two branches put the server message in the log title, the last only a
                // generic one.
                show_msg = true;
                if (show_msg == (ex.Number == 208))//Cuando no existe la tabla en la consulta msg 
                {
                    MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’",
                    ex.Message), info + sql + " - " + ex.StackTrace, true, MessageBoxIcon.Error, info, true);
                }
                else if (show_msg == sql.ToString().ToUpper().Contains("SP_") )
                {
                    MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’",
                    ex.Message), info + sql + " - " + ex.StackTrace, true, MessageBoxIcon.Error, info, true);
                }
                else
                {
                    MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’",
                    "Al Obtener Datos "), info + sql + "-" + ex.StackTrace, true, MessageBoxIcon.Error, info, true);
                }

                MdlVariables.mensaje_ex = ex.Message;

                number_ex = ex.Number;

                ProjectData.ClearProjectError();
                // SQL errors return null at once; other exceptions fall through to return the
                // still-null reader.
                return null;
            }
            catch (Exception exx)
            {
                ProjectData.SetProjectError(exx);
                Exception ex = exx;
                info = "Servidor: " + conBD.DataSource.ToString() + "   BD: " + conBD.Database.ToString();
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", ex.Message), info + " - " + ex.StackTrace, true, MessageBoxIcon.Error, info, true);
                ProjectData.ClearProjectError();
            }

            return reader;
        }

        /// <summary>
        /// Envia Sentencias que devuelven Datos almacenadas en un dataset - Select 
        /// </summary>
        public DataSet ObtenerDataset(params SqlParameter[] parametros)
        {
            // Runs the text stored by SetSentencia, which must be called first. The parameters are
            // bound to the adapter's select command, and the rows land in one table named
            // "TablaConsultada".
            try
            {
                if (conBD.State == ConnectionState.Closed)
                    conBD.Open();

                SqlDataAdapter da = new SqlDataAdapter(_sentenciaSQL, conBD);
                // A null array here throws inside the try and ends in the empty DataSet path.
                da.SelectCommand.Parameters.AddRange(parametros);
                DataSet reader = new DataSet();

                da.Fill(reader, "TablaConsultada");

                Mensaje = "La consulta de datos fue Exitosa";
                return reader;
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ex = e;
                // A failure still returns a DataSet, with no tables, so callers must check Mensaje
                // or the table count rather than test for null.
                DataSet reader = new DataSet();

                Mensaje = "Se presento el Siguiente Error: " + ex.Message;

                ProjectData.ClearProjectError();
                return reader;
            }
            finally
            {
                // The finally closes the connection on both outcomes.
                conBD.Close();
            }
        }
        /// <summary>
        /// Cierra la Base de Datos
        /// </summary>
        public void CerrarBD()
        {
            // Closes only an open connection; any other state is left as it is.
            if (conBD.State == ConnectionState.Open) conBD.Close();
        }

        /// <summary>
        /// Obtiene solo el primer resultado de la consulta
        /// </summary>
        public string obtenerEscalar(object sql)
        {
            // Text of the scalar, or null when no value could be read.
            string result = null;

            try
            {
                // AbrirBD swaps conBD for a new connection built from MdlVariables.StrCon rather
                // than the string given to the constructor. That connection stays in place for the
                // other methods afterwards.
                AbrirBD();
                SqlCommand cmd = new SqlCommand(Conversions.ToString(sql), conBD);
                // If the query returns no rows, ExecuteScalar gives null and ToString throws,
                // which the general catch turns into a logged null result. A database NULL becomes
                // an empty string.
                result = cmd.ExecuteScalar().ToString();
                CerrarBD();
            }
            catch (SqlException e)
            {
                ProjectData.SetProjectError((Exception)e);
                SqlException ex = e;
                // Error numbers 10054 and 10053 trigger one retry on a fresh connection, logged
                // before and after. An exception thrown by the retry is not caught here and leaves
                // the method.
                if (ex.Number == 10054 | ex.Number == 10053)
                {
                    MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’",
                                                          "Error al Obtener Datos " + ex.Message.Trim()),
                                                          Conversions.ToString(sql), true,
                                                          MessageBoxIcon.Warning, "Error al Obtener Datos", true);
                    AbrirBD();
                    SqlCommand cmd = new SqlCommand(Conversions.ToString(sql), conBD);
                    result = cmd.ExecuteScalar().ToString();
                    MdlVariables.Log(MdlVariables.dirdellog, string.Format("INFO  – ‘{0}’",
                                                          "Recuperación Conexión Exitosa" +
                                                          ex.Message.Trim()),
                                                          Conversions.ToString(sql), true,
                                                          MessageBoxIcon.Warning, "Error al Obtener Datos", true);
                    CerrarBD();
                }
                else
                {
                    try
                    {
                        // Any other SQL error is rethrown into the inner catch, which logs the
                        // original message under an INFO title and leaves result null.
                        throw;
                    }
                    catch (Exception exx)
                    {
                        ProjectData.SetProjectError(exx);
                        Exception Ex = exx;
                        MdlVariables.Log(MdlVariables.dirdellog, string.Format("INFO  – ‘{0}’", ex.Message.Trim() ?? ""),
                                                               Conversions.ToString(sql), true,
                                                               MessageBoxIcon.Warning, "Error al Obtener Datos", true);

                        result = null;
                        ProjectData.ClearProjectError();
                    }
                    result = null;
                }
                ProjectData.ClearProjectError();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception Ex = ex;
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’",
                                                      "Error al Obtener Datos " + Ex.Message.Trim()),
                                                      Conversions.ToString(sql), true,
                                                      MessageBoxIcon.Warning, "Error al Obtener Datos", true);

                result = null;
                ProjectData.ClearProjectError();
            }

            return result;
        }

        /// <summary>
        /// Abre la Base de Datos
        /// </summary>
        public void AbrirBD()
        {
            // Always builds a new connection from MdlVariables.StrCon and opens it, replacing the
            // previous conBD object. SQL errors during open are logged with their number and
            // swallowed, leaving conBD closed; other exceptions reach the caller.
            try
            {
                conBD = new SqlConnection(MdlVariables.StrCon);
                if (conBD.State != ConnectionState.Open) conBD.Open();
            }
            catch (SqlException e)
            {
                ProjectData.SetProjectError((Exception)e);
                SqlException ex = e;
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", ex.Number.ToString() + " " + ex.Message.ToString()),
                                                        null, true, MessageBoxIcon.Warning, "Error al Abrir Conexión", true);
                ProjectData.ClearProjectError();
            }
        }
        
    }
}
