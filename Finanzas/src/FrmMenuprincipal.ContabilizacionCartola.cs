/*
 * Turns the checked bank statement rows in DgvListaCartola into journal lines and hands them to
 * FrmCentralizacionGrilla for review. The click handler first validates the selection: at least
 * one checked row, a bank chosen in ComboMisBancosCartola, and all checked dates in a single month
 * and year. It then rebuilds the columns of that form's dgvComprobante grid. For each checked row
 * it writes one bank-side line plus one or more counterpart lines, taken from
 * sp_finRendicionDetalle when that returns rows and from the bank's own account otherwise.
 * SuperTabItemCartola.Tag chooses between two layouts, and in the second one it also decides which
 * side a positive amount lands on. When the grid holds more than one row the review form is shown
 * modally, and a non-null Tag on return reloads the list through Filtrar_Cartola.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Instrumentation;

namespace Finanzas
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class FrmMenuprincipal : Office2007RibbonForm
    {
        /// <summary>
        /// Every early return happens before the review form is shown, so the only visible
        /// leftovers are rows already written into the shared dgvComprobante grid of the review
        /// form's default instance.
        /// </summary>
        private void BtnContabilizarCartola_Click(object sender, EventArgs e)
        {
            // A becomes true as soon as any row's first cell converts to true, and the loop breaks
            // there. The reset inside the loop body only covers the unchecked rows that come
            // before the first checked one.
            bool A = false;
            string EstMes, EstAño;
            // Con records whether the selection check passed; it is set true just before the month
            // and year check that it guards.
            bool Con;

            {
                foreach (DataGridViewRow row in DgvListaCartola.Rows)
                {
                    if (Conversions.ToBoolean(row.Cells[0].Value))
                    {
                        A = true;
                        break;
                    }

                    A = false;
                }
            }

            // With nothing checked the alert is the only effect: the whole else branch, including
            // the grid rebuild and the dialog, is skipped.
            if (A == false)
            {
                MdlVariables.Alerta_Msgbox("Seleccione Item", "Alerta");
                Con = false;
            }
            else
            {
                Con = true;

                // Index 0 is treated as the placeholder entry, so a real bank must sit at index 1
                // or above. An empty combo is rejected separately with its own message.
                if (ComboMisBancosCartola.Items.Count > 0)
                {
                    if (ComboMisBancosCartola.SelectedIndex == 0)
                    {
                        MdlVariables.Alerta_Msgbox("Debe seleccionar un Banco", "Alerta");
                        return;
                    }
                }
                else
                {
                    MdlVariables.Alerta_Msgbox("Combo de Bancos sin datos", "Alerta");
                    return;
                }

                if (Con == true)
                {
                    // Month and year are tracked in two separate lists of distinct values, and
                    // either list reaching two entries stops the run. For example, a row from
                    // March of one year and a row from March of the next share month "03" but give
                    // two years, so they are rejected even though the months match.
                    List<string> AñoL = new List<string>();
                    List<string> EstMesL = new List<string>();

                    foreach (DataGridViewRow withBlock1 in DgvListaCartola.Rows)
                    {
                        // This loop reads the cell named "CheckBox", while the other loops in the
                        // method test column index 0.
                        if (Operators.ConditionalCompareObjectEqual(withBlock1.Cells["CheckBox"].Value, true, false))
                        {
                            // The "00" and "0000" formats pad to a fixed width, so month 3 becomes
                            // "03" and the Contains checks compare equal-length strings.
                            EstMes = Strings.Format(DateAndTime.Month(Conversions.ToDate(withBlock1.Cells["fecha"].Value)), "00");
                            EstAño = Strings.Format(DateAndTime.Year(Conversions.ToDate(withBlock1.Cells["fecha"].Value)), "0000");

                            if (EstMesL.Contains(EstMes))
                            {
                            }
                            else
                            {
                                EstMesL.Add(EstMes);
                            }

                            var L = EstMesL.Count;
                            if (L > 1)
                            {
                                Interaction.MsgBox("Debes Contabilizar el mismo Mes y el mismo Año", Constants.vbExclamation, "Finanzas");
                                return;
                            }

                            if (AñoL.Contains(EstAño))
                            {
                            }
                            else
                            {
                                AñoL.Add(EstAño);
                            }

                            var A1 = AñoL.Count;
                            if (A1 > 1)
                            {
                                Interaction.MsgBox("Debes Contabilizar el mismo Mes y el mismo Año", Constants.vbExclamation, "Finanzas");
                                return;
                            }
                        }
                    }
                }

                // ParametrosCon is a form field. Its Periodo is used only after the Leer call
                // further down, and is then passed as @periodo to every stored procedure call in
                // both layouts.
                ParametrosCon = new ClsParametrosCon(MdlVariables.StrCon);
                var gasCon = new clsConceptos(MdlVariables.StrCon);
                var cTc = new ClsCartola(MdlVariables.StrCon);

                // The new DataGridViewX only serves as a placeholder until the variable is
                // repointed to the review form's dgvComprobante. Every row added below goes into
                // that grid.
                var Grilla = new DataGridViewX();
                {
                    Grilla.Rows.Clear();

                    // Rows are cleared on the review form's grid before the reference switch, so
                    // lines from an earlier click do not mix with this run.
                    Finanzas.My.MyProject.Forms.FrmCentralizacionGrilla.dgvComprobante.Rows.Clear();
                    Grilla = Finanzas.My.MyProject.Forms.FrmCentralizacionGrilla.dgvComprobante;
                    Grilla.DataSource = null;
                    // These column names are the keys that every later Cells[...] lookup uses in
                    // both layouts, so renaming one here means renaming it in every assignment
                    // below.
                    Grilla.Columns.Add("id_cartola", "");
                    Grilla.Columns.Add("cuenta", "");
                    Grilla.Columns.Add("debe", "");
                    Grilla.Columns.Add("haber", "");
                    Grilla.Columns.Add("ctacte", "");
                    Grilla.Columns.Add("item", "");
                    Grilla.Columns.Add("tipo_docto", "");
                    Grilla.Columns.Add("num_docto", "");
                    Grilla.Columns.Add("analisis", "");
                    Grilla.Columns.Add("uni_negocio", "");
                    Grilla.Columns.Add("moneda", "");
                    Grilla.Columns.Add("flujo", "");
                    Grilla.Columns.Add("tasa_cambio", "");
                    Grilla.Columns.Add("vencimiento", "");
                    Grilla.Columns.Add("glosa_linea", "");
                    Grilla.Columns.Add("fecha", "");
                    Grilla.Columns.Add("descripcion", "");
                    Grilla.Columns.Add("id_concepto", "");
                    Grilla.Columns.Add("idAnticipo", "");

                    // Moving the current cell to row 0 makes CurrentRow the first statement row.
                    // The bank id read next therefore comes from that row, whichever rows are
                    // checked.
                    if (DgvListaCartola.Rows.Count > 0)
                    {
                        DgvListaCartola.CurrentCell = DgvListaCartola.Rows[0].Cells[0];
                        DgvListaCartola.Focus();
                    }
                }

                {
                    // The bank record is looked up by the first row's id_MisBancos, or by "0" when
                    // that cell holds Nothing. After Leer, its cuenta, cuentaafecha, itemgasto,
                    // tipodocto and unineg values fill the bank-side fields of the lines built
                    // below.
                    var withBlock3 = new ClsMisBancos(MdlVariables.StrCon);
                    if (!Information.IsNothing(DgvListaCartola.CurrentRow.Cells["id_MisBancos"].Value))
                        withBlock3.id_misbancos = DgvListaCartola.CurrentRow.Cells["id_MisBancos"].Value.ToString();
                    else
                    {
                        withBlock3.id_misbancos = "0";
                    }
                    long Existe = 0L;
                    // One open connection serves every stored procedure call in the loops. The
                    // adapter starts with empty command text and gets the real text and parameters
                    // for each statement row.
                    using (var conn = new SqlConnection(MdlVariables.StrCon))
                    {
                        withBlock3.Leer(true, false);
                        var strSQL = "";
                        conn.Open();
                        var dataAdapter = new SqlDataAdapter(strSQL, conn);

                        // Leer must run before the loops because ParametrosCon.Periodo feeds the
                        // @periodo parameter of each call.
                        ParametrosCon.Leer();
                        var DtMis = new DataTable();

                        // planCuentas is a form field that is looked up for each detail line in
                        // the second layout. Its period is the current calendar year, not the
                        // month and year of the checked rows.
                        planCuentas = new ClsPlandeCuentas(MdlVariables.StrCon);
                        planCuentas.Periodo = DateAndTime.Now.Year;

                        // Tag is compared as a number here. The value 1 selects the first layout;
                        // any other value falls to the else branch, where Tag 2 also swaps the
                        // debit and credit sides.
                        if (Conversions.ToDouble(SuperTabItemCartola.Tag.ToString()) == 1d)
                        {
                            foreach (DataGridViewRow row in DgvListaCartola.Rows)
                            {
                                // Only rows whose first cell converts to the integer 1 are
                                // processed in this layout.
                                if (Conversions.ToInteger(row.Cells[0].Value) == 1)
                                {
                                    // This first line for each statement row is the bank side. It
                                    // is posted to cuentaafecha, with the row's rut as ctacte and
                                    // the bank's itemgasto and tipodocto.
                                    int rowindex = Grilla.Rows.Add();
                                    DataGridViewRow rowDoc = Grilla.Rows[rowindex];
                                    rowDoc.Cells["ctacte"].Value = row.Cells["rut"].Value;
                                    rowDoc.Cells["item"].Value = withBlock3.itemgasto;
                                    rowDoc.Cells["tipo_docto"].Value = withBlock3.tipodocto;
                                    rowDoc.Cells["num_docto"].Value = row.Cells["numDocumento"].Value;
                                    rowDoc.Cells["analisis"].Value = 0;
                                    rowDoc.Cells["uni_negocio"].Value = 0;
                                    rowDoc.Cells["moneda"].Value = 0;
                                    rowDoc.Cells["flujo"].Value = 0;
                                    rowDoc.Cells["vencimiento"].Value = 0;
                                    // The glosa is the fixed text followed by the document number,
                                    // so document 4512 gives "CHEQUE N° 4512"; the counterpart
                                    // lines of this layout reuse the same text.
                                    rowDoc.Cells["glosa_linea"].Value = "CHEQUE N° " + row.Cells["numDocumento"].Value;
                                    rowDoc.Cells["fecha"].Value = row.Cells["fecha"].Value;
                                    rowDoc.Cells["id_cartola"].Value = row.Cells["id"].Value;
                                    rowDoc.Cells["cuenta"].Value = withBlock3.cuentaafecha;

                                    // A positive amount goes to debe and a negative one goes to
                                    // haber with its sign removed. For example, 150000 gives debe
                                    // 150000 and haber 0, while -80000 gives debe 0 and haber
                                    // 80000.
                                    if (Operators.ConditionalCompareObjectGreater(row.Cells["monto"].Value, 0, false))
                                    {
                                        rowDoc.Cells["debe"].Value = row.Cells["monto"].Value;
                                        rowDoc.Cells["haber"].Value = 0;
                                    }
                                    else
                                    {
                                        rowDoc.Cells["debe"].Value = 0;
                                        rowDoc.Cells["haber"].Value = Operators.MultiplyObject(row.Cells["monto"].Value, -1);
                                    }

                                    rowDoc.Cells["descripcion"].Value = row.Cells["descripcion"].Value;
                                    rowDoc.Cells["id_concepto"].Value = 0;
                                    rowDoc.Cells["idAnticipo"].Value = row.Cells["idAnticipo"].Value;

                                    // Mode 2 of sp_finRendicionDetalle returns the accounting
                                    // detail for this statement row. A null id_cartola or
                                    // id_rendicion is sent as DBNull, because a parameter whose
                                    // Value is null counts as not supplied.
                                    strSQL = "exec sp_finRendicionDetalle 2 ,@id_cartola,@periodo,@id_rendicion";

                                    dataAdapter.SelectCommand.CommandText = strSQL;
                                    // Parameters are cleared each time because the same command
                                    // object is reused for every statement row.
                                    dataAdapter.SelectCommand.Parameters.Clear();
                                    dataAdapter.SelectCommand.Parameters.AddWithValue("@id_cartola", rowDoc.Cells["id_cartola"].Value ?? DBNull.Value);
                                    dataAdapter.SelectCommand.Parameters.AddWithValue("@periodo", ParametrosCon.Periodo);
                                    dataAdapter.SelectCommand.Parameters.AddWithValue("@id_rendicion", row.Cells["id_rendicion"].Value ?? DBNull.Value);
                                    // Clearing DtMis before Fill keeps the detail rows of one
                                    // statement row from being appended to the next one's.
                                    DtMis.Rows.Clear();
                                    dataAdapter.Fill(DtMis);

                                    // Each detail row becomes a counterpart line on the side
                                    // opposite the bank line, so a positive detail monto goes to
                                    // haber. A bank line of debe 150000 with details of 100000 and
                                    // 50000 gets haber lines of 100000 and 50000, and the entry
                                    // balances.
                                    if (DtMis.Rows.Count > 0)
                                    {
                                        foreach (DataRow row1 in DtMis.Rows)
                                        {
                                            rowindex = Grilla.Rows.Add();
                                            rowDoc = Grilla.Rows[rowindex];
                                            // Detail lines carry the statement row's id in
                                            // id_cartola, which ties each counterpart to its bank
                                            // line in the review grid.
                                            rowDoc.Cells["id_cartola"].Value = row.Cells["id"].Value;
                                            rowDoc.Cells["cuenta"].Value = row1["cuenta"];
                                            rowDoc.Cells["ctacte"].Value = row1["ctacte"];
                                            rowDoc.Cells["tipo_docto"].Value = row1["tipo_docto"];
                                            rowDoc.Cells["num_docto"].Value = row1["num_docto"];
                                            rowDoc.Cells["vencimiento"].Value = row1["vencimiento"];
                                            rowDoc.Cells["item"].Value = row1["item"];
                                            rowDoc.Cells["analisis"].Value = row1["analisis"];
                                            rowDoc.Cells["uni_negocio"].Value = row1["uni_negocio"];
                                            rowDoc.Cells["moneda"].Value = row1["moneda"];
                                            rowDoc.Cells["tasa_cambio"].Value = row1["tasa_cambio"];
                                            rowDoc.Cells["glosa_linea"].Value = "CHEQUE N° " + row.Cells["numDocumento"].Value;
                                            rowDoc.Cells["fecha"].Value = row.Cells["fecha"].Value;
                                            //  Debe o Haber
                                            if (Operators.ConditionalCompareObjectGreater(row1["monto"], 0, false))
                                            {
                                                rowDoc.Cells["debe"].Value = 0;
                                                rowDoc.Cells["haber"].Value = row1["monto"];
                                            }
                                            else
                                            {
                                                rowDoc.Cells["debe"].Value = Operators.MultiplyObject(row1["monto"], -1);
                                                rowDoc.Cells["haber"].Value = 0;
                                            }

                                            rowDoc.Cells["descripcion"].Value = row.Cells["descripcion"].Value;
                                            // Detail lines take id_concepto from the statement
                                            // row's concepto cell, while the bank line and the
                                            // fallback line write 0.
                                            rowDoc.Cells["id_concepto"].Value = row.Cells["concepto"].Value;
                                            rowDoc.Cells["idAnticipo"].Value = row.Cells["idAnticipo"].Value;
                                        }
                                    }
                                    else
                                    {
                                        // With no detail rows, the counterpart is a single line on
                                        // the bank's cuenta for the full amount, on the opposite
                                        // side. Its vencimiento is set to the current date and
                                        // time, and uni_negocio and flujo are taken from the
                                        // statement row.
                                        rowindex = Grilla.Rows.Add();
                                        rowDoc = Grilla.Rows[rowindex];
                                        rowDoc.Cells["ctacte"].Value = 0;
                                        rowDoc.Cells["item"].Value = withBlock3.itemgasto;
                                        rowDoc.Cells["tipo_docto"].Value = 0;
                                        rowDoc.Cells["num_docto"].Value = 0;
                                        rowDoc.Cells["analisis"].Value = 0;
                                        rowDoc.Cells["uni_negocio"].Value = row.Cells["uniNeg"].Value;
                                        rowDoc.Cells["moneda"].Value = 0;
                                        rowDoc.Cells["vencimiento"].Value = DateAndTime.Now;
                                        rowDoc.Cells["glosa_linea"].Value = row.Cells["descripcion"].Value;
                                        rowDoc.Cells["fecha"].Value = row.Cells["fecha"].Value;
                                        rowDoc.Cells["id_cartola"].Value = row.Cells["id"].Value;
                                        rowDoc.Cells["cuenta"].Value = withBlock3.cuenta;

                                        if (Operators.ConditionalCompareObjectGreater(row.Cells["monto"].Value, 0, false))
                                        {
                                            rowDoc.Cells["debe"].Value = 0;
                                            rowDoc.Cells["haber"].Value = row.Cells["monto"].Value;
                                        }
                                        else
                                        {
                                            rowDoc.Cells["debe"].Value = Operators.MultiplyObject(row.Cells["monto"].Value, -1);
                                            rowDoc.Cells["haber"].Value = 0;
                                        }

                                        rowDoc.Cells["descripcion"].Value = row.Cells["descripcion"].Value;
                                        rowDoc.Cells["flujo"].Value = row.Cells["flujo"].Value;
                                        rowDoc.Cells["id_concepto"].Value = 0;
                                        rowDoc.Cells["idAnticipo"].Value = row.Cells["idAnticipo"].Value;
                                    }
                                }
                            }

                        }
                        else
                        {
                            foreach (DataGridViewRow Fila in DgvListaCartola.Rows)
                            {
                                // In this layout a row is processed when its first cell compares
                                // equal to 1 under Visual Basic object comparison.
                                if (Conversions.ToInteger(Operators.CompareObjectEqual(Fila.Cells[0].Value, 1, false)) != 0)
                                {
                                    int rowindex = Grilla.Rows.Add();
                                    DataGridViewRow rowDoc = Grilla.Rows[rowindex];

                                    // Row Tag 1 marks the bank-side line of each statement row in
                                    // the review grid; counterpart lines keep a null Tag.
                                    rowDoc.Tag = 1;
                                    rowDoc.Cells["id_cartola"].Value = Fila.Cells["id"].Value;
                                    rowDoc.Cells["cuenta"].Value = withBlock3.cuenta;
                                    rowDoc.Cells["ctacte"].Value = 0;
                                    rowDoc.Cells["tipo_docto"].Value = withBlock3.tipodocto;
                                    rowDoc.Cells["num_docto"].Value = 0;
                                    rowDoc.Cells["vencimiento"].Value = 0;
                                    rowDoc.Cells["item"].Value = withBlock3.itemgasto;
                                    rowDoc.Cells["analisis"].Value = 0;
                                    rowDoc.Cells["uni_negocio"].Value = withBlock3.unineg;
                                    rowDoc.Cells["moneda"].Value = 0;
                                    rowDoc.Cells["flujo"].Value = Fila.Cells["flujo"].Value;
                                    rowDoc.Cells["tasa_cambio"].Value = 0;
                                    rowDoc.Cells["glosa_linea"].Value = "";
                                    rowDoc.Cells["fecha"].Value = Fila.Cells["fecha"].Value;
                                    // debe is preset to 0 and then overwritten by the side logic
                                    // below, which sets both debe and haber in every case.
                                    rowDoc.Cells["debe"].Value = 0;
                                    rowDoc.Cells["id_concepto"].Value = 0;
                                    rowDoc.Cells["idAnticipo"].Value = Fila.Cells["idAnticipo"].Value;

                                    // With Tag 2, a positive amount is posted to haber and a
                                    // negative one to debe; with any other Tag the sides are
                                    // swapped. For example, an amount of 200000 gives haber 200000
                                    // under Tag 2 and debe 200000 otherwise.
                                    if (Operators.ConditionalCompareObjectEqual(SuperTabItemCartola.Tag, 2, false))
                                        if (Operators.ConditionalCompareObjectGreater(Fila.Cells["monto"].Value, 0, false))
                                        {
                                            rowDoc.Cells["debe"].Value = 0;
                                            rowDoc.Cells["haber"].Value = Fila.Cells["monto"].Value;
                                        }
                                        else
                                        {
                                            rowDoc.Cells["debe"].Value = Operators.MultiplyObject(Fila.Cells["monto"].Value, -1);
                                            rowDoc.Cells["haber"].Value = 0;
                                        }
                                    else
                                        if (Operators.ConditionalCompareObjectGreater(Fila.Cells["monto"].Value, 0, false))
                                        {
                                            rowDoc.Cells["debe"].Value = Fila.Cells["monto"].Value;
                                            rowDoc.Cells["haber"].Value = 0;
                                        }
                                        else
                                        {
                                            rowDoc.Cells["debe"].Value = 0;
                                            rowDoc.Cells["haber"].Value = Operators.MultiplyObject(Fila.Cells["monto"].Value, -1);
                                        }

                                    rowDoc.Cells["descripcion"].Value = Fila.Cells["descripcion"].Value;


                                    // Rendición de Fondos
                                    strSQL = "exec sp_finRendicionDetalle 2 ,@id_cartola,@periodo,@id_rendicion";

                                    dataAdapter.SelectCommand.CommandText = strSQL;
                                    dataAdapter.SelectCommand.Parameters.Clear();
                                    dataAdapter.SelectCommand.Parameters.AddWithValue("@id_cartola", Fila.Cells["id"].Value ?? DBNull.Value);
                                    dataAdapter.SelectCommand.Parameters.AddWithValue("@periodo", ParametrosCon.Periodo);
                                    dataAdapter.SelectCommand.Parameters.AddWithValue("@id_rendicion", Fila.Cells["id_rendicion"].Value ?? DBNull.Value);
                                    DtMis.Rows.Clear();
                                    dataAdapter.Fill(DtMis);

                                    // Any check failure below aborts the whole run with this
                                    // message. Lines already added stay in the grid, and the
                                    // review form is not shown.
                                    var Mensaje = "Revisar en bancos, opción movimientos bancarios y corregir detalle contable.";
                                    if (DtMis.Rows.Count > 0)
                                    {
                                        foreach (DataRow Row in DtMis.Rows)
                                        {
                                            rowindex = Grilla.Rows.Add();
                                            rowDoc = Grilla.Rows[rowindex];
                                            rowDoc.Cells["id_cartola"].Value = Fila.Cells["id"].Value;
                                            rowDoc.Cells["cuenta"].Value = Row["cuenta"];

                                            // Each detail line's account is read from the plan, so
                                            // that its MarcaCtacte and MarcaDocumento flags decide
                                            // whether a zero ctacte or document is allowed.
                                            planCuentas.Cuenta = Conversions.ToString(rowDoc.Cells["cuenta"].Value);
                                            planCuentas.Leer(false);

                                            // A zero ctacte is accepted only when the account has
                                            // MarcaCtacte 0, and it is then stored as 0.
                                            if (Operators.ConditionalCompareObjectNotEqual(Row["ctacte"], 0, false))
                                                rowDoc.Cells["ctacte"].Value = Row["ctacte"];
                                            else
                                            {
                                                if (planCuentas.MarcaCtacte != 0)
                                                {
                                                    MdlVariables.Alerta_Msgbox(Mensaje, "Alerta");
                                                    return;
                                                }

                                                rowDoc.Cells["ctacte"].Value = 0;
                                            }

                                            // A zero tipo_docto on an account with MarcaDocumento
                                            // 0 leaves the cell unassigned, whereas ctacte and
                                            // num_docto are written as 0 in the same case.
                                            if (Operators.ConditionalCompareObjectNotEqual(Row["tipo_docto"], 0, false))
                                                rowDoc.Cells["tipo_docto"].Value = Row["tipo_docto"];
                                            else if (planCuentas.MarcaDocumento != 0)
                                            {
                                                MdlVariables.Alerta_Msgbox(Mensaje, "Alerta");
                                                return;
                                            }

                                            // num_docto is checked against the same MarcaDocumento
                                            // flag as tipo_docto, so an account that requires
                                            // documents needs both values to be non-zero.
                                            if (Operators.ConditionalCompareObjectNotEqual(Row["num_docto"], 0, false))
                                                rowDoc.Cells["num_docto"].Value = Row["num_docto"];
                                            else
                                            {
                                                if (planCuentas.MarcaDocumento != 0)
                                                {
                                                    MdlVariables.Alerta_Msgbox(Mensaje, "Alerta");
                                                    return;
                                                }

                                                rowDoc.Cells["num_docto"].Value = 0;
                                            }

                                            rowDoc.Cells["vencimiento"].Value = Row["vencimiento"];
                                            rowDoc.Cells["item"].Value = Row["item"];
                                            rowDoc.Cells["analisis"].Value = Row["analisis"];
                                            rowDoc.Cells["uni_negocio"].Value = Row["uni_negocio"];
                                            rowDoc.Cells["moneda"].Value = Row["moneda"];
                                            rowDoc.Cells["tasa_cambio"].Value = Row["tasa_cambio"];
                                            // In this layout glosa_linea comes from the detail row
                                            // itself, where the first layout writes the cheque
                                            // number text.
                                            rowDoc.Cells["glosa_linea"].Value = Row["glosa_linea"];
                                            rowDoc.Cells["fecha"].Value = Fila.Cells["fecha"].Value;
                                            rowDoc.Cells["debe"].Value = 0;
                                            rowDoc.Cells["id_concepto"].Value = 0;
                                            rowDoc.Cells["idAnticipo"].Value = Fila.Cells["idAnticipo"].Value;

                                            // Detail lines take the side opposite the bank line:
                                            // under Tag 2 a positive detail monto goes to debe,
                                            // and otherwise to haber. For a statement amount of
                                            // 200000 under Tag 2, the bank line shows haber 200000
                                            // and a matching detail shows debe 200000.
                                            if (Operators.ConditionalCompareObjectEqual(SuperTabItemCartola.Tag, 2, false))
                                                if (Operators.ConditionalCompareObjectGreater(Row["monto"], 0, false))
                                                {
                                                    rowDoc.Cells["debe"].Value = Row["monto"];
                                                    rowDoc.Cells["haber"].Value = 0;
                                                }
                                                else
                                                {
                                                    rowDoc.Cells["debe"].Value = 0;
                                                    rowDoc.Cells["haber"].Value = Operators.MultiplyObject(Row["monto"], -1);
                                                }
                                            else
                                                if (Operators.ConditionalCompareObjectGreater(Row["monto"], 0, false))
                                                {
                                                    rowDoc.Cells["debe"].Value = 0;
                                                    rowDoc.Cells["haber"].Value = Row["monto"];
                                                }
                                                else
                                                {
                                                    rowDoc.Cells["debe"].Value = Operators.MultiplyObject(Row["monto"], -1);
                                                    rowDoc.Cells["haber"].Value = 0;
                                                }

                                            rowDoc.Cells["descripcion"].Value = Fila.Cells["descripcion"].Value;
                                        }
                                    }
                                    else
                                    {
                                        // With no detail rows, the counterpart is one line on the
                                        // bank's cuenta carrying the full statement amount, with
                                        // vencimiento copied from the statement row.
                                        rowindex = Grilla.Rows.Add();
                                        rowDoc = Grilla.Rows[rowindex];
                                        rowDoc.Cells["ctacte"].Value = 0;
                                        rowDoc.Cells["item"].Value = withBlock3.itemgasto;
                                        rowDoc.Cells["tipo_docto"].Value = withBlock3.tipodocto;
                                        rowDoc.Cells["num_docto"].Value = 0;
                                        rowDoc.Cells["analisis"].Value = 0;
                                        rowDoc.Cells["uni_negocio"].Value = withBlock3.unineg;
                                        rowDoc.Cells["moneda"].Value = 0;
                                        rowDoc.Cells["vencimiento"].Value = Fila.Cells["vencimiento"].Value;
                                        rowDoc.Cells["glosa_linea"].Value = "";
                                        rowDoc.Cells["fecha"].Value = Fila.Cells["fecha"].Value;
                                        rowDoc.Cells["id_cartola"].Value = Fila.Cells["id"].Value;
                                        rowDoc.Cells["cuenta"].Value = withBlock3.cuenta;
                                        rowDoc.Cells["id_concepto"].Value = 0;
                                        rowDoc.Cells["idAnticipo"].Value = Fila.Cells["idAnticipo"].Value;

                                        // The same side rule as the detail lines applies: Tag 2
                                        // posts a positive amount to debe and any other Tag posts
                                        // it to haber, which in this branch is always opposite the
                                        // bank line built above.
                                        if (Operators.ConditionalCompareObjectEqual(SuperTabItemCartola.Tag, 2, false))
                                            if (Operators.ConditionalCompareObjectGreater(Fila.Cells["monto"].Value, 0, false))
                                            {
                                                rowDoc.Cells["debe"].Value = Fila.Cells["monto"].Value;
                                                rowDoc.Cells["haber"].Value = 0;
                                            }
                                            else
                                            {
                                                rowDoc.Cells["debe"].Value = 0;
                                                rowDoc.Cells["haber"].Value = Operators.MultiplyObject(Fila.Cells["monto"].Value, -1);
                                            }
                                        else
                                            if (Operators.ConditionalCompareObjectGreater(Fila.Cells["monto"].Value, 0, false))
                                        {
                                            rowDoc.Cells["debe"].Value = 0;
                                            rowDoc.Cells["haber"].Value = Fila.Cells["monto"].Value;
                                        }
                                        else
                                        {
                                            rowDoc.Cells["debe"].Value = Operators.MultiplyObject(Fila.Cells["monto"].Value, -1);
                                            rowDoc.Cells["haber"].Value = 0;
                                        }

                                        rowDoc.Cells["descripcion"].Value = Fila.Cells["descripcion"].Value;
                                    }
                                }
                            }
                        }

                        // More than one row means at least a bank line and a counterpart were
                        // written. The review form is then opened modally, and the handler waits
                        // for it to close.
                        if (Grilla.Rows.Count > 1)
                        {
                            string[] Aux = new string[3];
                            Finanzas.My.MyProject.Forms.FrmCentralizacionGrilla.ShowDialog();

                            // Only a non-null Tag left on the review form is cast to a string
                            // array, and only then is the statement list reloaded through
                            // Filtrar_Cartola.
                            if (!Information.IsNothing(Finanzas.My.MyProject.Forms.FrmCentralizacionGrilla.Tag))
                            {
                                Aux = (string[])(Finanzas.My.MyProject.Forms.FrmCentralizacionGrilla.Tag);
                                Filtrar_Cartola();
                            }
                        }
                    }
                }
            }
        }
    }
}
