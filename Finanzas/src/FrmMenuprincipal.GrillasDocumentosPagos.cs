/*
 * Opens and refreshes the document and payment listing tabs of the main form. Grilla_Documentos
 * and Grilla_Pagos either switch to a tab that is already shown or, on first opening, load the
 * filter combos, set the default checkboxes and call the matching Filtrar method.
 * Filtrar_Documentos hands the grid fill to generaGrillaDocumentos and the totals to
 * MontoTotalDoctos and TotalPagos. Filtrar_Pagos builds a string parameter dictionary from the
 * filter controls and binds the DataSet returned by uncheque.listarPagos. Each grid's Tag is null
 * during that first load and true once it has finished.
 */
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Finanzas
{
	public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
	{
		/// <summary>
		/// If the documents tab is already visible this only selects it; otherwise it sets up the
		/// document filters and runs the first listing.
		/// </summary>
		private void Grilla_Documentos()
		{
			// A checkconceptos value of 1 shows the concept type combo, fills it and selects its
			// first item; any other value hides the combo and its label.
			if (this.ParametrosFin.checkconceptos == 1)
			{
				lbltxtTipo.Visible = true;
				CmbTipo.Visible = true;
				this.llenaConceptos();
				CmbTipo.SelectedIndex = 0;
			}
			else
			{
				lbltxtTipo.Visible = false;
				CmbTipo.Visible = false;
			}
			if (SuperTabItemDocumentos.Visible)
				SuperTabControl1.SelectedTab = SuperTabItemDocumentos;
			else
			{
				// Tag stays null while the first load runs and becomes true after
				// Filtrar_Documentos returns, so a true Tag marks a grid whose initial load has
				// completed.
				DgvListaDocumentos.Tag = null;
				// This test is always true here, because the outer branch has already found the
				// tab hidden; it sets the defaults of the first collector and the "all" due-state
				// checkbox.
				if (!SuperTabItemDocumentos.Visible)
				{
					Carga_Cobradores(2);
					if (CmbCobradoresDoc.Items.Count > 0)
						CmbCobradoresDoc.SelectedIndex = 0;
					CheckDocTodos.Checked = true;
					CheckDocPorVencer.Checked = false;
					CheckDocVencidos.Checked = false;
				}
				Filtrar_Documentos();
				DgvListaDocumentos.Tag = true;
			}
		}

		/// <summary>
		/// Shows the tab, refills the documents grid and recomputes both totals; any exception
		/// clears the status label and is passed to MdlVariables.Log instead of propagating.
		/// </summary>
		private void Filtrar_Documentos()
		{
			try
			{
				// Columns are cleared before the refill so that columns from the previous listing
				// do not stay in the grid.
				DgvListaDocumentos.Columns.Clear();
				SuperTabItemDocumentos.Visible = true;
				System.Collections.Generic.Dictionary<string, string> parametros = new System.Collections.Generic.Dictionary<string, string>();
				parametros["cobrador"] = Conversions.ToString(CmbCobradoresDoc.SelectedValue);
				parametros["cliente"] = Conversions.ToString(TxtRutClienteDoc.Value);
				DgvListaDocumentos.BackgroundColor = Color.White;
				LblInfoDocumentos.Text = "Cargando Datos Espere un Momento ... ";
				DgvListaDocumentos.DataSource = null;
				// DoEvents lets the loading message repaint before the grid fill blocks the UI
				// thread.
				Application.DoEvents();
				generaGrillaDocumentos(false);
				MontoTotalDoctos();
				TotalPagos();
			}
			catch (Exception e)
			{
				// SetProjectError and ClearProjectError record and then reset the Visual Basic
				// runtime Err state around the handler.
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
				Exception ex = e;
				LblInfoDocumentos.Text = "";
				MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "GENERA LISTADO GESTIONES"), ex.Message, false, MessageBoxIcon.Asterisk, "Cuadro de Mensaje", false);
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}

		private void TxtRutClienteDoc_ButtonCustomClick(object sender, EventArgs e)
		{
			// The shared codigocte is cleared first so that a cancelled lookup cannot leave an
			// earlier code behind.
			MdlVariables.codigocte = null;
			PeldarexAyudantes.AyuClientes ax = new PeldarexAyudantes.AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper());
			ax.ShowDialog();
			MdlVariables.codigocte = ax.Codigo;
			Application.DoEvents();
			// CompareString treats null as an empty string, so both a null and an empty Codigo
			// return early and leave the RUT box untouched.
			if (Operators.CompareString(MdlVariables.codigocte, "", false) == 0)
				return;
			// Tag is set to 1 only on this path, when the value came from the lookup dialog.
			TxtRutClienteDoc.Tag = 1;
			TxtRutClienteDoc.Text = MdlVariables.codigocte;
			TxtRutClienteDoc.Focus();
		}

		private void BtnListaDocumentos_Click_1(object sender, EventArgs e)
		{
			Grilla_Documentos();
		}

		/// <summary>
		/// Refreshes the grid and the totals with the current filters, without clearing columns or
		/// showing the loading message as Filtrar_Documentos does.
		/// </summary>
		private void BtnFiltrarDocumentos_Click(object sender, EventArgs e)
		{
			generaGrillaDocumentos(false);
			MontoTotalDoctos();
			TotalPagos();
		}

		private void cmbPagos_SelectedValueChanged(object sender, EventArgs e)
		{

		}

		private void BtnCerrarDocumentos_Click_1(object sender, EventArgs e)
		{
			SuperTabItemDocumentos.Visible = false;
		}
		/// <summary>
		/// Uses the same first-open pattern as Grilla_Documentos for the payments tab; it always
		/// returns null.
		/// </summary>
		private object Grilla_Pagos()
		{
			if (SuperTabItemPagos.Visible)
				SuperTabControl1.SelectedTab = SuperTabItemPagos;
			else
			{
				DgvListaPagos.Tag = null;
				if (!SuperTabItemPagos.Visible)
				{
					// The combos must be loaded before Filtrar_Pagos runs, because it reads their
					// SelectedValue. The defaults are the second payment type, no date range, only
					// non-accounted payments, and the accounting button hidden until the filter
					// decides.
					cargarCmbTiposPagos();
					CargarCmbPagosSucursal();
					CargarCmbPagosVendedor();
					CargarCmbPagosCobrador();
					cargarCmbFormaPagos();
					if (CmbTipoPagos.Items.Count > 0)
						CmbTipoPagos.SelectedIndex = 1;
					CheckFechaPago.Checked = false;
					CheckPagosNoContab.Checked = true;
					BtnContabilizarPagos.Visible = false;
				}
				Filtrar_Pagos();
				DgvListaPagos.Tag = true;
			}
			return default;
		}

		private void CargarCmbPagosCobrador()
		{
			try
			{
				System.Data.DataSet ds = new System.Data.DataSet();
				string queryString = "";
				using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon))
				{
					conn.Open();
					// The adapter is created with an empty query; the real SQL reaches it through
					// SelectCommand.CommandText before Fill.
					System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(queryString, conn);
					queryString = @"
SELECT 0 AS codigo, '(TODOS)' AS descripcion
UNION
SELECT codcob AS codigo, nomcob AS descripcion FROM cobCobradores
";
					adapter.SelectCommand.CommandText = queryString;
					adapter.Fill(ds, "cobradores");
					conn.Close();

					ComboBox cmb = cmbPagosCobrador;
					cmb.DataSource = ds.Tables[0];
					cmb.DisplayMember = "descripcion";
					cmb.ValueMember = "codigo";
					cmb = null;
				}
			}
			catch (Exception ex)
			{
				// Errors are swallowed. The combo then stays unbound, its SelectedValue is null,
				// and Filtrar_Pagos falls back to "0" for the collector.
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Follows the same pattern as the collector loader, for sellers from venVendedores.
		/// </summary>
		private void CargarCmbPagosVendedor()
		{
			try
			{
				System.Data.DataSet ds = new System.Data.DataSet();
				string queryString = "";
				using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon))
				{
					conn.Open();
					System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(queryString, conn);
					queryString = @"
SELECT 0 AS codigo, '(TODOS)' AS descripcion
UNION
SELECT codven AS codigo, nomven AS descripcion FROM venVendedores
";
					adapter.SelectCommand.CommandText = queryString;
					adapter.Fill(ds, "vendedores");
					conn.Close();

					ComboBox cmb = cmbPagosVendedor;
					cmb.DataSource = ds.Tables[0];
					cmb.DisplayMember = "descripcion";
					cmb.ValueMember = "codigo";
					cmb = null;
				}
			}
			catch (Exception ex)
			{
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Follows the same pattern as the collector loader, for branches from priSucursales, and
		/// also selects the first row.
		/// </summary>
		private void CargarCmbPagosSucursal()
		{
			try
			{
				System.Data.DataSet ds = new System.Data.DataSet();
				string queryString = "";
				using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon))
				{
					conn.Open();
					System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(queryString, conn);
					queryString = @"
                        SELECT 0 AS codigo, '(TODOS)' AS descripcion
                        UNION
                        SELECT codsuc AS codigo, nomsuc AS descripcion FROM priSucursales
                        ";
					adapter.SelectCommand.CommandText = queryString;
					adapter.Fill(ds, "sucursales");
					conn.Close();

					ComboBox cmb = cmbPagosSucursal;
					cmb.DataSource = ds.Tables[0];
					cmb.DisplayMember = "descripcion";
					cmb.ValueMember = "codigo";
					cmb = null;

					cmbPagosSucursal.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Builds the payment filter dictionary from the controls, lists payments through uncheque,
		/// binds the result, adds a leading mark column, and updates the row count and totals.
		/// Nothing happens when uncheque is null.
		/// </summary>
		private void Filtrar_Pagos()
		{
			if (Information.IsNothing(uncheque))
				return;
			DateTime fIni = default, fFin = default;

			try
			{
				var _with1 = DgvListaPagos;
				_with1.Columns.Clear();
				SuperTabItemPagos.Visible = true;
				System.Collections.Generic.Dictionary<string, string> param = new System.Collections.Generic.Dictionary<string, string>();
				// With only-accounted payments the RUT value is sent as it is; otherwise only a
				// positive RUT is sent, and anything else becomes 0.
				if (CheckPagosSoloContab.Checked)
				{
					param["rut"] = Conversions.ToString(txtRutPago.Value);
				}
				else if (txtRutPago.Value > 0)
				{
					param["rut"] = Conversions.ToString(txtRutPago.Value);
				}
				else
				{
					param["rut"] = Conversions.ToString(0);
				}
				// An explicit date range takes precedence over the quick period checkboxes. If
				// none of them is checked, both dates keep the DateTime default and are sent as
				// its short date.
				if (CheckFechaPago.Checked)
				{
					fIni = fechaPagoDesde.Value;
					fFin = fechaPagoHasta.Value;
				}
				else
				{
					if (chkPagosHoy.Checked)
					{
						fIni = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 0, 0, 0);
						fFin = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 23, 59, 59);
					}
					else if (chkPagosMesActual.Checked)
					{
						// DateSerial with day 0 rolls back to the last day of the previous month,
						// so month+1 with day 0 gives the last day of the current month; in month
						// 2 of a leap year that is day 29.
						fIni = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 0, 1);
						fFin = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 1, 0);
					}
					else if (chkPagosMesAnterior.Checked)
					{
						fIni = DateTime.Now;
						// DateAdd moves back one month first, so January becomes December of the
						// previous year before the first and last days are taken.
						fIni = DateAndTime.DateAdd(DateInterval.Month, -1.0, fIni);
						fIni = DateAndTime.DateSerial(DateAndTime.Year(fIni), DateAndTime.Month(fIni) + 0, 1);
						fFin = DateAndTime.DateSerial(DateAndTime.Year(fIni), DateAndTime.Month(fIni) + 1, 0);
					}
					else if (chkPagosAñoActual.Checked) {
						fIni = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 0, 0, 0);
						fFin = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 23, 59, 59);

						// Covers the whole calendar year, from January 1 at midnight to December
						// 31 at 23:59:59.
						fIni = new DateTime(DateAndTime.Now.Year, 1, 1, 0, 0, 0);
						fFin = new DateTime(DateAndTime.Now.Year, 12,
											DateTime.DaysInMonth(DateAndTime.Now.Year, 12),
											23, 59, 59);
					}
					else if (chkPagosAñoAnterior.Checked) {
						fIni = DateAndTime.DateSerial(1900, 1, 1);
						fFin = DateTime.MaxValue;

						fIni = new DateTime(DateAndTime.Now.Year-1, 1, 1, 0, 0, 0);
						fFin = new DateTime(DateAndTime.Now.Year-1, 12,
											DateTime.DaysInMonth(DateAndTime.Now.Year-1, 12),
											23, 59, 59);
					}
				}
				// Only the date part is sent, formatted with the current culture's short date
				// pattern.
				param["fechaIni"] = fIni.ToShortDateString();
				param["fechaFin"] = fFin.ToShortDateString();
				bool condition = true;
				// The checkboxes are tested in a fixed order, so the first checked one among
				// in-statement, only-accounted, not-accounted and all decides estado 3, 2, 1 or 0
				// and sets the accounting button. If none is checked, estado is not added.
				bool condition1 = condition == CheckPagosEnCartola.Checked;
				if (condition1) {
					param["estado"] = Conversions.ToString(3);
					BtnContabilizarPagos.Visible = false;
					BtnContabilizarPagos.Enabled = false;
				} else {
					condition1 = condition == CheckPagosSoloContab.Checked;
					if (condition1) {
						param["estado"] = Conversions.ToString(2);
						BtnContabilizarPagos.Visible = true;
						BtnContabilizarPagos.Enabled = false;
					} else {
						condition1 = condition == CheckPagosNoContab.Checked;
						if (condition1) {
							param["estado"] = Conversions.ToString(1);
							BtnContabilizarPagos.Visible = true;
							BtnContabilizarPagos.Enabled = true;
						} else {
							condition1 = condition == CheckPagosTodos.Checked;
							if (condition1) {
								param["estado"] = Conversions.ToString(0);
								BtnContabilizarPagos.Visible = true;
								BtnContabilizarPagos.Enabled = false;
							}
						}
					}
				}
				// Branch, seller and collector default to "0" and are replaced only when the combo
				// exists and has a selected value.
				param["tipoAnticipo"] = Conversions.ToString(99999);
				param["codsuc"] = "0";
				param["codven"] = "0";
				param["codcob"] = "0";
				if (!Information.IsNothing(cmbPagosSucursal) && !Information.IsNothing(cmbPagosSucursal.SelectedValue))
					param["codsuc"] = cmbPagosSucursal.SelectedValue.ToString();
				if (!Information.IsNothing(cmbPagosVendedor) && !Information.IsNothing(cmbPagosVendedor.SelectedValue))
					param["codven"] = cmbPagosVendedor.SelectedValue.ToString();
				if (!Information.IsNothing(cmbPagosCobrador) && !Information.IsNothing(cmbPagosCobrador.SelectedValue))
					param["codcob"] = cmbPagosCobrador.SelectedValue.ToString();

				param["formapago"] = Conversions.ToString(CmbFormaPagos.SelectedValue);
				// IIf evaluates both branches, so TxtNDocPago.Value is read even when the text is
				// empty; an empty box sends 0.
				param["ndoc"] = Conversions.ToString(Interaction.IIf(Operators.CompareString(TxtNDocPago.Text, "", false) == 0, 0, TxtNDocPago.Value));
				DgvListaPagos.BackgroundColor = Color.White;
				LblInfoPagos.Text = "Cargando Datos Espere un Momento ... ";
				DgvListaPagos.DataSource = null;
				Application.DoEvents();
				System.Data.DataSet ds = uncheque.listarPagos(param);
				// When no table is returned, the grid keeps its null DataSource but still receives
				// the mark column below.
				if (ds.Tables.Count > 0)
				{
					DgvListaPagos.DataSource = ds.Tables[0];
					SuperTabItemPagos.Visible = true;
					SuperTabControl1.SelectedTab = SuperTabItemPagos;
					FormatGridPagos();
				}
				// The mark column stores the strings "1" and "0" and is inserted at position 0,
				// ahead of the bound columns.
				var CheckBox = new DataGridViewCheckBoxColumn();
				CheckBox.Name = "CheckBox";
				CheckBox.HeaderText = "Marca";
				CheckBox.FalseValue = "0";
				CheckBox.TrueValue = "1";
				CheckBox.Width = 40;
				ParametrosFin.Leer();
				// The mark column is hidden for the only-accounted, all and in-statement views, so
				// it appears only when listing non-accounted payments.
				if (CheckPagosSoloContab.Checked)
					CheckBox.Visible = !CheckPagosSoloContab.Checked;
				// Grilla contabilizados
				if (CheckPagosTodos.Checked)
					CheckBox.Visible = !CheckPagosTodos.Checked;
				if (CheckPagosEnCartola.Checked)
					CheckBox.Visible = !CheckPagosEnCartola.Checked;
				// Grilla Cartola
				DgvListaPagos.Columns.Insert(0, CheckBox);
				LblInfoPagos.Text = Strings.Format(DgvListaPagos.RowCount, "###,###,###,##0") + " Resultados";
				// The not-accounted view shows zero in all three totals instead of summing the
				// grid.
				if (!CheckPagosNoContab.Checked)
					totalGrillaPagos();
				else
				{
					TxtTotalFacturasGrilla.Text = Conversions.ToString(0);
					TxtTotalPagosGrilla.Text = Conversions.ToString(0);
					TxtTotalSaldosGrilla.Text = Conversions.ToString(0);
				}
			}
			catch (Exception e)
			{
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
				Exception ex = e;
				LblInfoPagos.Text = "";
				MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – '{0}’", "GENERA LISTADO PAGOS"), ex.Message, false, MessageBoxIcon.Asterisk, "Cuadro de Mensaje", false);
				global::Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
	}
}
