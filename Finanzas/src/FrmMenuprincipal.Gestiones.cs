/*
 * Handles the grids and text boxes on the main form's collections and banking tabs: it writes the
 * `estado` of rows in `dbo.cobGestion`, opens detail forms for the selected row, and recalculates
 * the totals shown under the document and payment grids. Detail forms get their input through
 * their `Tag` (a string array or a dictionary), and some also get it through shared static members
 * of `MdlVariables` such as `codigocte`, `abridoc`, `pagos` and `tablaDocumentos`. Each database
 * write opens its own connection from `MdlVariables.StrCon` and disposes it in a `using` block.
 * Errors from those writes go to `MdlVariables.Log`, and errors from the totals go to
 * `MdlVariables.Alerta_Msgbox`, so neither escapes the handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using Finanzas.Properties;
using Microsoft.VisualBasic;
using PrixusAyudantes;
using PrixusUtiles;
using Stimulsoft.Base.SerializingHelper;
using Stimulsoft.Report;
using Stimulsoft.Report.Design;

namespace Finanzas
{
    public partial class FrmMenuprincipal : Office2007RibbonForm
    {

        #region Metodos de clase
        /// <summary>
        /// A checkbox cell in a DataGridView keeps a toggled value as a pending edit until the cell
        /// loses focus. Committing as soon as the cell turns dirty puts the new check state into
        /// `Value` straight away, so code reading `DgvListaGestiones` sees the box as the user left
        /// it.
        /// </summary>
        public void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {


            if (DgvListaGestiones.IsCurrentCellDirty == true)
                DgvListaGestiones.CommitEdit(DataGridViewDataErrorContexts.Commit);

        }

        private void ActualizaEstadoGestion()
        {

            try
            {
                DataGridViewRow drv = DgvListaGestiones.CurrentRow;
                int estado;
                // The checkbox is expected in column 0. `Convert.ToInt32` turns `true` into 1,
                // `false` into 0, and a null `Value` into 0.
                DataGridViewCheckBoxCell cbc = (DataGridViewCheckBoxCell)drv.Cells[0];
                estado = Convert.ToInt32(cbc.Value);

                using (SqlConnection conexionSql = new SqlConnection(MdlVariables.StrCon))
                {
                    string sql = "";
                    sql = "";
                    conexionSql.Open();

                    SqlCommand comandoSql = new SqlCommand();
                    comandoSql.Connection = conexionSql;
                    sql += "   UPDATE dbo.cobGestion ";
                    sql += "   SET " + "[estado]" + " =" + estado.ToString();

                    sql = sql + "   WHERE ID = @id";
                    // A null id is sent as `DBNull.Value`. `AddWithValue` needs a non-null object
                    // to infer the parameter type.
                    comandoSql.Parameters.AddWithValue("@id", drv.Cells["id"].Value ?? DBNull.Value);
                    comandoSql.CommandText = sql;
                    comandoSql.ExecuteNonQuery();
                    // Repaints the bar so it reflects the saved change. If `CurrentRow` is null or
                    // the update fails, the catch below logs the error instead.
                    Bar1.Refresh();
                }

            }
            catch (Exception errores)
            {
                // The final arguments to `Log` appear to control whether the message is also shown
                // to the user, using the exclamation icon.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR– ‘{0}’", "Guardar Resultado " + errores.Message), errores.StackTrace, true, MessageBoxIcon.Exclamation, "", true);

            }
        }

        /// <summary>
        /// Sets `estado` on every row whose `CheckBox` cell is ticked, all on one open connection.
        /// When the "pending" filter is on, rows get `estado` 1; when the "done" filter is on, they
        /// get 0. Afterwards it tells the user which way the rows were moved.
        /// </summary>
        private void ActualizarEstadoGestion()
        {
            // Counts ticked rows. The same count also numbers the SQL parameters, because one
            // command object is reused for the whole loop.
            int i = 0;
            try
            {
                using (SqlConnection conexionSql = new SqlConnection(MdlVariables.StrCon))
                {
                    string sql = "";
                    sql = "";
                    conexionSql.Open();

                    SqlCommand comandoSql = new SqlCommand();
                    int estado = 0;
                    // The "done" check is tested last, so it wins if both boxes are checked. If
                    // neither is checked, `estado` stays 0.
                    if (CheckGesPendientes.Checked)
                        estado = 1;
                    if (CheckGesRealizados.Checked)
                        estado = 0;


                    foreach (DataGridViewRow drv in DgvListaGestiones.Rows)
                    {
                        // VB's `ToBoolean` accepts values such as strings or numbers in the cell
                        // as well as booleans.
                        if (Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(drv.Cells["CheckBox"].Value))
                        {
                            comandoSql.Connection = conexionSql;
                            sql += "   UPDATE dbo.cobGestion ";
                            sql += "   SET " + "[estado]" + " =" + estado.ToString();
                            // Each row gets its own parameter name (`@id0`, `@id1`, …) so the
                            // names never clash on the shared command. For example, with two
                            // ticked rows the command carries `@id0` and `@id1`.
                            sql = sql + "   WHERE ID = @id" + i;
                            comandoSql.Parameters.AddWithValue("@id" + i, drv.Cells["id"].Value ?? DBNull.Value);
                            i = i + 1;

                            comandoSql.CommandText = sql;
                            comandoSql.ExecuteNonQuery();


                        }


                    }
                    // The message appears only if at least one row was ticked. Which message
                    // appears depends on the same filter checkboxes that chose `estado`.
                    if (i > 0)
                    {
                        if (CheckGesPendientes.Checked)
                            MessageBoxEx.Show("Gestiones Realizadas", "Gestiones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (CheckGesRealizados.Checked)
                            MessageBoxEx.Show("Gestiones enviadas a Pendientes", "Gestiones", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }

                    Bar1.Refresh();
                }
            }
            catch (Exception errores)
            {
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR– ‘{0}’", "Guardar Resultado " + errores.Message), errores.StackTrace, true, MessageBoxIcon.Exclamation, "", true);

            }
        }

        private void DgvListaGestiones_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
            }
        }

        #endregion

        private void ApplicationButton1_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// `DgvListaCartola.Tag` acts as a guard: until something sets it, changing the concept
        /// does not re-filter the cartola grid.
        /// </summary>
        private void cmbConceptos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DgvListaCartola.Tag != null)
            {
                Filtrar_Cartola();
            }
        }

        /// <summary>
        /// Pressing Enter in the RUT box runs the same action as clicking `ButtonX2`.
        /// </summary>
        private void txtRuts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ButtonX2.PerformClick();
            }
        }

        /// <summary>
        /// Opens the client lookup dialog and, if a client is picked, puts its code into `txtRuts`.
        /// `MdlVariables.codigocte` is cleared first, so after a cancelled lookup it is empty
        /// rather than holding the previous client.
        /// </summary>
        private void txtRuts_ButtonCustomClick(object sender, EventArgs e)
        {
            MdlVariables.codigocte = null;

            // The search runs against the current connection string, uses the upper-cased
            // `nombrefantasia` from `unRegistro`, and is restricted to the `Cliente` search type.
            AyuClientes aycliente = new AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper(), AyuClientes.enumTipoBusqueda.Cliente, "", null);
            aycliente.ShowDialog();
            MdlVariables.codigocte = aycliente.Codigo;
            // Lets pending window messages run, such as repainting the area the modal dialog
            // covered, before the text box is updated.
            Application.DoEvents();
            // If nothing was picked, the handler returns and `txtRuts` keeps its previous text and
            // tag.
            if (string.IsNullOrEmpty(MdlVariables.codigocte))
            {
                return;
            }

            // A `Tag` of 1 marks that the RUT came from the lookup dialog rather than being typed
            // in.
            this.txtRuts.Tag = 1;
            txtRuts.Text = MdlVariables.codigocte;
            txtRuts.Focus();

        }

        private void DgvListaCartola_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Opens the collection-management form for the double-clicked gestion row. `RowIndex` is
        /// -1 for the column header, so header clicks are ignored.
        /// </summary>
        private void DgvListaGestiones_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string id = DgvListaGestiones.CurrentRow.Cells["id"].Value.ToString();
                string rut = DgvListaGestiones.CurrentRow.Cells["rut"].Value.ToString();
                // The receiving form gets the id, the RUT and an empty third slot through its
                // `Tag`.
                string[] used = { id, rut, null };

                // Sets the shared `abridoc` flag before the form is created, so the new form can
                // read it while it opens.
                MdlVariables.abridoc = true;
                FrmGestionCobranza frmg = new FrmGestionCobranza();
                frmg.Tag = used;
                frmg.Show();
            }

        }

        /// <summary>
        /// Opens `FrmCartola` for the month, bank and year of the double-clicked cartola row. It
        /// then scans that form's detail grid for the movement that matches the row.
        /// </summary>
        public void DgvListaCartola_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The flag is set to true just before it is tested, so this handler always takes the
            // branch below.
            DoubleClickOn = true;
            if (DoubleClickOn)
            {
                // Requires a real cell; row or column index -1 means a header was clicked. The `&`
                // evaluates both comparisons.
                if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
                {
                    var selectedDataRow = DgvListaCartola.CurrentRow;
                    IDictionary<string, string> used = new Dictionary<string, string>();

                    FrmCartola formulario = new FrmCartola();
                    formulario.Tag = used;
                    // The form is shown before its combos are set, so its `Load` event runs first
                    // and cannot overwrite the values assigned below.
                    formulario.Show();

                    formulario.cmbMisBancos.SelectedValue = selectedDataRow.Cells["id_MisBancos"].Value;
                    // The month in the row runs from 1 to 12, while the combo index starts at 0.
                    // For example, `mes` = 3 selects index 2.
                    formulario.cmbMes.SelectedIndex = Convert.ToInt32(selectedDataRow.Cells["mes"].Value) - 1;
                    // The year depends on the period filter. With the "today" option it is the
                    // current year, with the "all" option it is the previous year, and otherwise
                    // it is the year stored in the row.
                    if (CheckHoyMovimientos.Checked)
                        formulario.cmbAgno.Text = Convert.ToString(DateTime.Now.Year);
                    else
                    if (CheckTodasMovimientos.Checked)
                        formulario.cmbAgno.Text = Convert.ToString(DateTime.Now.Year - 1);
                    else
                    {
                        formulario.cmbAgno.Text = Convert.ToString(selectedDataRow.Cells["agno"].Value);
                    }

                    foreach (DataGridViewRow dr in formulario.DgvDetalle.Rows)
                    {
                        // `Equals(object, object)` compares the boxed values, so a match needs
                        // equal types as well as equal contents. The loop stops at the first
                        // detail row where all three fields match.
                        if (Equals(dr.Cells["DgvColumnTipoConcepto"].Value, selectedDataRow.Cells["tipoConcepto"].Value) &&
                            Equals(dr.Cells["DgvColumnConcepto"].Value, selectedDataRow.Cells["concepto"].Value) &&
                            Equals(dr.Cells["DgvColumnNumDoc"].Value, selectedDataRow.Cells["numDocumento"].Value))
                        {

                            break;

                        }

                    }

                }
            }
        }

        private void DgvListaDocumentos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DoubleClickOn = true;
            if (DoubleClickOn)
            {
                if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
                {
                }
            }
        }

        /// <summary>
        /// For a payment row of type "PAGO", it opens `FrmCancelaciones` for that client and
        /// document. If such a form is already open for the same RUT, that form is brought to the
        /// front instead.
        /// </summary>
        private void DgvListaPagos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            DoubleClickOn = true;
            if (DoubleClickOn)
            {
                if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
                {
                    DataGridViewRow selectedDataRow = DgvListaPagos.CurrentRow;
                    // Clears the shared `pagos` flag and empties the shared `tablaDocumentos`. The
                    // table's columns are created only the first time, so later calls reuse the
                    // same schema.
                    MdlVariables.pagos = false;
                    string[] used2 = new string[9];
                    int id;
                    string tipoanticipo;
                    id = 1;
                    MdlVariables.tablaDocumentos.Rows.Clear();
                    if (MdlVariables.tablaDocumentos.Columns.Count == 0)
                    {
                        MdlVariables.tablaDocumentos.Columns.Add("id");
                        MdlVariables.tablaDocumentos.Columns.Add("numero");
                        MdlVariables.tablaDocumentos.Columns.Add("tipoDoc");

                    }
                    tipoanticipo = selectedDataRow.Cells["tipo_anticipo"].Value.ToString();
                    // Only rows whose `tipo_anticipo` is exactly "PAGO" lead anywhere; every other
                    // type does nothing.
                    if (tipoanticipo == "PAGO")
                    {

                        // Of the nine slots, only 0–4 are filled: RUT, client name, document
                        // number, collection concept, and "True" in slot 4. The rest stay null.
                        used2[0] = selectedDataRow.Cells["rut"].Value.ToString();
                        used2[1] = selectedDataRow.Cells["nombre_cliente"].Value.ToString();
                        used2[2] = selectedDataRow.Cells["ndcto"].Value.ToString();
                        used2[3] = selectedDataRow.Cells["conceptocobranza"].Value.ToString();
                        // The shared table gets one row with id 1, the document number and the
                        // document type, for the cancellation form to read.
                        MdlVariables.tablaDocumentos.Rows.Add(id, selectedDataRow.Cells["ndcto"].Value, selectedDataRow.Cells["tipo_docto"].Value);
                        used2[4] = Convert.ToString(true);

                        // Matches an open form by its `Name` and compares its RUT box with this
                        // row's RUT. On a match, the handler returns without creating a second
                        // form.
                        foreach (Form FrmAbierto in Application.OpenForms)
                        {
                            if (FrmAbierto.Name == "FrmCancelaciones")
                                //verifica si el form esta abierto para el rut
                                if (((FrmCancelaciones)FrmAbierto).txtRutctes.Text == used2[0])
                                {
                                    FrmAbierto.Show();
                                    FrmAbierto.Activate();
                                    return;
                                }
                        }

                        FrmCancelaciones formulario = new FrmCancelaciones();
                        formulario.Tag = used2;
                        // Opened modally, so this handler waits here until the cancellation form
                        // is closed.
                        formulario.ShowDialog();


                    }
                }
            }
        }

        /// <summary>
        /// Totals debit, credit and balance over `DgvListaDocumentos`, counting only rows whose
        /// `rut_dv` is not DBNull. If any row is checked, only checked rows count; if none are
        /// checked, every row counts. For example, with debits 100, 200 and 300 and only the second
        /// row checked, the debit total is 200; with no row checked, it is 600.
        /// </summary>
        private void MontoTotalDoctos()
        {
            this.txtMontoTotalDoc.Text = Convert.ToString(0);
            TxtTotalPagosDoc.Text = Convert.ToString(0);
            TxtTotalSaldosDoc.Text = Convert.ToString(0);
            double gvmontosDebe = 0;
            double gvmontosHaber = 0;
            double gvmontosSaldo = 0;
            int checktotales = 0;
            foreach (DataGridViewRow row in DgvListaDocumentos.Rows)
            {
                if (!Information.IsDBNull(row.Cells["rut_dv"].Value))
                {

                    if (Convert.ToBoolean(row.Cells["check"].Value))
                    {
                        checktotales = checktotales + 1;
                        // VB's `AddObject` adds the boxed cell value to the running double. The
                        // result is then converted back to double.
                        gvmontosDebe = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontosDebe, row.Cells["debe"].Value));
                        gvmontosHaber = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontosHaber, row.Cells["haber"].Value));
                        gvmontosSaldo = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontosSaldo, row.Cells["saldo"].Value));


                    }
                }

            }
            // This second pass runs only when the first found no checked rows.
            if (checktotales == 0)
                foreach (DataGridViewRow row in DgvListaDocumentos.Rows)
                {
                    if (!Information.IsDBNull(row.Cells["rut_dv"].Value))
                    {
                        gvmontosDebe = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontosDebe, row.Cells["debe"].Value));
                        gvmontosHaber = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontosHaber, row.Cells["haber"].Value));
                        gvmontosSaldo = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontosSaldo, row.Cells["saldo"].Value));

                    }

                }
            string sformato = "N0";
            // Amounts show two decimals when decimals are allowed by
            // `ParametrosFin.PermitirDecimales` or when `pais` is 507. Otherwise they show none.
            // Both conditions are always evaluated, because `|` does not short-circuit.
            if (ParametrosFin.PermitirDecimales | MdlVariables.pais == 507)
                sformato = "N2";

            this.txtMontoTotalDoc.Text = Strings.Format(gvmontosDebe, sformato);
            this.TxtTotalPagosDoc.Text = Strings.Format(gvmontosHaber, sformato);
            this.TxtTotalSaldosDoc.Text = Strings.Format(gvmontosSaldo, sformato);
        }

        /// <summary>
        /// Sums the `haber` column of `DgvListaDocumentos` twice: once counting only positive
        /// values, once counting every value. Both results use the same decimal format as the
        /// document totals.
        /// </summary>
        private void TotalPagos()
        {
            this.TxtTotalMovimientos.Text = Convert.ToString(0);
            string sformato = "N0";
            if (ParametrosFin.PermitirDecimales | MdlVariables.pais == 507)
                sformato = "N2";

            double gvmontos = 0;
            double debehaber = 0;
            foreach (DataGridViewRow row in DgvListaDocumentos.Rows)
            {

                if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(row.Cells["haber"].Value, 0, false))
                    gvmontos = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos, row.Cells["haber"].Value));

                debehaber = Convert.ToDouble(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(debehaber, row.Cells["haber"].Value));

            }

            this.TxtTotalPagosDoc.Text = Strings.Format(gvmontos, sformato);
            this.TxtTotalPagosDoc.Text = Strings.Format(debehaber, sformato);
        }

        /// <summary>
        /// Totals invoiced amount, payment amount and balance over every row of `DgvListaPagos`.
        /// Each column is summed twice: once with only positive values, once with every value,
        /// where DBNull counts as 0. For example, invoice totals 1000, -200 and DBNull give 1000
        /// for the positive sum and 800 for the full sum.
        /// </summary>
        private void totalGrillaPagos()
        {
            try
            {
                Int64 gvmontos, gvmontos2;
                Int64 gvmontos3, gvmontos4;
                Int64 gvmontos5, gvmontos6;
                gvmontos = 0;
                gvmontos2 = 0;
                gvmontos3 = 0;
                gvmontos4 = 0;
                gvmontos5 = 0;
                gvmontos6 = 0;

                this.TxtTotalFacturasGrilla.Text = Convert.ToString(0);
                this.TxtTotalPagosGrilla.Text = Convert.ToString(0);
                this.TxtTotalSaldosGrilla.Text = Convert.ToString(0);
                foreach (DataGridViewRow row in DgvListaPagos.Rows)
                {
                    // `IIf` replaces DBNull with 0 before the comparison. A DBNull cell therefore
                    // never passes the greater-than-zero test and is never added to the positive
                    // sum.
                    if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(row.Cells["totalFact"].Value), 0, row.Cells["totalFact"].Value), 0, false))
                        gvmontos = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos, row.Cells["totalFact"].Value));
                    gvmontos2 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos2, Interaction.IIf(Information.IsDBNull(row.Cells["totalFact"].Value), 0, row.Cells["totalFact"].Value)));


                    if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(row.Cells["monto_pago"].Value), 0, row.Cells["monto_pago"].Value), 0, false))
                        gvmontos3 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos3, row.Cells["monto_pago"].Value));
                    gvmontos4 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos4, Interaction.IIf(Information.IsDBNull(row.Cells["monto_pago"].Value), 0, row.Cells["monto_pago"].Value)));

                    if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(row.Cells["saldo"].Value), 0, row.Cells["saldo"].Value), 0, false))
                        gvmontos5 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos5, row.Cells["saldo"].Value));
                    gvmontos6 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos6, Interaction.IIf(Information.IsDBNull(row.Cells["saldo"].Value), 0, row.Cells["saldo"].Value)));
                }
                // The format "###,###,###,##0" adds group separators from the current culture and
                // always shows at least one digit. For example, 1234567 shows as "1,234,567", and
                // 0 shows as "0".
                this.TxtTotalFacturasGrilla.Text = Strings.Format(gvmontos, "###,###,###,##0");
                this.TxtTotalFacturasGrilla.Text = Strings.Format(gvmontos2, "###,###,###,##0");

                this.TxtTotalPagosGrilla.Text = Strings.Format(gvmontos3, "###,###,###,##0");
                this.TxtTotalPagosGrilla.Text = Strings.Format(gvmontos4, "###,###,###,##0");



                this.TxtTotalSaldosGrilla.Text = Strings.Format(gvmontos5, "###,###,###,##0");
                this.TxtTotalSaldosGrilla.Text = Strings.Format(gvmontos6, "###,###,###,##0");
            }
            catch (Exception ex)
            {
                // Any failure, such as a cell value that cannot be converted or added, is shown as
                // an alert. The boxes keep whatever values they held when the failure happened.
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }

        }

        /// <summary>
        /// Works like `totalGrillaPagos`, but only rows whose `checkbox` cell is ticked count. If
        /// no row is ticked, all three boxes show "0".
        /// </summary>
        private void totalGrillaPagosNoContab()
        {
            try
            {
                Int64 gvmontos, gvmontos2;
                Int64 gvmontos3, gvmontos4;
                Int64 gvmontos5, gvmontos6;
                gvmontos = 0;
                gvmontos2 = 0;
                gvmontos3 = 0;
                gvmontos4 = 0;
                gvmontos5 = 0;
                gvmontos6 = 0;
                int contachecks = 0;

                this.TxtTotalFacturasGrilla.Text = Convert.ToString(0);
                this.TxtTotalPagosGrilla.Text = Convert.ToString(0);
                this.TxtTotalSaldosGrilla.Text = Convert.ToString(0);
                foreach (DataGridViewRow row in DgvListaPagos.Rows)
                {

                    if (Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(row.Cells["checkbox"].Value))
                    {
                        // Counts ticked rows, so the code below can tell "nothing ticked" apart
                        // from "ticked rows that sum to zero".
                        contachecks = contachecks + 1;
                        if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(row.Cells["totalFact"].Value), 0, row.Cells["totalFact"].Value), 0, false))
                            gvmontos = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos, row.Cells["totalFact"].Value));
                        gvmontos2 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos2, Interaction.IIf(Information.IsDBNull(row.Cells["totalFact"].Value), 0, row.Cells["totalFact"].Value)));


                        if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(row.Cells["monto_pago"].Value), 0, row.Cells["monto_pago"].Value), 0, false))
                            gvmontos3 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos3, row.Cells["monto_pago"].Value));
                        gvmontos4 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos4, Interaction.IIf(Information.IsDBNull(row.Cells["monto_pago"].Value), 0, row.Cells["monto_pago"].Value)));

                        if (Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(row.Cells["saldo"].Value), 0, row.Cells["saldo"].Value), 0, false))
                            gvmontos5 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos5, row.Cells["saldo"].Value));
                        gvmontos6 = Convert.ToInt64(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(gvmontos6, Interaction.IIf(Information.IsDBNull(row.Cells["saldo"].Value), 0, row.Cells["saldo"].Value)));
                    }
                }
                if (contachecks > 0)
                {
                    this.TxtTotalFacturasGrilla.Text = Strings.Format(gvmontos, "###,###,###,##0");
                    this.TxtTotalFacturasGrilla.Text = Strings.Format(gvmontos2, "###,###,###,##0");

                    this.TxtTotalPagosGrilla.Text = Strings.Format(gvmontos3, "###,###,###,##0");
                    this.TxtTotalPagosGrilla.Text = Strings.Format(gvmontos4, "###,###,###,##0");

                    this.TxtTotalSaldosGrilla.Text = Strings.Format(gvmontos5, "###,###,###,##0");
                    this.TxtTotalSaldosGrilla.Text = Strings.Format(gvmontos6, "###,###,###,##0");
                }
                else
                {
                    this.TxtTotalFacturasGrilla.Text = Convert.ToString(0);
                    this.TxtTotalFacturasGrilla.Text = Convert.ToString(0);

                    this.TxtTotalPagosGrilla.Text = Convert.ToString(0);
                    this.TxtTotalPagosGrilla.Text = Convert.ToString(0);

                    this.TxtTotalSaldosGrilla.Text = Convert.ToString(0);
                    this.TxtTotalSaldosGrilla.Text = Convert.ToString(0);
                }
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }

        }
    }
}
