/*
 * Handles keys for the form so that Escape closes it once Validaciones passes, and Enter inside
 * dgvRendicion moves the current cell along a fixed data-entry route instead of the grid's default
 * move down. For Enter it first works out a plain next cell: one to the right, or the first cell
 * of the following row, wrapping to the top. It then switches on the column where Enter was
 * pressed to pick the real target. Usually that is the next column in the row that is not
 * read-only, and after the last such column it is the next row's cuenta cell. Reaching the grid's
 * last row sends focus to ButtonX2, whose click handler saves. Unhandled keys go to the base
 * implementation; handled keys and any exception return true.
 */
using Microsoft.VisualBasic.CompilerServices;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace Finanzas
{
    public partial class FrmRendicion : Office2007RibbonForm
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Any exception, including a failed number conversion in the debe case, is shown in an
            // alert and swallowed, and the key is then reported as handled.
            try
            {
                // Escape is only acted on while the form is shown; when Validaciones fails, the
                // key goes to the base handler and the form stays open.
                if ( Visible )
                    if ( keyData == Keys.Escape )
                    {
                        if ( Validaciones() )
                        {
                            Close();
                        }
                        else
                        {
                            return base.ProcessCmdKey(ref msg, keyData);
                        }
                    }

                // From here on only Enter is handled, and only while the grid has focus or a cell
                // is being edited; every other key takes the default path.
                if ( !dgvRendicion.Focused && ! dgvRendicion.IsCurrentCellInEditMode )
                    return base.ProcessCmdKey(ref msg, keyData);
                if ( ! ( keyData == Keys.Return ) )
                    return base.ProcessCmdKey(ref msg, keyData);
                // col starts as the current cell and is replaced by the plain next cell, while
                // columnName keeps the column where Enter was pressed; the switch below uses that
                // name even after col changes.
                var col = dgvRendicion.CurrentCell;
                int columnIndex = col.ColumnIndex;
                int rowIndex = col.RowIndex;
                string columnName = col.OwningColumn.Name;
                // Example with 10 columns and 4 rows: at column 9 of row 1 the next cell is row 2,
                // column 0; at column 9 of row 3 it wraps to row 0, column 0; at column 4 of row 1
                // it is row 1, column 5.
                if ( columnIndex == checked ( dgvRendicion.Columns.Count - 1 ) )
                {
                    if ( rowIndex == checked ( dgvRendicion.Rows.Count - 1 ) )
                    {
                        col = dgvRendicion.Rows[0].Cells[0];
                    }
                    else
                    {
                        col = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells[0];
                    }
                }
                else
                {
                    col = dgvRendicion.Rows[rowIndex].Cells[checked ( columnIndex + 1 )];
                }

                // When the next cell falls on the grid's last row, which the save routines also
                // skip, focus moves to ButtonX2 so the user can save, and the key is also passed
                // to the base handler.
                if ( col.RowIndex == checked ( dgvRendicion.Rows.Count - 1 ) )
                {
                    ButtonX2.Focus();
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                switch ( columnName )
                {
                    case "debe":
                        {
                            // The edited text is read rather than Value, so a number typed but not
                            // yet committed still counts; an empty text or a value of zero or less
                            // sends the cursor to the plain next cell instead of the line
                            // description.
                            string editado = dgvRendicion.CurrentCell.GetEditedFormattedValue(rowIndex, DataGridViewDataErrorContexts.Display).ToString();
                            if ( Operators.CompareString ( editado,"", false ) != 0 && Conversions.ToDouble(editado) > 0d)
                            {
                                dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["glosa_linea"];
                            }
                            else
                            {
                                dgvRendicion.CurrentCell = col;
                            }
                        }

                        break;
                    // An amount in monto jumps straight to the line description of the same row.
                    case "monto":
                        dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["glosa_linea"];
                        break;
                    // After the account, the cursor goes to monto on the same row, skipping any
                    // columns between them.
                    case "cuenta":
                        dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["monto"];
                        break;
                    case "tasa_cambio":
                        // For the exchange rate a Tab keystroke is queued, so the grid's own Tab
                        // handling picks the next cell.
                        SendKeys.Send("{TAB}");
                        break;
                    case "glosa_linea":
                        // The first of these columns that is editable on the current row receives
                        // the cursor. When all are read-only, the cursor goes to debe on the same
                        // row if this is the grid's last row, and otherwise to cuenta on the next
                        // row. The cases that follow repeat this chain, each starting after its
                        // own column.
                        if ( !dgvRendicion.CurrentRow.Cells["uni_negocio"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["uni_negocio"];
                        else if ( !dgvRendicion.CurrentRow.Cells["item"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["item"];
                        else if ( !dgvRendicion.CurrentRow.Cells["ctacte"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["ctacte"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combotipo"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combotipo"];
                        else if ( !dgvRendicion.CurrentRow.Cells["analisis"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["analisis"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "uni_negocio":
                        if ( !dgvRendicion.CurrentRow.Cells["item"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["item"];
                        else if ( !dgvRendicion.CurrentRow.Cells["ctacte"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["ctacte"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combotipo"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combotipo"];
                        else if ( !dgvRendicion.CurrentRow.Cells["analisis"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["analisis"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "item":
                        if ( !dgvRendicion.CurrentRow.Cells["ctacte"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["ctacte"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combotipo"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combotipo"];
                        else if ( !dgvRendicion.CurrentRow.Cells["analisis"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["analisis"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "ctacte":
                        if ( !dgvRendicion.CurrentRow.Cells["combotipo"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combotipo"];
                        else if ( !dgvRendicion.CurrentRow.Cells["analisis"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["analisis"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "combotipo":
                        // From combotipo the chain tries num_docto first and then rejoins at
                        // analisis, so uni_negocio, item and ctacte are not revisited.
                        if ( !dgvRendicion.CurrentRow.Cells["num_docto"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["num_docto"];
                        else if ( !dgvRendicion.CurrentRow.Cells["analisis"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["analisis"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "num_docto":
                        // From num_docto the cursor goes to fecven when it is editable, then
                        // rejoins the analisis and combomoneda chain.
                        if ( !dgvRendicion.CurrentRow.Cells["fecven"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["fecven"];
                        else if ( !dgvRendicion.CurrentRow.Cells["analisis"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["analisis"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "fecven":
                        if ( !dgvRendicion.CurrentRow.Cells["analisis"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["analisis"];
                        else if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "analisis":
                        if ( !dgvRendicion.CurrentRow.Cells["combomoneda"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["combomoneda"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                    case "comboMoneda":
                        // From the currency column the cursor goes to tasa_cambio when it is
                        // editable, otherwise it follows the same end-of-row rule as the other
                        // cases.
                        if ( !dgvRendicion.CurrentRow.Cells["tasa_cambio"].ReadOnly )
                            dgvRendicion.CurrentCell = dgvRendicion.CurrentRow.Cells["tasa_cambio"];
                        else if ( dgvRendicion.Rows.Count == checked ( dgvRendicion.CurrentRow.Index + 1 ) )
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[rowIndex].Cells["debe"];
                        else
                            dgvRendicion.CurrentCell = dgvRendicion.Rows[checked ( rowIndex + 1 )].Cells["cuenta"];
                        break;
                }
            }

            catch (Exception ex)
            {
                var projectError = ex;
                MdlVariables.Alerta_Msgbox(projectError.Message, "Alerta");
                ProjectData.ClearProjectError();
            }

            // Returning true tells Windows Forms the key was handled, so an Enter already routed
            // above does not also trigger the grid's own move to the next row.
            return true;
        }
    }
}
