/*
 * Handlers and helpers for the main ribbon form. The grid export copies the visible, non-checkbox
 * columns of a DataGridView into a new Excel workbook through COM automation. While it runs, the
 * four info labels and four export buttons show a busy state, and their original texts are kept in
 * each control's Tag and restored in finally. The combo loaders each open their own SQL Server
 * connection, run a query that adds a leading "all" row, and bind the resulting table through
 * DisplayMember and ValueMember. Shown starts BackgroundWorkerSensor and sets the thread culture,
 * and FormClosing disposes that worker once the user confirms the exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using FrmCaption = DevComponents.DotNetBar.Metro.MetroForm;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Stimulsoft.Base;
using Finanzas.Script_Chile;
using System.Globalization;
using System.Net.Mail;
using System.Threading;
using PeldarexUtiles;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report;
using CifraSol;

namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {

        #region  Excel
        /// <summary>
        /// Builds the whole sheet in memory as one 2-D object array, writes it to Excel in a single
        /// range assignment, then leaves Excel open and visible for the user. It always returns
        /// null, so a caller only gets the side effect.
        /// </summary>
        public object GridAExcel(System.Windows.Forms.DataGridView migrid)
        {
            // Guarda el texto original de los labels
            LblInfoCartola.Tag = LblInfoCartola.Text;
            LblInfoCheques.Tag = LblInfoCheques.Text;
            lblInfoInscrip.Tag = lblInfoInscrip.Text;
            lblInfoSocios.Tag = lblInfoSocios.Text;

            // Guarda el texto original de los botones
            BtnExportarDocumentos.Tag = BtnExportarDocumentos.Text;
            BtnExportarPagos.Tag = BtnExportarPagos.Text;
            BtnExportarInscrip.Tag = BtnExportarInscrip.Text;
            BtnExportarSocios.Tag = BtnExportarSocios.Text;

            // Cambia los textos
            LblInfoCartola.Text = "Generando Archivo...";
            LblInfoCheques.Text = "Generando Archivo...";
            lblInfoInscrip.Text = "Generando Archivo...";
            lblInfoSocios.Text = "Generando Archivo...";

            // Deshabilita botones
            BtnExportarDocumentos.Enabled = false;
            BtnExportarPagos.Enabled = false;
            BtnExportarInscrip.Enabled = false;
            BtnExportarSocios.Enabled = false;

            // Cambia temporalmente el texto de los botones
            BtnExportarDocumentos.Text = "Generando...";
            BtnExportarPagos.Text = "Generando...";
            BtnExportarInscrip.Text = "Generando...";
            BtnExportarSocios.Text = "Generando...";

            // Lets the changed label and button texts paint before Excel starts, because starting
            // Excel blocks the UI thread for a while.
            Application.DoEvents();
            // Excel is created late-bound from its ProgID, so Excel must be installed on the
            // machine. This call runs before the try block.
            Excel.Application xlApp = (Excel.Application)Interaction.CreateObject("Excel.Application");
            Excel.Workbook xlBook = null;
            Excel.Worksheet xlSheet = null;
            try
            {
                xlBook = xlApp.Workbooks.Add();
                // Adds a fresh worksheet to the new workbook, and all data is written there.
                xlSheet = (Excel.Worksheet)xlBook.Worksheets.Add();

                // Obtener columnas visibles y ordenar por DisplayIndex
                List<DataGridViewColumn> NuevaLista;
                NuevaLista = new List<DataGridViewColumn>();
                foreach (DataGridViewColumn Columna in migrid.Columns)
                {
                    // Hidden columns and checkbox columns are skipped, so only the data the user
                    // can read reaches the sheet.
                    if (Columna.Visible && !(Columna is DataGridViewCheckBoxColumn))
                        NuevaLista.Add(Columna);
                }
                // Sorting by DisplayIndex makes the Excel column order match what the user sees on
                // screen, even if columns were dragged into a new order.
                NuevaLista.Sort((x, y) => x.DisplayIndex.CompareTo(y.DisplayIndex));

                // RowCount counts every grid row, including the new-row placeholder when the grid
                // allows adding rows; that row's cells come out empty.
                int fila = migrid.RowCount;
                // The array gets one header row plus one row per grid row. For example, 10 grid
                // rows and 3 visible columns give an 11 x 3 array.
                int col = NuevaLista.Count;

                // Crear arreglo para datos + encabezados
                object[,] arr = new object[fila + 1, col - 1 + 1];

                // Encabezados
                for (int j = 0, loopTo = col - 1; j <= loopTo; j++)
                    arr[0, j] = NuevaLista[j].HeaderText.ToUpper();

                // Datos
                for (int iRow = 0, loopTo1 = fila - 1; iRow <= loopTo1; iRow++)
                {
                    for (int j = 0, loopTo2 = col - 1; j <= loopTo2; j++)
                    {
                        // j is the position in the sorted list, but the cell must be read by the
                        // column's own Index in the grid, because the two differ once columns are
                        // hidden or reordered.
                        DataGridViewColumn columna = NuevaLista[j];
                        object celldatos = migrid.Rows[iRow].Cells[columna.Index].Value;

                        // DBNull and null both become an empty string, so empty grid cells come
                        // out as blank Excel cells.
                        if (Microsoft.VisualBasic.Information.IsDBNull(celldatos) || celldatos is null)
                            arr[iRow + 1, j] = "";
                        else
                            arr[iRow + 1, j] = celldatos;
                    }
                }

                // Traspasar datos a Excel directamente
                string letraFinal = ObtenerLetraColumna(col); // AC, AD, etc.
                // The range must match the array's size exactly. For example, 28 columns and 10
                // rows give "A1:AB11": 28 maps to "AB", and row 11 covers the header plus 10 data
                // rows.
                var rango = xlSheet.Range["A1:" + letraFinal + (fila + 1)];
                // Assigning the whole array at once writes every cell in one COM call instead of
                // one call per cell.
                rango.Value = arr;

                // Formato de encabezado
                xlSheet.Rows[1].Font.Bold = true;
                // Row 1 holds the uppercase headers written from arr[0, j].
                xlSheet.Rows[1].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

                // Ajustar columnas
                xlSheet.Columns.AutoFit();

                // Visualizar
                xlApp.Application.Visible = true;
            }
            catch (Exception ex)
            {
                // Any failure while building or writing the sheet is shown to the user, and the
                // finally block still restores the controls.
                Interaction.MsgBox(ex.Message, Constants.vbCritical, "Error al exportar a Excel");
            }
            finally
            {
                // Restaurar textos de labels y botones
                LblInfoCartola.Text = Conversions.ToString(LblInfoCartola.Tag);
                // Each control gets back the text saved in its Tag at the start of the method,
                // whether the export succeeded or not.
                LblInfoCheques.Text = Conversions.ToString(LblInfoCheques.Tag);
                lblInfoInscrip.Text = Conversions.ToString(lblInfoInscrip.Tag);
                lblInfoSocios.Text = Conversions.ToString(lblInfoSocios.Tag);

                BtnExportarDocumentos.Text = Conversions.ToString(BtnExportarDocumentos.Tag);
                BtnExportarPagos.Text = Conversions.ToString(BtnExportarPagos.Tag);
                BtnExportarInscrip.Text = Conversions.ToString(BtnExportarInscrip.Tag);
                BtnExportarSocios.Text = Conversions.ToString(BtnExportarSocios.Tag);

                // Habilitar botones
                BtnExportarDocumentos.Enabled = true;
                BtnExportarPagos.Enabled = true;
                BtnExportarInscrip.Enabled = true;
                BtnExportarSocios.Enabled = true;

                // Limpiar memoria
                try
                {
                    // Collects managed garbage and waits for finalizers, then releases the
                    // workbook, sheet and application COM references held by this method. Excel
                    // itself stays open because it was made visible.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    Marshal.FinalReleaseComObject(xlBook);
                    Marshal.FinalReleaseComObject(xlSheet);
                    Marshal.FinalReleaseComObject(xlApp);
                }
                catch (Exception ex)
                {
                    // A failure while releasing is only reported, so it never escapes the finally
                    // block.
                    Interaction.MsgBox(ex.Message, Constants.vbOKOnly);
                }
            }

            return null;
        }
        /// <summary>
        /// Turns a 1-based column number into Excel's letters using base 26 with no zero digit. 1
        /// gives "A", 26 gives "Z", 27 gives "AA", 28 gives "AB" and 52 gives "AZ". Zero or a
        /// negative number gives an empty string.
        /// </summary>
        private string ObtenerLetraColumna(int numeroColumna)
        {
            int dividendo = numeroColumna;
            string letraColumna = string.Empty;
            int mod;

            while (dividendo > 0)
            {
                // Subtracting 1 maps the values 1..26 onto 0..25, because in this system Z plays
                // the role of the last digit and there is no zero letter. For example, 26 gives
                // mod 25, which is 'Z'.
                mod = (dividendo - 1) % 26;
                letraColumna = Convert.ToChar(65 + mod).ToString() + letraColumna;
                // Removes the current digit and moves to the next place. For 28: mod is 1 ('B'),
                // and (28-1)/26 rounds to 1, which then gives 'A', so the result is "AB".
                dividendo = (int)Math.Round((dividendo - mod) / 26d);
            }

            return letraColumna;
        }
        #endregion


        /// <summary>
        /// Only reacts when the user clicks a read-only cell in the column named "CheckBox". It
        /// then shows a short balloon saying why that row cannot be selected.
        /// </summary>
        private void DgvListaCartola_CellClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {

            if (DgvListaCartola.CurrentCell.OwningColumn.Name == "CheckBox")
            {

                if (DgvListaCartola.CurrentCell.ReadOnly == true)
                {

                    // The balloon is anchored at the mouse's screen position through a zero-size
                    // rectangle.
                    Rectangle pos = new Rectangle
                    {
                        Location = Control.MousePosition
                    };

                    // The check uses VB late-bound comparison, so the cell value is compared as an
                    // object against 0. A positive Tipocompro shows the voucher description and
                    // number taken from the same row.
                    if (Operators.ConditionalCompareObjectGreater(DgvListaCartola.CurrentRow.Cells["Tipocompro"].Value, 0, false))
                    {

                        var Alerta = new DevComponents.DotNetBar.Balloon();
                        Alerta.CaptionText = "Alerta - Ya Contabilizado ";
                        Alerta.Text = Conversions.ToString(DgvListaCartola.CurrentRow.Cells["desc_tipocomprobante"].Value);
                        Alerta.Text += " - N° " + DgvListaCartola.CurrentRow.Cells["NumCompro"].Value;
                        Alerta.AutoClose = true;
                        Alerta.AutoCloseTimeOut = 2;
                        Alerta.Show(pos, false);

                    }
                    else if (Operators.ConditionalCompareObjectEqual(DgvListaCartola.CurrentRow.Cells["AFecha"].Value, 0, false))
                    {

                        // Reached only when Tipocompro is not positive and AFecha equals 0.
                        var Alerta = new DevComponents.DotNetBar.Balloon();
                        Alerta.Text = "No es Cheque a Fecha";
                        Alerta.CaptionText = "Alerta";
                        Alerta.AutoClose = true;
                        Alerta.AutoCloseTimeOut = 2;
                        Alerta.Show(pos, false);

                    }

                }

            }
        }


        /// <summary>
        /// Decides whether the main form may close. It asks for confirmation unless a programmatic
        /// exit is flagged, and it warns first when other work windows are still open.
        /// </summary>
        private void FrmMenuprincipal_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            // A modoexit of 1 or salir set to true skips every prompt. modoexit is reset to 0 so
            // that a later close asks again.
            if (MdlVariables.modoexit == 1 | salir == true)
            {
                MdlVariables.modoexit = 0;
                e.Cancel = false;
            }
            else
            {
                string result;
                // More than one open form means something besides this form is open, although it
                // may only be one of the balloon forms.
                if (Application.OpenForms.Count > 1)
                {
                    string LFormulariosAbiertos = "";

                    var loopTo = Application.OpenForms.Count - 1;
                    for (int II = 0; II <= loopTo; II++)
                    {
                        string nom = Application.OpenForms[II].Name;
                        // Forms are compared by Name. This form and the three balloon notification
                        // forms are left out, so only real work windows are listed.
                        if (Operators.CompareString(nom, Name, false) != 0 && Operators.CompareString(nom, Finanzas.My.MyProject.Forms.BalloonAlert.Name, false) != 0 && Operators.CompareString(nom, Finanzas.My.MyProject.Forms.BalloonInfo.Name, false) != 0 && Operators.CompareString(nom, Finanzas.My.MyProject.Forms.BalloonError.Name, false) != 0)
                        {
                            LFormulariosAbiertos = LFormulariosAbiertos + "*" + Application.OpenForms[II].Text + "\r\n";
                            // Each listed window is brought to the front so the user can see what
                            // would be closed.
                            Application.OpenForms[II].Activate();
                        }
                    }

                    // If only balloon forms were open the list is empty, and the code falls
                    // through to the general exit question.
                    if (Operators.CompareString(LFormulariosAbiertos, "", false) != 0)
                    {
                        result = Conversions.ToString(MdlVariables.PreguntaSimple_Msgbox("Existen Ventanas Abiertas: " + "\r\n" + LFormulariosAbiertos + "¿Desea Cerrar de Todos Modos?", "Confirmar Cierre"));
                        // The reply is compared by its numeric value against MsgBoxResult.Yes.
                        if (Conversions.ToDouble(result) == (double)MsgBoxResult.Yes)
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        // Returning here means that confirming the open-windows prompt closes the
                        // application without asking the general exit question as well.
                        return;
                    }
                }

                // MessageBoxEx returns a DialogResult. Its No value is numerically equal to
                // MsgBoxResult.No, which is what the next comparison relies on.
                result = Conversions.ToString(MessageBoxEx.Show("¿Desea Salir del Sistema de Finanzas?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question));

                if (Conversions.ToDouble(result) == (double)MsgBoxResult.No)
                {
                    e.Cancel = true;
                }
                else
                {

                    // Disposes the sensor worker started in FrmMenuprincipal_Shown, and only on
                    // the path where the exit is confirmed.
                    BackgroundWorkerSensor.Dispose();



                    // Records the close together with the server name, the server version and the
                    // CloseReason, such as a user or Windows shutdown close.
                    MdlVariables.Log(MdlVariables.dirdellog, string.Format("CIERRE – ‘{0}’", "Cierre de la Aplicación " + MdlVariables.mi_Servidor + " - " + MdlVariables.server_version), e.CloseReason.ToString(), false, MessageBoxIcon.Warning, "", false);


                }
            }
        }


        private void CheckBoxX1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Solo filtra si ya hay información cargada en la grilla (antes de cargar queda el TAG en nothing)
            if (!Information.IsNothing(DgvListaCheques.Tag))
            {
                // Runs the cheque filter again so the grid reflects the new checkbox state.
                Filtrar_Cheques();
            }
        }

        private void CheckFecha_CheckedChanged(object sender, System.EventArgs e)
        {
            // Solo filtra si ya hay información cargada en la grilla (antes de cargar queda el TAG en nothing)
            if (!Information.IsNothing(DgvListaCheques.Tag))
            {
                // Same filter path as CheckBoxX1, triggered by the date checkbox.
                Filtrar_Cheques();
            }
        }

        /// <summary>
        /// Runs once when the form first appears. It sets the window title and status labels,
        /// writes a log entry, starts the sensor worker, limits the report viewer's buttons and,
        /// depending on a parameter, switches the UI thread to a Chilean number format.
        /// </summary>
        private void FrmMenuprincipal_Shown(object sender, System.EventArgs e)
        {


            MdlVariables.Mensaje_Balloom(this, ProductName + "-" + ProductVersion, "Conexión establecida " + MdlVariables.mi_Servidor, 5, 1);

            // The company name and RUT are added to the title only when unRegistro.Leer returns
            // true. Otherwise the title stays as it was, and the ribbon title below copies
            // whichever text is in place.
            if (unRegistro.Leer())
            {
                Text = "PELDAREX ONE - FINANZAS - " + unRegistro.empresa.ToUpper() + "   [ " + unRegistro.rutemp + "-" + unRegistro.digemp + " ]";
            }
            RibbonControl1.TitleText = "<b>" + this.Text + "</b>";
            LblVersion.Text = "Version: " + ProductVersion;
            MdlVariables.Insertar_Log(true);

            // The sensor worker starts here, and FormClosing disposes it when the exit is
            // confirmed.
            BackgroundWorkerSensor.RunWorkerAsync();

            LblServidor.Text = "Servidor -> " + MdlVariables.mi_Servidor;

            // StiOptions are static, so these hidden viewer buttons apply to every report viewer
            // opened in this process afterwards.
            StiOptions.Viewer.Windows.ShowPageNewButton = false;
            StiOptions.Viewer.Windows.ShowPageDeleteButton = false;
            StiOptions.Viewer.Windows.ShowOpenButton = false;
            StiOptions.Viewer.Windows.ShowEditorTool = false;
            StiOptions.Viewer.Windows.ShowPageDesignButton = false;

            // CultureInfo Númer-Fecha-Representación
            CultureInfo local = new CultureInfo("es-CL");
            // With these settings, 1234567.5 formats as "1.234.567,50": a comma for decimals, dots
            // for thousands, and two decimal places.
            local.NumberFormat.CurrencyDecimalSeparator = ",";
            local.NumberFormat.CurrencyGroupSeparator = ".";

            local.NumberFormat.NumberDecimalSeparator = ",";
            local.NumberFormat.NumberGroupSeparator = ".";

            local.NumberFormat.NumberDecimalDigits = 2;
            local.NumberFormat.CurrencyDecimalDigits = 2;

            ParametrosFin.Leer();
            // The culture is replaced only when PermitirDecimales is false, and only for the UI
            // thread. Threads that are already running, such as the sensor worker, keep their own
            // culture.
            if (!ParametrosFin.PermitirDecimales)
            {
                Thread.CurrentThread.CurrentCulture = local;
                Thread.CurrentThread.CurrentUICulture = local;
            }
        }



        private void Carga_Conceptos(int tipo)
        {
            try
            {
                DataSet Data = new DataSet();
                string sql = "";
                {
                    using (SqlConnection Cnn = new SqlConnection(MdlVariables.StrCon))
                    {
                        Cnn.Open();
                        // The adapter is created with an empty query. Its command text is replaced
                        // with the finished SQL just before Fill.
                        var SqlCmd = new SqlDataAdapter(sql, Cnn);
                        sql += " SELECT 0 AS codigo, '(TODOS)' AS descripcion, '(TODOS)' AS idDescrip";
                        sql += " UNION ";
                        // idDescrip combines the trimmed code and description, for example "12 -
                        // ARRIENDO", and it is what the combo displays.
                        sql += " SELECT codigo, descripcion, RTRIM(codigo)+' - '+ RTRIM(descripcion) AS idDescrip";
                        sql += " FROM finConceptos ";
                        sql += " WHERE tipo > 0";
                        // tipo is an int, so the concatenated value can only be digits.
                        if (tipo > 1)
                            sql += " AND tipo = " + tipo.ToString();
                        SqlCmd.SelectCommand.CommandText = sql;
                        SqlCmd.Fill(Data, "Conceptos");
                        {
                            var withBlock = cmbConceptos;
                            withBlock.DataSource = Data.Tables["Conceptos"];
                            withBlock.DisplayMember = "idDescrip";
                            withBlock.ValueMember = "codigo";
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written through MdlVariables.Log along with the form name and stack
                // trace, and nothing is bound to the combo.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Al Cargar Conceptos" + ex.Message), Name + "  " + ex.StackTrace.ToString(), true, MessageBoxIcon.Warning, "Error al Grabar Documento", true);
            }

        }


        /// <summary>
        /// Runs the same own-bank-accounts query in both branches. A tipo of 1 binds the result to
        /// the payment bank combo, and any other tipo binds it to the cartola bank combo.
        /// </summary>
        private void Carga_Mis_Cuentas(int tipo)
        {
            try
            {
                DataSet Data = new DataSet();
                string sql = "";
                {
                    using (SqlConnection Cnn = new SqlConnection(MdlVariables.StrCon))
                    {
                        Cnn.Open();
                        var SqlCmd = new SqlDataAdapter(sql, Cnn);
                        if (tipo == 1)
                        {
                            sql += " SELECT 0 AS id_misbancos, '(TODOS)' AS descripcion, 0 AS codban, '(TODOS)' AS nomban ";
                            sql += " UNION ALL ";
                            sql += "  SELECT id_misbancos";
                            sql += " ,nomban + ' - ' + ctacorriente as descripcion,   codban,nomban";
                            sql += "  FROM [cobMisBancos] order by codban,nomban";
                            SqlCmd.SelectCommand.CommandText = sql;
                            SqlCmd.Fill(Data, "MisBancos");
                            {
                                var withBlock = ComboMisBancosPago;
                                withBlock.DataSource = Data.Tables["MisBancos"];
                                withBlock.DisplayMember = "descripcion";
                                withBlock.ValueMember = "id_misbancos";
                            }

                        }
                        else
                        {
                            sql += " SELECT 0 AS id_misbancos, '(TODOS)' AS descripcion, 0 AS codban, '(TODOS)' AS nomban ";
                            sql += " UNION ALL ";
                            sql += "  SELECT id_misbancos";
                            sql += " ,nomban + ' - ' + ctacorriente as descripcion,   codban,nomban";
                            sql += "  FROM [cobMisBancos] order by codban,nomban";
                            SqlCmd.SelectCommand.CommandText = sql;
                            SqlCmd.Fill(Data, "MisBancos");
                            {
                                var withBlock = ComboMisBancosCartola;
                                // Binding a copy gives the cartola combo its own table, separate
                                // from the DataSet.
                                withBlock.DataSource = Data.Tables["MisBancos"].Copy();
                                withBlock.DisplayMember = "descripcion";
                                withBlock.ValueMember = "id_misbancos";

                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and leave the combo's previous binding in place.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Al Cargar Menu Etapas" + ex.Message), Name + "  " + ex.StackTrace.ToString(), true, MessageBoxIcon.Warning, "Error al Grabar Documento", true);
            }

        }




        public bool Carga_Cobradores(int origen)
        {

            bool result = default;

            try
            {
                DataSet Data = new DataSet();
                string sql = "";
                {
                    using (SqlConnection Cnn = new SqlConnection(MdlVariables.StrCon))
                    {
                        Cnn.Open();
                        var SqlCmd = new SqlDataAdapter(sql, Cnn);
                        sql = "  SELECT codcob";
                        sql += " ,nomcob as descripcion";
                        sql += "  FROM cobCobradores";
                        sql += "  UNION ";
                        sql += "  SELECT 0, '[TODOS]'";
                        sql += "  ORDER BY codcob";
                        SqlCmd.SelectCommand.CommandText = sql;
                        SqlCmd.Fill(Data, "Cobradores");
                        // The data is already in the DataSet at this point, so the connection can
                        // be closed before binding. The using block also disposes it.
                        Cnn.Close();
                        if (origen == 1)
                        {
                            var withBlock = ComboCobradores;
                            // Each combo gets its own copy of the table, so the two bindings do
                            // not share one DataTable.
                            withBlock.DataSource = Data.Tables[0].Copy();
                            withBlock.DisplayMember = "descripcion";
                            withBlock.ValueMember = "codcob";
                        }

                        if (origen == 2)
                        {
                            var withBlock1 = CmbCobradoresDoc;
                            withBlock1.DataSource = Data.Tables[0].Copy();
                            withBlock1.DisplayMember = "descripcion";
                            withBlock1.ValueMember = "codcob";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Al Cargar Menu Etapas" + ex.Message), Name + "  " + ex.StackTrace.ToString(), true, MessageBoxIcon.Warning, "Error al Grabar Documento", true);
            }

            return result;
        }


        // Trae Listado de TIPOS de Pagos --- Obtiene si En BBDD
        private void cargarCmbTiposPagos()
        {
            try
            {
                DataSet Data = new DataSet();
                string sql = "";
                using (SqlConnection Cnn = new SqlConnection(MdlVariables.StrCon))
                {
                    Cnn.Open();
                    var SqlCmd = new SqlDataAdapter(sql, Cnn);
                    sql = " SELECT -1 AS tipo, '(TODOS)' AS tipoDescripcion ";
                    sql += " UNION ";
                    sql += " SELECT 0 as tipo, 'PAGOS' as tipoDescripcion ";
                    sql += " UNION ";
                    sql += " SELECT tipo, CASE tipo WHEN 1 THEN 'ANTICIPOS' WHEN 2 then 'EXCEDENTES'	END AS tipoDescripcion ";
                    sql += " FROM cobAnticipos ";
                    SqlCmd.SelectCommand.CommandText = sql;
                    SqlCmd.Fill(Data, "pagos");
                    Cnn.Close();
                    {
                        var withBlock = CmbTipoPagos;
                        // ValueMember tipo makes -1 the value of the "all" entry.
                        withBlock.DataSource = Data.Tables[0];
                        withBlock.DisplayMember = "tipoDescripcion";
                        withBlock.ValueMember = "tipo";
                        
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        // Traer Listado de FORMAS de Pagos --- Obtiene si En BBDD
        private void cargarCmbFormaPagos()
        {
            try
            {
                DataSet Data = new DataSet();
                string sql = "";
                using (SqlConnection Cnn = new SqlConnection(MdlVariables.StrCon))
                {
                    Cnn.Open();
                    var SqlCmd = new SqlDataAdapter(sql, Cnn);

                    sql = " SELECT -1 AS codpag, '(TODOS)' AS nompag ";
                    sql += " UNION ";
                    sql += " SELECT codpag, nompag ";
                    sql += " FROM venCondicionPago ";

                    SqlCmd.SelectCommand.CommandText = sql;
                    SqlCmd.Fill(Data, "pagos");
                    Cnn.Close();
                    {
                        var withBlock = CmbFormaPagos;
                        withBlock.DataSource = Data.Tables[0];
                        withBlock.DisplayMember = "nompag";
                        withBlock.ValueMember = "codpag";
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user as an alert message box.
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
        }




        private void ButtonItem12_Click(object sender, System.EventArgs e)
        {
            // My.MyProject.Forms keeps one shared instance per form type, so repeated clicks bring
            // the same window forward instead of opening another. Setting WindowState to Normal
            // restores it if it was minimized.
            Finanzas.My.MyProject.Forms.FrmParametros.Show();
            Finanzas.My.MyProject.Forms.FrmParametros.Activate();
            Finanzas.My.MyProject.Forms.FrmParametros.WindowState = FormWindowState.Normal;
        }

        private void ButtonItem19_Click(object sender, System.EventArgs e)
        {
            // Same show, activate and restore pattern, applied to the cheque generation form.
            Finanzas.My.MyProject.Forms.FrmGeneraCheques.Show();
            Finanzas.My.MyProject.Forms.FrmGeneraCheques.Activate();
            Finanzas.My.MyProject.Forms.FrmGeneraCheques.WindowState = FormWindowState.Normal;
        }

        private void ButtonItem26_Click(object sender, System.EventArgs e)
        {
            // Same pattern, applied to the collection management form.
            Finanzas.My.MyProject.Forms.FrmGestionCobranza.Show();
            Finanzas.My.MyProject.Forms.FrmGestionCobranza.Activate();
            Finanzas.My.MyProject.Forms.FrmGestionCobranza.WindowState = FormWindowState.Normal;
        }


        private void ButtonItem29_Click(object sender, System.EventArgs e)
        {
            // Same pattern, applied to the current accounts form.
            Finanzas.My.MyProject.Forms.FrmCuentasCorrientes.Show();
            Finanzas.My.MyProject.Forms.FrmCuentasCorrientes.Activate();
            Finanzas.My.MyProject.Forms.FrmCuentasCorrientes.WindowState = FormWindowState.Normal;
        }

        private void ButtonItem75_Click(object sender, EventArgs e)
        {
            // Same pattern, applied to the collectors form.
            Finanzas.My.MyProject.Forms.FrmCobradores.Show();
            Finanzas.My.MyProject.Forms.FrmCobradores.Activate();
            Finanzas.My.MyProject.Forms.FrmCobradores.WindowState = FormWindowState.Normal;
        }

        private void ButtonItem71_Click(object sender, EventArgs e)
        {
            // This item shows and activates the form but does not change its WindowState.
            Finanzas.My.MyProject.Forms.FrmFormaPago.Show();
            Finanzas.My.MyProject.Forms.FrmFormaPago.Activate();
        }

        private void ButtonItem32_Click(object sender, EventArgs e)
        {
            // Like ButtonItem71, this item does not change WindowState.
            Finanzas.My.MyProject.Forms.FrmMDocumentos.Show();
            Finanzas.My.MyProject.Forms.FrmMDocumentos.Activate();
        }

        /// <summary>Opens the cheque designer on the template that cheque printing loads.</summary>
        private void ButtonItem15_Click(object sender, EventArgs e)
        {
            // A new designer instance is created on each click, unlike the other menu items, which
            // reuse the shared instance.
            new FrmDiseñadorCheque { Tag = "plantillaCheque" }.Show();
        }

        private void ButtonItem46_Click(object sender, EventArgs e)
        {
            // Same show, activate and restore pattern, applied to the concepts form.
            Finanzas.My.MyProject.Forms.FrmConceptos.Show();
            Finanzas.My.MyProject.Forms.FrmConceptos.Activate();
            Finanzas.My.MyProject.Forms.FrmConceptos.WindowState = FormWindowState.Normal;
        }

        private void ButtonItem53_Click(object sender, EventArgs e)
        {
            // Opens the same shared FrmParametros instance as ButtonItem12, but without restoring
            // the window state.
            Finanzas.My.MyProject.Forms.FrmParametros.Show();
            Finanzas.My.MyProject.Forms.FrmParametros.Activate();
        }

        private void ButtonItem52_Click(object sender, EventArgs e)
        {
            // Shows and activates the shared month opening and closing form, without changing its
            // WindowState.
            Finanzas.My.MyProject.Forms.FrmAbreCierraMes.Show();
            Finanzas.My.MyProject.Forms.FrmAbreCierraMes.Activate();
        }
    }

}
