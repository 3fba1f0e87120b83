/*
 * Handles the main menu's controls for payments, members and enrollments. The largest handler
 * turns the checked rows of the payments grid into accounting entry lines in the grid of
 * FrmContabilizacion. It first makes sure every document of each selected payment is checked, then
 * copies the checked rows into a table sorted by idPago. From that table it writes payment-method
 * debit lines and client credit lines, shows the form modally, and refreshes the payment list when
 * MdlVariables.CentralizacionOK is true afterwards. The other handlers open member forms, hide
 * tabs, export grids to Excel, and prepare and filter the enrollments list, with a grid's Tag
 * marking that it has been loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using DevComponents.Editors;
using DevComponents.AdvTree;
using Newtonsoft.Json;
using DevComponents.Schedule.Model;

namespace Finanzas
{
    public partial class FrmMenuprincipal
    {
        /// <summary>
        /// Builds an accounting entry for the checked payments and hands it to FrmContabilizacion.
        /// tipoPago and CentralizacionOK are reset first, so values left by an earlier run cannot
        /// carry into this one.
        /// </summary>
        private void BtnContabilizarPagos_Click(System.Object sender, System.EventArgs e)
        {
            MdlVariables.tipoPago = 0;
            MdlVariables.CentralizacionOK = false;
            var pagos = new List<int>();
            // Commits a checkbox edit that is still in progress, so the loop below reads the value
            // the user just clicked instead of the cell's previous value.
            DgvListaPagos.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // Collects the distinct idPago values of the rows checked in column 0, the selection
            // checkbox.
            foreach (DataGridViewRow dfila in DgvListaPagos.Rows)
            {
                if (Conversions.ToBoolean(dfila.Cells[0].Value))
                {
                    int piIdPago = System.Convert.ToInt32(dfila.Cells["idPago"].Value);
                    if (!pagos.Contains(piIdPago))
                        pagos.Add(piIdPago);
                }
            }

            if ((pagos.Count == 0))
            {
                MdlVariables.Alerta_Msgbox("Seleccione Item", "Alerta");
            }
            else
            {
                // A payment can cover several documents, one row each, sharing an idPago. If any
                // row of a selected payment is unchecked, nothing is posted: every row of those
                // payments gets checked, the totals are recomputed and the user must press the
                // button again. Example: rows A and B both have idPago 7 and only A is checked; B
                // becomes checked and the method returns.
                foreach (DataGridViewRow dfila in DgvListaPagos.Rows)
                {
                    int piIdPago = System.Convert.ToInt32(dfila.Cells["idPago"].Value);
                    if (pagos.Contains(piIdPago) && !Conversions.ToBoolean(dfila.Cells[0].Value))
                    {
                        MdlVariables.Alerta_Msgbox("Pago posee mas de 1 documento, debe contabilizar todos los documentos del pago.", "Alerta");
                        foreach (DataGridViewRow dfi in DgvListaPagos.Rows)
                        {
                            if (pagos.Contains(System.Convert.ToInt32(dfi.Cells["idPago"].Value)))
                                dfi.Cells[0].Value = true;
                        }
                        totalGrillaPagosNoContab();
                        return;
                    }
                }
                
                // ParametrosFin supplies the client account and the cheque and anticipo document
                // codes used below; unformapago is reloaded per row for each payment method.
                ParametrosCon = new ClsParametrosCon(MdlVariables.StrCon);
                unformapago = new FormaPago(MdlVariables.StrCon);
                ParametrosFin.Leer();
                var objConceptos = new clsConceptos(MdlVariables.StrCon);
                var objCartola = new ClsCartola(MdlVariables.StrCon);
                DataGridViewX dgvComprobante = new DataGridViewX();
                dgvComprobante.Rows.Clear();
                // The contabilization form's own grid is cleared and then filled below, so that
                // form shows these lines when it opens.
                My.MyProject.Forms.FrmContabilizacion.dgvComprobante.Rows.Clear();
                dgvComprobante = My.MyProject.Forms.FrmContabilizacion.dgvComprobante;
                // A combo value of 0 becomes tipoPago 2, and any other value is used as is. Only
                // tipoPago 1 and 2 set the account on payment-method lines; other values leave
                // cuenta empty.
                if ((Convert.ToInt32(CmbTipoPagos.SelectedValue) == 0))
                    MdlVariables.tipoPago = System.Convert.ToInt32(CmbTipoPagos.SelectedValue) + 2;
                else
                {
                    MdlVariables.tipoPago = System.Convert.ToInt32(CmbTipoPagos.SelectedValue);
                }

                //Agrega Columnas a la grilla Contabilización
                dgvComprobante.DataSource = null;
                // These column names are the keys that every row assignment below writes to.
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

                // dtPago mirrors the checked grid rows with typed columns so that they can be
                // sorted by idPago.
                DataTable dtPago = new DataTable();
                dtPago.Columns.Add("id", typeof(int));
                dtPago.Columns.Add("codpago", typeof(string));
                dtPago.Columns.Add("rut", typeof(string));
                dtPago.Columns.Add("tipondcto", typeof(string));
                dtPago.Columns.Add("ndcto", typeof(string));
                dtPago.Columns.Add("idPago", typeof(int));
                dtPago.Columns.Add("total_pago", typeof(decimal));
                dtPago.Columns.Add("forma_pago", typeof(string));
                dtPago.Columns.Add("numero_cheque", typeof(string));
                dtPago.Columns.Add("vencimiento", typeof(DateTime));
                dtPago.Columns.Add("banco", typeof(string));
                dtPago.Columns.Add("monto_pago", typeof(decimal));
                dtPago.Columns.Add("tipo_docto", typeof(string));
                dtPago.Columns.Add("nombre_cliente", typeof(string));
                dtPago.Columns.Add("fecven", typeof(DateTime));

                foreach (DataGridViewRow fila in DgvListaPagos.Rows)
                {
                    // Skips the grid's placeholder row for new entries.
                    if (!fila.IsNewRow)
                    {
                        if (Conversions.ToBoolean(fila.Cells["CheckBox"].Value))
                        {
                            dtPago.Rows.Add(new object[] { fila.Cells["id"].Value, fila.Cells["codpago"].Value, fila.Cells["rut"].Value, fila.Cells["tipondcto"].Value,
                            fila.Cells["ndcto"].Value, fila.Cells["idPago"].Value, fila.Cells["total_pago"].Value, fila.Cells["forma_pago"].Value,
                            fila.Cells["numero_cheque"].Value, fila.Cells["vencimiento"].Value, fila.Cells["banco"].Value,
                            fila.Cells["monto_pago"].Value, fila.Cells["tipo_docto"].Value,
                            fila.Cells["nombre_cliente"].Value, fila.Cells["fecven"].Value});
                        }
                    }
                }
                //Ordena el DataTable por IdPago
                DataView dataView = new DataView(dtPago);
                // Sorting places all documents of one payment next to each other, which the
                // change-of-idPago test below depends on.
                dataView.Sort = "idPago ASC";
                var dtPagoOrden = dataView.ToTable();
                ParametrosCon.Leer();
                ParametrosFin.Leer();
                int id;
                // When the tab's Tag is "1", only client credit lines are built, one per checked
                // row, in the grid's displayed order and with no payment-method debit lines.
                if ((SuperTabItemPagos.Tag.ToString() == "1"))
                {
                    foreach (DataGridViewRow fila in DgvListaPagos.Rows)
                    {
                        if (Conversions.ToBoolean(fila.Cells["CheckBox"].Value))
                        {
                            id = dgvComprobante.Rows.Add();
                            var row = dgvComprobante.Rows[id];
                            // A credit to the client account for the document's monto_pago, with
                            // orden 1 and business unit fixed at 0.
                            row.Cells["cuenta"].Value = ParametrosFin.ctacliente;
                            row.Cells["ctacte"].Value = fila.Cells["rut"].Value;
                            row.Cells["debe"].Value = 0;
                            row.Cells["haber"].Value = fila.Cells["monto_pago"].Value;
                            row.Cells["glosa_linea"].Value = fila.Cells["forma_pago"].Value + " N° " + fila.Cells["ndcto"].Value +
                            " - " + fila.Cells["nombre_cliente"].Value;
                            row.Cells["tipo_docto"].Value = fila.Cells["tipondcto"].Value;
                            row.Cells["num_docto"].Value = fila.Cells["ndcto"].Value;
                            row.Cells["vencimiento"].Value = fila.Cells["vencimiento"].Value;
                            row.Cells["orden"].Value = 1;
                            row.Cells["uni_negocio"].Value = 0;
                        }
                    }
                }
                else
                {
                    // idFormaPago holds the idPago of the previous sorted row, so a new payment is
                    // detected when the value changes. It starts at 0, so the first row counts as
                    // a new payment unless its idPago is 0.
                    int idFormaPago = 0;
                    foreach (DataRow fila in dtPagoOrden.Rows)
                    {
                        // First row of a payment: adds the debit line for its payment method.
                        if (Convert.ToInt32(fila["idPago"]) != idFormaPago)
                        {
                            id = dgvComprobante.Rows.Add();
                            var row = dgvComprobante.Rows[id];
                            unformapago.codpag = Convert.ToString(fila["codpago"]);
                            // The account comes from the payment-method record: Leer for tipoPago
                            // 2 and LeerFormaPagoAnticipo for tipoPago 1.
                            if (MdlVariables.tipoPago == 2)
                            {
                                unformapago.Leer();
                                row.Cells["cuenta"].Value = unformapago.cuentacontable;
                            }

                            else if (MdlVariables.tipoPago == 1)
                            {
                                unformapago.LeerFormaPagoAnticipo();
                                row.Cells["cuenta"].Value = unformapago.cuentacontable;
                            }

                            // When RevisaKhipu returns true, the line gets a fixed current-account
                            // code and document type 33 instead of the client's rut.
                            if (unformapago.RevisaKhipu())
                            {
                                row.Cells["ctacte"].Value = "76187287";
                                row.Cells["tipo_docto"].Value = 33; //factura afecta
                            }
                            else
                            {
                                row.Cells["ctacte"].Value = fila["rut"];

                                // The document type is chosen in this order: cheque, when
                                // DctoaFecha is 1; anticipo, when forma_pago contains "ANTICIPO";
                                // otherwise the row's own tipondcto.
                                if (Convert.ToDouble(unformapago.DctoaFecha) == 1) //el pago es un cheque
                                    row.Cells["tipo_docto"].Value = ParametrosFin.cheque;
                                else if (fila["forma_pago"].ToString().Contains("ANTICIPO"))// es un anticipo
                                    row.Cells["tipo_docto"].Value = ParametrosFin.anticipo;
                                else
                                    row.Cells["tipo_docto"].Value = fila["tipondcto"];
                            }
                            row.Cells["fpago"].Value = fila["codpago"];
                            row.Cells["serie"].Value = fila["numero_cheque"];

                            // A cheque debits total_pago, the whole cheque amount, once per
                            // payment. Other methods debit monto_pago, the part applied to this
                            // document.
                            if (Convert.ToDouble(unformapago.DctoaFecha) == 1) //es un cheque
                            {
                                row.Cells["debe"].Value = fila["total_pago"];
                                row.Cells["haber"].Value = 0;
                                row.Cells["glosa_linea"].Value = fila["forma_pago"] + " N° " + fila["numero_cheque"];
                                row.Cells["num_docto"].Value = fila["numero_cheque"];
                                row.Cells["vencimiento"].Value = fila["vencimiento"];
                                row.Cells["orden"].Value = 2;
                                row.Cells["codsii"].Value = 0;
                                // LeerUnidadNegocioPago takes the current account, a document type
                                // code and a number, and its result is read from
                                // objConceptos.uninegPago right after the call. For cheques it is
                                // given the fixed code 4 and the cheque number.
                                objConceptos.LeerUnidadNegocioPago(Convert.ToInt32(row.Cells["ctacte"].Value), 4, Convert.ToInt32(fila["numero_cheque"]));
                                row.Cells["uni_negocio"].Value = objConceptos.uninegPago;
                                row.Cells["id"].Value = 0;
                            }
                            else
                            {
                                row.Cells["debe"].Value = fila["monto_pago"];
                                row.Cells["haber"].Value = 0;
                                // An anticipo uses numero_cheque as its number and
                                // ParametrosFin.anticipo as both codsii and the lookup type.
                                if (fila["forma_pago"].ToString().Contains("ANTICIPO"))
                                {
                                    row.Cells["glosa_linea"].Value = fila["forma_pago"] + " N° " + fila["numero_cheque"];
                                    row.Cells["num_docto"].Value = fila["numero_cheque"];
                                    row.Cells["codsii"].Value = ParametrosFin.anticipo;
                                    objConceptos.LeerUnidadNegocioPago(Convert.ToInt32(row.Cells["ctacte"].Value), ParametrosFin.anticipo, Convert.ToInt32(fila["numero_cheque"]));
                                }
                                else
                                {
                                    // Other methods use the paid document's number and type, and
                                    // the gloss also shows the bank.
                                    row.Cells["glosa_linea"].Value = fila["forma_pago"] + " N° " + fila["ndcto"] + " - " + fila["banco"];
                                    row.Cells["num_docto"].Value = fila["ndcto"];
                                    row.Cells["codsii"].Value = fila["tipondcto"];
                                    objConceptos.LeerUnidadNegocioPago(Convert.ToInt32(row.Cells["ctacte"].Value), Convert.ToInt32(fila["tipondcto"]), Convert.ToInt32(fila["ndcto"]));
                                }
                                row.Cells["vencimiento"].Value = fila["vencimiento"];
                                row.Cells["orden"].Value = 2;
                                row.Cells["uni_negocio"].Value = objConceptos.uninegPago;
                                row.Cells["id"].Value = 0;
                            }
                        }
                        else
                        {
                            // Later rows of the same payment: the method is reread for this row's
                            // codpago, and a debit line is added only if it is not a cheque,
                            // because the cheque's full total was already debited on the first
                            // row. Example: a 300 cheque covering documents of 100 and 200 gives
                            // one 300 debit and two credits of 100 and 200; a transfer gives
                            // debits of 100 and 200 instead.
                            unformapago.codpag = Convert.ToString(fila["codpago"]);
                            unformapago.Leer();
                            if (Convert.ToDouble(unformapago.DctoaFecha) != 1)
                            {
                                id = dgvComprobante.Rows.Add();
                                var row = dgvComprobante.Rows[id];
                                if (MdlVariables.tipoPago == 2)
                                {
                                    unformapago.Leer();
                                    row.Cells["cuenta"].Value = unformapago.cuentacontable;
                                }
                                else if (MdlVariables.tipoPago == 1) //anticipo
                                {
                                    unformapago.LeerFormaPagoAnticipo();
                                    row.Cells["cuenta"].Value = unformapago.cuentacontable;
                                }
                                if (unformapago.RevisaKhipu())
                                {
                                    row.Cells["ctacte"].Value = "76187287";
                                    row.Cells["tipo_docto"].Value = 33; //factura afecta
                                }
                                else
                                {
                                    row.Cells["ctacte"].Value = fila["rut"];

                                    if (Convert.ToDouble(unformapago.DctoaFecha) == 1) // el pago es un cheque
                                        row.Cells["tipo_docto"].Value = ParametrosFin.cheque;
                                    // es un anticipo
                                    else
                                    {
                                        if (fila["forma_pago"].ToString().Contains("ANTICIPO"))
                                            row.Cells["tipo_docto"].Value = ParametrosFin.anticipo;
                                        else
                                            row.Cells["tipo_docto"].Value = fila["tipondcto"];
                                    }
                                }

                                // Builds the same fields as the non-cheque case of the first row,
                                // so every document of a non-cheque payment gets its own debit for
                                // monto_pago.
                                row.Cells["debe"].Value = fila["monto_pago"];
                                row.Cells["haber"].Value = 0;
                                if (fila["forma_pago"].ToString().Contains("ANTICIPO"))
                                {
                                    row.Cells["glosa_linea"].Value = fila["forma_pago"] + " N° " + fila["numero_cheque"];
                                    row.Cells["num_docto"].Value = fila["numero_cheque"];
                                    row.Cells["codsii"].Value = ParametrosFin.anticipo;
                                    objConceptos.LeerUnidadNegocioPago(Convert.ToInt32(row.Cells["ctacte"].Value), ParametrosFin.anticipo, Convert.ToInt32(fila["numero_cheque"]));
                                }
                                else
                                {
                                    row.Cells["glosa_linea"].Value = fila["forma_pago"] + " N° " + fila["ndcto"] + " - " + fila["banco"];
                                    row.Cells["num_docto"].Value = fila["ndcto"];
                                    row.Cells["codsii"].Value = fila["tipondcto"];
                                    objConceptos.LeerUnidadNegocioPago(Convert.ToInt32(row.Cells["ctacte"].Value), Convert.ToInt32(fila["tipondcto"]), Convert.ToInt32(fila["ndcto"]));
                                }
                                row.Cells["vencimiento"].Value = fila["vencimiento"];
                                row.Cells["orden"].Value = 2;
                                row.Cells["uni_negocio"].Value = objConceptos.uninegPago;
                                row.Cells["id"].Value = 0;
                            }
                        }

                        // Every sorted row, whether or not it starts a payment, gets a client
                        // credit line for monto_pago with the document's type, number and due date
                        // fecven. This line carries the document row's id, while payment-method
                        // lines carry 0.
                        id = dgvComprobante.Rows.Add();
                        var cliRow = dgvComprobante.Rows[id];
                        cliRow.Cells["cuenta"].Value = ParametrosFin.ctacliente;
                        cliRow.Cells["ctacte"].Value = fila["rut"];
                        cliRow.Cells["debe"].Value = 0;
                        cliRow.Cells["haber"].Value = fila["monto_pago"];
                        cliRow.Cells["glosa_linea"].Value = fila["tipo_docto"] + " N°" + fila["ndcto"] + " " + fila["nombre_cliente"];
                        cliRow.Cells["tipo_docto"].Value = fila["tipondcto"];
                        cliRow.Cells["num_docto"].Value = fila["ndcto"];
                        cliRow.Cells["vencimiento"].Value = fila["fecven"];
                        cliRow.Cells["orden"].Value = 1;
                        cliRow.Cells["codsii"].Value = fila["tipondcto"];
                        objConceptos.LeerUnidadNegocioPago(Convert.ToInt32(cliRow.Cells["ctacte"].Value), Convert.ToInt32(fila["tipondcto"]), Convert.ToInt32(fila["ndcto"]));
                        cliRow.Cells["uni_negocio"].Value = objConceptos.uninegPago;
                        cliRow.Cells["id"].Value = fila["id"];
                        // Stored after the credit line so that the next row can tell whether it
                        // belongs to the same payment.
                        idFormaPago = Convert.ToInt32(fila["idPago"]);
                    }

                }

                // The dialog opens only when at least one line was built; with no lines,
                // CentralizacionOK stays false and the list is not refreshed.
                if ((dgvComprobante.Rows.Count > 0))
                {
                    String[] Contabilizados = new string[3];
                    // CentralizacionPagos is true only while the modal dialog is open and is set
                    // back to false below.
                    MdlVariables.CentralizacionPagos = true;
                    My.MyProject.Forms.FrmContabilizacion.ShowDialog();
                    // When the form leaves a value in its Tag, that value is read as a string
                    // array.
                    if (Information.IsNothing(My.MyProject.Forms.FrmContabilizacion.Tag) == false)
                        Contabilizados = (string[])My.MyProject.Forms.FrmContabilizacion.Tag;
                }
               
                // CentralizacionOK was reset to false at the start, so the payment list is
                // refiltered only when it is true after the dialog closes.
                if ((MdlVariables.CentralizacionOK))
                    Filtrar_Pagos();
                MdlVariables.CentralizacionPagos=false;
                My.MyProject.Forms.FrmContabilizacion.Close();
            }
        }

        /// <summary>
        /// Refilters the payments only after the grid has been loaded once and its Tag set, so
        /// combo changes made before that do nothing.
        /// </summary>
        private void CmbTipoPagos_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            if ((Information.IsNothing(DgvListaPagos.Tag) == false))
            {
                Filtrar_Pagos();
            }
        }

        private void BtnIngSocios_Click(System.Object sender, System.EventArgs e)
        {
            // Uses the project's default instance of the form, so repeated clicks bring back the
            // same form instead of creating a new one.
            My.MyProject.Forms.FrmIngresoSocios.Activate();
            My.MyProject.Forms.FrmIngresoSocios.Show();
        }

        private void BtnInscripcionesSocios_Click(System.Object sender, System.EventArgs e)
        {
            My.MyProject.Forms.frmInscripcionSocios.Activate();
            My.MyProject.Forms.frmInscripcionSocios.Show();
        }

        /// <summary>
        /// Closing only hides the tab; its grid and filters keep their state.
        /// </summary>
        private void BtnCerrarInscrip_Click(System.Object sender, System.EventArgs e)
        {
            SuperTabItemInscripciones.Visible = false;
        }

        private void btnFiltrarInscrip_Click(System.Object sender, System.EventArgs e)
        {
            Filtrar_Inscripciones();
        }

        private void BtnExportarInscrip_Click(System.Object sender, System.EventArgs e)
        {
            // Exports the enrollments grid as currently shown, including the active filters.
            GridAExcel(dgvListaInscripciones);
        }

        private void BtnListaSocios_Click(System.Object sender, System.EventArgs e)
        {
            Grilla_Socios();
        }

        private void BtnFiltrarSocios_Click(System.Object sender, System.EventArgs e)
        {
            Filtrar_Socios();
        }

        private void BtnListaInscripciones_Click(System.Object sender, System.EventArgs e)
        {
            Grilla_Inscripciones();
        }

        private void BtnCerrarSocios_Click(System.Object sender, System.EventArgs e)
        {
            SuperTabItemSocios.Visible = false;
        }

        private void BtnExportarSocios_Click(System.Object sender, System.EventArgs e)
        {
            GridAExcel(DgvListaSocios);
        }

        /// <summary>
        /// Opens the enrollments list. If the tab is already visible it is only selected and the
        /// current filters are kept. Otherwise the filters go back to their defaults (today only,
        /// every document type, unit and concept, and both contabilized states), and the list is
        /// filtered once.
        /// </summary>
        private void Grilla_Inscripciones()
        {
            if (SuperTabItemInscripciones.Visible == true)
                SuperTabControl1.SelectedTab = SuperTabItemInscripciones;
            else
            {
                // Tag is null while the controls are reset and becomes true only after the first
                // filter, which marks the grid as loaded.
                dgvListaInscripciones.Tag = null;
                if ((SuperTabItemInscripciones.Visible == false))
                {
                    // Only the today option is left checked, so the first load shows the current
                    // day.
                    CkAñoActual.Checked = false;
                    CkAñoAntes.Checked = false;
                    CkMesActual.Checked = false;
                    CkHoy.Checked = true;
                    llenaComboDoctosInscripciones();
                    llenaUniNegocioInscripciones();
                    llenaConceptosInscripciones();
                    // Value 0 is selected only when the combo filled just above has items.
                    if ((CmbDoctosInscrip.Items.Count > 0))
                    {
                        CmbDoctosInscrip.SelectedValue = 0;
                    }

                    if ((CmbUniNegocioInscrip.Items.Count > 0))
                    {
                        CmbUniNegocioInscrip.SelectedValue = 0;
                    }

                    if ((cmbConceptos.Items.Count > 0))
                    {
                        cmbConceptos.SelectedValue = 0;
                    }
                    // Of the three contabilization states, only the one for all records is
                    // checked.
                    CheckContabilizadosInscrip.Checked = false;
                    CheckNoContabilizadoInscrip.Checked = false;
                    CheckContabilizadosTodosInscrip.Checked = true;
                }

                // Filters with the default settings before Tag is set to true.
                Filtrar_Inscripciones();
                dgvListaInscripciones.Tag = true;
            }
        }
    }
}
