using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    partial class FrmMenuprincipal
    {
        /// <summary>
        /// Rebuilds the inscriptions grid from the current filters. Any exception, including a
        /// missing column during formatting, clears the status label and is logged instead of
        /// propagating.
        /// </summary>
        private void Filtrar_Inscripciones()
        {
            try
            {
                // A fresh ClsSocios is created on every call, replacing the one built in the
                // constructor.
                unsocios = new ClsSocios(MdlVariables.StrCon);
                dgvListaInscripciones.Columns.Clear();
                SuperTabItemInscripciones.Visible = true;
                SuperTabItemInscripciones.Text = "INSCRIPCIONES";
                var datos = new Dictionary<string, string>();

                // A date range sends the picked dates with periodo and mes at 0. The other modes
                // send a fixed wide date window and narrow it by periodo (a year) or mes (a month
                // number), except Hoy, which sends today as both bounds in dd/MM/yyyy. If no mode
                // is checked, no date keys are added.
                if (CheckRangoInscrip.Checked)
                {
                    datos["fechaIni"] = Conversions.ToString(dtpFechaIniInscrip.Value);
                    datos["fechaFin"] = Conversions.ToString(dtpFechaFinInscrip.Value);
                    datos["periodo"] = 0.ToString();
                    datos["mes"] = 0.ToString();
                }
                else
                {
                    if (CkAñoActual.Checked)
                    {
                        datos["fechaIni"] = "01-01-1999";
                        datos["fechaFin"] = "31-12-2040";
                        datos["periodo"] = DateAndTime.Year(DateTime.Now).ToString();
                        datos["mes"] = 0.ToString();
                    }
                    else if (CkAñoAntes.Checked)
                    {
                        datos["fechaIni"] = "01-01-1999";
                        datos["fechaFin"] = "31-12-2040";
                        // checked makes the year subtraction throw on overflow instead of
                        // wrapping.
                        datos["periodo"] = checked(DateAndTime.Year(DateTime.Now) - 1).ToString();
                        datos["mes"] = 0.ToString();
                    }
                    else if (CkMesActual.Checked)
                    {
                        datos["fechaIni"] = "01-01-1999";
                        datos["fechaFin"] = "31-12-2040";
                        datos["periodo"] = 0.ToString();
                        // Only the month number is sent and periodo stays 0, so the year is not
                        // part of this filter.
                        datos["mes"] = DateAndTime.Month(DateTime.Now).ToString();
                    }
                    else if (CkHoy.Checked)
                    {
                        datos["fechaIni"] = DateTime.Now.ToString("dd/MM/yyyy");
                        datos["fechaFin"] = DateTime.Now.ToString("dd/MM/yyyy");
                        datos["periodo"] = 0.ToString();
                        datos["mes"] = 0.ToString();
                    }
                }

                // The comparison is an ordinal string comparison: "25" > "0" is true, while "0"
                // and a negative value such as "-3" ('-' sorts before '0') fall to the else branch
                // and send "0".
                if (Operators.CompareString(txtRutInscrip.Value.ToString(), "0", false) > 0) datos["rut"] = txtRutInscrip.Value.ToString();
                else
                {
                    datos["rut"] = "0";
                }

                datos["numero"] = "";

                if (Operators.ConditionalCompareObjectGreater(CmbDoctosInscrip.SelectedValue, 0, false)) datos["codsii"] = CmbDoctosInscrip.SelectedValue.ToString();
                else
                {
                    datos["codsii"] = 0.ToString();
                }

                if (Operators.ConditionalCompareObjectGreater(CmbUniNegocioInscrip.SelectedValue, 0, false)) datos["unineg"] = CmbUniNegocioInscrip.SelectedValue.ToString();
                else
                {
                    datos["unineg"] = 0.ToString();
                }

                if (Operators.ConditionalCompareObjectGreater(CmbConceptosInscrip.SelectedValue, 0, false)) datos["codconcepto"] = CmbConceptosInscrip.SelectedValue.ToString();
                else
                {
                    datos["codconcepto"] = 0.ToString();
                }

                // The first checked box among accounted, not-accounted and all sets contabilizado
                // to 1, 0 or -1. The button is hidden here in every case and shown again below
                // unless the accounted or all view is active.
                if (1 == (CheckContabilizadosInscrip.Checked ? 1L : 0L))
                {
                    datos["contabilizado"] = 1.ToString();
                    BtnContabilizarInscrip.Visible = false;
                }
                else if (1 == (CheckNoContabilizadoInscrip.Checked ? 1L : 0L))
                {
                    datos["contabilizado"] = 0.ToString();
                    BtnContabilizarInscrip.Visible = false;
                }
                else if (1 == (CheckContabilizadosTodosInscrip.Checked ? 1L : 0L))
                {
                    datos["contabilizado"] = (-1).ToString();
                    BtnContabilizarInscrip.Visible = false;
                }

                dgvListaInscripciones.BackgroundColor = Color.White;
                lblInfoInscrip.Text = "Cargando Datos Espere un Momento ... ";
                dgvListaInscripciones.DataSource = null;
                Application.DoEvents();
                DataSet listado = unsocios.listarInscripciones(datos);
                // When no table is returned, the grid stays unbound, yet the mark column is still
                // inserted and the totals run over zero rows.
                if (listado.Tables.Count > 0)
                {
                    dgvListaInscripciones.DataSource = listado.Tables[0];
                    SuperTabItemInscripciones.Visible = true;
                    SuperTabControl1.SelectedTab = SuperTabItemInscripciones;
                    FormatGridInscripciones();
                }

                // The mark column stores the strings "1" and "0" and is inserted at index 0;
                // BtnContabilizarInscrip_Click reads it as Cells[0].
                var checkbox = new DataGridViewCheckBoxColumn();
                checkbox.Name = "CheckBox";
                checkbox.HeaderText = "Marca";
                checkbox.FalseValue = "0";
                checkbox.TrueValue = "1";
                checkbox.Width = 40;

                ParametrosFin.Leer();
                // The mark column and the accounting button are hidden for the accounted and all
                // views, so rows can be marked only when listing not-accounted ones or when no
                // accounting box is checked.
                if (CheckContabilizadosInscrip.Checked)
                {
                    checkbox.Visible = !CheckContabilizadosInscrip.Checked;
                    BtnContabilizarInscrip.Visible = !CheckContabilizadosInscrip.Checked;
                }
                else if (CheckContabilizadosTodosInscrip.Checked)
                {
                    checkbox.Visible = !CheckContabilizadosTodosInscrip.Checked;
                    BtnContabilizarInscrip.Visible = !CheckContabilizadosTodosInscrip.Checked;
                }
                else
                {
                    BtnContabilizarInscrip.Visible = true;
                }

                dgvListaInscripciones.Columns.Insert(0, checkbox);
                lblInfoInscrip.Text = Strings.Format(dgvListaInscripciones.RowCount, "###,###,###,##0") + " Resultados";
                totalGrillaInscripciones();
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ex = e;
                lblInfoInscrip.Text = "";
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("Error – '{0}’", "GENERA LISTADO PAGOS"), ex.Message, false, MessageBoxIcon.Asterisk, "Cuadro de Mensaje", false);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Sets the grid's look and shows only a fixed set of columns by name. Each named column
        /// must exist in the bound table, because a missing one makes Columns[...] return null and
        /// the next line throw.
        /// </summary>
        private void FormatGridInscripciones()
        {
            dgvListaInscripciones.Tag = 1;
            var _with3 = dgvListaInscripciones;
            _with3.ColumnHeadersVisible = true;
            _with3.AllowUserToOrderColumns = true;
            _with3.AllowUserToResizeRows = false;
            _with3.AllowUserToResizeColumns = true;
            _with3.ScrollBars = ScrollBars.Both;
            _with3.BorderStyle = BorderStyle.FixedSingle;
            _with3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _with3.DisplayedRowCount(true);
            _with3.Font = new Font("Tahoma", 8);
            _with3.MultiSelect = false;
            _with3.RowHeadersVisible = false;
            _with3.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _with3.BackgroundColor = Color.White;
            _with3.AllowUserToAddRows = false;

            // Every column is hidden first so that columns not listed below, including any extra
            // ones the query returns, stay out of view.
            foreach (DataGridViewColumn columna in dgvListaInscripciones.Columns)
                columna.Visible = false;

            DataGridViewColumn columnafecha = dgvListaInscripciones.Columns["fecha"];
            columnafecha.Width = 80;
            columnafecha.HeaderText = "Fecha";
            columnafecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnafecha.ReadOnly = true;
            columnafecha.Visible = true;
            // Display positions start at 1 and follow the order of the blocks below.
            columnafecha.DisplayIndex = 1;

            DataGridViewColumn columncorrelativo = dgvListaInscripciones.Columns["correlativo"];
            columncorrelativo.Width = 75;
            columncorrelativo.HeaderText = "N° INSCRIP.";
            columncorrelativo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            columncorrelativo.ReadOnly = true;
            columncorrelativo.Visible = true;
            columncorrelativo.DisplayIndex = 2;

            DataGridViewColumn columnrut = dgvListaInscripciones.Columns["rutdv"];
            columnrut.Width = 90;
            columnrut.HeaderText = "Rut";
            columnrut.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnrut.ReadOnly = true;
            columnrut.Visible = true;
            columnrut.DisplayIndex = 3;

            DataGridViewColumn columnnombres = dgvListaInscripciones.Columns["nombres"];
            columnnombres.Width = 280;
            columnnombres.HeaderText = "Nombre";
            columnnombres.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Fill mode lets the name column take up the remaining width, with Width as its
            // starting size.
            columnnombres.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnnombres.ReadOnly = true;
            columnnombres.Visible = true;
            columnnombres.DisplayIndex = 4;

            DataGridViewColumn columndestipo = dgvListaInscripciones.Columns["destipo"];
            columndestipo.Width = 80;
            columndestipo.HeaderText = "Contab.";
            columndestipo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columndestipo.ReadOnly = true;
            columndestipo.Visible = true;
            columndestipo.DisplayIndex = 5;

            DataGridViewColumn columntipodocto = dgvListaInscripciones.Columns["NomTipoDocSII"];
            columntipodocto.Width = 200;
            columntipodocto.HeaderText = "Documentos";
            columntipodocto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columntipodocto.ReadOnly = true;
            columntipodocto.Visible = true;
            columntipodocto.DisplayIndex = 6;

            DataGridViewColumn columnunineg = dgvListaInscripciones.Columns["NomUnidadNegocio"];
            columnunineg.Width = 200;
            columnunineg.HeaderText = "U. Negocios";
            columnunineg.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnunineg.ReadOnly = true;
            columnunineg.Visible = true;
            columnunineg.DisplayIndex = 7;

            DataGridViewColumn columnconcepto = dgvListaInscripciones.Columns["NomConcepto"];
            columnconcepto.Width = 200;
            columnconcepto.HeaderText = "Conceptos";
            columnconcepto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnconcepto.ReadOnly = true;
            columnconcepto.Visible = true;
            columnconcepto.DisplayIndex = 8;

            DataGridViewColumn columnmonto = dgvListaInscripciones.Columns["monto"];
            columnmonto.Width = 150;
            columnmonto.HeaderText = "Monto";
            columnmonto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Amounts are shown with grouped thousands and no decimals; for example, 1500000
            // appears as 1,500,000 in a culture that uses commas.
            columnmonto.DefaultCellStyle.Format = "###,###,##0";
            columnmonto.ReadOnly = true;
            columnmonto.Visible = true;
            columnmonto.DisplayIndex = 9;

            // These columns stay hidden but are still read by name; the double-click handler reads
            // contabilizado, rutsoc and concepto.
            DataGridViewColumn columnconta = dgvListaInscripciones.Columns["contabilizado"];
            columnconta.Width = 100;
            columnconta.HeaderText = "Contabilizado";
            columnconta.Visible = false;
            columnconta.DisplayIndex = 10;

            DataGridViewColumn columnrutsoc = dgvListaInscripciones.Columns["rutsoc"];
            columnrutsoc.Width = 100;
            columnrutsoc.HeaderText = "Rut Socio";
            columnrutsoc.Visible = false;
            columnrutsoc.DisplayIndex = 11;

            DataGridViewColumn columncodsii = dgvListaInscripciones.Columns["codsii"];
            columncodsii.Width = 100;
            columncodsii.HeaderText = "Cod Docto Sii";
            columncodsii.Visible = false;
            columncodsii.DisplayIndex = 12;

            DataGridViewColumn columnconcep = dgvListaInscripciones.Columns["concepto"];
            columnconcep.Width = 100;
            columnconcep.HeaderText = "Concepto";
            columnconcep.Visible = false;
            columnconcep.DisplayIndex = 13;

            DataGridViewColumn columncodsii2 = dgvListaInscripciones.Columns["codsii"];
            columncodsii2.Width = 100;
            columncodsii2.HeaderText = "T. Docto";
            columncodsii2.Visible = false;
            columncodsii2.DisplayIndex = 14;
        }

        /// <summary>
        /// Sums the monto column over all grid rows for the inscription total box.
        /// </summary>
        private void totalGrillaInscripciones()
        {
            long total = 0L;
            long contabilizado = 0L;
            txtTotalInscrip.Text = 0.ToString();
            foreach (DataGridViewRow row in dgvListaInscripciones.Rows)
            {
                // AddObject adds the boxed cell value to the running long and ToLong converts the
                // result back, so monto may be any numeric type. total counts only amounts greater
                // than 0, while contabilizado adds every row.
                if (Operators.ConditionalCompareObjectGreater(row.Cells["monto"].Value, 0, false)) total = Conversions.ToLong(Operators.AddObject(total, row.Cells["monto"].Value));
                contabilizado = Conversions.ToLong(Operators.AddObject(contabilizado, row.Cells["monto"].Value));
            }

            txtTotalInscrip.Text = Strings.Format(total, "###,###,###,##0");
            txtTotalInscrip.Text = Strings.Format(contabilizado, "###,###,###,##0");
        }

        private void llenaComboDoctosInscripciones()
        {
            string sql = "";
            var ds = new DataSet();
            using (var cn = new SqlConnection(MdlVariables.StrCon))
            {
                cn.Open();
                // The adapter starts with an empty query; the real SQL is assigned to
                // SelectCommand.CommandText before Fill.
                var da = new SqlDataAdapter(sql, cn);
                sql = " SELECT 0 As codsii, 'TODOS' as Desdocsii ";
                sql += " UNION ";
                sql += " SELECT codsii, UPPER(Desdocsii) AS Desdocsii FROM venDocumentosSii WHERE marcasocio = 1 ";
                da.SelectCommand.CommandText = sql;
                da.Fill(ds, "doctosii");
                var _with4 = CmbDoctosInscrip;
                _with4.DataSource = ds.Tables["doctosii"];
                _with4.DisplayMember = "Desdocsii";
                _with4.ValueMember = "codsii";
                cn.Close();
            }
        }

        /// <summary>
        /// Follows the same pattern for business units from conUnidadNegocio, using idUniNeg as the
        /// value.
        /// </summary>
        private void llenaUniNegocioInscripciones()
        {
            string sql = "";
            var ds = new DataSet();
            using (var cn = new SqlConnection(MdlVariables.StrCon))
            {
                cn.Open();
                var da = new SqlDataAdapter(sql, cn);
                sql = " SELECT 0 as idUniNeg, 'TODOS' AS descripcion";
                sql += " UNION ";
                sql += "  SELECT idUniNeg, UPPER(descripcion) AS descripcion FROM conUnidadNegocio";
                da.SelectCommand.CommandText = sql;
                da.Fill(ds, "uneg");
                var _with5 = CmbUniNegocioInscrip;
                _with5.DataSource = ds.Tables["uneg"];
                _with5.DisplayMember = "descripcion";
                _with5.ValueMember = "idUniNeg";
                cn.Close();
            }
        }

        private void llenaConceptosInscripciones()
        {
            string sql = "";
            var ds = new DataSet();
            using (var cn = new SqlConnection(MdlVariables.StrCon))
            {
                cn.Open();
                var da = new SqlDataAdapter(sql, cn);
                sql = " SELECT 0 as tipo, 0 as codigo, 'TODOS' as descripcion";
                sql += " UNION ";
                sql += " SELECT tipo, codigo, descripcion FROM finConceptos WHERE tipo = 4;";
                da.SelectCommand.CommandText = sql;
                da.Fill(ds, "conceptos");
                var _with6 = CmbConceptosInscrip;
                _with6.DataSource = ds.Tables["conceptos"];
                _with6.DisplayMember = "descripcion";
                _with6.ValueMember = "codigo";
                cn.Close();
            }
        }

        /// <summary>
        /// Opens the inscription form for the double-clicked row, prefilled from its cells, and
        /// enables or disables its actions according to the accounting state.
        /// </summary>
        private void dgvListaInscripciones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header clicks and are ignored; & evaluates both sides,
            // which is harmless with plain comparisons.
            if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
            {
                var rowx = dgvListaInscripciones.CurrentRow;
                // The dictionary carries the row's raw values as strings and is handed to the form
                // through its Tag, alongside the typed values set directly on its controls.
                var datos = new Dictionary<string, string>();
                datos = new Dictionary<string, string>();
                datos["correlativo"] = rowx.Cells["correlativo"].Value.ToString();
                datos["rutsoc"] = rowx.Cells["rutsoc"].Value.ToString();
                datos["digsoc"] = rowx.Cells["digsoc"].Value.ToString();
                datos["nombres"] = rowx.Cells["nombres"].Value.ToString();
                datos["tipodocto"] = rowx.Cells["tipodocto"].Value.ToString();
                datos["unineg"] = rowx.Cells["unineg"].Value.ToString();
                datos["concepto"] = rowx.Cells["concepto"].Value.ToString();
                datos["monto"] = rowx.Cells["monto"].Value.ToString();
                datos["contabilizado"] = Conversions.ToString(rowx.Cells["contabilizado"].Value);
                var frm = new frmInscripcionSocios();
                frm.TxtCorrelativo.Value = Conversions.ToInteger(rowx.Cells["correlativo"].Value);
                frm.txtRutSocio.Value = Conversions.ToInteger(rowx.Cells["rutsoc"].Value.ToString());
                frm.txtDig.Text = rowx.Cells["digsoc"].Value.ToString();
                frm.TxtNombres.Text = rowx.Cells["nombres"].Value.ToString();
                frm.docto = Conversions.ToInteger(rowx.Cells["tipodocto"].Value);
                frm.unineg = Conversions.ToInteger(rowx.Cells["unineg"].Value);
                frm.concepto = Conversions.ToInteger(rowx.Cells["concepto"].Value);
                frm.txtMonto.Value = Conversions.ToInteger(rowx.Cells["monto"].Value);
                frm.Tag = datos;
                frm.Show();
                // The title is set after Show and only when a name is present; it shows rut-digit
                // and name in bold.
                if (datos["nombres"] != "") frm.RibbonControl1.TitleText = "<b>" + datos["rutsoc"] + "-" + datos["digsoc"] + " " + datos["nombres"] + "</b>";
                frm.activaCantInscripciones();
                // A value of 1 labels the form CONTABILIZADO with the row's destipo text, disables
                // save and accounting, and allows only payment. Any other value shows SIN
                // CONTABILIZAR in red and allows editing and accounting but not payment.
                if (Conversions.ToDouble(datos["contabilizado"]) == 1d)
                {
                    frm.lblcontabilizar.Visible = true;
                    frm.lblcontabilizar.Text = "CONTABILIZADO    " + rowx.Cells["destipo"].Value.ToString();
                    frm.lblcontabilizar.ForeColor = Color.Black;
                    frm.lblcontabilizar.Refresh();
                    frm.BtnContabilizar.Enabled = false;
                    frm.BtnGuardar.Enabled = false;
                    frm.BtnPagar.Enabled = true;
                }
                else
                {
                    frm.lblcontabilizar.Visible = true;
                    frm.lblcontabilizar.Text = "SIN CONTABILIZAR";
                    frm.lblcontabilizar.ForeColor = Color.Red;
                    frm.lblcontabilizar.Refresh();
                    frm.BtnContabilizar.Enabled = true;
                    frm.BtnGuardar.Enabled = true;
                    frm.BtnPagar.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Opens one centralization form if a marked row is found; the shared
        /// contabilizaGridInscripciones flag ends true in that case.
        /// </summary>
        private void BtnContabilizarInscrip_Click(object sender, EventArgs e)
        {
            bool dato = false;
            // The scan stops at the first marked row, so several marks still open a single form.
            // If no row is marked the flag ends false, and on an empty grid it keeps its previous
            // value.
            foreach (DataGridViewRow rowX in dgvListaInscripciones.Rows)
            {
                // Cells[0] is the mark column, which holds the strings "1" and "0", or null when
                // never ticked; ToBoolean turns "1" into true.
                if (Conversions.ToBoolean(rowX.Cells[0].Value))
                {
                    dato = true;
                    contabilizaGridInscripciones = true;
                }
                else
                {
                    dato = false;
                }

                if (dato)
                {
                    contabilizaGridInscripciones = true;
                    var frm = new FrmCentralizacionSocios();
                    // The form opens with comprobante type and classification set to 0, today's
                    // date and an empty gloss.
                    frm.cmbTipoComprobante.SelectedValue = 0;
                    frm.CmbClasificacion.SelectedValue = 0;
                    frm.DtpFecIng.Value = DateTime.Now;
                    frm.txtGlosa.Text = "";
                    frm.Show();
                    break;
                }
                else
                    contabilizaGridInscripciones = false;
            }
        }

        /// <summary>
        /// Uses the same first-open pattern as the other tabs. If the members tab is shown it
        /// switches to it; otherwise it loads the business-unit combo, selects value 0 and the
        /// first payment state, then filters. Tag is null during that load and true after it.
        /// </summary>
        private void Grilla_Socios()
        {
            if (SuperTabItemSocios.Visible)
                SuperTabControl1.SelectedTab = SuperTabItemSocios;
            else
            {
                DgvListaSocios.Tag = null;
                if (!SuperTabItemSocios.Visible)
                {
                    llenaUniNegocioSocios();
                    if (CmbUniNegocioSocios.Items.Count > 0) CmbUniNegocioSocios.SelectedValue = 0;
                    cmbEstadoPago.SelectedIndex = 0;
                }

                Filtrar_Socios();
                DgvListaSocios.Tag = true;
            }
        }

        /// <summary>
        /// Builds the member filter dictionary, lists members through unsocios and binds the first
        /// table; errors clear the status label and are logged.
        /// </summary>
        private void Filtrar_Socios()
        {
            try
            {
                DgvListaSocios.Columns.Clear();
                SuperTabItemSocios.Visible = true;
                SuperTabItemSocios.Text = "SOCIOS";
                var datos = new Dictionary<string, string>();
                // periodo comes from the period box, but a date range replaces it with 0; without
                // a range, the fixed wide date window is sent.
                datos["periodo"] = txtPeriodoSocios.Value.ToString();
                if (CkRangoFechasSocios.Checked)
                {
                    datos["fechaIni"] = Conversions.ToString(dtpFechaIniSocios.Value);
                    datos["fechaFin"] = Conversions.ToString(dtpFechaFinSocios.Value);
                    datos["periodo"] = 0.ToString();
                }
                else
                {
                    datos["fechaIni"] = "01-01-1999";
                    datos["fechaFin"] = "31-12-2040";
                }

                if (txtRutSocios.Value > 0) datos["rut"] = txtRutSocios.Value.ToString();
                else
                {
                    datos["rut"] = 0.ToString();
                }

                // The first checked state box sets estado, from -1 for all up to 3; if none is
                // checked the key is not added.
                if (1 == (CkEstadosTodosSoc.Checked ? 1L : 0L))
                    datos["estado"] = (-1).ToString();
                else if (1 == (CkEstadoIngresadosSoc.Checked ? 1L : 0L))
                    datos["estado"] = 0.ToString();
                else if (1 == (CkEstadoInscritosSoc.Checked ? 1L : 0L))
                    datos["estado"] = 1.ToString();
                else if (1 == (CkEstadoAprobadosSoc.Checked ? 1L : 0L))
                    datos["estado"] = 2.ToString();
                else if (1 == (CkEstadoFallecidosSoc.Checked ? 1L : 0L))
                    datos["estado"] = 3.ToString();
                if (Operators.ConditionalCompareObjectGreater(CmbUniNegocioSocios.SelectedValue, 0, false)) datos["unineg"] = CmbUniNegocioSocios.SelectedValue.ToString();
                else
                {
                    datos["unineg"] = 0.ToString();
                }

                // The payment state index is shifted down by one, so item 0 sends -1 and, for
                // example, item 2 sends 1.
                if (cmbEstadoPago.SelectedIndex > 0) datos["tipoPago"] = checked(cmbEstadoPago.SelectedIndex - 1).ToString();
                else
                {
                    datos["tipoPago"] = (-1).ToString();
                }

                DgvListaSocios.BackgroundColor = Color.White;
                lblInfoSocios.Text = "Cargando Datos Espere un Momento ... ";
                DgvListaSocios.DataSource = null;
                Application.DoEvents();
                DataSet listado = unsocios.listarSocios(datos);
                // When no table is returned, the grid stays unbound and the count label shows 0
                // results.
                if (listado.Tables.Count > 0)
                {
                    DgvListaSocios.DataSource = listado.Tables[0];
                    SuperTabItemSocios.Visible = true;
                    SuperTabControl1.SelectedTab = SuperTabItemSocios;
                    FormatGridSocios();
                }

                ParametrosFin.Leer();
                lblInfoSocios.Text = Strings.Format(DgvListaSocios.RowCount, "###,###,###,##0") + " Resultados";
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                Exception ex = e;
                lblInfoSocios.Text = "";
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "GENERA LISTADO PAGOS"), ex.Message, false, MessageBoxIcon.Asterisk, "Cuadro de Mensaje", false);
                ProjectData.ClearProjectError();
            }
        }
    }
}
