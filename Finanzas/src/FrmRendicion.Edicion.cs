/*
 * Validates what the user types into the settlement grid dgvRendicion and keeps its running total
 * in step. When a cell finishes editing, the handler checks the value against the matching lookup
 * object (PlanCuenta, UnaUniNeg, UnAnalisis, UnItem, uncliente) and clears or restores the cell on
 * failure. For an account it also switches the dependent columns between editable and greyed
 * read-only. Every branch that does not return early ends in CalculaTotales, which renumbers
 * lines, normalises amounts and compares their sum with total_doc. The dirty-state handler commits
 * edits at once so those reads see the new value, and the data-error handler turns grid conversion
 * errors into cell error text.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PeldarexAyudantes;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Finanzas
{
	public partial class FrmRendicion : Office2007RibbonForm
	{
		/// <summary>
		/// Runs when any cell leaves edit mode, but it reads the current cell rather than e, so it
		/// acts on the row and column that hold focus.
		/// </summary>
		private void dgvRendicion_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int columnIndex;
			string name;
			DataGridViewRow dataGridViewRow = this.dgvRendicion.CurrentRow;
			columnIndex = this.dgvRendicion.CurrentCell.ColumnIndex;
			name = this.dgvRendicion.CurrentCell.OwningColumn.Name;
			// A missing row or a header column means there is nothing to validate.
			if (Information.IsNothing(dataGridViewRow) || (columnIndex == -1)) return;
			// Cells disabled by an earlier account lookup are not checked again, and the totals
			// are not recalculated for them.
			if (this.dgvRendicion.CurrentCell.ReadOnly) return;
			if (name == "cuenta")
			{
				// An empty account leaves the row as it is and skips the total recalculation.
				if (Information.IsNothing(dataGridViewRow.Cells["cuenta"].Value)) return;
				this.PlanCuenta.Cuenta = dataGridViewRow.Cells["cuenta"].Value.ToString().Trim();
				this.PlanCuenta.Periodo = this.periodo;
				// The account is read for the form's periodo, so the same code can exist in one
				// period and not in another.
				if (this.PlanCuenta.Leer(false))
				{
					dataGridViewRow.Cells["descripcion"].Value = this.PlanCuenta.Descripcion.Trim();
					// Each flag of the account drives one or more columns, and a flag of 0 makes
					// the cell read-only. MarcaMoneda controls both currency and exchange rate;
					// MarcaDocumento controls document type, number and due date.
					dataGridViewRow.Cells["ctacte"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaCtacte == 0, (object)true, (object)false));
					dataGridViewRow.Cells["analisis"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.TipoAnalisis == 0, (object)true, (object)false));
					dataGridViewRow.Cells["item"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaItem == 0, (object)true, (object)false));
					dataGridViewRow.Cells["uni_negocio"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaNegocio == 0, (object)true, (object)false));
					dataGridViewRow.Cells["comboMoneda"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaMoneda == 0, (object)true, (object)false));
					dataGridViewRow.Cells["tasa_Cambio"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaMoneda == 0, (object)true, (object)false));
					dataGridViewRow.Cells["combotipo"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaDocumento == 0, (object)true, (object)false));
					dataGridViewRow.Cells["tipo_docto"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaDocumento == 0, (object)true, (object)false));
					dataGridViewRow.Cells["num_docto"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaDocumento == 0, (object)true, (object)false));
					dataGridViewRow.Cells["fecven"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.MarcaDocumento == 0, (object)true, (object)false));
					dataGridViewRow.Cells["flujo"].ReadOnly = Conversions.ToBoolean(Interaction.IIf(this.PlanCuenta.marcaFlujo == 0, (object)true, (object)false));
					// Colours are reset first so that a row whose account changes from a
					// restricted one to a permissive one does not keep its grey background.
					dataGridViewRow.Cells["ctacte"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["analisis"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["item"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["uni_negocio"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["comboMoneda"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["tasa_Cambio"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["combotipo"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["num_docto"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["fecven"].Style.BackColor = default(Color);
					dataGridViewRow.Cells["flujo"].Style.BackColor = default(Color);
					// Disabled cells get the same grey for fore and back colour, which hides any
					// value they still hold; enabled cells get black text.
					if (this.PlanCuenta.MarcaCtacte == 0)
					{
						dataGridViewRow.Cells["ctacte"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["ctacte"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["ctacte"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.TipoAnalisis == 0)
					{
						dataGridViewRow.Cells["analisis"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["analisis"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["analisis"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.MarcaItem == 0)
					{
						dataGridViewRow.Cells["item"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["item"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["item"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.MarcaNegocio == 0)
					{
						dataGridViewRow.Cells["uni_negocio"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["uni_negocio"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["uni_negocio"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.MarcaMoneda == 0)
					{
						dataGridViewRow.Cells["comboMoneda"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["comboMoneda"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["comboMoneda"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.MarcaMoneda == 0)
					{
						dataGridViewRow.Cells["tasa_Cambio"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["tasa_Cambio"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["tasa_Cambio"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.MarcaDocumento == 0)
					{
						dataGridViewRow.Cells["combotipo"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["combotipo"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["combotipo"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.MarcaDocumento == 0)
					{
						dataGridViewRow.Cells["num_docto"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["num_docto"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["num_docto"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.MarcaDocumento == 0)
					{
						dataGridViewRow.Cells["fecven"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["fecven"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["fecven"].Style.ForeColor = Color.Black;
					}
					if (this.PlanCuenta.marcaFlujo == 0)
					{
						dataGridViewRow.Cells["flujo"].Style.BackColor = Color.Gray;
						dataGridViewRow.Cells["flujo"].Style.ForeColor = Color.Gray;
					}
					else
					{
						dataGridViewRow.Cells["flujo"].Style.ForeColor = Color.Black;
					}
					// Scrolls the grid so the line description column is the first one shown,
					// moving the user past the account columns.
					this.dgvRendicion.FirstDisplayedScrollingColumnIndex = dataGridViewRow.Cells["glosa_linea"].ColumnIndex;
				}
				else
				{
					Interaction.MsgBox("Cuenta NO Existe en Plan de Cuentas", MsgBoxStyle.Information, "No Existe");
					// On an unknown account the cell falls back to the value kept in its Tag, or
					// to empty when no Tag was set; the description cell does the same.
					if (Information.IsNothing(dataGridViewRow.Cells["cuenta"].Tag))
						dataGridViewRow.Cells["cuenta"].Value = string.Empty;
					else
					{
						dataGridViewRow.Cells["cuenta"].Value = dataGridViewRow.Cells["cuenta"].Tag;
					}
					if (Information.IsNothing(dataGridViewRow.Cells["descripcion"].Tag))
						dataGridViewRow.Cells["descripcion"].Value = string.Empty;
					else
					{
						dataGridViewRow.Cells["descripcion"].Value = dataGridViewRow.Cells["descripcion"].Tag;
					}
				}
			}
			else if (name == "uni_negocio")
			{
				// An empty unit code is accepted without a lookup; any other code the lookup
				// cannot find is cleared to a database null.
				this.UnaUniNeg.codcen = dataGridViewRow.Cells["uni_negocio"].Value.ToString();
				if (this.UnaUniNeg.codcen != "")
					if (!this.UnaUniNeg.Leer())
					{
						Interaction.MsgBox("Unidad de Negocio No Existe", MsgBoxStyle.Information, "No Existe");
						dataGridViewRow.Cells["uni_negocio"].Value = DBNull.Value;
					}
			}
			else if (name == "analisis")
			{
				// Analysis codes are validated only when the row has an account, since the
				// analysis type comes from that account.
				if (!Information.IsDBNull(dataGridViewRow.Cells["cuenta"].Value))
				{
					this.PlanCuenta.Cuenta = dataGridViewRow.Cells["cuenta"].Value.ToString();
					this.PlanCuenta.Leer(false);
					// The account's analysis type is published in MdlVariables.Tipo_Analisis and
					// loaded into UnAnalisis before the code is looked up, so the code is checked
					// within that type.
					MdlVariables.Tipo_Analisis = this.PlanCuenta.TipoAnalisis;
					this.UnAnalisis.tipo = Conversions.ToString(this.PlanCuenta.TipoAnalisis);
					this.UnAnalisis.LeerTipo();
					this.UnAnalisis.codana = Conversions.ToString(dataGridViewRow.Cells["Analisis"].Value);
					if (!this.UnAnalisis.Leer())
					{
						Interaction.MsgBox("Analisis  No Existe", MsgBoxStyle.Information, "No Existe");
						dataGridViewRow.Cells["analisis"].Value = DBNull.Value;
					}
				}
			}
			else if (name == "item")
			{
				// An expense item must both exist and be active; either failure clears the cell.
				if (!Information.IsDBNull(dataGridViewRow.Cells["cuenta"].Value))
				{
					this.UnItem.coditem = Conversions.ToString(dataGridViewRow.Cells["item"].Value);
					if (!this.UnItem.Leer())
					{
						Interaction.MsgBox("Item de Gasto No Existe", MsgBoxStyle.Information, "Alerta");
						dataGridViewRow.Cells["item"].Value = DBNull.Value;
					}
					else if (this.UnItem.activo == 0)
					{
						Interaction.MsgBox("Item de Gasto Inactivo", MsgBoxStyle.Information, "Alerta");
						dataGridViewRow.Cells["item"].Value = DBNull.Value;
					}
				}
			}
			else if (name == "debe" | name == "haber")
			{
			}
			else if (name == "ctacte")
			{
				if (!Information.IsDBNull(dataGridViewRow.Cells["cuenta"].Value))
				{
					// Dots are removed before the lookup, so 12.345.678 is searched as 12345678.
					// The tooltip is cleared first so a stale name never remains.
					this.uncliente.rutcte = dataGridViewRow.Cells["ctacte"].Value.ToString().Replace(".", "");
					dataGridViewRow.Cells["ctacte"].ToolTipText = "";
					// Empty or zero means no current account; this is accepted and leaves the
					// totals untouched.
					if ((this.uncliente.rutcte == "") | (this.uncliente.rutcte == "0")) return;
					if (!this.uncliente.Leer())
					{
						// When the user agrees to create the missing account, the code is handed
						// to FrmCuentasCorrientes through MdlVariables; if that form reports
						// success the typed value is kept. Otherwise the cell reverts to its Tag
						// or to null.
						if (MdlVariables.PreguntaSimple_Msgbox("Cuenta Corriente No Existe ¿Desea Crearla?", "Confirmación") == (int)DialogResult.Yes)
						{
							MdlVariables.nuevo_registro = true;
							MdlVariables.codigocte = Conversions.ToString(dataGridViewRow.Cells["ctacte"].Value);
							Finanzas.My.MyProject.Forms.FrmCuentasCorrientes.ShowDialog();
							if (MdlVariables.nuevo_registro_ok) return;
						}
						if (Information.IsNothing(dataGridViewRow.Cells["ctacte"].Tag))
							dataGridViewRow.Cells["ctacte"].Value = DBNull.Value;
						else
						{
							dataGridViewRow.Cells["ctacte"].Value = dataGridViewRow.Cells["ctacte"].Tag;
						}
					}
					else
					{
						// A found account shows its name as the cell tooltip.
						dataGridViewRow.Cells["ctacte"].ToolTipText = this.uncliente.nomcte;
					}
				}
			}
			else if (name == "num_docto")
			{
				// Ends the edit so the value just typed is in the cell before RevisaDocumento
				// builds its query from it.
				this.dgvRendicion.EndEdit();
				// RevisaDocumento returns false when saved settlement lines already use this
				// account, type and number; declining resets the number to 0 and recalculates
				// totals.
				if (!RevisaDocumento())
					if (Interaction.MsgBox("Ya existen pagos para este documento. ¿Desea continuar?", MsgBoxStyle.YesNo) == MsgBoxResult.No)
					{
						this.dgvRendicion.CurrentRow.Cells["num_docto"].Value = 0;
						CalculaTotales();
						return;
					}
				bool found;
				found = false;
				// A null number skips the search, so found stays false.
				if (!Information.IsDBNull(dataGridViewRow.Cells["num_docto"].Value))
				{
					IEnumerator enumerator = default(IEnumerator);
					try
					{
						enumerator = ((IEnumerable)this.dgvRendicion.Rows).GetEnumerator();
						while (enumerator.MoveNext())
						{
							DataGridViewRow dataGridViewRow1 = (DataGridViewRow)enumerator.Current;
							// The edited row is skipped so it cannot match itself; a duplicate
							// needs equal number, document type and account.
							if (dataGridViewRow1.Index != e.RowIndex)
							{
								if (MismoValor(dataGridViewRow.Cells["num_docto"].Value, dataGridViewRow1.Cells["num_docto"].Value) && MismoValor(this.dgvRendicion["combotipo", e.RowIndex].Value, dataGridViewRow1.Cells["combotipo"].Value) && MismoValor(dataGridViewRow.Cells["ctacte"].Value, dataGridViewRow1.Cells["ctacte"].Value))
									found = true;
							}
						}
					}
					finally
					{
						if (enumerator is IDisposable)
							(enumerator as IDisposable).Dispose();
					}
				}
				if (found)
				{
					Interaction.MsgBox("Documento ya ingresado", MsgBoxStyle.Information, "Ya existe");
					dataGridViewRow.Cells["num_docto"].Value = DBNull.Value;
				}
			}
			// Reached after every branch that did not return, so totals and line numbers follow
			// each accepted edit.
			CalculaTotales();
		}

		/// <summary>
		/// Compares two cells as Visual Basic does, so a typed 123 matches a stored 123; a database
		/// null matches only another null.
		/// </summary>
		private static bool MismoValor(object a, object b)
		{
			if (Information.IsDBNull(a) || Information.IsDBNull(b))
				return Information.IsDBNull(a) && Information.IsDBNull(b);
			// The false argument selects binary rather than text comparison, so strings that
			// differ only in case do not match.
			return Conversions.ToBoolean(Operators.CompareObjectEqual(a, b, false));
		}

		/// <summary>
		/// Returns true when no saved settlement line matches the current row's account, document
		/// type and number, and false when one does. On any error it shows the message and returns
		/// true, so the edit is not blocked.
		/// </summary>
		private bool RevisaDocumento()
		{
			bool result = default(bool);
			try
			{
				SqlDataReader sqlDataReader = default(SqlDataReader);
				string text = " SELECT ISNULL(MAX(linea),0) AS lineas FROM finDetRendiciones ";
				// Each value is converted to an integer before being placed in the query text; a
				// non-numeric cell raises an exception that lands in the catch below.
				text = text + " WHERE ctacte = " + Conversions.ToString(Conversions.ToInteger(this.dgvRendicion.CurrentRow.Cells["ctacte"].Value));
				text = text + " AND tipo_docto = " + Conversions.ToString(Conversions.ToInteger(this.dgvRendicion.CurrentRow.Cells["combotipo"].Value));
				text = text + " AND num_docto = " + Conversions.ToString(Conversions.ToInteger(this.dgvRendicion.CurrentRow.Cells["num_docto"].Value));
				sqlDataReader = this.myBD.obtenerDatos(text);
				if (sqlDataReader.Read())
				{
					// MAX(linea) is wrapped in ISNULL, so 0 means no matching line and any other
					// value means the document is already used.
					if (Conversions.ToInteger(sqlDataReader["lineas"]) != 0)
					{
						result = false;
					}
					else
					{
						result = true;
					}
					sqlDataReader.Close();
					this.myBD.CerrarBD();
				}
				else
				{
					sqlDataReader.Close();
					this.myBD.CerrarBD();
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				MdlVariables.Alerta_Msgbox(ex2.Message, "Alerta");
				result = true;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Commits a pending edit as soon as the cell becomes dirty, so combo box and check box
		/// choices reach the cell value without waiting for the user to leave the cell.
		/// </summary>
		private void dgvRendicion_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (this.dgvRendicion.IsCurrentCellDirty)
				this.dgvRendicion.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		/// <summary>
		/// Adds up the monto of every row that has an account and shows the sum in TxtTotal, in red
		/// with the difference when it does not equal total_doc. Grabar reads TxtTotal back as the
		/// settlement total, so its text format matters.
		/// </summary>
		private void CalculaTotales()
		{
			decimal num;
			int decimales;
			IEnumerator enumerator = default(IEnumerator);
			try
			{
				num = default(decimal);
				try
				{
					enumerator = ((IEnumerable)this.dgvRendicion.Rows).GetEnumerator();
					while (enumerator.MoveNext())
					{
						DataGridViewRow dataGridViewRow = (DataGridViewRow)enumerator.Current;
						// Rows without an account, including the empty new row, are neither
						// numbered nor added.
						if (!Information.IsDBNull(dataGridViewRow.Cells["cuenta"].Value) && !Information.IsNothing(dataGridViewRow.Cells["cuenta"].Value))
						{
							dataGridViewRow.Cells["linea"].Value = checked(dataGridViewRow.Index + 1);
							if (Information.IsDBNull(dataGridViewRow.Cells["monto"].Value))
								dataGridViewRow.Cells["monto"].Value = 0;
							// Without PermitirDecimales each amount is rewritten as a whole number
							// in the cell itself before being added, so the grid and the total
							// agree.
							if (this.parametros.PermitirDecimales)
							{
								dataGridViewRow.Cells["monto"].Value = Conversions.ToDecimal(dataGridViewRow.Cells["monto"].Value);
								num = Conversions.ToDecimal(Operators.AddObject(dataGridViewRow.Cells["monto"].Value, num));
							}
							else
							{
								dataGridViewRow.Cells["monto"].Value = Conversions.ToLong(dataGridViewRow.Cells["monto"].Value);
								num = decimal.Add(new decimal(Conversions.ToLong(dataGridViewRow.Cells["monto"].Value)), num);
							}
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
						(enumerator as IDisposable).Dispose();
				}
				decimales = 0;
				if (this.parametros.PermitirDecimales)
					decimales = 2;
				// Example: total_doc 1000 and a sum of 950 turns the total red and shows a
				// difference of 50, formatted with the current number of decimals.
				if (!(this.total_doc == num))
				{
					this.TxtTotal.ForeColor = Color.Red;
					this.LblInfo2.Text = "Diferencia : " + Strings.FormatCurrency(this.total_doc - num, decimales, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
					this.LblInfo2.Visible = true;
				}
				else
				{
					this.TxtTotal.ForeColor = Color.Black;
					this.LblInfo2.Visible = false;
				}
				// Currency symbols and spaces are stripped so TxtTotal holds just the formatted
				// number that Grabar later converts.
				this.TxtTotal.Text = Strings.FormatCurrency(num, decimales, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault).Replace("$", "").Replace(" ", "").Replace("B/.", "");
				this.Bar1.Refresh();
				// Repaints the bar and processes pending messages so the new total shows at once.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				// Errors are written to the log and shown to the user; the total fields keep their
				// previous values.
				MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Detalle " + ex2.Message), base.Name + "  " + ex2.StackTrace.ToString(), true, MessageBoxIcon.Exclamation, "Error al editar Documento", true);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Instead of the default error dialog, a value the grid cannot convert is reported as
		/// error text on the offending cell.
		/// </summary>
		private void dgvRendicion_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			DataGridView dataGridView = (DataGridView)sender;
			dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Dataerror - " + e.Exception.Message;
			e.ThrowException = false;
		}
	}
}
