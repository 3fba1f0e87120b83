/*
 * Builds and drives the grid where the lines of a rendición are entered, filled from the
 * sp_finRendicionDetalle stored procedure. Genera_Grid loads the rows, appends the date, button
 * and combo columns, calls FormatGrid to lay out and show them by name, and then locks and greys
 * cells on each row according to the flags that PlanCuenta reads for that row's account. Typing is
 * then filtered per column: dgvRendicion_EditingControlShowing attaches validar_Keypress to
 * text-box editors, and dgvRendicion_CellEnter skips display-only cells. The field grid_ok is
 * false for as long as Genera_Grid is rebuilding, and dgvRendicion_CellEnter ignores cell entries
 * until it becomes true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LannoRia;
using CrystalDecisions.Shared;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PeldarexAyudantes;
using PeldarexUtiles;
using Stimulsoft.Report.Dialogs;

namespace Finanzas
{
    public partial class FrmRendicion : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Rebuilds the grid from nothing with the form's tipo, id, periodo and id_rendicionCartola
        /// fields. If anything throws before the end, grid_ok stays false and the cell-enter
        /// handler does nothing.
        /// </summary>
        private void Genera_Grid()
        {
            // Lowered first so grid events raised while rows and columns are added (Rows.Add,
            // Focus) return early in dgvRendicion_CellEnter.
            grid_ok = false;
            dgvRendicion.DataSource = null;
            dgvRendicion.Columns.Clear();

            string cmd;
            var StrCon = MdlVariables.StrCon;
            using var DbCon = new System.Data.SqlClient.SqlConnection(StrCon);
            // The connection is disposed when the method returns, so everything the grid needs is
            // copied out of the DataSet before then.
            DbCon.Open();
            // 1=ROWS DETALLE RENDICION PENDIENTE
            // 2=ROWS PARA ENVIAR DETALLE RENDICION ENVIADA

            cmd = "exec sp_finRendicionDetalle " + tipo + "," + id + "," + periodo + "," + id_rendicionCartola;
            var SqlCmdText = new System.Data.SqlClient.SqlDataAdapter(cmd, DbCon);
            var SqlDs = new System.Data.DataSet();
            SqlCmdText.Fill(SqlDs);

            // When the first query returns no detail rows, its empty table is removed so the
            // fallback query's result becomes Tables[0]. For example, tipo 2 with no rows re-runs
            // the procedure as "exec sp_finRendicionDetalle 4,..." with the same id, periodo and
            // id_rendicionCartola.
            if (SqlDs.Tables[0].Rows.Count == 0)
            {
                SqlDs.Tables.RemoveAt(0);
                // 3=ROWS PARA HACER NUEVA RENDICION RENDICION PENDIENTE
                // 4=ROWS PARA HACER NUEVA RENDICION RENDICION ENVIADA
                if (tipo == 1)
                    cmd = "exec sp_finRendicionDetalle 3," + id + "," + periodo + "," + id_rendicionCartola;
                else
                {
                    cmd = "exec sp_finRendicionDetalle 4," + id + "," + periodo + "," + id_rendicionCartola;
                }

                // The same adapter and open connection are reused, and only the command text
                // changes.
                SqlCmdText.SelectCommand.CommandText = cmd;
                SqlCmdText.Fill(SqlDs);
            }

            // Crear columnas

            if (dgvRendicion.ColumnCount == 0)
            {
                // The columns were cleared at the start, so the first grid columns follow the
                // result set's column order exactly. Every ColumnIndex the key handlers test by
                // number depends on that order, with the columns added below counted after them.
                foreach (System.Data.DataColumn dc in SqlDs.Tables[0].Columns)
                    dgvRendicion.Columns.Add(dc.ColumnName, dc.ColumnName);
            }

            //poblar el grid 

            dgvRendicion.Rows.Clear();
            // ItemArray values are placed by position into the query columns. The columns added
            // afterwards start empty on every row and are filled in the loop further down.
            foreach (System.Data.DataRow dr in SqlDs.Tables[0].Rows)
                dgvRendicion.Rows.Add(dr.ItemArray);


            dgvRendicion.Focus();


            // Agregar columna fecha

            var dtpvenc = new CalendarColumn();
            // Unbound date column filled from each row's vencimiento text. It is not written back
            // into vencimiento here.
            dtpvenc.Name = "fecven";
            dtpvenc.HeaderText = "Vencimiento";
            dgvRendicion.Columns.Add(dtpvenc);

            // Agregar columnas tipo Bton + columnas otros controles

            var dgvCuentaBtn = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            // CuentaButton, CtaCteButton and NumDoctoButton are the names FormatGrid looks up, so
            // renaming one here means renaming it there too.
            dgvCuentaBtn.Name = "CuentaButton";
            dgvCuentaBtn.HeaderText = "=>";
            dgvCuentaBtn.Text = "...";
            dgvCuentaBtn.UseColumnTextForButtonValue = true;
            dgvCuentaBtn.Width = 30;
            dgvRendicion.Columns.Add(dgvCuentaBtn);

            var dgvCtaCteBtn = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            dgvCtaCteBtn.Name = "CtaCteButton";
            dgvCtaCteBtn.HeaderText = "=>";
            dgvCtaCteBtn.Text = "...";
            dgvCtaCteBtn.UseColumnTextForButtonValue = true;
            dgvCtaCteBtn.Width = 30;
            dgvRendicion.Columns.Add(dgvCtaCteBtn);

            var DgvDoctoBtn = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            DgvDoctoBtn.Name = "NumDoctoButton";
            DgvDoctoBtn.HeaderText = "=>";
            DgvDoctoBtn.Text = "...";
            DgvDoctoBtn.UseColumnTextForButtonValue = true;
            DgvDoctoBtn.Width = 30;
            dgvRendicion.Columns.Add(DgvDoctoBtn);

            var cboDoctos = new System.Windows.Forms.DataGridViewComboBoxColumn();
            cboDoctos.DisplayStyleForCurrentCellOnly = true;
            cboDoctos.Name = "combotipo";
            cboDoctos.HeaderText = "Tipo Documento";
            // The combo's items have to be loaded before cell values are set below. A combo cell
            // holding a value that isn't among its items raises DataError when the cell is shown.
            CargaComboTiposDocumentos(cboDoctos);
            dgvRendicion.Columns.Add(cboDoctos);
            // ------------
            var cboMoneda = new System.Windows.Forms.DataGridViewComboBoxColumn();
            cboMoneda.DisplayStyleForCurrentCellOnly = true;
            cboMoneda.Name = "comboMoneda";
            cboMoneda.HeaderText = "Moneda";
            CargaComboMonedas(cboMoneda);
            dgvRendicion.Columns.Add(cboMoneda);

            // Must run after all columns exist. FormatGrid looks every column up by name and sets
            // properties on the result without checking it, so a missing column makes it throw a
            // NullReferenceException. This means the result set must include linea, cuenta,
            // descripcion, monto, glosa_linea, uni_negocio, item, ctacte, tipo_docto, num_docto,
            // analisis, tasa_cambio, flujo and periodo.
            FormatGrid();
            dgvRendicion.Visible = true;
            // The chart of accounts is loaded once for the period, before each row's account is
            // read with Leer inside the loop.
            PlanCuenta.Periodo = periodo;
            PlanCuenta.CargaPlan();

            foreach (System.Windows.Forms.DataGridViewRow r in dgvRendicion.Rows)
            {
                // Rows with a DBNull or null cuenta are skipped completely. This covers the empty
                // new-row line that AllowUserToAddRows adds, so those rows keep their default cell
                // states.
                if (!(r.Cells["cuenta"].Value == System.DBNull.Value))
                {
                    if (!(r.Cells["cuenta"].Value == null))
                    {
                        // Runs before the per-account ReadOnly settings further down, so it sees
                        // the cell's state before this row's flags are applied. num_DoctoEnCero is
                        // only ever set to true here, never reset.
                        if (r.Cells["num_docto"].ReadOnly==false)
                        {
                            if (Microsoft.VisualBasic.Information.IsNumeric(r.Cells["num_docto"].Value))
                            {
                                // Uses a late-bound Visual Basic comparison against the literal 0.
                                // A numeric num_docto equal to zero sets the flag, and so does any
                                // value that IsNumeric rejects, including an empty or null cell.
                                if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(r.Cells["num_docto"].Value, 0, false))
                                {
                                    num_DoctoEnCero = true;
                                }
                            }
                            else { num_DoctoEnCero = true; }
                        }
                                

                        // Any row with a cuenta must have a parseable vencimiento. An empty or
                        // null value makes Parse throw, the exception leaves Genera_Grid, and
                        // grid_ok stays false.
                        var fecha = DateTime.Parse(r.Cells["vencimiento"].Value.ToString());
                        // The date is stored as a short date string, without time, in the calendar
                        // column.
                        r.Cells["fecven"].Value = fecha.Date.ToShortDateString();
                        // A moneda of 0 is mapped to null so the combo cell shows blank rather
                        // than holding a value its item list may not contain.
                        r.Cells["combomoneda"].Value = (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(r.Cells["moneda"].Value, 0, false) ? null : r.Cells["moneda"].Value);
                        // tipo_docto is copied into the combo only when DicTipoDocto has its
                        // string form as a key, and a 0 becomes null. Any other code leaves the
                        // combo blank so it can't raise DataError.
                        if (DicTipoDocto.ContainsKey(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(r.Cells["tipo_docto"].Value)))
                            r.Cells["combotipo"].Value = (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(r.Cells["tipo_docto"].Value, 0, false) ? null : r.Cells["tipo_docto"].Value);
                        else
                        {
                            r.Cells["combotipo"].Value = null;
                        }

                        PlanCuenta.Cuenta =r.Cells["cuenta"].Value.ToString().Trim();
                        PlanCuenta.Periodo = periodo;

                        // Only runs when Leer finds the account. Each flag that is 0 makes its
                        // cells read-only. This code only sets ReadOnly according to the flags and
                        // never resets it separately, so cells keep whatever state they had
                        // before.
                        if (PlanCuenta.Leer(true))
                        {
                            var i = 5; // index que recibe o entrega control
                            r.Cells["ctacte"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaCtacte == 0) ? true : false);
                            r.Cells["analisis"].ReadOnly = Convert.ToBoolean((PlanCuenta.TipoAnalisis == 0) ? true : false);
                            r.Cells["item"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaItem == 0) ? true : false);
                            r.Cells["uni_negocio"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaNegocio == 0) ? true : false);

                            r.Cells["comboMoneda"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaMoneda == 0) ? true : false);
                            r.Cells["tasa_Cambio"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaMoneda == 0) ? true : false);
                            r.Cells["combotipo"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaDocumento == 0) ? true : false);
                            r.Cells["tipo_docto"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaDocumento == 0) ? true : false);
                            r.Cells["num_docto"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaDocumento == 0) ? true : false);
                            r.Cells["vencimiento"].ReadOnly = Convert.ToBoolean((PlanCuenta.MarcaDocumento == 0) ? true : false);
                            r.Cells["flujo"].ReadOnly = Convert.ToBoolean((PlanCuenta.marcaFlujo == 0) ? true : false);

                          
                            // Gray text on a gray background hides the value of a locked cell as
                            // well as marking it. For example, MarcaCtacte 0 both locks ctacte and
                            // blanks it out visually.
                            if (PlanCuenta.MarcaCtacte == 0) { r.Cells["ctacte"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["ctacte"].Style.ForeColor = System.Drawing.Color.Gray; }
                            if (PlanCuenta.TipoAnalisis == 0) { r.Cells["analisis"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["analisis"].Style.ForeColor = System.Drawing.Color.Gray; }
                            if (PlanCuenta.MarcaItem == 0) { r.Cells["item"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["item"].Style.ForeColor = System.Drawing.Color.Gray; }
                            if (PlanCuenta.MarcaNegocio == 0) { r.Cells["uni_negocio"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["uni_negocio"].Style.ForeColor = System.Drawing.Color.Gray; }


                            if (PlanCuenta.MarcaMoneda == 0) { r.Cells["comboMoneda"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["comboMoneda"].Style.ForeColor = System.Drawing.Color.Gray; }
                            if (PlanCuenta.MarcaMoneda == 0) { r.Cells["tasa_Cambio"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["tasa_Cambio"].Style.ForeColor = System.Drawing.Color.Gray; }
                            if (PlanCuenta.MarcaDocumento == 0) { r.Cells["combotipo"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["combotipo"].Style.ForeColor = System.Drawing.Color.Gray; }
                            if (PlanCuenta.MarcaDocumento == 0) { r.Cells["num_docto"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["num_docto"].Style.ForeColor = System.Drawing.Color.Gray; }
                            // The document flag greys the visible fecven cell, while the ReadOnly
                            // settings above act on the vencimiento column.
                            if (PlanCuenta.MarcaDocumento == 0) { r.Cells["fecven"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["fecven"].Style.ForeColor = System.Drawing.Color.Gray; }
                            if (PlanCuenta.marcaFlujo == 0) { r.Cells["flujo"].Style.BackColor = System.Drawing.Color.Gray; r.Cells["flujo"].Style.ForeColor = System.Drawing.Color.Gray; }

                        }
                    }
                }

            }

            // Raised only after every row has been configured, which is when cell entry starts to
            // be handled.
            grid_ok = true;

        }

        /// <summary>
        /// Hides every column, applies general grid settings, then shows and places only the named
        /// columns by DisplayIndex. Any column not listed below stays hidden.
        /// </summary>
        private void FormatGrid()
        {
            foreach (System.Windows.Forms.DataGridViewColumn c in dgvRendicion.Columns)
                c.Visible = false;
            var gr = dgvRendicion;
            // Allowing added rows creates the trailing empty row, which Genera_Grid's loop skips
            // because its cuenta is null.
            gr.AllowUserToAddRows = true;
            gr.AllowUserToOrderColumns = false;
            gr.AllowUserToResizeRows = false;
            gr.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Beige;
            gr.BackColor = System.Drawing.Color.White;
            gr.BackgroundColor = System.Drawing.Color.White;
            gr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            gr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gr.DisplayedRowCount(true);
            gr.Font = new System.Drawing.Font("Tahoma", 8.0f);
            gr.MultiSelect = false;
            gr.RowHeadersVisible = false;
            gr.RowsDefaultCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            gr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;


            gr = null;

            //linea
            System.Windows.Forms.DataGridViewColumn col = dgvRendicion.Columns["linea"];
            col.Width = 25;
            col.HeaderText = "#";
            col.ReadOnly = true;
            col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // DisplayIndex only changes where a column appears on screen. ColumnIndex, which the
            // key handlers switch on, stays at its creation position.
            col.DisplayIndex = 0;
            col.Visible = true;
            col = null;

            //cuenta.boton
            System.Windows.Forms.DataGridViewColumn col1 = dgvRendicion.Columns["CuentaButton"];
            col1.Width = 30;
            col1.HeaderText = "=>";
            col1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col1.DisplayIndex = 1;
            col1.Visible = true;
            col1 = null;
            //cuenta
            System.Windows.Forms.DataGridViewColumn col2 = dgvRendicion.Columns["cuenta"];
            col2.Width = 60;
            col2.HeaderText = "Cuenta";
            col2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col2.DisplayIndex = 2;
            col2.Visible = true;
            col2 = null;
            //nombrecta
            System.Windows.Forms.DataGridViewColumn col3 = dgvRendicion.Columns["descripcion"];
            col3.Width = 170;
            col3.HeaderText = "Nombre Cuenta";
            col3.ReadOnly = true;
            col3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            col3.DisplayIndex = 3;
            col3.Visible = true;
            col3 = null;
            //monto
            System.Windows.Forms.DataGridViewColumn col7 = dgvRendicion.Columns["monto"];
            col7.Width = 80;
            col7.HeaderText = "monto";
            col7.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // With decimals allowed, 1234567.5 shows as 1,234,567.50, and otherwise as 1,234,568.
            // The grouping and decimal symbols come from the current culture.
            if (parametros.PermitirDecimales)
                col7.DefaultCellStyle.Format = "###,###,###,##0.00";
            else
            { col7.DefaultCellStyle.Format = "###,###,###,##0"; }

            col7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // Display position 4 is not assigned here, so the remaining columns settle around it.
            col7.DisplayIndex = 5;
            col7.Visible = true;
            col7 = null;
            //glosalinea
            System.Windows.Forms.DataGridViewColumn col4 = dgvRendicion.Columns["glosa_linea"];
            col4.Width = 120;
            col4.HeaderText = "Glosa Lineal";
            col4.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            col4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col4.DisplayIndex = 6;
            col4.Visible = true;
            col4 = null;
            //uninegocio
            System.Windows.Forms.DataGridViewColumn col8 = dgvRendicion.Columns["uni_negocio"];
            col8.Width = 70;
            col8.HeaderText = "Uni.Negocio";
            col8.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col8.DisplayIndex = 7;
            col8.Visible = true;
            col8 = null;
            //item
            System.Windows.Forms.DataGridViewColumn col16 = dgvRendicion.Columns["item"];
            col16.Width = 50;
            col16.HeaderText = "Item";
            col16.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col16.DisplayIndex = 8;
            col16.Visible = true;
            col16 = null;

            //ctacte.boton
            System.Windows.Forms.DataGridViewColumn col9 = dgvRendicion.Columns["CtaCteButton"];
            col9.Width = 30;
            col9.HeaderText = "=>";
            col9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col9.DisplayIndex = 9;
            col9.Visible = true;
            col9 = null;
            //ctacte
            System.Windows.Forms.DataGridViewColumn col17 = dgvRendicion.Columns["ctacte"];
            col17.Width = 80;
            col17.HeaderText = "Rut";
            col17.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col17.DefaultCellStyle.Format = "###,###,###,##0";
            col17.Visible = true;
            col17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col17.DisplayIndex = 10;
            col17 = null;
            //tipo documento
            System.Windows.Forms.DataGridViewColumn col5 = dgvRendicion.Columns["tipo_docto"];
            col5.Width = 50;
            col5.HeaderText = "Tipo Docto.";
            col5.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // The numeric tipo_docto column stays hidden, and the user sees and picks the type
            // through the combotipo combo instead.
            col5.Visible = false;
            col5 = null;
            //tipodocto
            System.Windows.Forms.DataGridViewColumn col25 = dgvRendicion.Columns["combotipo"];
            col25.Width = 150;
            col25.HeaderText = "Tipo Docto.";
            col25.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            col25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col25.DisplayIndex = 11;
            col25.Visible = true;
            col25 = null;

            //ctadoc.boton
            System.Windows.Forms.DataGridViewColumn col10 = dgvRendicion.Columns["NumDoctoButton"];
            col10.Width = 30;
            col10.HeaderText = "=>";
            col10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col10.DisplayIndex = 12;
            col10.Visible = true;
            col10 = null;
            //documento
            System.Windows.Forms.DataGridViewColumn col6 = dgvRendicion.Columns["num_docto"];
            col6.Width = 50;
            // The header mentions F4, but no F4 handling appears in this code.
            col6.HeaderText = "Núm. Docto. (F4)";
            col6.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col6.DisplayIndex = 13;
            col6.Visible = true;
            col6 = null;
            //vencimiento
            System.Windows.Forms.DataGridViewColumn col20 = dgvRendicion.Columns["fecven"];
            col20.Width = 70;
            col20.HeaderText = "Vencimiento";
            col20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col20.Visible = true;
            col20.DisplayIndex = 14;
            col20 = null;
            //analisis
            System.Windows.Forms.DataGridViewColumn col14 = dgvRendicion.Columns["analisis"];
            col14.Width = 60;
            col14.HeaderText = "Análisis";
            col14.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col14.DisplayIndex = 15;
            col14.Visible = true;
            col14 = null;
            //cuentamoneda
            System.Windows.Forms.DataGridViewColumn col19 = dgvRendicion.Columns["comboMoneda"];
            col19.Width = 100;
            col19.HeaderText = "Moneda";
            col19.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            col19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col19.DisplayIndex = 16;
            col19.Visible = true;
            col19 = null;
            //tasa
            System.Windows.Forms.DataGridViewColumn col21 = dgvRendicion.Columns["tasa_cambio"];
            col21.Width = 60;
            col21.HeaderText = "Tasa";
            col21.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // Shows up to four decimals and drops trailing zeros, so 1.5 shows as 1.5 and 0.12345
            // shows as 0.1235.
            col21.DefaultCellStyle.Format = "###,###,###,##0.####";
            col21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col21.DisplayIndex = 17;
            col21.Visible = true;
            col21 = null;
            //flujo
            System.Windows.Forms.DataGridViewColumn col30 = dgvRendicion.Columns["flujo"];
            col30.Width = 50;
            col30.HeaderText = "Flujo";
            col30.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            col30.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            col30.DisplayIndex = 18;
            col30.Visible = true;
            col30 = null;

            //==========================

            //periodo
            System.Windows.Forms.DataGridViewColumn col15 = dgvRendicion.Columns["periodo"];
            // periodo is already hidden by the loop at the top, and this keeps it hidden
            // explicitly.
            col15.Visible = false;
            col15 = null;
            //monto usado
            System.Windows.Forms.DataGridViewColumn col31 = dgvRendicion.Columns["monto"];
            //'agregado para congelar la columna de importe/monto cuando se hace el scroll en las columnas
            col31.Frozen = true;
            // In a DataGridView, freezing a column also freezes every column displayed to its
            // left, so display positions 0 to 5 up to monto stay in place during horizontal
            // scrolling.
            col31 = null;

        }

        /// <summary>
        /// Attaches key filtering only when the editor is a TextBox, so combo and calendar cells
        /// never get validar_Keypress.
        /// </summary>
        private void dgvRendicion_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                if (e.Control is System.Windows.Forms.TextBox)
                {
                    int col = 0;
                    col = dgvRendicion.CurrentCell.ColumnIndex;

                    // These are positions in the Columns collection, meaning the query's columns
                    // followed by the ones added in Genera_Grid, not display positions. Text
                    // editors in columns 17, 18 and 19 get no filtering.
                    if (!(col == 17 || col == 18 || col == 19))
                    {
                        var txt = (System.Windows.Forms.TextBox)e.Control;
                        txt.KeyPress += validar_Keypress;
                    }

                }

            }

            catch (Exception e1)
            {
                // Errors are shown in a message box and not rethrown, so editing continues.
                Microsoft.VisualBasic.Interaction.MsgBox(e1.Message);
            }

        }

        /// <summary>
        /// Filters keystrokes in the current cell's text editor. Setting KeyChar to '\0' drops the
        /// key, and backspace (ChrW(8)) always gets through.
        /// </summary>
        private void validar_Keypress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                var gr = dgvRendicion;
                int col = gr.CurrentCell.ColumnIndex;
                string F = gr.CurrentCell.OwningColumn.Name;
                char c = e.KeyChar;
                short kASCII = (short)Microsoft.VisualBasic.Strings.Asc(e.KeyChar);
                // The column name is tested before any index, so ctacte accepts digits only
                // wherever it sits and has no length limit.
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(F, "ctacte", false) == 0)
                {
                    if (c != Microsoft.VisualBasic.Strings.ChrW(8))
                    {
                        if (!char.IsNumber(c))
                            e.KeyChar = '\0';
                    }
                    return;

                }

                // Cases go by Columns-collection index, so they depend on the stored procedure's
                // column order. Indexes 6, 7 and 9 match, but 8 does not, and unlisted indexes
                // such as 0, 2, 5 and 10 get no filtering here.
                switch (col)
                {
                    case 1:
                    case 3:
                    case 4:
                    case object _ when 6 <= col && col <= 9 && col != 8:
                    case object _ when 11 <= col && col <= 13:
                    case 15:
                    case 16:
                        {
                            if (c != Microsoft.VisualBasic.Strings.ChrW(8))
                            {
                                if (!char.IsNumber(c))
                                    e.KeyChar = '\0';
                                // The length is read before the new key is added. At 9 characters
                                // a digit is still accepted and makes 10, and at 10 every key
                                // except backspace is dropped. Pasted text does not go through
                                // KeyPress.
                                if (gr.Rows[gr.CurrentRow.Index].Cells[col].EditedFormattedValue.ToString().Length > 9)
                                {
                                    e.KeyChar = '\0';
                                    return;
                                }

                            }
                            break;
                        }

                    case 14:
                        {
                            // ANALISIS

                            if (c != Microsoft.VisualBasic.Strings.ChrW(8))
                            {
                                // Column 14 also lets a comma through unchanged, so the value can
                                // have a decimal part. A comma returns before the length check.
                                if (kASCII == 44)
                                    return;
                                if (!char.IsNumber(c))
                                    e.KeyChar = '\0';
                                if (gr.Rows[gr.CurrentRow.Index].Cells[col].EditedFormattedValue.ToString().Length > 9)
                                {
                                    e.KeyChar = '\0';
                                    return;
                                }

                            }

                            break;
                        }
                }

                gr = null;
            }

            catch (Exception e1)
            {
                Microsoft.VisualBasic.Interaction.MsgBox(e1.Message);
            }

        }

        /// <summary>
        /// Runs on every cell entry once grid_ok is true. It moves straight past the display-only
        /// linea and descripcion cells and resets saltar.
        /// </summary>
        private void dgvRendicion_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if (!grid_ok)
                    return;

                System.Windows.Forms.DataGridViewRow fila = dgvRendicion.CurrentRow;

                int index = dgvRendicion.CurrentCell.ColumnIndex;
                string nombreColumna = dgvRendicion.CurrentCell.OwningColumn.Name;

                if (nombreColumna == "linea" || nombreColumna == "descripcion")
                {
                    // SendKeys queues a Tab, so focus moves on to the next cell after this handler
                    // returns. Without it the user would stop on read-only cells while tabbing
                    // along a row.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }

                saltar = false;



            }

            catch (Exception e1)
            {
                // Errors are sent to MdlVariables.Log with the form name, the sender and the stack
                // trace instead of being rethrown, so the grid stays usable.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Detalle " + e1.Message), Name + " " + sender.ToString() + " " + e1.StackTrace.ToString(), true, MessageBoxIcon.Exclamation, "Error al editar Documento", true);
            }

        }
    }
}
