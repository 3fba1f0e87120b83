/*
 * Handles keyboard commands on the rendición line grid and keeps its rows consistent after edits.
 * dgvRendicion_KeyDown routes keys. F4 opens a lookup dialog for the current column and writes the
 * chosen value into the row. Alt+F3 fills blank cells from the row above, Delete removes a line
 * after confirmation, and Left from column 3 jumps to column 1. Lookup results come back through
 * shared fields on MdlVariables, which are cleared before each dialog and read after it closes.
 * After document selection fills or adds rows, ActualizarDataSource, AsignarLinea and
 * CalculaTotales run in that order to resync combos and edit rights, renumber lines and refresh
 * totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Data;
using PrixusAyudantes;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public partial class FrmRendicion : DevComponents.DotNetBar.Office2007RibbonForm
    {
        /// <summary>
        /// Runs on every key press in the grid. Each branch works on the current row w, the current
        /// column index i and the column name s. All exceptions, including those thrown inside
        /// lookup dialogs or ActualizarDataSource, are caught at the end and shown as a message
        /// box.
        /// </summary>
        private void dgvRendicion_KeyDown(object sender, KeyEventArgs e)
        {
            if (!dgvRendicion.Visible)
                return;
            // cancelar_evento is reset on each key press while the grid is visible, before the
            // grid_ok check, so it is cleared even when the handler exits early.
            cancelar_evento = false;
            if (!grid_ok)
                return;
            try
            {
                // Without a current cell there is no row or column to act on, so every key is
                // ignored.
                if (Information.IsNothing(dgvRendicion.CurrentCell))
                    return;
                if (Information.IsDBNull(dgvRendicion.CurrentRow))
                    return;
// w, i and s are read once, before any branch runs. Later branches that add or remove rows still
// refer to the row that was current when the key was pressed.
DataGridViewRow w = dgvRendicion.CurrentRow;
int i = dgvRendicion.CurrentCell.ColumnIndex;
string s = dgvRendicion.CurrentCell.OwningColumn.Name;
switch (e.KeyCode)
{
    // From column 3, Left moves the current cell straight to column 1 of the same row. Every other
    // column keeps the grid's normal Left behaviour.
    case Keys.Left: 
            {
                switch (i)
                {
                    case 3:
                        {
                            dgvRendicion.CurrentCell = dgvRendicion[1, dgvRendicion.CurrentCell.RowIndex];
                            break;
                        }
                }

                break;
            }

        // Enter changes nothing here and e.Handled is not set, so the grid's own Enter handling
        // applies in every column.
        case Keys.Return: 
            {
                switch (i)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        {
                            break;
                        }
                }

                break;
            }

        case Keys.F4: 
            {
                            // Lookups are blocked on read-only cells. ActualizarDataSource sets
                            // those flags from the account plan, so F4 does nothing on fields the
                            // row's account does not use.
                            if (dgvRendicion.CurrentCell.ReadOnly)
                                return;
                            switch (s ?? "")
                            {
                                case "cuenta":
                                    {
                                        // Lookup pattern shared by most cases below: clear the
                                        // MdlVariables return field, show the help form modally,
                                        // dispose it, then write to the cell only if the field
                                        // changed. An empty string or a 0 means the dialog was
                                        // closed without a choice.
                                        MdlVariables.retornoString = "";
                                        // The help form gets the current period through its Tag.
                                        My.MyProject.Forms.ayuPlandeCuenta.Tag = periodo;
                                        My.MyProject.Forms.ayuPlandeCuenta.ShowDialog();
                                        My.MyProject.Forms.ayuPlandeCuenta.Dispose();
                                        Application.DoEvents();
                                        if (Operators.CompareString(MdlVariables.retornoString, "", false) != 0)
                                        {
                                            Application.DoEvents();
                                            w.Cells["cuenta"].Value = MdlVariables.retornoString;
                                            MdlVariables.retornoString = "";
                                            // F2 opens the editor, then typing "0" and backspace
                                            // leaves the text unchanged but marks the cell as
                                            // edited. Tab then commits the value and moves on. The
                                            // same four keystrokes follow every successful lookup.
                                            SendKeys.Send("{F2}");
                                            SendKeys.Send("0");
                                            SendKeys.Send("{BS}");
                                            SendKeys.Send("{TAB}");
                                        }

                                        break;
                                    }

                                case "analisis":
                                    {
                                        MdlVariables.retornoInteger = 0;
                                        // The analysis type comes from the row's account.
                                        // PlanCuenta is read for that account, and the type's name
                                        // becomes the dialog title. The cuenta cell must already
                                        // hold a value, otherwise ToString throws and the catch
                                        // below shows the error.
                                        PlanCuenta.Cuenta = w.Cells["cuenta"].Value.ToString();
                                        PlanCuenta.Leer(false);
                                        MdlVariables.Tipo_Analisis = PlanCuenta.TipoAnalisis;
                                        UnAnalisis.tipo = Conversions.ToString(PlanCuenta.TipoAnalisis);
                                        UnAnalisis.LeerTipo();
                                        My.MyProject.Forms.ayuAnalisis.Text = "Tipo: " + UnAnalisis.nomana;
                                        My.MyProject.Forms.ayuAnalisis.ShowDialog();
                                        My.MyProject.Forms.ayuAnalisis.Dispose();
                                        Application.DoEvents();
                                        if (MdlVariables.retornoInteger != 0)
                                        {
                                            Application.DoEvents();
                                            w.Cells["Analisis"].Value = MdlVariables.retornoInteger;
                                            SendKeys.Send("{F2}");
                                            SendKeys.Send("0");
                                            SendKeys.Send("{BS}");
                                            SendKeys.Send("{TAB}");
                                        }

                                        break;
                                    }

                                case "uni_negocio":
                                    {
                                        // Same pattern as analisis, but the dialog needs no input
                                        // from the row.
                                        MdlVariables.retornoInteger = 0;
                                        My.MyProject.Forms.ayuCentroCosto.ShowDialog();
                                        My.MyProject.Forms.ayuCentroCosto.Dispose();
                                        Application.DoEvents();
                                        if (MdlVariables.retornoInteger != 0)
                                        {
                                            Application.DoEvents();
                                            w.Cells["Uni_Negocio"].Value = MdlVariables.retornoInteger;
                                            SendKeys.Send("{F2}");
                                            SendKeys.Send("0");
                                            SendKeys.Send("{BS}");
                                            SendKeys.Send("{TAB}");
                                        }

                                        break;
                                    }

                                case "ctacte":
                                    {
                                        MdlVariables.codigocte = null;
                                        // The customer helper is built with the connection string
                                        // and the upper-cased nombrefantasia of unregistro. Its
                                        // Codigo property holds the choice after the dialog
                                        // closes.
                                        var ayudaCliente = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, unregistro.nombrefantasia.ToUpper());
                                        ayudaCliente.ShowDialog();
                                        MdlVariables.codigocte = ayudaCliente.Codigo;

                                        Application.DoEvents();
                                        // VB string comparison treats null as empty, so a null or
                                        // empty code both end the handler here. Because this is a
                                        // return, the glosa copy after the switch is skipped too.
                                        if (Operators.CompareString(MdlVariables.codigocte, "", false) == 0)
                                            return;
                                        Application.DoEvents();
                                        Application.DoEvents();
                                        w.Cells["ctacte"].Value = MdlVariables.codigocte;
                                        // The tooltip is cleared whenever a new customer is
                                        // chosen.
                                        w.Cells["ctacte"].ToolTipText = "";
                                        SendKeys.Send("{F2}");
                                        SendKeys.Send("0");
                                        SendKeys.Send("{BS}");
                                        SendKeys.Send("{TAB}");
                                        break;
                                    }

                                case "item":
                                    {
                                        // The row's account is passed to the item dialog through
                                        // Tag.
                                        My.MyProject.Forms.ayuitemCuenta.Tag = w.Cells["cuenta"].Value;
                                        MdlVariables.retornoInteger = 0;
                                        My.MyProject.Forms.ayuitemCuenta.ShowDialog();
                                        My.MyProject.Forms.ayuitemCuenta.Dispose();
                                        Application.DoEvents();
                                        if (MdlVariables.retornoInteger != 0)
                                        {
                                            Application.DoEvents();
                                            w.Cells["item"].Value = MdlVariables.retornoInteger;
                                            SendKeys.Send("{F2}");
                                            SendKeys.Send("0");
                                            SendKeys.Send("{BS}");
                                            SendKeys.Send("{TAB}");
                                        }

                                        break;
                                    }

                                // Document lookup, used for both document columns. A numeric
                                // account and a numeric ctacte must be in the row first, otherwise
                                // an alert is shown and nothing changes.
                                case "num_docto":
                                case "tipo_docto":
                                    {
                                        MdlVariables.retornoInteger = 0;
                                        MdlVariables.retornoString = "";

                                        if (Information.IsNothing(w.Cells["cuenta"].Value) || !Versioned.IsNumeric(w.Cells["cuenta"].Value.ToString()))
                                        {
                                            MdlVariables.Alerta_Msgbox("Ingrese Cuenta Contable");
                                            return;
                                        }

                                        if (Information.IsNothing(w.Cells["ctacte"].Value) || !Versioned.IsNumeric(w.Cells["ctacte"].Value.ToString()))
                                        {
                                            MdlVariables.Alerta_Msgbox("Ingrese Rut ");
                                            return;
                                        }

                                        // Sets up the document helper with the row's customer and
                                        // account and zeros or blanks for its other filters.
                                        // ShowDialog returns the selected documents as a
                                        // DataTable.
                                        var ayudocto = new ayudoctosCartola();
                                        ayudocto.txtNomina = 0;
                                        ayudocto.TxtClienteI = w.Cells["ctacte"].Value.ToString();
                                        ayudocto.cuentaContable = w.Cells["cuenta"].Value.ToString();
                                        ayudocto.DTPVenctoHasta = 0;
                                        ayudocto.rutB = 0;
                                        ayudocto.nomcteB = "";
                                        ayudocto.saldoB = 0;
                                        ayudocto.Comparison = 0;
                                        DataTable dt = ayudocto.ShowDialog();
                                        ayudocto.Dispose();

                                        // Duplicate check before any change. Each selected
                                        // document is compared with every grid row, the current
                                        // one included. A match on both type and number aborts the
                                        // whole selection. For example, if any row already holds
                                        // type 33 number 1500 and that document is picked again,
                                        // an alert names it and no row is touched.
                                        foreach (DataRow R in dt.Rows)
                                        {
                                            int i2 = dgvRendicion.Rows.Count - 1;
                                            for (int i3 = 0; i3 <= i2; i3++)
                                            {
                                                // Rows whose tipo_docto is blank or not numeric take
                                                // no part in the comparison.
                                                if (!Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(dgvRendicion.Rows[i3].Cells["tipo_docto"].Value)))
                                                    continue;
                                                if (Conversions.ToInteger(dgvRendicion.Rows[i3].Cells["tipo_docto"].Value) == Conversions.ToInteger(R["tipo"]))
                                                if (Conversions.ToLong(dgvRendicion.Rows[i3].Cells["num_docto"].Value) == Conversions.ToLong(R["numero"]))
                                                {
                                                    MdlVariables.Alerta_Msgbox(string.Format("Documento ({0} - {1})  ya Ingresado", Conversions.ToInteger(R["tipo"]), Conversions.ToLong(R["numero"])));
                                                    return;
                                                }
                                            }
                                        }

                                        foreach (DataRow R in dt.Rows)
                                        {
                                            // The first selected document is written into the
                                            // current row: number, type, amount, both due-date
                                            // columns and the type combo.
                                            if (dt.Rows.IndexOf(R) == 0)
                                            {
                                                w.Cells["num_docto"].Value = Conversions.ToLong(R["numero"]);
                                                w.Cells["tipo_docto"].Value = Conversions.ToInteger(R["tipo"]);
                                                w.Cells["monto"].Value = Conversions.ToDecimal(R["monto_docto"]);
                                                w.Cells["fecven"].Value = Conversions.ToDate(R["fechaven"]);
                                                w.Cells["vencimiento"].Value = Conversions.ToDate(R["fechaven"]);
                                                w.Cells["combotipo"].Value = Conversions.ToInteger(R["tipo"]);
                                            }
                                            else
                                            {
                                                // Each further document becomes a new row. The new
                                                // row copies the current row's header, account,
                                                // glosa, customer, item, analysis, business unit,
                                                // currency, rate, group, flow and description, and
                                                // takes its own amount, type, number and due date
                                                // from the document.
                                                double saldo = Conversions.ToDouble(R["monto_docto"]);
                                                // The values are matched to columns by position, so
                                                // this array must follow the grid's column order
                                                // exactly.
                                                dgvRendicion.Rows.Add(new object[] { w.Cells["id_rendicion"].Value, w.Cells["tipo_ingreso"].Value, w.Cells["numero"].Value, w.Cells["mes"].Value, w.Cells["periodo"].Value, w.Cells["linea"].Value, w.Cells["cuenta"].Value, saldo, w.Cells["glosa_linea"].Value, w.Cells["ctacte"].Value, w.Cells["item"].Value, Conversions.ToInteger(R["tipo"]), Conversions.ToLong(R["numero"]), Conversions.ToDate(R["fechaven"]), w.Cells["analisis"].Value, w.Cells["uni_negocio"].Value, w.Cells["moneda"].Value, w.Cells["tasa_cambio"].Value, w.Cells["grupo"].Value, w.Cells["flujo"].Value, w.Cells["descripcion"].Value });
                                                // The row just added sits directly above the
                                                // placeholder new row, so NewRowIndex - 1 points to
                                                // it. It inherits the customer tooltip of the source
                                                // row.
                                                dgvRendicion["ctacte", dgvRendicion.NewRowIndex - 1].ToolTipText = w.Cells["ctacte"].ToolTipText;
                                            }
                                        }
                                        // These three always run after a document selection, even
                                        // an empty one. Combos, dates and edit rights are synced
                                        // first, then lines are renumbered, then totals are
                                        // recalculated.
                                        ActualizarDataSource();
                                        AsignarLinea();
                                        CalculaTotales();

                                        break;
                                    }
                            }

                            // After any F4 lookup that did not end the handler early, a blank
                            // glosa on any row but the first is filled from the row above.
                            if (w.Index >= 1)
                            {
                                DataGridViewRow anterior = dgvRendicion.Rows[w.Index - 1];
                                if (NulloVacio(w.Cells["glosa_linea"]))
                                    w.Cells["glosa_linea"].Value = anterior.Cells["glosa_linea"].Value;
                            }

                break;
            }

        case Keys.Delete:
            {
                // The confirmation appears only when the row's account is not DBNull. A null value
                // is not DBNull, so rows with a null account still ask.
                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(w.Cells["cuenta"].Value)))
                {
                    var respuesta = Conversions.ToString(Interaction.MsgBox("Está Seguro ?", MsgBoxStyle.YesNo | MsgBoxStyle.Critical | MsgBoxStyle.Question, "Elimina Línea"));
                    // 6 is the numeric value of a Yes answer in the VB message box, so only Yes
                    // removes the row.
                    if (Conversions.ToDouble(respuesta) == 6d)
                    {
                        dgvRendicion.Rows.Remove(dgvRendicion.CurrentRow);
                        // Ctrl+Down is sent only if a row is still current after the removal.
                        // Totals are then recalculated, but line numbers are not reassigned here.
                        if (dgvRendicion.CurrentRow != null)
                            SendKeys.Send("^{DOWN}");
                        CalculaTotales();
                    }
                }

                break;
            }

        // Alt+F3 in columns 1 to 20 copies values into blank cells of the current row from the row
        // above. Column 0, columns past 20 and the first row are left unchanged.
        case Keys.F3 when e.Alt:
            {
                switch (i)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                            {

                                if (w.Index >= 1)
                                {
                                    DataGridViewRow anterior = dgvRendicion.Rows[w.Index - 1];

                                    // When the account is copied, Lee_Cuenta runs on the row so
                                    // that its account-dependent settings follow the copied
                                    // account.
                                    if (NulloVacio(w.Cells["cuenta"]))
                                    {
                                        w.Cells["cuenta"].Value = anterior.Cells["cuenta"].Value;
                                        dgvRendicion.Rows[w.Index].Cells["cuenta"].Value = dgvRendicion.Rows[w.Index - 1].Cells["cuenta"].Value;
                                        Lee_Cuenta(w);
                                    }

                                    // Each field below is copied only when NulloVacio reports the
                                    // current cell empty, so values already typed are never
                                    // overwritten.
                                    if (NulloVacio(w.Cells["monto"]))
                                        w.Cells["monto"].Value = anterior.Cells["monto"].Value;

                                    if (NulloVacio(w.Cells["glosa_linea"]))
                                        w.Cells["glosa_linea"].Value = anterior.Cells["glosa_linea"].Value;

                                    if (NulloVacio(w.Cells["ctacte"]))
                                    {
                                        w.Cells["ctacte"].Value = anterior.Cells["ctacte"].Value;
                                        w.Cells["ctacte"].ToolTipText = anterior.Cells["ctacte"].ToolTipText;
                                    }

                                    if (NulloVacio(w.Cells["tipo_docto"]))
                                        w.Cells["tipo_docto"].Value = anterior.Cells["tipo_docto"].Value;

                                    if (NulloVacio(w.Cells["num_docto"]))
                                        w.Cells["num_docto"].Value = anterior.Cells["num_docto"].Value;

                                    if (NulloVacio(w.Cells["vencimiento"]))
                                        w.Cells["vencimiento"].Value = anterior.Cells["vencimiento"].Value;

                                    if (NulloVacio(w.Cells["fecven"]))
                                        w.Cells["fecven"].Value = anterior.Cells["fecven"].Value;

                                    if (NulloVacio(w.Cells["combotipo"]))
                                        w.Cells["combotipo"].Value = anterior.Cells["combotipo"].Value;

                                    if (NulloVacio(w.Cells["uni_negocio"]))
                                        w.Cells["uni_negocio"].Value = anterior.Cells["uni_negocio"].Value;

                                    if (NulloVacio(w.Cells["tasa_Cambio"]))
                                        w.Cells["tasa_Cambio"].Value = anterior.Cells["tasa_Cambio"].Value;

                                    if (NulloVacio(w.Cells["comboMoneda"]))
                                        w.Cells["comboMoneda"].Value = anterior.Cells["comboMoneda"].Value;

                                    if (NulloVacio(w.Cells["uni_negocio"]))
                                        w.Cells["uni_negocio"].Value = anterior.Cells["uni_negocio"].Value;

                                    if (NulloVacio(w.Cells["analisis"]))
                                        w.Cells["analisis"].Value = anterior.Cells["analisis"].Value;

                                    // The copied values are written straight into the cells.
                                    // Marking the cell dirty and opening the editor lets the grid
                                    // treat them as an edit, and Handled keeps the grid from
                                    // processing Alt+F3 itself.
                                    dgvRendicion.NotifyCurrentCellDirty(true);
                                    dgvRendicion.BeginEdit(true);
                                    e.Handled = true;
                                }

                            break;
                        }
                }
                break;
            }
        }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The handler then returns, and any changes
                // made before the failure stay in the grid.
                Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly);
            }
        }
        /// <summary>
        /// Numbers the linea cell 1, 2, 3 and so on in display order and stops before the last row,
        /// which is treated as the placeholder new row. With three data rows plus the new row,
        /// Count is 4, so indices 0 to 2 get 1 to 3 and index 3 stops the loop. The arithmetic is
        /// checked, so an overflow throws instead of wrapping.
        /// </summary>
        private void AsignarLinea()
        {
            int w = 1;
            int I = dgvRendicion.Rows.Count;
            foreach (DataGridViewRow R in dgvRendicion.Rows)
            {
                if (R.Index == checked(I - 1))
                {
                    break;
                }
                R.Cells["linea"].Value = w;
                w = checked(w + 1);
            }
        }
        /// <summary>
        /// For every row with an account, this syncs the display columns with the stored values and
        /// sets each optional cell's edit rights and colour from the account plan for the current
        /// period.
        /// </summary>
        private void ActualizarDataSource()
        {
            DateTime fechaven;
            foreach (DataGridViewRow R in dgvRendicion.Rows)
            {
                // Rows whose account is DBNull or null, such as the placeholder new row, are
                // skipped entirely.
                if (!Information.IsDBNull(RuntimeHelpers.GetObjectValue(R.Cells["cuenta"].Value)))
                if (!Information.IsNothing(RuntimeHelpers.GetObjectValue(R.Cells["cuenta"].Value)))
                {
                    // Any edit in progress is discarded before the row's cells are rewritten.
                    dgvRendicion.CancelEdit();
                    // vencimiento must hold a parsable date. fecven is rewritten from it as a
                    // short date string with the time removed. A null or unparsable value throws,
                    // and a caller such as the key handler catches the error.
                    fechaven = DateTime.Parse(R.Cells["vencimiento"].Value.ToString());
                    R.Cells["fecven"].Value = fechaven.Date.ToShortDateString();
                    // The currency combo mirrors moneda. A null, DBNull or zero currency clears
                    // the combo.
                    if (Information.IsNothing(RuntimeHelpers.GetObjectValue(R.Cells["moneda"].Value)) || Information.IsDBNull(RuntimeHelpers.GetObjectValue(R.Cells["moneda"].Value)) || Conversions.ToInteger(R.Cells["moneda"].Value) == 0)
                        R.Cells["combomoneda"].Value = null;
                    else
                    {
                        R.Cells["combomoneda"].Value = R.Cells["moneda"].Value;
                    }
                    // The type combo takes tipo_docto only when DicTipoDocto has that type as a
                    // string key, and a type of 0 still becomes null. For example, tipo_docto 33
                    // with key "33" present gives 33, and a missing key gives null.
                    if (DicTipoDocto.ContainsKey(Conversions.ToString(R.Cells["tipo_docto"].Value)))
                        R.Cells["combotipo"].Value = RuntimeHelpers.GetObjectValue(Interaction.IIf(Operators.ConditionalCompareObjectEqual(R.Cells["tipo_docto"].Value, 0, false), null, R.Cells["tipo_docto"].Value));
                    else
                    {
                        R.Cells["combotipo"].Value = null;
                    }
                    // PlanCuenta is a shared object, so its account and period are overwritten for
                    // each row. Any other code that reads PlanCuenta afterwards sees the last
                    // row's account.
                    PlanCuenta.Cuenta = R.Cells["cuenta"].Value.ToString().Trim();
                    PlanCuenta.Periodo = periodo;
                    // When the account is not found in the plan, the row's read-only flags and
                    // colours stay as they were.
                    if (PlanCuenta.Leer(true))
                    {
                        // Each plan flag at 0 makes the matching cells read-only, and a nonzero
                        // flag makes them editable again. MarcaMoneda controls both the currency
                        // combo and the rate. MarcaDocumento controls the type combo, tipo_docto,
                        // num_docto and vencimiento.
                        R.Cells["ctacte"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaCtacte == 0, true, false));
                        R.Cells["analisis"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.TipoAnalisis == 0, true, false));
                        R.Cells["item"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaItem == 0, true, false));
                        R.Cells["uni_negocio"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaNegocio == 0, true, false));
                        R.Cells["comboMoneda"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaMoneda == 0, true, false));
                        R.Cells["tasa_Cambio"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaMoneda == 0, true, false));
                        R.Cells["combotipo"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaDocumento == 0, true, false));
                        R.Cells["tipo_docto"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaDocumento == 0, true, false));
                        R.Cells["num_docto"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaDocumento == 0, true, false));
                        R.Cells["vencimiento"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.MarcaDocumento == 0, true, false));
                        R.Cells["flujo"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(PlanCuenta.marcaFlujo == 0, true, false));
                        // A flag at 0 also paints the cell gray on a gray background, which hides
                        // its text. These colours are only set here, never cleared, when a flag is
                        // nonzero.
                        if (PlanCuenta.MarcaCtacte == 0)
                        {
                            R.Cells["ctacte"].Style.BackColor = Color.Gray;
                            R.Cells["ctacte"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.TipoAnalisis == 0)
                        {
                            R.Cells["analisis"].Style.BackColor = Color.Gray;
                            R.Cells["analisis"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.MarcaItem == 0)
                        {
                            R.Cells["item"].Style.BackColor = Color.Gray;
                            R.Cells["item"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.MarcaNegocio == 0)
                        {
                            R.Cells["uni_negocio"].Style.BackColor = Color.Gray;
                            R.Cells["uni_negocio"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.MarcaMoneda == 0)
                        {
                            R.Cells["comboMoneda"].Style.BackColor = Color.Gray;
                            R.Cells["comboMoneda"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.MarcaMoneda == 0)
                        {
                            R.Cells["tasa_Cambio"].Style.BackColor = Color.Gray;
                            R.Cells["tasa_Cambio"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.MarcaDocumento == 0)
                        {
                            R.Cells["combotipo"].Style.BackColor = Color.Gray;
                            R.Cells["combotipo"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.MarcaDocumento == 0)
                        {
                            R.Cells["num_docto"].Style.BackColor = Color.Gray;
                            R.Cells["num_docto"].Style.ForeColor = Color.Gray;
                        }

                        // For document fields, the gray is applied to fecven, while vencimiento is
                        // the cell made read-only above.
                        if (PlanCuenta.MarcaDocumento == 0)
                        {
                            R.Cells["fecven"].Style.BackColor = Color.Gray;
                            R.Cells["fecven"].Style.ForeColor = Color.Gray;
                        }

                        if (PlanCuenta.marcaFlujo == 0)
                        {
                            R.Cells["flujo"].Style.BackColor = Color.Gray;
                            R.Cells["flujo"].Style.ForeColor = Color.Gray;
                        }
                    }
                }
            }
        }
    }
}
