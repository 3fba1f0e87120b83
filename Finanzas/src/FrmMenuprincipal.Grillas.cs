/*
 * Builds the main form's list tabs and fills them from SQL Server. Each opener shows its tab the
 * first time it is used, loads that tab's filter combos, runs a query and then lays out the grid.
 * Grilla_PagosProv and Grilla_Movimientos reuse a tab that is already visible instead of reloading
 * it, judging this by the tab's Visible flag and, for payments, its Tag. LlenarCombo,
 * MostrarColumnas and Nz are shared helpers for filling combos, laying out columns and turning
 * null into zero. IniciarEstado must run before any opener, because the openers read the Tags and
 * Visible flags it sets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    // Handlers and methods the main form calls but the first commit lacks, and the start-up state.
    public partial class FrmMenuprincipal
    {
        /// <summary>State the code reads but never sets; the constructor calls this after InitializeComponent.</summary>
        internal void IniciarEstado()
        {
            // Grilla_PagosProv compares this Tag with its tipo argument through Convert.ToString,
            // so the Tags start as strings.
            SuperTabItemPagos.Tag = "0";
            SuperTabItemCartola.Tag = "0";
            SuperTabItemPagosProv.Tag = "0";
            // Every opener treats Visible as its "already loaded" flag, so all these tabs start
            // hidden and each one's first open does the full load.
            foreach (var t in new[] { SuperTabItemPagosProv, SuperTabItemCartola, SuperTabItemNomina, SuperTabItemGestiones, SuperTabItemDocumentos,
                SuperTabItemPagos, SuperTabItemAnticipos, SuperTabItemInscripciones, SuperTabItemSocios, SuperTabItemPropiedad, SuperTabItemContrato, SuperTabItemMovimientos })
                t.Visible = false;
            // FormatGridGrillaContratos reads this height and lets the descripcion column fill the
            // free width only when it is at least 1080.
            valoresHeigh = Screen.PrimaryScreen.Bounds.Height;
            // The session watchdog starts after the Shown handler has recorded the session (Insertar_Log).
            Shown += (s, e) => { if (!BackgroundWorkerSensorUsuario.IsBusy) BackgroundWorkerSensorUsuario.RunWorkerAsync(); };
        }

        private void ButtonItem20_Click(object sender, EventArgs e)
        {
            // Show alone leaves a minimized or hidden-behind window as it is. Activate brings the
            // window forward, and setting Normal restores it if it was minimized.
            My.MyProject.Forms.FrmFlujoVencimientos.Show();
            My.MyProject.Forms.FrmFlujoVencimientos.Activate();
            My.MyProject.Forms.FrmFlujoVencimientos.WindowState = FormWindowState.Normal;
        }

        private void ButtonItem27_Click(object sender, EventArgs e)
        {
            Grilla_Gestiones();
        }

        private void ButtonItem33_Click(object sender, EventArgs e)
        {
            // Mode "1" lists emitted cheques.
            Grilla_PagosProv("1");
        }

        private void ButtonItem34_Click(object sender, EventArgs e)
        {
            // Mode "0" lists cheques still to be emitted.
            Grilla_PagosProv("0");
        }

        private void ButtonItem35_Click(object sender, EventArgs e)
        {
            // The label is set before Grilla_Cartola runs, so the tab opens with the delete button
            // already worded for this mode.
            btnEliminarCartolas.Text = "Eliminar Conciliados";
            Grilla_Cartola("1");
        }

        /// <summary>Opens the cheques/payments tab in mode tipo (0 por emitir, 1 emitidos, 5 proveedores).</summary>
        private void Grilla_PagosProv(string tipo)
        {
            // When the tab is already open in the same mode, only the tab is selected and nothing
            // is queried again. For example, pressing ButtonItem33 twice finds Tag "1" equal to
            // tipo "1" the second time and returns here.
            if (SuperTabItemPagosProv.Visible && Convert.ToString(SuperTabItemPagosProv.Tag) == tipo)
            {
                SuperTabControl1.SelectedTab = SuperTabItemPagosProv;
                return;
            }
            // DgvListaCheques.Tag stays null for the whole reload and becomes true only at the
            // end. If a filter call throws, it stays null.
            DgvListaCheques.Tag = null;
            SuperTabItemPagosProv.Tag = tipo;
            // Accounts, concepts and the default filters load only on the first open. Later mode
            // switches keep whatever filters the user has chosen.
            if (!SuperTabItemPagosProv.Visible)
            {
                Carga_Mis_Cuentas(1);
                if (ComboMisBancosPago.Items.Count > 0) ComboMisBancosPago.SelectedIndex = 0;
                llenaConceptosCheque();
                if (cmbConceptoPago.Items.Count > 0) cmbConceptoPago.SelectedIndex = 0;
                CheckFecha.Checked = false;
                // If no period box is checked, the last month is chosen so the query always has a
                // period.
                if (!(CheckUltMesPagosProv.Checked | ChecMesAntPagosProv.Checked | CheckAñoPagosProv.Checked | CheckAñoAntPagosProv.Checked))
                    CheckUltMesPagosProv.Checked = true;
            }
            // Mode "5" forces the not-accounted filter, and every other mode shows all rows.
            if (tipo == "5") ChkNoContaPago.Checked = true; else ChkTodosPago.Checked = true;
            // Index 0 of cmbTipoPago lists cheques. Any other index lists supplier payments.
            if (cmbTipoPago.SelectedIndex == 0) Filtrar_Cheques(); else Filtrar_PagosProv();
            SuperTabControl1.SelectedTab = SuperTabItemPagosProv;
            DgvListaCheques.Tag = true;
        }

        private void FormatGridDocumentos()
        {
            var g = DgvListaDocumentos;
            g.ColumnHeadersVisible = true;
            g.AllowUserToOrderColumns = true;
            g.AllowUserToResizeRows = false;
            g.AllowUserToAddRows = false;
            g.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            g.Font = new Font("Tahoma", 8f);
            g.MultiSelect = false;
            g.RowHeadersVisible = false;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            g.BackgroundColor = Color.White;
            // Amounts show two decimals when decimals are allowed or when pais is 507. Otherwise
            // N0 shows none.
            string n = ParametrosFin.PermitirDecimales | MdlVariables.pais == 507 ? "N2" : "N0";
            // Both fecha and fechaemi, and both vencimiento and fechaven, are listed.
            // MostrarColumnas skips names the result set lacks, so whichever of each pair exists
            // is shown.
            MostrarColumnas(g, "check", "rut_dv|Rut|80|", "nomcte|Nombre Cliente|200|", "alias_doc|Documento|70|", "numero|N° Doc.|70|",
                "fecha|Emisión|75|dd/MM/yyyy", "fechaemi|Emisión|75|dd/MM/yyyy", "vencimiento|Vencimiento|75|dd/MM/yyyy", "fechaven|Vencimiento|75|dd/MM/yyyy",
                "debe|Debe|90|" + n, "haber|Haber|90|" + n, "saldo|Saldo|90|" + n);
        }

        private void FormatGridGrillaContratos()
        {
            var g = DgvContratos;
            g.AllowUserToAddRows = false;
            g.AllowUserToDeleteRows = false;
            g.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            g.BackgroundColor = Color.White;
            g.BorderStyle = BorderStyle.FixedSingle;
            g.Font = new Font("Tahoma", 8f);
            g.RowHeadersVisible = false;
            g.MultiSelect = true;
            MostrarColumnas(g, "check", "numeroContrato|N° Contrato|60|", "descripcion|Descripción|160|", "rutArrendatario|Rut Arrendatario|80|",
                "nombreArrendatario|Arrendatario|170|", "fechaContrato|F. Contrato|75|dd/MM/yyyy", "fechaInicioArriendo|Inicio Arriendo|75|dd/MM/yyyy",
                "fechaVencimiento|Día Vcto.|45|", "montoArriendo|Monto Arriendo|90|N2", "nommon|Moneda|60|", "paridad|Paridad|70|N2",
                "totalCanon|Total Canon|90|N2", "total|Total|90|N2", "activo|Activo|45|");
            // On smaller screens descripcion keeps the fixed width of 160 set above.
            if (valoresHeigh >= 1080 && g.Columns.Contains("descripcion")) g.Columns["descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>Greys out inactive contracts and leaves the grid total in txbtotalgrilla.</summary>
        private void ActivoGrillaContratos()
        {
            decimal total = 0;
            bool hayActivo = DgvContratos.Columns.Contains("activo"), hayTotal = DgvContratos.Columns.Contains("total");
            foreach (DataGridViewRow r in DgvContratos.Rows)
            {
                // Nz turns a null or DBNull activo into 0, so a row with no value is greyed as
                // inactive.
                if (hayActivo && Conversions.ToInteger(Nz(r.Cells["activo"].Value)) == 0)
                    r.DefaultCellStyle.ForeColor = Color.Gray;
                if (hayTotal)
                    total += Conversions.ToDecimal(Nz(r.Cells["total"].Value));
            }
            // The sum is written with the decimal's default ToString, without the N2 grouping used
            // for txbtotalMov.
            txbtotalgrilla.Text = total.ToString();
        }

        private void CargarMonedaCont()
        {
            // The UNION adds a 'TODAS' row with code 0. ORDER BY 1 sorts by code, so this row
            // comes ahead of any positive code, and LlenarCombo then selects it by default.
            LlenarCombo(CmbMonedaCont, "SELECT 0 AS codigo, 'TODAS' AS descripcion UNION SELECT codmon, UPPER(nommon) FROM conMonedas ORDER BY 1");
        }

        private void CargarUniNegCont()
        {
            // UNION ALL keeps every unit row as returned, with no duplicate removal.
            LlenarCombo(CmbUniNegCont, "SELECT 0 AS codigo, 'TODAS' AS descripcion UNION ALL SELECT idUniNeg, UPPER(descripcion) FROM conUnidadNegocio ORDER BY 1");
        }

        private void CargarSucursalcontrato()
        {
            LlenarCombo(cmbsucursalContrato, "SELECT 0 AS codigo, 'TODAS' AS descripcion UNION SELECT codsuc, UPPER(nomsuc) FROM priSucursales ORDER BY 1");
        }

        private void BtnGrillaMovimientos_Click(object sender, EventArgs e)
        {
            Grilla_Movimientos();
        }

        private void BtnFiltrarMov_Click(object sender, EventArgs e)
        {
            FiltroGrillaMovimientos();
        }

        /// <summary>Opener of the rental movements tab: loads its combos on the first open, then lists.</summary>
        private void Grilla_Movimientos()
        {
            // A visible tab is only selected and not refreshed. BtnFiltrarMov_Click re-runs the
            // query.
            if (SuperTabItemMovimientos.Visible)
            {
                SuperTabControl1.SelectedTab = SuperTabItemMovimientos;
                return;
            }
            CargarMonedaMov();
            LlenarCombo(CmbUnidadNegMov, "SELECT 0 AS codigo, 'TODAS' AS descripcion UNION ALL SELECT idUniNeg, UPPER(descripcion) FROM conUnidadNegocio ORDER BY 1");
            LlenarCombo(CmbSucursalMov, "SELECT 0 AS codigo, 'TODAS' AS descripcion UNION SELECT codsuc, UPPER(nomsuc) FROM priSucursales ORDER BY 1");
            // The period falls back to the current year only when it is still 0.
            if (TxbPeriodoMov.Value == 0) TxbPeriodoMov.Value = DateTime.Now.Year;
            FiltroGrillaMovimientos();
        }

        /// <summary>Lists arrMovimientos through sp_arrMovimientos_sel into DgvMovimientos, with a check column and the total.</summary>
        private void FiltroGrillaMovimientos()
        {
            try
            {
                // Clearing removes the inserted check column and the old generated columns, so
                // each run rebuilds the layout from the new result.
                DgvMovimientos.Columns.Clear();
                DgvMovimientos.DataSource = null;
                // The tab becomes visible before the query, so Grilla_Movimientos treats it as
                // opened even if the query throws.
                SuperTabItemMovimientos.Visible = true;
                var ds = new DataSet();
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                using (var cmd = new SqlCommand("EXEC sp_arrMovimientos_sel @NumContrato, @RutArrendatario, @Periodo, @Moneda, @UniNeg, @Sucursal, @Contabilizado", cn))
                {
                    // An empty or non-numeric contract number is sent as 0.
                    cmd.Parameters.AddWithValue("@NumContrato", int.TryParse(TxbNumContratoMov.Text, out var num) ? num : 0);
                    cmd.Parameters.AddWithValue("@RutArrendatario", TxbRutArrendatarioMov.Text.Trim());
                    cmd.Parameters.AddWithValue("@Periodo", TxbPeriodoMov.Value);
                    // SelectedValue is null when the combo has no rows. It is then sent as 0, the
                    // same code as 'TODAS'.
                    cmd.Parameters.AddWithValue("@Moneda", CmbMonedaMov.SelectedValue ?? 0);
                    cmd.Parameters.AddWithValue("@UniNeg", CmbUnidadNegMov.SelectedValue ?? 0);
                    cmd.Parameters.AddWithValue("@Sucursal", CmbSucursalMov.SelectedValue ?? 0);
                    // Solo checked sends 1, otherwise No checked sends 0, and neither checked
                    // sends 2.
                    cmd.Parameters.AddWithValue("@Contabilizado", ChkSoloContaMov.Checked ? 1 : ChkNoContaMov.Checked ? 0 : 2);
                    new SqlDataAdapter(cmd).Fill(ds);
                }
                DgvMovimientos.DataSource = ds.Tables[0];
                FormatGridGrillaMovimientos();
                // The check column is unbound and goes to position 0 after formatting, so its
                // ticks are lost on every refresh.
                DgvMovimientos.Columns.Insert(0, new DataGridViewCheckBoxColumn { Name = "check", HeaderText = "Selección", Width = 55 });
                if (DgvMovimientos.Columns.Contains("nommon")) DgvMovimientos.Columns["nommon"].HeaderText = "Moneda";
                SuperTabControl1.SelectedTab = SuperTabItemMovimientos;
                decimal total = 0;
                if (DgvMovimientos.Columns.Contains("valor"))
                    foreach (DataGridViewRow r in DgvMovimientos.Rows) total += Conversions.ToDecimal(Nz(r.Cells["valor"].Value));
                txbtotalMov.Text = total.ToString("N2");
                lblinfomov.Text = DgvMovimientos.Rows.Count + " Resultados";
                // When only accounted rows are listed, accounting and deleting are turned off.
                BtnContabilizarMov.Enabled = !ChkSoloContaMov.Checked;
                BtnEliminarMov.Enabled = !ChkSoloContaMov.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns a boxed 0 for null or DBNull, so that Conversions.ToDecimal and
        /// Conversions.ToInteger get a number. Any other value is passed through unchanged.
        /// </summary>
        private static object Nz(object v) => v == null || v is DBNull ? 0 : v;

        /// <summary>Fills a combo from a query returning (codigo, descripcion) and selects the first row.</summary>
        private static void LlenarCombo(ComboBox cb, string sql)
        {
            try
            {
                var dt = new DataTable();
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                    new SqlDataAdapter(sql, cn).Fill(dt);
                cb.DataSource = dt;
                cb.DisplayMember = "descripcion";
                cb.ValueMember = "codigo";
                // With the 'TODAS' queries, the first row is code 0.
                if (cb.Items.Count > 0) cb.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>Shows only the listed columns ("name|header|width|format") and the check column; the rest are hidden.</summary>
        private static void MostrarColumnas(DataGridView g, string check, params string[] specs)
        {
            // Every column is hidden except the one whose name equals check, so the selection
            // column survives.
            foreach (DataGridViewColumn c in g.Columns)
                c.Visible = c.Name == check;
            foreach (var s in specs)
            {
                var p = s.Split('|');
                // Names that are not in the grid are skipped, which lets a caller list alternative
                // column names.
                if (!g.Columns.Contains(p[0])) continue;
                var c = g.Columns[p[0]];
                c.HeaderText = p[1];
                // Each spec needs all four parts. For "fecha|Emisión|75|dd/MM/yyyy", p is fecha,
                // Emisión, 75, dd/MM/yyyy, and the trailing pipe in "rut_dv|Rut|80|" gives an
                // empty format.
                c.Width = int.Parse(p[2]);
                c.ReadOnly = true;
                c.Visible = true;
                c.DefaultCellStyle.Format = p[3];
                // Number formats such as N0 and N2 are right-aligned, while dates and text keep
                // the default alignment.
                if (p[3].StartsWith("N")) c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }
    }
}
