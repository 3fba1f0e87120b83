/*
 * Event handlers and loaders for several grids on the main ribbon form: bulk checking of the
 * gestiones, pagos and anticipos rows, the nómina tab, deleting cartolas, and the combo filters of
 * the properties grid. The nómina button shows the tab and stores the mode in the tab's Text.
 * FiltrarNomina reads that mode and the period checkboxes to choose a stored procedure and a date
 * range, binds the rows and totals the amounts. The properties button fills each combo from SQL
 * Server with a leading 0 "TODAS" row, then runs FiltrarProp. Several handlers act only while a
 * grid's Tag is set or a NoContab checkbox is checked.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;

namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// MarcaGestiones(true) runs only when at least one CheckBox cell is already true;
        /// otherwise the warning appears. ToBoolean turns a null cell into false, so empty cells
        /// count as unchecked.
        /// </summary>
        private void MarcaTodoToolStripMenuItemGestion_Click(object sender, EventArgs e)
        {
            int marcados = 0;

            // Recorro las filas buscando cuantas fueron marcadas

            foreach (DataGridViewRow row in DgvListaGestiones.Rows)
            {
                if (Conversions.ToBoolean(row.Cells["CheckBox"].Value))
                    marcados = checked(marcados + 1);
            }

            if (marcados > 0)
                MarcaGestiones(true);
            else
            {
                Interaction.MsgBox("Debe marcar un rut", MsgBoxStyle.Exclamation, "Listar Documentos");
            }
        }

        /// <summary>
        /// Writes the value into every CheckBox cell of DgvListaPagos; both menu handlers call it
        /// only while CheckPagosNoContab is checked.
        /// </summary>
        private void MarcaPagos(bool valor)
        {
            foreach (DataGridViewRow row in DgvListaPagos.Rows)
                row.Cells["CheckBox"].Value = valor;
        }
        private void DesmarcaTodoToolStripMenuItemPagos_Click(object sender, EventArgs e)
        {
            // Outside the no-contab view this menu item does nothing.
            if (CheckPagosNoContab.Checked)
                MarcaPagos(false);
        }
        private void MarcaTodoToolStripMenuItemPagos_Click(object sender, EventArgs e)
        {
            if (CheckPagosNoContab.Checked)
                MarcaPagos(true);
        }
        /// <summary>
        /// Works like MarcaPagos, then calls totalGrillaAnticipos so the anticipos total follows
        /// the new check states.
        /// </summary>
        private void MarcaAnticipos(bool valor)
        {
            foreach (DataGridViewRow row in DgvListaAnticipos.Rows)
                row.Cells["CheckBox"].Value = valor;
            totalGrillaAnticipos();

        }
        private void MarcarTodosToolStripMenuItemAnticipos_Click(object sender, EventArgs e)
        {
            if (CheckAnticiposNoContab.Checked)
                MarcaAnticipos(true);
        }

        private void DesmarcarTodosToolStripMenuItemAnticipos_Click(object sender, EventArgs e)
        {
            if (CheckAnticiposNoContab.Checked)
                MarcaAnticipos(false);
        }
        private void BtnNominadePagoEmitidas_Click(object sender, EventArgs e)
        {
            // The sender's Name picks the mode and stores it in the tab's Text. FiltrarNomina and
            // the visibility lines below read that text back, so these exact strings must match in
            // both places. Any other button name leaves the previous Text as it was.
            if (Operators.CompareString(((DevComponents.DotNetBar.ButtonItem)sender).Name, "BtnMostrarNomina", false) == 0)
                SuperTabItemNomina.Text = "Nominas";
            if (Operators.CompareString(((DevComponents.DotNetBar.ButtonItem)sender).Name, "BtnMostrarDetNomina", false) == 0)
                SuperTabItemNomina.Text = "Nominas-Detalle";

            SuperTabItemNomina.Visible = true;
            SuperTabControl1.SelectedTab = SuperTabItemNomina;

            dgvNominas.BackgroundColor = Color.White;
            dgvNominas.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            dgvNominas.AutoGenerateColumns = false;

            // The RUT box and the document columns show only in detail mode, because only the
            // detail procedure takes a RUT.
            LabelX38.Visible = Operators.CompareString(SuperTabItemNomina.Text, "Nominas-Detalle", false) == 0;
            txtRut.Visible = Operators.CompareString(SuperTabItemNomina.Text, "Nominas-Detalle", false) == 0;
            DgvNominasRun.Visible = Operators.CompareString(SuperTabItemNomina.Text, "Nominas-Detalle", false) == 0;
            dgvNominasNumdoc.Visible = Operators.CompareString(SuperTabItemNomina.Text, "Nominas-Detalle", false) == 0;
            dgvNominasNomDoc.Visible = Operators.CompareString(SuperTabItemNomina.Text, "Nominas-Detalle", false) == 0;
            dgvNominasTipoDoc.Visible = Operators.CompareString(SuperTabItemNomina.Text, "Nominas-Detalle", false) == 0;

            // Runs the query once at once with a dummy sender, then wires the period checkboxes
            // and ButtonX12 to rerun the same filter.
            FiltrarNomina(new object(), new EventArgs());
            chActualidad.CheckedChanged += FiltrarNomina;
            chMesActual.CheckedChanged += FiltrarNomina;
            chPeriodoActual.CheckedChanged += FiltrarNomina;
            chPeriodoAnterior.CheckedChanged += FiltrarNomina;
            chTodas.CheckedChanged += FiltrarNomina;
            ButtonX12.Click += FiltrarNomina;
        }
        private void CerrarGrillaNomina_Click(object sender, EventArgs e)
        {
            SuperTabItemNomina.Visible = false;
        }
        /// <summary>
        /// Builds a date range, runs the procedure chosen by the tab text through BD, binds the
        /// resulting reader to dgvNominas and refreshes the total.
        /// </summary>
        private void FiltrarNomina(object sender, EventArgs e)
        {
            BD conexion = new BD(MdlVariables.StrCon);

            DataTable dtNomina = new DataTable();

            // An empty or non-numeric RUT becomes 0 and is still sent to the detail procedure.
            int rut = 0;
            if (Versioned.IsNumeric(txtRut.Text))
                rut = Conversions.ToInteger(txtRut.Text);

            DateTime fechaI = default(DateTime);
            DateTime fechaF = default(DateTime);

            // The start is set to 00:00:00 and the end to 23:59:59, so both picked days are fully
            // included.
            if (chPorRangoNomina.Checked)
            {
                fechaI = new DateTime(dtpIniNomina.Value.Year, dtpIniNomina.Value.Month, dtpIniNomina.Value.Day, 0, 0, 0);
                fechaF = new DateTime(dtpFinNomina.Value.Year, dtpFinNomina.Value.Month, dtpFinNomina.Value.Day, 23, 59, 59);
            }
            else
            {
                // The options are tested in this order and the first checked one wins. If none is
                // checked, both dates keep DateTime's default minimum value.
                var marcado = true;
                if (marcado == chActualidad.Checked)
                {
                    // Runs from today to the same day next month. DateSerial carries month 13 into
                    // January of the next year, and a day past the month's end rolls forward. On a
                    // 31st before a 30-day month, for example, the end lands on the 1st of the
                    // month after that. The end has no time part, so it falls at midnight.
                    fechaI = DateAndTime.DateSerial(DateAndTime.Year(DateAndTime.Now), checked(DateAndTime.Month(DateAndTime.Now) + 0), DateAndTime.Now.Day);
                    fechaF = DateAndTime.DateSerial(DateAndTime.Year(DateAndTime.Now), checked(DateAndTime.Month(DateAndTime.Now) + 1), DateAndTime.Now.Day);
                }
                else if (marcado == chMesActual.Checked)
                {
                    // Runs from the 1st to the last day at 23:59:59; DaysInMonth gives 28 to 31 as
                    // needed.
                    fechaI = DateAndTime.DateSerial(DateAndTime.Now.Year, DateAndTime.Now.Month, 1);
                    fechaF = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateTime.DaysInMonth(DateAndTime.Now.Year, DateAndTime.Now.Month), 23, 59, 59);
                }
                else if (marcado == chPeriodoAnterior.Checked)
                {
                    // The whole previous calendar year.
                    fechaI = DateAndTime.DateSerial(checked(DateAndTime.Now.Year - 1), 1, 1);
                    fechaF = new DateTime(checked(DateAndTime.Now.Year - 1), 12, 31, 23, 59, 59);
                }
                else if (marcado == chPeriodoActual.Checked)
                {
                    fechaI = DateAndTime.DateSerial(DateAndTime.Now.Year, 1, 1);
                    fechaF = new DateTime(DateAndTime.Now.Year, 12, 31, 23, 59, 59);
                }
                else if (marcado == chTodas.Checked)
                {
                    // Runs from year 1900 to the close of the current year.
                    fechaI = DateAndTime.DateSerial(1900, 1, 1);
                    fechaF = new DateTime(DateAndTime.Now.Year, 12, 31, 23, 59, 59);
                }
            }

            // string.Format writes each DateTime in the current culture's default text, so the
            // procedure receives the dates in that form. If the tab text is neither value, no
            // query runs and an empty table is bound.
            if (Operators.CompareString(SuperTabItemNomina.Text, "Nominas", false) == 0)
                dtNomina.Load(conexion.obtenerDatos(string.Format("EXEC sp_finListarNominas '{0}','{1}'", fechaI, fechaF)));

            if (Operators.CompareString(SuperTabItemNomina.Text, "Nominas-Detalle", false) == 0)
                dtNomina.Load(conexion.obtenerDatos(string.Format("EXEC sp_finListarNominasDetalles '{0}','{1}','{2}'", rut, fechaI, fechaF)));

            // AutoGenerateColumns was turned off, so only the designer columns whose
            // DataPropertyName matches a result column show data.
            dgvNominas.DataSource = dtNomina;
            TotalNomina();
        }

        /// <summary>
        /// Adds up the dgvNominasMonto cells into txtTotalNomina. If any cell fails to convert to
        /// double, the box shows 0 instead of a partial sum.
        /// </summary>
        private void TotalNomina()
        {
            double Total = 0;

            try
            {
                foreach (DataGridViewRow row in dgvNominas.Rows)
                    Total += Conversions.ToDouble(row.Cells["dgvNominasMonto"].Value);

                txtTotalNomina.Text = Total.ToString();

            }
            catch(Exception ex)
            {
                txtTotalNomina.Text = "0";
            }
        }

        private void ButtonX13_Click(object sender, EventArgs e)
        {
            GridAExcel(dgvNominas);
        }
        /// <summary>
        /// Opens the AyuClientes picker modally, passing the connection string and the upper-cased
        /// nombrefantasia of unRegistro. The chosen code is copied into txtRut.
        /// </summary>
        private void txtRut_ButtonCustomClick(object sender, EventArgs e)
        {
            // Cleared first so a code left from an earlier pick is not reused when the dialog
            // returns none.
            MdlVariables.codigocte = null;
            PrixusAyudantes.AyuClientes TempWhoDat = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper());

            TempWhoDat.ShowDialog();
            MdlVariables.codigocte = TempWhoDat.Codigo;

            Application.DoEvents();

            // CompareString treats null as an empty string, so a null or empty pick returns early
            // and leaves txtRut untouched.
            if (Operators.CompareString(MdlVariables.codigocte, "", false) == 0)
                return;

            // Tag 1 marks that the RUT was set through the picker.
            txtRut.Tag = 1;
            txtRut.Text = MdlVariables.codigocte;
            txtRut.Focus();
        }


        /// <summary>
        /// Pagos are refiltered only once DgvListaPagos.Tag is set, and only by the box that became
        /// checked. Checked is read through late binding, so the sender must expose that property.
        /// The next four period handlers follow the same rule.
        /// </summary>
        private void chkPagosHoy_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(DgvListaPagos.Tag), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
                Filtrar_Pagos();
        }

        private void chkPagosMesActual_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(DgvListaPagos.Tag), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
                Filtrar_Pagos();
        }

        private void chkPagosMesAnterior_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(DgvListaPagos.Tag), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
                Filtrar_Pagos();
        }

        private void chkPagosAñoActual_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(DgvListaPagos.Tag), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
                Filtrar_Pagos();
        }

        private void chkPagosAñoAnterior_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(DgvListaPagos.Tag), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
                Filtrar_Pagos();
        }

        /// <summary>
        /// Filtering waits until DgvListaDocumentos.Tag is set. This also covers the
        /// SelectedValueChanged raised while llenaConceptos binds CmbTipo.
        /// </summary>
        private void CmbTipo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!Information.IsNothing(DgvListaDocumentos.Tag))
                Filtrar_Documentos();
        }

        /// <summary>
        /// Binds CmbTipo to the finConceptos rows with tipo 3, showing descripcion and returning
        /// codigo as SelectedValue.
        /// </summary>
        private void llenaConceptos()
        {
            string sql = "";

            DataSet ds = new DataSet();

            using (SqlConnection cnn = new SqlConnection(MdlVariables.StrCon))
            {
                cnn.Open();
                // The adapter is created with an empty command text, which is replaced before
                // Fill.
                SqlDataAdapter da = new SqlDataAdapter(sql, cnn);

                sql = " SELECT tipo, codigo, descripcion FROM finConceptos WHERE tipo = 3;";

                da.SelectCommand.CommandText = sql;
                da.Fill(ds, "conceptos");

                var cb = CmbTipo;
                cb.DataSource = ds.Tables["conceptos"];
                cb.DisplayMember = "descripcion";
                cb.ValueMember = "codigo";

                // Setting index 0 throws ArgumentOutOfRangeException if the query returns no rows.
                CmbTipo.SelectedIndex = 0;

                cnn.Close();
            }
        }

        private void btnEliminarCartolas_Click(object sender, EventArgs e)
        {

            bool valor = false;
            int cant = 0;
            string consulta;
            int cantSeleccionESAS = 0;


            // MessageBoxEx returns a DialogResult. As text it becomes its number, and 6 is
            // DialogResult.Yes, so the delete runs only on Yes. No is the default button.
            consulta = Conversions.ToString(DevComponents.DotNetBar.MessageBoxEx.Show("¿Desea eliminar documentos seleccionados?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));

            if (Conversions.ToDouble(consulta) == 6d)
            {

                foreach (DataGridViewRow row in DgvListaCartola.Rows)
                {
                    // A row counts as selected when its CheckBox cell equals true or 1, so both
                    // bool and numeric cell values work.
                    if (Conversions.ToBoolean(Operators.OrObject(Operators.CompareObjectEqual(row.Cells["CheckBox"].Value, true, false), Operators.CompareObjectEqual(row.Cells["CheckBox"].Value, 1, false))))
                        cantSeleccionESAS = checked(cantSeleccionESAS + 1);
                }
                if (cantSeleccionESAS > 0)
                {
                    foreach (DataGridViewRow row in DgvListaCartola.Rows)
                    {
                        if (Conversions.ToBoolean(Operators.OrObject(Operators.CompareObjectEqual(row.Cells["CheckBox"].Value, true, false), Operators.CompareObjectEqual(row.Cells["CheckBox"].Value, 1, false))))
                        {
                            // These values are set on the shared Cartola object just before
                            // BorrarRendicionCartola, which takes no arguments, so they must be
                            // assigned first.
                            Cartola.id_rendicion = Conversions.ToString(row.Cells["id_rendicion"].Value);
                            Cartola.id = Conversions.ToInteger(row.Cells["id"].Value);

                            // Rows are deleted only while CheckNoContab is checked. Otherwise
                            // nothing is removed, valor stays false and the alert reports 0.
                            if (CheckNoContab.Checked == true)
                            {
                                if (Cartola.BorrarRendicionCartola())
                                {
                                    valor = true;
                                    cant = checked(cant + 1);
                                }
                                else
                                {
                                    // The first failed delete ends the loop, and cant keeps the
                                    // earlier successes. For example, two deletes followed by a
                                    // failure report 2 in the alert.
                                    valor = false;
                                    break;
                                }
                            }

                        }

                    }
                    // Both branches reload the cartola grid so that deleted rows disappear.
                    if (valor)
                    {
                        MdlVariables.Info_Msgbox("Se eliminaron " + Conversions.ToString(cant) + " correctamente", "Cartolas");
                        Filtrar_Cartola();
                    }
                    else
                    {
                        MdlVariables.Alerta_Msgbox("Se eliminaron " + Conversions.ToString(cant) + " correctamente", "Cartolas");
                        Filtrar_Cartola();
                    }
                }
                else
                {
                    MdlVariables.Info_Msgbox("Debe seleccionar documentos", "Cartolas");
                }
            }
        }

        private void txtNumDoc_Leave(object sender, EventArgs e)
        {
        }

        private void chbRango_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dtpFechaInicial_Leave(object sender, EventArgs e)
        {
        }

        private void dtpFechaFinal_Leave(object sender, EventArgs e)
        {
        }

        private void txtNumDoc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled throws away any key that IsNumeric rejects unless it is a control
            // key such as Backspace.
            e.Handled = !Versioned.IsNumeric(e.KeyChar) & !char.IsControl(e.KeyChar);
        }

        private void BtnAgregarPropiedad_Click(object sender, EventArgs e)
        {
            // Uses the project's default form instance, so repeated clicks reach the same form
            // while it stays open.
            My.MyProject.Forms.FrmIngresoPropiedad.Activate();
            My.MyProject.Forms.FrmIngresoPropiedad.Show();
        }

        private void BtnGenerarContrato_Click(object sender, EventArgs e)
        {
            My.MyProject.Forms.FrmGenerarContrato.Activate();
            My.MyProject.Forms.FrmGenerarContrato.Show();
        }

        private void BtnGenerarfDeuda_Click(object sender, EventArgs e)
        {
            My.MyProject.Forms.FrmGenerarDeuda.Activate();
            My.MyProject.Forms.FrmGenerarDeuda.Show();
        }

        /// <summary>
        /// Fills CmbTipoBienProp from acfTipoBien with a leading 0 'TODAS' row. UNION drops
        /// duplicate rows, and ORDER BY id puts the 0 row before any larger id, so index 0 is
        /// 'TODAS'. Errors are shown in a message box.
        /// </summary>
        private void CargarTipoBienProp()
        {
            try
            {
                DataSet ds = new DataSet();

                using (SqlConnection cnn = new SqlConnection(MdlVariables.StrCon))
                {
                    cnn.Open();

                    string sql = "SELECT 0 AS id, 'TODAS' AS descripcion ";
                    sql += "UNION ";
                    sql += "SELECT id, UPPER(descripcion) AS descripcion FROM acfTipoBien ";
                    sql += "ORDER BY id ";

                    SqlDataAdapter da = new SqlDataAdapter(sql, cnn);
                    da.Fill(ds);

                    var cb = CmbTipoBienProp;
                    cb.DataSource = ds.Tables[0];
                    cb.DisplayMember = "descripcion";
                    cb.ValueMember = "id";

                    CmbTipoBienProp.SelectedIndex = 0;

                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as the type loader, reading regions from the Region table of the PRIXUS
        /// database through the same connection.
        /// </summary>
        private void CargarRegionProp()
        {
            try
            {
                DataSet ds = new DataSet();

                using (SqlConnection cnn = new SqlConnection(MdlVariables.StrCon))
                {
                    cnn.Open();

                    string sql = " SELECT 0 as idRegion, 'TODAS' AS descripcion";
                    sql += " UNION ";
                    sql += " SELECT idRegion, UPPER(descripcion) AS descripcion FROM PRIXUS.dbo.Region ";
                    sql += " ORDER BY idRegion ";

                    SqlDataAdapter da = new SqlDataAdapter(sql, cnn);
                    da.Fill(ds);

                    var cb = CmbRegionProp;
                    cb.DataSource = ds.Tables[0];
                    cb.DisplayMember = "descripcion";
                    cb.ValueMember = "idRegion";

                    CmbRegionProp.SelectedIndex = 0;

                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CargarComunaProp()
        {
            try
            {
                DataSet ds = new DataSet();

                using (SqlConnection cnn = new SqlConnection(MdlVariables.StrCon))
                {
                    cnn.Open();

                    string sql = "SELECT 0 AS idComuna, '(TODAS)' AS descripcion ";
                    sql += "UNION ";
                    sql += " SELECT idComuna, UPPER(descripcion) AS descripcion FROM PRIXUS.dbo.Comuna ";
                    sql += " WHERE idRegion = @idRegion";
                    sql += " ORDER BY descripcion ";

                    SqlDataAdapter da = new SqlDataAdapter(sql, cnn);
                    da.SelectCommand.Parameters.AddWithValue("@idRegion", CmbRegionProp.SelectedValue);
                    da.Fill(ds);

                    var cb = CmbComunaProp;
                    cb.DataSource = ds.Tables[0];
                    cb.DisplayMember = "descripcion";
                    cb.ValueMember = "idComuna";

                    CmbComunaProp.SelectedIndex = 0;

                    cnn.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tipo, region, comuna, unidad de negocio and sucursal combos are reloaded before
        /// FiltrarProp runs.
        /// </summary>
        private void BtnGrillaPropiedade_Click(object sender, EventArgs e)
        {
            CargarTipoBienProp();

            // The region handler is detached so that binding and selecting index 0 do not fire it
            // during the load. Comunas are then loaded once for the selected region, which is why
            // regions must load before comunas.
            CmbRegionProp.SelectedIndexChanged -= CmbRegionProp_SelectedIndexChanged;
            CargarRegionProp();
            CmbRegionProp.SelectedIndexChanged += CmbRegionProp_SelectedIndexChanged;

            CargarComunaProp();
            CargarUnidadNegocio();
            CargarSucursal();
            FiltrarProp();

            lblinfopropiedad.Text = "";
            // Shows the grid's row count after FiltrarProp has bound its results.
            lblinfopropiedad.Text = Conversions.ToString(DgvPropiedades.Rows.Count) + " Resultados";
        }

        /// <summary>
        /// Loads sucursales from priSucursales with the same leading 0 'TODAS' row and ordering by
        /// code.
        /// </summary>
        private void CargarSucursal()
        {
            try
            {
                DataSet ds = new DataSet();

                using (SqlConnection cnn = new SqlConnection(MdlVariables.StrCon))
                {
                    cnn.Open();

                    string sql = "SELECT 0 AS codsuc, 'TODAS' AS nomsuc ";
                    sql += "UNION ";
                    sql += " SELECT codsuc, UPPER(nomsuc) AS nomsuc FROM priSucursales ";
                    sql += " ORDER BY codsuc ";

                    SqlDataAdapter da = new SqlDataAdapter(sql, cnn);
                    da.Fill(ds);

                    var cb = CmbSucursal;
                    cb.DataSource = ds.Tables[0];
                    cb.DisplayMember = "nomsuc";
                    cb.ValueMember = "codsuc";

                    CmbSucursal.SelectedIndex = 0;

                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CargarUnidadNegocio()
        {
            try
            {
                DataSet ds = new DataSet();

                using (SqlConnection cnn = new SqlConnection(MdlVariables.StrCon))
                {
                    cnn.Open();

                    // Unlike the other loaders this uses UNION ALL, so duplicates are kept.
                    // Ordering by idUniNeg puts the 0 row first unless the table has smaller ids.
                    string sql = "SELECT 0 AS idUniNeg, 'TODAS' AS descripcion";
                    sql += " UNION ALL";
                    sql += " SELECT idUniNeg, UPPER(descripcion) AS descripcion FROM conUnidadNegocio ";
                    sql += " ORDER BY idUniNeg ASC";

                    SqlDataAdapter da = new SqlDataAdapter(sql, cnn);
                    da.Fill(ds);

                    var cb = CmbUniNeg;
                    cb.DataSource = ds.Tables[0];
                    cb.DisplayMember = "descripcion";
                    cb.ValueMember = "idUniNeg";

                    CmbUniNeg.SelectedIndex = 0;

                    cnn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BtnFiltrarProp_Click(object sender, EventArgs e)
        {
            // Reruns the property filter with the current combo selections.
            FiltrarProp();
        }

        private void BtnExportProp_Click(object sender, EventArgs e)
        {
            GridAExcel(DgvPropiedades);
        }
    }
}
