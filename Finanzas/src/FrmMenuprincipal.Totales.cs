/*
 * Keeps the marks and running totals of the DgvListaCartola and DgvListaCheques grids in step with
 * user actions, and routes filter, export and open requests for them. The mark-all and unmark-all
 * menu items, and check-box edits committed at once, all end in CalculaTotalesMovimientos or
 * CalculaTotalesCheques. Those two rescan every row and rewrite the total text boxes.
 * CalculaTotalesMovimientos also decides which cartola rows are read-only, and the mark-all
 * handlers skip those rows, so they honour the locks set by the previous total pass. Option and
 * combo changes call Filtrar_Cartola or Filtrar_Cheques only once the grid's Tag is set, and
 * double-clicks open FrmGeneraCheques with the row's keys packed into its Tag.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas {
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm {

        /// <summary>
        /// Marks every editable row of whichever grid qualifies, cartola first, then recalculates
        /// that grid's totals; if neither test holds, nothing changes.
        /// </summary>
        void SeleccionarTodosToolStripMenuItem_Click(object sender, System.EventArgs e) {
            try {
                var ensaymada = true;
                // Here and in the else-if, == binds before & and & before |, so the cheques test
                // reads (visible & Tag == 5) | Tag == 0; with Tag 0 the cheque rows are marked
                // even while that grid is hidden.
                if (ensaymada == (DgvListaCartola.Visible & !CheckContabilizado.Checked)) {
                    // Cells[0].ReadOnly comes from the last CalculaTotalesMovimientos pass, so
                    // rows locked there keep their current mark.
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCartola.Rows) { if (!r.Cells[0].ReadOnly) r.Cells[0].Value = 1; }
                    CalculaTotalesMovimientos();
                } else if (ensaymada == (DgvListaCheques.Visible & Conversions.ToDouble(SuperTabItemPagosProv.Tag) == 5 | Conversions.ToDouble(SuperTabItemPagosProv.Tag) == 0)) {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCheques.Rows) { if (!r.Cells[0].ReadOnly) r.Cells[0].Value = 1; }
                    CalculaTotalesCheques();
                }
            } catch (Exception e1) {
                // Any failure, such as a Tag that cannot convert to a number, is shown as a
                // message, and the marks already written stay.
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Same grid choice as the mark-all handler, but it writes 0 instead of 1 and then
        /// recalculates.
        /// </summary>
        void DesmarcarTodosToolStripMenuItem_Click(object sender, System.EventArgs e) {
            try {
                var ensaymada = true;
                if (ensaymada == (DgvListaCartola.Visible & !CheckContabilizado.Checked)) {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCartola.Rows) { if (!r.Cells[0].ReadOnly) r.Cells[0].Value = 0; }
                    CalculaTotalesMovimientos();
                } else if (ensaymada == (DgvListaCheques.Visible & Conversions.ToDouble(SuperTabItemPagosProv.Tag) == 5 | Conversions.ToDouble(SuperTabItemPagosProv.Tag) == 0)) {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCheques.Rows) { if (!r.Cells[0].ReadOnly) r.Cells[0].Value = 0; }
                    CalculaTotalesCheques();
                }
            } catch (Exception e1) {
                MessageBox.Show(e1.Message);
            }
        }

        void CheckRangoMovimientos_CheckedChanged(object sender, System.EventArgs e) {
            // Filtering runs only once the grid's Tag is non-null, so changes made before then
            // only update the control.
            if (DgvListaCartola.Tag != null) { Filtrar_Cartola(); }
        }

        void CheckContabilizado_CheckedChanged(object sender, System.EventArgs e) {
            if (DgvListaCartola.Tag != null) { Filtrar_Cartola(); }
            // The contabilizar button shows only while CheckContabilizado is off, the same state
            // in which the mark-all handlers act on the cartola grid.
            BtnContabilizarCartola.Visible = !CheckContabilizado.Checked;
        }

        void CmbMisCuentasMovimientos_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (DgvListaCartola.Tag != null) { Filtrar_Cartola(); }
        }

        void ButtonX5_Click(object sender, System.EventArgs e) {
            // Only hides the cartola tab item; its grid and totals are left as they are.
            this.SuperTabItemCartola.Visible = false;
        }

        /// <summary>
        /// Rescans DgvListaCartola, resetting each row's lock on column 0 and building two sums:
        /// monto2 over all rows, and monto1 over marked rows only, or over all rows while
        /// CheckContabilizado is checked.
        /// </summary>
        void CalculaTotalesMovimientos() {
            TxtTotalMovimientos.Text = "0";
            decimal monto1 = 0;
            decimal monto2 = 0;
            // With the cartola tab Tag at 1, a row is locked when afecha is 0 or tipocompro is
            // positive; with any other Tag, only a positive tipocompro locks it.
            if (Conversions.ToDouble(SuperTabItemCartola.Tag) == 1) {
                if (CheckContabilizado.Checked) {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCartola.Rows) {
                        r.Cells[0].ReadOnly = (Conversions.ToDouble(r.Cells["afecha"].Value) == 0 | Conversions.ToDouble(r.Cells["tipocompro"].Value) > 0);
                        monto1 = monto1 + Conversions.ToDecimal(r.Cells["monto"].Value);
                        monto2 = monto2 + Conversions.ToDecimal(r.Cells["monto"].Value);
                    }
                } else {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCartola.Rows) {
                        r.Cells[0].ReadOnly = (Conversions.ToDouble(r.Cells["afecha"].Value) == 0 | Conversions.ToDouble(r.Cells["tipocompro"].Value) > 0);
                        // Example: a marked row of 1000 and an unmarked row of 500 give monto1
                        // 1000 and monto2 1500.
                        if (Conversions.ToDouble(r.Cells["CheckBox"].Value) == 1) { monto1 = monto1 + Conversions.ToDecimal(r.Cells["monto"].Value); }
                        monto2 = monto2 + Conversions.ToDecimal(r.Cells["monto"].Value);
                    }
                }
            } else {
                if (CheckContabilizado.Checked) {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCartola.Rows) {
                        r.Cells[0].ReadOnly = (Conversions.ToDouble(r.Cells["tipocompro"].Value) > 0);
                        monto1 = monto1 + Conversions.ToDecimal(r.Cells["monto"].Value);
                        monto2 = monto2 + Conversions.ToDecimal(r.Cells["monto"].Value);
                    }
                } else {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCartola.Rows) {
                        r.Cells[0].ReadOnly = (Conversions.ToDouble(r.Cells["tipoCompro"].Value) > 0);
                        if (Conversions.ToDouble(r.Cells["CheckBox"].Value) == 1) { monto1 = monto1 + Conversions.ToDecimal(r.Cells["monto"].Value); }
                        monto2 = monto2 + Conversions.ToDecimal(r.Cells["monto"].Value);
                    }
                }
            }
            // The format drops decimals and groups thousands, so 1234567.6 shows as 1,234,568 with
            // the current culture's separator.
            TxtTotalMovimientosSel.Text = Strings.Format(monto1, "###,###,###,##0");
            TxtTotalMovimientos.Text = Strings.Format(monto2, "###,###,###,##0");
        }

        /// <summary>
        /// Acts only while the payments tab Tag is 5; otherwise the cheque total keeps its previous
        /// text.
        /// </summary>
        void CalculaTotalesCheques() {
            if (Conversions.ToDouble(SuperTabItemPagosProv.Tag) == 5) {
                TxtTotalCheques.Text = "0";
                decimal monto = 0;
                // mr counts the marked rows, so the total can fall back to the whole grid when
                // nothing is marked.
                int mr = 0;
                foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCheques.Rows) {
                    if (Conversions.ToDouble(r.Cells["CheckBox"].Value) == 1)
                        mr += 1;
                }
                // Example: rows of 100, 200 and 300 with none marked total 600; marking only the
                // 200 row makes the total 200.
                if (mr > 0) {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCheques.Rows) {
                        if (Conversions.ToDouble(r.Cells["CheckBox"].Value) == 1) {
                            monto = monto + Conversions.ToDecimal(r.Cells["monto"].Value);
                        }
                    }
                } else {
                    foreach (System.Windows.Forms.DataGridViewRow r in DgvListaCheques.Rows) {
                        monto = monto + Conversions.ToDecimal(r.Cells["monto"].Value);
                    }
                }

                var decimales = 0;
                if (ParametrosFin.PermitirDecimales == true)
                    decimales = 2;
                // FormatCurrency follows the current culture, and Replace strips only the "$"
                // character; decimals is 2 when ParametrosFin.PermitirDecimales is true, else 0.
                TxtTotalCheques.Text = Strings.FormatCurrency(monto, decimales).Replace("$", "");
            }
        }

        void DgvListaCartola_CurrentCellDirtyStateChanged(object sender, System.EventArgs e) {
            // A check-box edit stays pending until the cell loses focus, so committing it here
            // lets the total reflect the click at once; the exact-type test skips columns derived
            // from DataGridViewCheckBoxColumn.
            if (ReferenceEquals(((DataGridView)sender).CurrentCell.OwningColumn.GetType(), typeof(DataGridViewCheckBoxColumn))) {
                ((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
                CalculaTotalesMovimientos();
            }
        }

        /// <summary>
        /// Same commit-then-total step for the cheques grid; CalculaTotalesCheques itself does
        /// nothing unless the payments tab Tag is 5.
        /// </summary>
        void DgvListaCheques_CurrentCellDirtyStateChanged(object sender, System.EventArgs e) {
            if (ReferenceEquals(((DataGridView)sender).CurrentCell.OwningColumn.GetType(), typeof(DataGridViewCheckBoxColumn))) {
                ((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
                CalculaTotalesCheques();
            }
        }

        void DgvComboMisBancos_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (DgvListaCheques.Tag != null)
                Filtrar_Cheques();
            // Filtrar_Cheques' rule: shown in state 0, and in state 5 (unposted) once a bank is chosen.
            BtnEmitir.Visible = Conversions.ToDouble(SuperTabItemPagosProv.Tag) == 0 | Conversions.ToDouble(SuperTabItemPagosProv.Tag) == 5 & ChkNoContaPago.Checked & ComboMisBancosPago.SelectedIndex > 0;
        }

        void txtNomina_ButtonCustomClick(object sender, System.EventArgs e) {
            // Cleared before the modal dialog so a number left from an earlier pick is not taken
            // as a new choice; only a value above zero afterwards is copied into the text box.
            MdlVariables.lanomina = 0;
            My.MyProject.Forms.ayuNominas.ShowDialog();
            if (MdlVariables.lanomina > 0)
                txtNomina.Text = Conversions.ToString(MdlVariables.lanomina);
        }

        void DgvListaCheques_CellContentDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
            // Double-clicks on the header row or in the CheckBox column are ignored; the cells
            // read come from the grid's current row and cell, not from e.
            if (e.RowIndex >= 0 & DgvListaCheques.CurrentCell.OwningColumn.Name != "CheckBox") {
                string id_cheque = DgvListaCheques.CurrentRow.Cells["id_cheque"].Value.ToString();
                string numcheque = DgvListaCheques.CurrentRow.Cells["Num_Cheque"].Value.ToString();
                string idmisbancos = DgvListaCheques.CurrentRow.Cells["id_misbancos"].Value.ToString();
                string cuenta = DgvListaCheques.CurrentRow.Cells["codigo"].Value.ToString();
                // FrmGeneraCheques reads this array by position: cheque id, bank id, cheque
                // number, an empty fourth slot, then the account code.
                string[] tag = { id_cheque, idmisbancos, numcheque, null, cuenta };
                // Show returns without waiting for the form to close, so abridoc is true only
                // while the form is built and shown.
                MdlVariables.abridoc = true;
                Finanzas.FrmGeneraCheques f = new Finanzas.FrmGeneraCheques();
                f.Tag = tag;
                f.Show();
                MdlVariables.abridoc = false;
            }
        }

        void DgvListaPagosProv_CellContentDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0 & DgvListaPagosProv.CurrentCell.OwningColumn.Name != "CheckBox") {
                string fechass = DgvListaPagosProv.CurrentRow.Cells["FECHA"].Value.ToString();
                string num_pago = DgvListaPagosProv.CurrentRow.Cells["IDPAGO"].Value.ToString();
                string idmisbanc = DgvListaPagosProv.CurrentRow.Cells["idbanco"].Value.ToString();
                string idconcepto = DgvListaPagosProv.CurrentRow.Cells["idconcepto"].Value.ToString();
                // Same five slots as for a cheque, but holding payment id, bank id, date and
                // concept id, with the last slot empty; tipo passes the selected payment type
                // index.
                string[] tag = { num_pago, idmisbanc, fechass, idconcepto, null };
                MdlVariables.abridoc = true;
                Finanzas.FrmGeneraCheques f = new Finanzas.FrmGeneraCheques();
                f.tipo = cmbTipoPago.SelectedIndex;
                f.Tag = tag;
                f.Show();
                MdlVariables.abridoc = false;
            }
        }

        void CheckaFecha_CheckedChanged(object sender, System.EventArgs e) {
            if (DgvListaCartola.Tag != null) { Filtrar_Cartola(); }
        }
        void CheckContabilizado_CheckedChanged_1(object sender, System.EventArgs e) {
            // The sender's checked property is read by late binding, so a change that turns the
            // sender off never refilters.
            if ((DgvListaCartola.Tag != null) & Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))) { Filtrar_Cartola(); }
        }

        void CheckNoContab_CheckedChanged(object sender, System.EventArgs e) {
            // The delete button follows this check box whether or not filtering runs.
            btnEliminarCartolas.Visible = CheckNoContab.Checked;
            if ((DgvListaCartola.Tag != null) & Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))) { Filtrar_Cartola(); }
        }
        void CheckTodos_CheckedChanged(object sender, System.EventArgs e) {
            if ((DgvListaCartola.Tag != null) & Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))) { Filtrar_Cartola(); }
        }

        void ButtonX4_Click(object sender, System.EventArgs e) {
            GridAExcel(DgvListaCartola);
        }

        void BtnexportarOC_Click(object sender, System.EventArgs e) {
            // Type index 0 exports the cheques grid; any other index exports DgvListaPagosProv.
            GridAExcel(cmbTipoPago.SelectedIndex == 0 ? DgvListaCheques : DgvListaPagosProv);
        }
    }
}
