/*
 * Backs the member (socio) list, its filters and two check-box grids of the main menu form. The
 * member grid's hidden columns feed the double-click handler, which copies the chosen row into a
 * dictionary. That dictionary goes to a new FrmIngresoSocios through its Tag. The rut lookup
 * dialog returns its choice through the shared static MdlVariables.rut, which callers reset to 0
 * before opening it. In the documents and gestiones grids, checking rows stores one client's rut
 * in the rutDoc and nomCliente fields and hides rows of other ruts. The payments button hands the
 * checked documents to FrmCancelaciones through MdlVariables.tablaDocumentos and rebuilds the grid
 * when MdlVariables.pagos comes back true.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using PeldarexAyudantes;
using PeldarexConsultas;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using Stimulsoft.Report;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Must run after DgvListaSocios already has its bound columns: the name indexer returns
        /// null for a missing column, and the next property access would then throw.
        /// </summary>
        private void FormatGridSocios()
        {
            DgvListaSocios.Tag = 1;
            DataGridViewX grid;
            grid = DgvListaSocios;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = false;
            grid.AllowUserToResizeRows = false;
            grid.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            grid.BackColor = Color.White;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grid.DisplayedRowCount(true);
            grid.Font = new System.Drawing.Font("Tahoma", 8.0f);
            grid.MultiSelect = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            grid.ShowEditingIcon = false;
            // MultiSelect ends up true, because this later assignment replaces the false set a few
            // lines above.
            grid.MultiSelect = true;

            // Hiding every column first means any extra column the query returns stays hidden, and
            // only the eight configured below are shown, in DisplayIndex order 0 to 7.
            foreach (DataGridViewColumn column in DgvListaSocios.Columns)
                column.Visible = false;

            DataGridViewColumn col;

            col = DgvListaSocios.Columns["periodo"];
            col.Width = 50;
            col.HeaderText = "Año";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 0;

            col = DgvListaSocios.Columns["fecha"];
            col.Width = 95;
            col.HeaderText = "Fecha Ingreso";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 1;

            col = DgvListaSocios.Columns["rutdv"];
            col.Width = 90;
            col.HeaderText = "Rut";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 2;

            col = DgvListaSocios.Columns["nombrecompleto"];
            col.Width = 280;
            col.HeaderText = "Nombre";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // With Fill mode the name column takes up the width left over by the others, so its
            // actual width follows the grid size rather than staying at 280.
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 3;

            col = DgvListaSocios.Columns["NomUnidadNegocio"];
            col.Width = 200;
            col.HeaderText = "U. Negocios";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 4;

            col = DgvListaSocios.Columns["DescEstado"];
            col.Width = 100;
            col.HeaderText = "Estado";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 5;

            col = DgvListaSocios.Columns["cantInscripciones"];
            col.Width = 150;
            col.HeaderText = "Cant. Inscripciones";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // The trailing 0 placeholder makes zero display as "0", and the commas group thousands
            // with the culture's separator, so 1234567 shows as "1,234,567" under an English
            // culture.
            col.DefaultCellStyle.Format = "###,###,##0";
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 6;

            col = DgvListaSocios.Columns["numaprob"];
            col.Width = 70;
            col.HeaderText = "N° Registro";
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.DefaultCellStyle.Format = "###,###,##0";
            col.ReadOnly = true;
            col.Visible = true;
            col.DisplayIndex = 7;


            // These columns stay in the grid while hidden, because the double-click handler reads
            // rutsoc, digsoc and estado from the row.
            col = DgvListaSocios.Columns["rutsoc"];
            col.Visible = false;
       
            col = DgvListaSocios.Columns["digsoc"];
            col.Visible = false;

            col = DgvListaSocios.Columns["numsocio"];
            col.Visible = false;

            col = DgvListaSocios.Columns["estado"];
            col.Visible = false;

        }

        private void llenaUniNegocioSocios()
        {

            string stringSQL = "";

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(MdlVariables.StrCon))
            {

                conn.Open();

                // The adapter is built with an empty command text, so the real query must be
                // assigned to SelectCommand before Fill runs.
                SqlDataAdapter da = new SqlDataAdapter(stringSQL, conn);

                stringSQL = " SELECT 0 as idUniNeg, 'TODOS' AS descripcion";
                stringSQL += " UNION ";
                stringSQL += "  SELECT idUniNeg, UPPER(descripcion) AS descripcion FROM conUnidadNegocio";

                da.SelectCommand.CommandText = stringSQL;
                da.Fill(ds, "uneg");

                ComboBox cmb;
                cmb = CmbUniNegocioSocios;
                cmb.DataSource = ds.Tables["uneg"];
                cmb.DisplayMember = "descripcion";
                cmb.ValueMember = "idUniNeg";
                conn.Close();
            }

        }

        /// <summary>
        /// The index checks skip double-clicks on the header row or header column, which report -1.
        /// </summary>
        private void DgvListaSocios_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
            {
                System.Windows.Forms.DataGridViewRow row = DgvListaSocios.CurrentRow;
                // Every value goes into the dictionary as a string, so the receiving form and the
                // checks below parse the values again.
                Dictionary<string, string> _Datos = new Dictionary<string, string>();

                _Datos = new Dictionary<string, string>();
                _Datos["periodo"] = Conversions.ToString(row.Cells["periodo"].Value);
                _Datos["fecha"] = row.Cells["fecha"].Value.ToString();
                _Datos["rutsoc"] = row.Cells["rutsoc"].Value.ToString();
                _Datos["digsoc"] = row.Cells["digsoc"].Value.ToString();
                _Datos["rutdv"] = row.Cells["rutdv"].Value.ToString();
                _Datos["nombrecompleto"] = row.Cells["nombrecompleto"].Value.ToString();
                _Datos["NomUnidadNegocio"] = row.Cells["NomUnidadNegocio"].Value.ToString();
                _Datos["DescEstado"] = row.Cells["DescEstado"].Value.ToString();
                _Datos["cantInscripciones"] = Conversions.ToString(row.Cells["cantInscripciones"].Value);
                _Datos["numaprob"] = row.Cells["numaprob"].Value.ToString();
                _Datos["estado"] = Conversions.ToString(row.Cells["estado"].Value);

                FrmIngresoSocios frmSocio = new FrmIngresoSocios();

                // The rut is parsed from its string form, so a non-numeric rutsoc makes ToInteger
                // throw before the form is shown.
                frmSocio.txtRut.Value = Conversions.ToInteger(_Datos["rutsoc"]);
                frmSocio.txtDig.Text = _Datos["digsoc"];
                frmSocio.verificarPermisoAprobacion();
                frmSocio.activarConsulta();
                // The whole dictionary travels in Tag, so FrmIngresoSocios can read any grid
                // column by the same keys.
                frmSocio.Tag = _Datos;
                frmSocio.Show();

                // Show raises the form's Load on first display, so this second call runs after any
                // Load-time setup, while the first one ran before it.
                frmSocio.activarConsulta();

                // For example, a count of "3" shows "CANT. INSCRIPCIONES: 3" in green, and "0"
                // falls to the black no-inscriptions text.
                if (Conversions.ToDouble(_Datos["cantInscripciones"]) > 0d)
                {
                    frmSocio.lblInscrito.Visible = true;
                    frmSocio.lblInscrito.Text = "CANT. INSCRIPCIONES: " + Conversions.ToString(Conversions.ToInteger(_Datos["cantInscripciones"]));
                    frmSocio.lblInscrito.ForeColor = Color.Green;
                }
                else
                {
                    frmSocio.lblInscrito.Visible = true;
                    frmSocio.lblInscrito.Text = "SIN INCRIPCIONES";
                    frmSocio.lblInscrito.ForeColor = Color.Black;
                }
                // estado is mapped to a label: 3 is FALLECIDO and disables inscription, 2 is
                // APROBADO, 1 is INSCRITO and 0 is INGRESADO. Any other value hides the label and
                // leaves btnInscripcion as it was.
                if (Conversions.ToDouble(_Datos["estado"]) == 3d)
                {
                    frmSocio.lblestado.Text = "FALLECIDO";
                    frmSocio.lblestado.ForeColor = Color.Black;
                    frmSocio.lblestado.Visible = true;
                    frmSocio.CheckFallecido.Checked = true;
                    frmSocio.btnInscripcion.Enabled = false;
                }
                else if (Conversions.ToDouble(_Datos["estado"]) == 2d)
                {
                    frmSocio.lblestado.Text = "APROBADO";
                    frmSocio.lblestado.ForeColor = Color.Green;
                    frmSocio.lblestado.Visible = true;
                    frmSocio.btnInscripcion.Enabled = true;
                }
                else if (Conversions.ToDouble(_Datos["estado"]) == 1d)
                {
                    frmSocio.lblestado.Text = "INSCRITO";
                    frmSocio.lblestado.ForeColor = Color.Blue;
                    frmSocio.lblestado.Visible = true;
                    frmSocio.btnInscripcion.Enabled = true;
                }
                else if (Conversions.ToDouble(_Datos["estado"]) == 0d)
                {
                    frmSocio.lblestado.Text = "INGRESADO";
                    frmSocio.lblestado.ForeColor = Color.Red;
                    frmSocio.lblestado.Visible = true;
                    frmSocio.btnInscripcion.Enabled = true;
                }
                else
                {
                    frmSocio.lblestado.Visible = false;
                    frmSocio.lblestado.Text = "";
                }
            }
        }

        /// <summary>
        /// Only enables or disables the member date pickers. Unlike the inscription range, toggling
        /// this box does not refilter.
        /// </summary>
        private void CkRangoFechasSocios_CheckedChanged(object sender, EventArgs e)
        {
            if (CkRangoFechasSocios.Checked)
            {
                dtpFechaIniSocios.Enabled = true;
                dtpFechaFinSocios.Enabled = true;
            }
            else
            {
                dtpFechaIniSocios.Enabled = false;
                dtpFechaFinSocios.Enabled = false;
            }
        }


        /// <summary>
        /// The date pickers and GroupPanel17 are always set opposite to each other, and the list is
        /// refiltered in both states so it matches the active mode at once.
        /// </summary>
        private void CheckRangoInscrip_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckRangoInscrip.Checked)
            {
                dtpFechaIniInscrip.Enabled = true;
                dtpFechaFinInscrip.Enabled = true;
                GroupPanel17.Enabled = false;
                Filtrar_Inscripciones();
            }
            else
            {
                dtpFechaIniInscrip.Enabled = false;
                dtpFechaFinInscrip.Enabled = false;
                GroupPanel17.Enabled = true;
                Filtrar_Inscripciones();
            }
        }

        private void txtRutSocios_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// rut and formsocios are reset on every key press, not only on F4. After the dialog, the
        /// rut written back is whatever MdlVariables.rut holds, so it is 0 when nothing set it.
        /// </summary>
        private void txtRutSocios_KeyDown(object sender, KeyEventArgs e)
        {
            MdlVariables.formsocios = false;
            MdlVariables.rut = 0;

            if (e.KeyCode == System.Windows.Forms.Keys.F4)
            {
                MdlVariables.rut = 0;
                Finanzas.My.MyProject.Forms.ayuSocios.ShowDialog();
                // Disposing the My.Forms default instance makes the next F4 get a fresh dialog
                // rather than the closed one.
                Finanzas.My.MyProject.Forms.ayuSocios.Dispose();
                System.Windows.Forms.Application.DoEvents();
                // Marking F4 handled stops the key from being processed further by the input
                // control.
                e.Handled = true;
                txtRutSocios.Value= MdlVariables.rut;
            }
        }

        /// <summary>
        /// Same rut contract as the F4 path, but it uses a new dialog instance instead of the
        /// shared default form.
        /// </summary>
        private void txtRutSocios_ButtonCustomClick(object sender, EventArgs e)
        {         
            MdlVariables.rut = 0;
            MdlVariables.formsocios = false;
            ayuSocios frm = new ayuSocios();
            frm.ShowDialog();
            txtRutSocios.Value = MdlVariables.rut;

        }

        /// <summary>
        /// Writing the value back may raise txtRutInscrip_ValueChanged, which refilters the
        /// inscriptions list.
        /// </summary>
        private void txtRutInscrip_ButtonCustomClick(object sender, EventArgs e)
        {
            MdlVariables.rut = 0;
            MdlVariables.formsocios = false;
            ayuSocios frm = new ayuSocios();
            frm.ShowDialog();
            txtRutInscrip.Value = MdlVariables.rut;
        }

        /// <summary>
        /// Same flow as the members rut box: rut is cleared on every key, and F4 opens the shared
        /// dialog, disposes it and copies MdlVariables.rut into txtRutInscrip.
        /// </summary>
        private void txtRutInscrip_KeyDown(object sender, KeyEventArgs e)
        {
            MdlVariables.formsocios = false;
            MdlVariables.rut = 0;

            if (e.KeyCode == System.Windows.Forms.Keys.F4)
            {
                MdlVariables.rut = 0;
                Finanzas.My.MyProject.Forms.ayuSocios.ShowDialog();
                Finanzas.My.MyProject.Forms.ayuSocios.Dispose();
                System.Windows.Forms.Application.DoEvents();
                e.Handled = true;
                txtRutInscrip.Value = MdlVariables.rut;
            }
            
        }

        /// <summary>
        /// This handler and the ones below it, for period checks, rut, combos and accounting
        /// checks, all just rerun Filtrar_Inscripciones with the controls' current values.
        /// </summary>
        private void CkAñoActual_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void CkAñoAntes_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();

        }

        private void CkMesActual_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();

        }

        private void CkHoy_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void txtRutInscrip_ValueChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void CmbDoctosInscrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void CmbUniNegocioInscrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void CmbConceptosInscrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void CheckContabilizadosInscrip_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void CheckNoContabilizadoInscrip_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void CheckContabilizadosTodosInscrip_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        /// <summary>
        /// The commit makes the check box's new value count at once, instead of only when the user
        /// leaves the cell.
        /// </summary>
        private void dgvListaInscripciones_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // When the current cell is dirty due to user input, commit the newly entered value to the data cache.
            if ((((DataGridView)sender).CurrentCell.OwningColumn.GetType().Equals(typeof(DataGridViewCheckBoxColumn))))
                //If the check box has been clicked, commit the change made by the user to the data cache 
                //immediately.
                ((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Clears the message that DgvListaDocumentos_DataError put on the cell, once editing ends.
        /// </summary>
        private void DgvListaDocumentos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DgvListaDocumentos.CurrentCell.ErrorText = "";
        }

        /// <summary>
        /// Commits any dirty cell at once, so toggling the check column raises
        /// DgvListaDocumentos_CellValueChanged without leaving the cell.
        /// </summary>
        private void DgvListaDocumentos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DgvListaDocumentos.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Shows the conversion error on the cell itself and sets ThrowException false, so the grid
        /// does not throw it.
        /// </summary>
        private void DgvListaDocumentos_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex >= 0 & e.RowIndex >= 0)
            {
                DataGridView view = (DataGridView)sender;
                view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = e.Exception.Message;
                e.ThrowException = false;
            }

        }

        /// <summary>
        /// Narrows the documents grid to one client after a check changes. The first loop counts
        /// checked rows and sets rutDoc and nomCliente from the last checked row in grid order. The
        /// second loop hides every row whose rut differs, and unchecking everything shows all rows
        /// again.
        /// </summary>
        private void DgvListaDocumentos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int cantidad = 0;
            string[] da_rutuser;

            // Only edits in the "check" column of a data row run this. The && short-circuit skips
            // the CurrentCell lookup when the grid has no columns.
            if (e.RowIndex >= 0 && DgvListaDocumentos.Columns.Count > 0 && Operators.CompareString(DgvListaDocumentos.CurrentCell.OwningColumn.Name, "check", false) == 0)
            {
                foreach (DataGridViewRow row in this.DgvListaDocumentos.Rows)
                {
                    if (Conversions.ToBoolean(row.Cells["check"].Value))
                    {
                        cantidad += 1;
                        // For rut_dv "12.345.678-9", Split gives "12.345.678" and "9", and
                        // removing the dots gives 12345678.
                        da_rutuser = row.Cells["rut_dv"].Value.ToString().Split('-');

                        if (da_rutuser.Length >= 1)
                        {
                            this.rutDoc = Conversions.ToInteger(da_rutuser[0].Replace(".", "").Trim());
                            nomCliente = Conversions.ToString(row.Cells["nomcte"].Value);
                        }
                    }
                }
                if (cantidad > 0)
                {
                    foreach (DataGridViewRow row in this.DgvListaDocumentos.Rows)
                    {
                        if (!row.IsNewRow)
                        {
                            row.Visible = true;

                            da_rutuser = row.Cells["rut_dv"].Value.ToString().Split('-');
                            if (da_rutuser.Length >= 1) rutCompara = Conversions.ToInteger(da_rutuser[0].Replace(".", "").Trim());

                            if (rutCompara == rutDoc) row.Visible = true;
                            else
                            {
                                row.Visible = false;
                            }
                        }
                    }
                    // The payments button stays enabled only while at least one document is
                    // checked.
                    btnPagos.Enabled = true;
                }
                else
                {
                    foreach (DataGridViewRow row in this.DgvListaDocumentos.Rows) { if (!row.IsNewRow) row.Visible = true; }
                    btnPagos.Enabled = false;
                }

                // Runs in both branches, so the total matches the new selection and visibility.
                MontoTotalDoctos();
            }
        }

        /// <summary>
        /// Gathers the checked documents of the client on the current row and opens the
        /// cancellation form for them. MdlVariables.pagos is cleared first, so the later check only
        /// sees a value set during the dialog.
        /// </summary>
        private void btnPagos_Click(object sender, EventArgs e)
        {
            MdlVariables.pagos = false;

            // Only the first five slots are filled here: rut, client name, document number,
            // selected type and the haber flag. The other four stay null.
            string[] datos = new string[9];

            MdlVariables.tablaDocumentos.Rows.Clear();

            // The three columns are added only on the first use. Later calls only clear the rows.
            if (MdlVariables.tablaDocumentos.Columns.Count == 0)
            {
                MdlVariables.tablaDocumentos.Columns.Add("id");
                MdlVariables.tablaDocumentos.Columns.Add("numero");
                MdlVariables.tablaDocumentos.Columns.Add("tipoDoc");
            }

            int x = 1;
            int marcados = 0;

            DataGridViewRow row = DgvListaDocumentos.CurrentRow;

            datos[0] = row.Cells["rut"].Value.ToString();
            datos[1] = row.Cells["nomcte"].Value.ToString();
            datos[2] = row.Cells["numero"].Value.ToString();
            datos[3] = Conversions.ToString(CmbTipo.SelectedValue);

            // The flag is stored as the string "True" when haber is above zero, and "False"
            // otherwise, including zero.
            if (Operators.ConditionalCompareObjectGreater(row.Cells["haber"].Value, 0, false))
                datos[4] = Conversions.ToString(true);
            else
                datos[4] = Conversions.ToString(false); ;

            foreach (DataGridViewRow row2 in (IEnumerable)this.DgvListaDocumentos.Rows)
            {
                if (Conversions.ToBoolean(row2.Cells["check"].Value))
                {
                    // x numbers the checked documents from 1 in grid order, so three checked rows
                    // get ids 1, 2 and 3.
                    MdlVariables.tablaDocumentos.Rows.Add(new object[] { x, row2.Cells["numero"].Value, row2.Cells["alias_doc"].Value });
                    marcados += 1;
                    x += 1;
                }
            }

            Form frm;
            if (marcados != 0)
            {
                // If a FrmCancelaciones is already open for the same rut text, it is brought to
                // the front and the method returns, so the refresh below is skipped.
                foreach (Form abierto in Application.OpenForms)
                {
                    if (Operators.CompareString(abierto.Name, "FrmCancelaciones", false) == 0)
                        if (Operators.CompareString(((FrmCancelaciones)abierto).txtRutctes.Text, datos[0], false) == 0)
                        {
                            abierto.Show();
                            abierto.Activate();
                            return;
                        }
                }

                frm = new FrmCancelaciones();
                frm.Tag = datos;
                // Shown modally, so the pagos check below runs only after the dialog closes.
                frm.ShowDialog();
            }

            if (MdlVariables.pagos)
            {
                generaGrillaDocumentos(false);
                MdlVariables.pagos = false;
            }
        }

        /// <summary>
        /// Works like the documents version, using the "CheckBox" column and the integer rut
        /// column. It also publishes the rut through MdlVariables.rutGestion and
        /// MdlVariables.rutDocGestion. rutGestion is cleared first, so it stays empty when no row
        /// is checked.
        /// </summary>
        private void DgvListaGestiones_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int cantidad = 0;
            MdlVariables.rutGestion = "";

            if (e.RowIndex >= 0 && DgvListaGestiones.Columns.Count > 0 && Operators.CompareString(DgvListaGestiones.CurrentCell.OwningColumn.Name, "CheckBox", false) == 0)
            {
                foreach (DataGridViewRow row in this.DgvListaGestiones.Rows)
                {
                    if (Conversions.ToBoolean(row.Cells["CheckBox"].Value))
                    {
                        cantidad += 1;
                        rutDoc = Conversions.ToInteger(row.Cells["rut"].Value);
                        // Joins rut and check digit, so 12345678 with "9" gives "12345678-9". With
                        // several checked rows the last one wins.
                        MdlVariables.rutGestion = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(row.Cells["rut"].Value, "-"), row.Cells["digver"].Value));
                        nomCliente = Conversions.ToString(row.Cells["nomcte"].Value);
                        MdlVariables.rutDocGestion= Conversions.ToInteger(row.Cells["rut"].Value);
                    }
                }
                if (cantidad > 0)
                {
                    foreach (DataGridViewRow row in this.DgvListaGestiones.Rows)
                    {
                        if (!row.IsNewRow)
                        {
                            row.Visible = true;
                            rutCompara = Conversions.ToInteger(row.Cells["rut"].Value);
                            if (rutCompara == rutDoc) row.Visible = true;
                            else
                            {
                                row.Visible = false;
                            }
                        }
                    }
                    // Even with a selection, both gestion buttons stay disabled while
                    // CheckGestionesTodos is checked.
                    if (CheckGestionesTodos.Checked)
                    {
                        btnAgregaGestion.Enabled = false;
                        btnEstadoGestion.Enabled = false;
                    }
                    else
                    {
                        btnAgregaGestion.Enabled = true;
                        btnEstadoGestion.Enabled = true;
                    }
                }
                else
                {
                    foreach (DataGridViewRow row in this.DgvListaGestiones.Rows) { if (!row.IsNewRow) row.Visible = true; }
                    btnAgregaGestion.Enabled = false;
                    btnEstadoGestion.Enabled = false;
                }
            }
        }

        /// <summary>
        /// abreGrillaGestion is true only while the modal dialog is open. The dialog's title is set
        /// to the selected "rut-digit" text.
        /// </summary>
        private void btnAgregaGestion_Click(object sender, EventArgs e)
        {
            MdlVariables.abreGrillaGestion = true;
            Finanzas.My.MyProject.Forms.FrmAgregarGestion.Text = MdlVariables.rutGestion;
            Finanzas.My.MyProject.Forms.FrmAgregarGestion.ShowDialog();
            MdlVariables.abreGrillaGestion = false;
        }

        private void btnEstadoGestion_Click(object sender, EventArgs e)
        {
            // The status is updated first, so Filtrar_Gestiones reloads a list that already shows
            // the change.
            ActualizarEstadoGestion();
            Filtrar_Gestiones();           
        }

        /// <summary>
        /// Requires at least one checked row, which also means the grid is already narrowed to one
        /// rut. Marking all then checks only that client's visible rows.
        /// </summary>
        private void MarcaTodoToolStripMenuItemDoc_Click(object sender, EventArgs e)
        {

            int cantidad = 0;

            foreach (DataGridViewRow row in this.DgvListaDocumentos.Rows)
                if (Conversions.ToBoolean(row.Cells["check"].Value)) cantidad += 1;

            if (cantidad > 0) MarcaDocumentos(true);
            else
            {
                Interaction.MsgBox("Debe marcar un rut", MsgBoxStyle.Exclamation, "Listar Documentos");
            }
        }

        private void DesmarcaTodoToolStripMenuItemDoc_Click(object sender, EventArgs e)
        {
            MarcaDocumentos(false);
        }
        /// <summary>
        /// Hidden rows belong to other ruts, so they keep their check state.
        /// </summary>
        private void MarcaDocumentos(bool valor)
        {
            foreach (DataGridViewRow row in (IEnumerable)this.DgvListaDocumentos.Rows)
            {
                if (row.Visible) row.Cells["check"].Value = valor;
            }
        }

        /// <summary>
        /// Same visibility rule for the gestiones grid, using its "CheckBox" column.
        /// </summary>
        private void MarcaGestiones(bool valor)
        {
            foreach (DataGridViewRow row in (IEnumerable)this.DgvListaGestiones.Rows)
            {
                if (row.Visible) row.Cells["CheckBox"].Value = valor;
            }
        }

        /// <summary>
        /// Unlike marking documents, clearing needs no prior selection.
        /// </summary>
        private void DesmarcaTodoToolStripMenuItemGestion_Click(object sender, EventArgs e)
        {
            MarcaGestiones(false);
        }

    }
}
