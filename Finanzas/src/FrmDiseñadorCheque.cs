/*
 * Hosts a Stimulsoft designer that edits a cheque template stored as a byte blob in the
 * VenFormatos table, keyed by the name passed through the form's Tag. On load, cargar_reporte
 * fetches the layout with Obtener_Reporte. If none is stored, it offers to import an .mrt file
 * from the Informes folder or to start blank, inserts that layout, and reloads. The layout is
 * bound to the cheque data set from Clscancelaciones before it reaches the designer. Designer
 * open, save and close go through Stimulsoft global events: opening reads a local .mrt, saving
 * updates the stored row, and closing compares ReportChanged with the timestamp taken at load.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Data;
using Stimulsoft.Base;
using Stimulsoft.Report.Design;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace Finanzas
{
    public partial class FrmDiseñadorCheque : DevComponents.DotNetBar.Office2007Form
    {

        public FrmDiseñadorCheque()
        {
            this.Load += new System.EventHandler(this.Form1_Load);
            this.preguntar = false;
            this.nombre = "";
            this.InitializeComponent();
            Stimulsoft.Report.StiOptions.Engine.GlobalEvents.SavingReportInDesigner += new StiSavingObjectEventHandler(this.GlobalEvents_SavingReportInDesigner);
            Stimulsoft.Report.StiOptions.Engine.GlobalEvents.LoadingReportInDesigner += new StiLoadingObjectEventHandler(this.GlobalEvents_LoadingReportInDesigner);
            Stimulsoft.Report.StiOptions.Engine.GlobalEvents.ClosingDesigner += new CancelEventHandler(this.GlobalEvents_ClosingReportInDesigner);
            // The events are process-wide: a closed designer stops answering them.
            this.FormClosed += (s, e) =>
            {
                Stimulsoft.Report.StiOptions.Engine.GlobalEvents.SavingReportInDesigner -= this.GlobalEvents_SavingReportInDesigner;
                Stimulsoft.Report.StiOptions.Engine.GlobalEvents.LoadingReportInDesigner -= this.GlobalEvents_LoadingReportInDesigner;
                Stimulsoft.Report.StiOptions.Engine.GlobalEvents.ClosingDesigner -= this.GlobalEvents_ClosingReportInDesigner;
            };
            // uncheque uses the shared connection string and later supplies the data set
            // registered on the template.
            this.uncheque = new Clscancelaciones(MdlVariables.StrCon);
        }
        private void Form1_Load(object sender, System.EventArgs e)
        {
            fecha_cambio = new System.DateTime();
            // The caller must set Tag to the template name before the form loads, because every
            // query and the default file path use nombre.
            nombre = Conversions.ToString(Tag);
            // Makes the form visible before cargar_reporte may prompt the user or close the form.
            Show();
            cargar_reporte();
        }


        /// <summary>
        /// Returns null when no row matches the name. Other errors are shown and thrown again.
        /// cargar_reporte reads null as "no layout saved yet".
        /// </summary>
        private StiReport Obtener_Reporte()
        {
            StiReport oReporte;


            StiReport Reporte = new StiReport();


            try
            {
                System.Data.SqlClient.SqlConnection ObjConexion = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon);
                string consulta = "Select nombre_archivo,archivo FROM VenFormatos WHERE nombre_archivo=@nombre";
                System.Data.SqlClient.SqlDataAdapter adaptador = new System.Data.SqlClient.SqlDataAdapter(consulta, ObjConexion);
                adaptador.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nombre", nombre));
                System.Data.DataSet datos = new System.Data.DataSet();
                adaptador.Fill(datos, "Archivos");
                // An empty result is the only case that yields null; when several rows share the
                // name, only the first is read.
                if (datos.Tables["Archivos"].Rows.Count == 0) return null;

                // archivo must hold a byte array; a DBNull value fails the cast and goes to the
                // catch, where it is shown and rethrown.
                byte[] mArrPicture = (byte[])datos.Tables["Archivos"].Rows[0]["archivo"];

                Reporte.Load(mArrPicture);


                oReporte = Reporte;

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
                throw;
            }


            return oReporte;


        }


        private void GlobalEvents_LoadingReportInDesigner(object sender, StiLoadingObjectEventArgs e)
        {
            StiReport report = new StiReport();
            // Marking the event processed makes this dialog take the place of the designer's own
            // open handling.
            e.Processed = true;
            System.IO.Stream stream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = @"c:\";
            openFileDialog1.Filter = "txt files (*.mrt)|*.mrt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    stream = openFileDialog1.OpenFile();
                    // The chosen .mrt replaces the layout of the report already in the designer;
                    // read errors are shown and the designer keeps running.
                    if (stream != null) designerControl1.Report.Load(stream);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Cannot read file from disk. Original error: " + ex.Message);

                }
                finally
                {
                    if (stream != null)
                        stream.Close();
                }
            }


        }
        private void GlobalEvents_SavingReportInDesigner(object sender, StiSavingObjectEventArgs e)
        {
            // Without a report there is nothing to save, so the event is left unprocessed.
            if (designerControl1.Report == null) return;

            e.Processed = true;
            // Guardar_reporte defaults to an UPDATE keyed by nombre; cargar_reporte inserts a row
            // before the designer shows a report, so one exists by then.
            Guardar_reporte();
        }


        private bool Restaurar_reporte()
        {
            bool oReporte;

            try
            {

                // Serializes a new empty report, so the row inserted below holds a blank layout
                // under the current name.
                var mV_Reporte = new StiReport();
                MemoryStream Cuadro_memoria = new MemoryStream();

              
                mV_Reporte.Save(Cuadro_memoria);


                string Url;
                // Builds its own connection string from the MdlVariables server, database and
                // login fields rather than using StrCon.
                Url = "Data Source=" + MdlVariables.mi_Servidor + ";Initial Catalog=" + MdlVariables.bdempresa + ";Persist Security Info=True;User ID=" + MdlVariables.usuario + ";Password=" + MdlVariables.pass + ";Connect Timeout=40;Asynchronous Processing=true;Asynchronous Processing=true";

                byte[] mArrPicture;
                byte[] mArrPicture2 = new Byte[(int)(Cuadro_memoria.Length - 1) + 1];
                mArrPicture2 = Cuadro_memoria.ToArray();
                mArrPicture = Cuadro_memoria.ToArray();

                System.Data.SqlClient.SqlConnection conexion = new System.Data.SqlClient.SqlConnection(Url);

                string consulta = "insert into VenFormatos (nombre_archivo,archivo) values(@nombre, @FileData)";

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(consulta, conexion);

                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nombre", nombre));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileData", mArrPicture));

                conexion.Open();
                int Result = default;

                IAsyncResult XEstado;


                // Starts the insert asynchronously and polls IsCompleted until it finishes, so the
                // connection is closed only afterwards; the Asynchronous Processing option in the
                // connection string is what permits BeginExecuteNonQuery.
                XEstado = command.BeginExecuteNonQuery();
                while (!(XEstado.IsCompleted))
                {
                }
                conexion.Close();


                oReporte = true;
            }

            catch (Exception ex)
            {


                MessageBox.Show(ex.ToString());
                oReporte = false;
            }


            // True once the insert has run; false if any step threw and the error was shown.
            return oReporte;


        }


        /// <summary>
        /// Serializes the designer's report and writes it under nombre, with an UPDATE when
        /// Actualizar is true and an INSERT otherwise. Errors are shown and swallowed, and the
        /// returned object is always null, so callers cannot tell success from failure.
        /// </summary>
        private object Guardar_reporte(bool Actualizar = true)
        {
            object oReporte = default;
            try
            {

                MemoryStream Cuadro_memoria = new MemoryStream();

                // Requires designerControl1.Report to be non-null; otherwise the exception lands
                // in the catch below.
                designerControl1.Report.Save(Cuadro_memoria);
                byte[] mArrPicture;
                byte[] mArrPicture2 = new Byte[(int)(Cuadro_memoria.Length - 1) + 1];
                mArrPicture2 = Cuadro_memoria.ToArray();
                mArrPicture = Cuadro_memoria.ToArray();

                System.Data.SqlClient.SqlConnection conexion = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon);

                string consulta;
                // An UPDATE that matches no row changes nothing and raises no error, so the first
                // save of a name has to pass Actualizar = false.
                if ((Actualizar))
                    consulta = "UPDATE VenFormatos  SET nombre_archivo = @nombre, archivo  = @FileData  WHERE nombre_archivo= @nombre";
                else
                {
                    consulta = "INSERT INTO VenFormatos (nombre_archivo,archivo) values(@nombre, @FileData)";
                }

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(consulta, conexion);

                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nombre", nombre));
                command.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileData", mArrPicture));

                conexion.Open();
                int Result = default;

                command.ExecuteNonQuery();
                conexion.Close();
            }
            catch (Exception ex)
            {


                MessageBox.Show(ex.ToString());
            }

            return oReporte;
        }

        private void designerControl1_Load(object sender, EventArgs e)
        {

        }

        public void cargar_reporte()
        {
            StiReport oReporte = new StiReport();
            // If the lookup throws, the error has already been shown, so the form just closes.
            try { oReporte = Obtener_Reporte(); }
            catch (Exception) { Close(); return; }
            object respuesta;
            // Null means no stored layout: the user may import the default file, fall back to a
            // blank report, or close the form.
            if (Information.IsNothing(oReporte))
            {
                respuesta = MdlVariables.PreguntaSimple_Msgbox("¿No Existe Archivo desea Cargar Uno por Default?", "Confirmación");
                if (Operators.ConditionalCompareObjectEqual(respuesta, MsgBoxResult.Yes, false))
                {
                    string Path = System.IO.Path.Combine(global::Finanzas.My.MyProject.Application.Info.DirectoryPath, "Informes");
                    // For nombre "Cheque1" this yields the application folder plus
                    // Informes\Cheque1.mrt.
                    Path = System.IO.Path.Combine(Path, nombre + ".mrt");
                    try
                    {
                        oReporte = new StiReport();
                        oReporte.Load(Path);
                        designerControl1.Report = oReporte;
                        // Inserts the imported layout and then reloads from the database, so the
                        // second pass takes the normal path and registers the data.
                        Guardar_reporte(false);
                        cargar_reporte();
                        return;
                    }
                    catch (Exception ex)
                    {
                        respuesta = MdlVariables.PreguntaSimple_Msgbox("Imposible Importar Archivo ¿Crear uno en Blanco?", "Confirmación");
                        if (Operators.ConditionalCompareObjectEqual(respuesta, MsgBoxResult.Yes, false))
                        {
                            designerControl1.Report = new StiReport();

                            // A blank report is inserted the same way, so the reload finds a row
                            // and binds the data to it.
                            Guardar_reporte(false);
                            cargar_reporte();
                            return;
                        }
                        else
                        {
                            Close();
                            return;
                        }

                    }

                }
                else
                {
                    Close();
                    return;
                }
            }
            System.Data.DataSet xdatasets = new System.Data.DataSet();
            // Registers the cheque template data from Clscancelaciones so the designer can offer
            // its tables and fields.
            xdatasets = uncheque.DatosPlantillaCheque(true);
            int i = xdatasets.Tables.Count;
            oReporte.RegData(xdatasets);
            oReporte.ReportName = "PlantillaCheque";
            // The ReportChanged timestamp captured here is what the closing handler compares
            // against to detect edits.
            fecha_cambio = oReporte.ReportChanged;
            oReporte.PreviewMode = Stimulsoft.Report.StiPreviewMode.StandardAndDotMatrix;
            designerControl1.Report = oReporte;
            designerControl1.Show();
        }





        private void GlobalEvents_ClosingReportInDesigner(object sender, CancelEventArgs e)
        {

            // With no report there is nothing to compare, and e.Cancel is left as it was.
            if (designerControl1.Report == null) return;
            // Equal timestamps mean no edit since load, so closing goes on silently. Otherwise Yes
            // saves with an UPDATE and closes, Cancel keeps the designer open, and No closes
            // without saving.
            if (DateTime.Compare(fecha_cambio, designerControl1.Report.ReportChanged) == 0)
                e.Cancel = false;
            else
            {
                switch (MdlVariables.Pregunta_Msgbox("¿Desea Guardar los Cambios?", "Confirmación"))
                {
                    case MsgBoxResult.Yes:
                        Guardar_reporte();
                        break;
                    case MsgBoxResult.Cancel:
                        e.Cancel = true;
                        break;
                    case MsgBoxResult.No:
                        e.Cancel = false;
                        break;
                }
            }


        }


        /// <summary>
        /// Saves the current layout to a file the user picks; cancelling the dialog leaves FileName
        /// empty, so nothing is written.
        /// </summary>
        private void ButtonItem16_Click(object sender, EventArgs e)
        {
            var mySaveFileDialog = new SaveFileDialog();
            var Result = mySaveFileDialog.ShowDialog();
            if (Operators.CompareString(mySaveFileDialog.FileName.ToString(), "", false) != 0)
                designerControl1.Report.Save(mySaveFileDialog.FileName);
        }

    }
}
