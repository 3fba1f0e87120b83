/*
 * Handlers on the main menu form for the advances list: turning checked advances into an
 * accounting voucher, deleting an advance, hiding the tab, keeping a running total of checked
 * amounts and opening other windows. For the voucher, checked grid rows are copied into a table,
 * sorted by id and written as lines straight into the grid of FrmContabilizacion, which is then
 * shown modally. MdlVariables flags carry state to and from that dialog: CentralizacionAnticipos
 * and tipoPago are set before it opens, and CentralizacionOK decides afterwards whether the list
 * is refiltered. Checkbox edits are committed at once so the total follows each click.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Peldarex;
using Peldarex.Aws;

using Finanzas.My;

namespace Finanzas
{
    public partial class FrmMenuprincipal : Office2007RibbonForm
    {
        private void BtnContabilizarAnticipos_Click(System.Object sender, EventArgs e)
        {
            // Reset first so that a true value left by an earlier run does not trigger the
            // refilter at the end of this one.
            MdlVariables.CentralizacionOK = false;

            bool hayAnticipos = false;
            // Stops at the first row whose first cell converts to true, so hayAnticipos ends true
            // only if at least one row is ticked.
            foreach (DataGridViewRow dg in DgvListaAnticipos.Rows)
            {
                if (Conversions.ToBoolean(dg.Cells[0].Value))
                {
                    hayAnticipos = true;
                    break;
                }
                else
                {
                    hayAnticipos = false;
                }
            }
            if (!hayAnticipos)
            {
                MdlVariables.Alerta_Msgbox("Seleccione al menos un anticipo.", "Alerta");
            }
            else
            {
                ParametrosCon = new ClsParametrosCon(MdlVariables.StrCon);
                unformapago = new FormaPago(MdlVariables.StrCon);
                // ParametrosFin must be read before the rows are copied, because its anticipo
                // value is written into each copied row.
                ParametrosFin.Leer();
                var _clsConceptos = new clsConceptos(MdlVariables.StrCon);

                var dgvComprobante = new DataGridViewX();
                dgvComprobante.Rows.Clear();

                // The new grid is replaced by the dialog's own grid, so every row added below
                // lands in FrmContabilizacion; its rows are cleared so lines from an earlier run
                // do not remain.
                MyProject.Forms.FrmContabilizacion.dgvComprobante.Rows.Clear();
                dgvComprobante = MyProject.Forms.FrmContabilizacion.dgvComprobante;
                // With 1, the cash-account rule further down decides the debit account of each
                // payment line.
                MdlVariables.tipoPago = 1;

                // Rows can only be added by hand to an unbound grid, so any data source is
                // detached first.
                dgvComprobante.DataSource = null;
                // These names are the keys used by every cell lookup below; the header text is
                // left empty.
                dgvComprobante.Columns.Add("cuenta", "");
                dgvComprobante.Columns.Add("debe", "");
                dgvComprobante.Columns.Add("haber", "");
                dgvComprobante.Columns.Add("glosa_linea", "");
                dgvComprobante.Columns.Add("ctacte", "");
                dgvComprobante.Columns.Add("tipo_docto", "");
                dgvComprobante.Columns.Add("num_docto", "");
                dgvComprobante.Columns.Add("vencimiento", "");
                dgvComprobante.Columns.Add("orden", "");
                dgvComprobante.Columns.Add("uni_negocio", "");
                dgvComprobante.Columns.Add("fpago", "");
                dgvComprobante.Columns.Add("serie", "");
                dgvComprobante.Columns.Add("codsii", "");
                dgvComprobante.Columns.Add("id", "");

                var tblAnticipos = new DataTable();

                // Column order must match the positional Rows.Add call below, which fills the
                // columns by index.
                tblAnticipos.Columns.Add("id", typeof(int));
                tblAnticipos.Columns.Add("codpago", typeof(string));
                tblAnticipos.Columns.Add("rut", typeof(string));
                tblAnticipos.Columns.Add("tipo_docto", typeof(string));
                tblAnticipos.Columns.Add("num_docto", typeof(string));
                tblAnticipos.Columns.Add("tipo_ref", typeof(string));
                tblAnticipos.Columns.Add("num_ref", typeof(string));
                tblAnticipos.Columns.Add("monto_anticipo", typeof(decimal));
                tblAnticipos.Columns.Add("forma_pago", typeof(string));
                tblAnticipos.Columns.Add("vencimiento", typeof(DateTime));
                tblAnticipos.Columns.Add("nombre_cliente", typeof(string));

                foreach (DataGridViewRow dgvRow in DgvListaAnticipos.Rows)
                {
                    // The placeholder row for new entries is skipped so it never becomes a voucher
                    // line.
                    if (!dgvRow.IsNewRow)
                    {
                        if (Conversions.ToBoolean(dgvRow.Cells["CheckBox"].Value))
                        {
                            // tipo_docto and tipo_ref both take ParametrosFin.anticipo; num_docto
                            // comes from the "numero" cell and num_ref from the "numDocto" cell.
                            tblAnticipos.Rows.Add(dgvRow.Cells["id"].Value, dgvRow.Cells["codpago"].Value, dgvRow.Cells["rut"].Value, ParametrosFin.anticipo, dgvRow.Cells["numero"].Value, ParametrosFin.anticipo, dgvRow.Cells["numDocto"].Value, dgvRow.Cells["monto_anticipo"].Value, dgvRow.Cells["forma_pago"].Value, dgvRow.Cells["vencimiento"].Value, dgvRow.Cells["nombre_cliente"].Value);
                        }
                    }
                }

                // Sorting by id puts rows with the same id next to each other, so the idanterior
                // check adds one payment line per run of equal ids. Example: ids 9, 7, 7 become
                // payment 7, advance 7, advance 7, payment 9, advance 9.
                var dv = new DataView(tblAnticipos);
                dv.Sort = "id ASC";
                DataTable sortedDT = dv.ToTable();

                ParametrosCon.Leer();
                ParametrosFin.Leer();

                var dtComp = new DataTable();

                // Starts at 0, so the first row gets a payment line unless its id is 0.
                int idanterior = 0;
                foreach (DataRow sRow in sortedDT.Rows)
                {
                    // A payment (debit) line is added only when the id differs from the previous
                    // row's id; it takes the amount of the first row in that run.
                    if (Operators.ConditionalCompareObjectNotEqual(sRow["id"], idanterior, false))
                    {
                        //1 Anticipo Proveedores y Efectivo
                        //2 Anticipo Proveedores y Transferencia a Banco
                        int index = dgvComprobante.Rows.Add(); //Pago
                        var row = dgvComprobante.Rows[index];
                        //buscamos datos de forma de pago
                        unformapago.codpag = Conversions.ToString(sRow["codpago"]);

                        if (MdlVariables.tipoPago == 2) //desde el formulario de forma de pago
                        {
                            //leemos datos de forma de pago
                            unformapago.Leer();
                            row.Cells["cuenta"].Value = unformapago.cuentacontable;
                        }
                        else if (MdlVariables.tipoPago == 1) //cuenta de caja fija en contabilizacion
                        {
                            unformapago.Leer();
                            // When the payment method has no account, the line falls back to
                            // ParametrosCon.ctacentralizacion; IIf evaluates both arguments before
                            // choosing.
                            row.Cells["cuenta"].Value = Interaction.IIf(Operators.CompareString(unformapago.cuentacontable, "", false) == 0, ParametrosCon.ctacentralizacion, unformapago.cuentacontable); //Caja Cta cte y efectivo
                        }
                        //revisamos tipo de forma de pago, si es khipu o no para colocarle el número de rut de nuestra empresa debido a que khipu emite un comprobante de ventas globales por todos los anticipos y pagarés durante el día o según la definición de la empresas.
                        if (unformapago.RevisaKhipu())
                        {
                            row.Cells["ctacte"].Value = "12345678"; //colocar el numero de rut de la empresa
                            row.Cells["tipo_docto"].Value = 33;
                        }
                        else
                        {
                            row.Cells["ctacte"].Value = sRow["rut"]; //Rut del cliente
                            // A DctoaFecha of 1 marks a cheque, whose line uses
                            // ParametrosFin.cheque as the document type.
                            if (Conversions.ToDouble(unformapago.DctoaFecha) == 1)
                            {
                                row.Cells["tipo_docto"].Value = ParametrosFin.cheque;
                            }
                            else
                            {
                                row.Cells["tipo_docto"].Value = ParametrosFin.anticipo; //Tipo de documentos anticipo
                            }
                        }
                        row.Cells["codsii"].Value = 0;
                        row.Cells["fpago"].Value = sRow["codpago"];
                        row.Cells["serie"].Value = sRow["num_docto"];
                        // Both branches fill the same cells with the same values; they differ only
                        // in the document type passed when looking up the business unit.
                        if (Conversions.ToDouble(unformapago.DctoaFecha) == 1) //es cheque
                        {
                            row.Cells["debe"].Value = sRow["monto_anticipo"]; //Monto a pagar
                            row.Cells["haber"].Value = 0;
                            row.Cells["glosa_linea"].Value = sRow["forma_pago"] + " N° " + sRow["num_docto"];
                            row.Cells["num_docto"].Value = sRow["num_docto"];
                            row.Cells["vencimiento"].Value = sRow["vencimiento"];
                            row.Cells["orden"].Value = 2;
                            // ctacte and num_docto must convert to integers here, otherwise
                            // Conversions.ToInteger throws and the whole click fails.
                            _clsConceptos.LeerUnidadNegocioPago(Conversions.ToInteger(row.Cells["ctacte"].Value), 4, Conversions.ToInteger(sRow["num_docto"])); //cheque
                            row.Cells["uni_negocio"].Value = _clsConceptos.uninegPago;
                            row.Cells["id"].Value = 0;
                        }
                        else //es anticipo
                        {
                            row.Cells["debe"].Value = sRow["monto_anticipo"]; //Monto a pagar
                            row.Cells["haber"].Value = 0;
                            row.Cells["glosa_linea"].Value = sRow["forma_pago"] + " N° " + sRow["num_docto"];
                            row.Cells["num_docto"].Value = sRow["num_docto"];
                            row.Cells["vencimiento"].Value = sRow["vencimiento"];
                            row.Cells["orden"].Value = 2;
                            _clsConceptos.LeerUnidadNegocioPago(Conversions.ToInteger(row.Cells["ctacte"].Value), ParametrosFin.anticipo, Conversions.ToInteger(sRow["num_docto"])); //anticipo
                            row.Cells["uni_negocio"].Value = _clsConceptos.uninegPago;
                            row.Cells["id"].Value = 0;
                        }
                    }
                    // Every copied row, not just the first of its id, gets its own credit line on
                    // the advance account.
                    int ind = dgvComprobante.Rows.Add();
                    var drw = dgvComprobante.Rows[ind];
                    drw.Cells["cuenta"].Value = ParametrosFin.ctaanticipo; //Anticipo a proveedores
                    drw.Cells["ctacte"].Value = sRow["rut"]; //Rut del cliente
                    drw.Cells["debe"].Value = 0;
                    drw.Cells["haber"].Value = sRow["monto_anticipo"]; //Monto a pagar
                    drw.Cells["glosa_linea"].Value = "ANTICIPO " + sRow["nombre_cliente"];
                    drw.Cells["tipo_docto"].Value = ParametrosFin.anticipo; //Anticipo a proveedores
                    drw.Cells["num_docto"].Value = sRow["num_ref"];
                    drw.Cells["vencimiento"].Value = sRow["vencimiento"];
                    // Credit lines get orden 1 and payment lines orden 2.
                    drw.Cells["orden"].Value = 1;
                    _clsConceptos.LeerUnidadNegocioPago(Conversions.ToInteger(drw.Cells["ctacte"].Value), Conversions.ToInteger(sRow["tipo_ref"]), Conversions.ToInteger(sRow["num_ref"])); //anticipo
                    drw.Cells["uni_negocio"].Value = _clsConceptos.uninegPago;
                    // Only credit lines carry the advance id; payment lines carry 0.
                    drw.Cells["id"].Value = sRow["id"];
                    // Updated after each row so the next row can tell whether it starts a new id.
                    idanterior = Conversions.ToInteger(sRow["id"]);
                }

                if (dgvComprobante.Rows.Count > 0)
                {
                    Array centralizado = new string[3];
                    // Both flags are set before ShowDialog so the dialog can read them while it is
                    // open.
                    MdlVariables.CentralizacionAnticipos = true;
                    MyProject.Forms.FrmContabilizacion.desdeAnticipos = true;
                    MyProject.Forms.FrmContabilizacion.ShowDialog();

                    // The dialog's Tag is read as a string array once it closes; a Tag of another
                    // type makes the cast throw.
                    if ((MyProject.Forms.FrmContabilizacion.Tag != null))
                    {
                        centralizado = (string[])MyProject.Forms.FrmContabilizacion.Tag;
                    }
                }
                // The list is refreshed only when CentralizacionOK was set while the dialog was
                // open.
                if (MdlVariables.CentralizacionOK)
                    Filtrar_Anticipos();
                // Cleared after the dialog so later uses of FrmContabilizacion are not treated as
                // coming from advances.
                MdlVariables.CentralizacionAnticipos = false;
                MyProject.Forms.FrmContabilizacion.Close();
            }
            return;
        }

        private void BtnEliminaAnticipo_Click(object sender, EventArgs e)
        {
            try
            {
                // A DBNull id leaves the method without doing anything; with no current row the
                // access throws and the catch shows the message.
                if (!Information.IsDBNull(DgvListaAnticipos.CurrentRow.Cells["id"].Value))
                {
                    ClsAnticipos clsAnticipos = new ClsAnticipos(MdlVariables.StrCon);
                    clsAnticipos.id_anticipo = Conversions.ToInteger(DgvListaAnticipos.CurrentRow.Cells["id"].Value);
                    if (clsAnticipos.Eliminar())
                    {
                        Interaction.MsgBox("Anticipo ID: " + Conversions.ToString(clsAnticipos.id_anticipo) + " eliminado con éxito.", MsgBoxStyle.OkOnly);
                        // The list is refiltered only after a successful delete, so the deleted
                        // advance disappears from the grid.
                        Filtrar_Anticipos();
                    }
                    else
                    {
                        Interaction.MsgBox("Anticipo " + Conversions.ToString(clsAnticipos.id_anticipo) + " no pudo ser eliminado, por favor intente nuevamente.", MsgBoxStyle.OkOnly);
                        return;
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                MdlVariables.Alerta_Msgbox(ex2.Message, "Alerta");
                ProjectData.ClearProjectError();
                return;
            }
        }
        private void ButtonX17_Click(object sender, EventArgs e)
        {
            // Hides the advances tab item.
            SuperTabItemAnticipos.Visible = false;
        }

        private void DgvListaAnticipos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox cell keeps its new value uncommitted until the cell loses focus, so the
            // edit is committed here and the total is recomputed right after the click.
            if (((DataGridView)sender).CurrentCell.OwningColumn.GetType().Equals(typeof(DataGridViewCheckBoxColumn)))
            {
                ((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
                totalGrillaAnticiposNoContab();
            }
        }

        /// <summary>
        /// Adds up monto_anticipo over ticked rows, treating DBNull as 0. monto_neto counts only
        /// positive amounts, but the second assignment wins, so the box shows monto_total. Example:
        /// 1000, -200 and DBNull give neto 1000 and total 800, shown as "800".
        /// </summary>
        private void totalGrillaAnticiposNoContab()
        {
            try
            {
                long monto_neto = 0L;
                long monto_total = 0L;
                int checkedRows = 0;
                TxtTotalAnticipos.Text = Conversions.ToString(0);
                foreach (DataGridViewRow row in DgvListaAnticipos.Rows)
                {
                    if (Conversions.ToBoolean(row.Cells["checkbox"].Value))
                    {
                        // checked raises OverflowException on overflow, which the catch below
                        // turns into an alert.
                        checkedRows = checked(checkedRows + 1);
                        if (Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(row.Cells["monto_anticipo"].Value), 0, row.Cells["monto_anticipo"].Value), 0, false))
                            monto_neto = Conversions.ToLong(Operators.AddObject(monto_neto, row.Cells["monto_anticipo"].Value));
                        monto_total = Conversions.ToLong(Operators.AddObject(monto_total, Interaction.IIf(Information.IsDBNull(row.Cells["monto_anticipo"].Value), 0, row.Cells["monto_anticipo"].Value)));
                    }
                }

                if (checkedRows > 0)
                {
                    // The format groups thousands with the current culture's separator, e.g.
                    // 1234567 shows as 1,234,567 under an English culture.
                    TxtTotalAnticipos.Text = Strings.Format(monto_neto, "###,###,###,##0");
                    TxtTotalAnticipos.Text = Strings.Format(monto_total, "###,###,###,##0");
                }
                else
                {
                    // With no ticked rows the box shows 0.
                    TxtTotalAnticipos.Text = Conversions.ToString(0);
                    TxtTotalAnticipos.Text = Conversions.ToString(0);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                MdlVariables.Alerta_Msgbox(ex2.Message, "Alerta");
                ProjectData.ClearProjectError();
            }
        }

        private void BtnAnticipos_Click(object sender, EventArgs e)
        {
            // Shows the window, brings it to the front and restores it if it was minimized.
            MyProject.Forms.FrmAnticipos.Show();
            MyProject.Forms.FrmAnticipos.Activate();
            MyProject.Forms.FrmAnticipos.WindowState = FormWindowState.Normal;
        }

        private void BtnCobranzaStartia_Click(object sender, EventArgs e)
        {
            try
            {
                // UseShellExecute hands the address to the shell so it opens in the default
                // browser; without it, Process.Start would try to run the address as a program.
                var psi = new ProcessStartInfo("https://plataforma.startia.cl")
                {
                    UseShellExecute = true
                };
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                // A failure to open the page is shown in a message box instead of escaping the
                // handler.
                ProjectData.SetProjectError(ex);
                Exception message = ex;
                MessageBox.Show("No se pudo abrir la URL: " + message.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ProjectData.ClearProjectError();
            }
        }
    }
}
