/*
 * Handles the filter, list, export and close controls on the main form's payments and documents
 * tabs, builds and binds the documents grid, and lays out the payments grid. Most value-change
 * handlers first check the target grid's Tag. FormatGridPagos sets DgvListaPagos.Tag to 1, so
 * payment value changes only reload the grid after it has been formatted once. Document handlers
 * likewise do nothing while DgvListaDocumentos.Tag is null. generaGrillaDocumentos reads the
 * filter controls into a stored-procedure call string, fills a DataSet, binds its first table,
 * formats the grid and then appends a selection checkbox column.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
	{
		/// <summary>
		/// Opens the modal customer lookup and copies the chosen code into txtRutPago through the
		/// shared MdlVariables.codigocte field. If the returned code compares equal to an empty
		/// string, the method returns and leaves the text box unchanged.
		/// </summary>
		private void txtRutPago_ButtonCustomClick(System.Object sender, System.EventArgs e)
		{
			// Reset before the dialog opens so the shared field reflects only this lookup's
			// result.
			MdlVariables.codigocte = null;
			var frm = new PeldarexAyudantes.AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper(), PeldarexAyudantes.AyuClientes.enumTipoBusqueda.Nada);
			frm.ShowDialog();
			MdlVariables.codigocte = frm.Codigo;
			// Lets pending window messages be processed after the modal dialog closes, before the
			// text box is updated.
			System.Windows.Forms.Application.DoEvents();
			if (Operators.CompareString(MdlVariables.codigocte, "", false) == 0)
				return;
			// Tag is assigned before Text, so any handler raised by the text change already sees
			// the value 1.
			this.txtRutPago.Tag = 1;
			this.txtRutPago.Text = MdlVariables.codigocte;
			this.txtRutPago.Focus();

		}

		/// <summary>
		/// Listing reloads through Grilla_Pagos, while the filter button and leaving the RUT box go
		/// through Filtrar_Pagos.
		/// </summary>
		private void BtnListarPagos_Click(System.Object sender, System.EventArgs e)
		{
			Grilla_Pagos();
		}


		private void txtRutPago_Leave(object sender, System.EventArgs e)
		{
			Filtrar_Pagos();
		}

		private void BtnFiltrarPagos_Click(object sender, System.EventArgs e)
		{
			Filtrar_Pagos();
		}

		/// <summary>
		/// DgvListaPagos.Tag stays null until FormatGridPagos runs, so value changes made before
		/// the grid is first shown trigger no query.
		/// </summary>
		private void txtRutPago_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.DgvListaPagos.Tag == null)
				return;
			Grilla_Pagos();

		}

		private void BtnCerrarPagos_Click(System.Object sender, System.EventArgs e)
		{
			// Only hides the tab item; the grid and its data stay in memory.
			this.SuperTabItemPagos.Visible = false;
		}

		private void CmbCobradoresDoc_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// The guard keeps filter changes made while the documents grid has not been populated
			// from running a query. The other document filter handlers below use the same check.
			if (this.DgvListaDocumentos.Tag == null)
				return;
			Filtrar_Documentos();

		}

		private void TxtRutClienteDoc_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.DgvListaDocumentos.Tag == null)
				return;
			Filtrar_Documentos();

		}

		private void CheckDocTodos_CheckValueChanged(object sender, System.EventArgs e)
		{
			if (this.DgvListaDocumentos.Tag == null)
				return;
			Filtrar_Documentos();

		}

		private void CheckDocPorVencer_CheckValueChanged(object sender, System.EventArgs e)
		{
			if (this.DgvListaDocumentos.Tag == null)
				return;
			Filtrar_Documentos();

		}

		private void CheckDocVencidos_CheckValueChanged(object sender, System.EventArgs e)
		{
			if (this.DgvListaDocumentos.Tag == null)
				return;
			Filtrar_Documentos();

		}

		private void CheckDocPagados_CheckValueChanged(object sender, System.EventArgs e)
		{
			if (this.DgvListaDocumentos.Tag == null)
				return;
			Filtrar_Documentos();

		}

		private void BtnExportarDocumentos_Click(object sender, System.EventArgs e)
		{
			GridAExcel(this.DgvListaDocumentos);
		}

		private void BtnExportarPagos_Click(object sender, System.EventArgs e)
		{
			GridAExcel(this.DgvListaPagos);
		}

		private void CheckFechaPago_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both branches call Filtrar_Pagos, so every toggle re-filters whatever the new
			// checked state is. The three handlers below follow the same pattern.
			if (this.CheckFechaPago.Checked == true)
				Filtrar_Pagos();
			else
				Filtrar_Pagos();

		}

		private void CheckPagosSoloContab_CheckedChanged(object sender, System.EventArgs e)
		{

			if (this.CheckPagosSoloContab.Checked == true)
				Filtrar_Pagos();
			else
				Filtrar_Pagos();

		}

		private void CheckPagosNoContab_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.CheckPagosNoContab.Checked == true)
				Filtrar_Pagos();
			else
				Filtrar_Pagos();
		}

		private void CheckPagosTodos_CheckedChanged(object sender, System.EventArgs e)
		{

			if (this.CheckPagosTodos.Checked == true)
				Filtrar_Pagos();
			else
				Filtrar_Pagos();

		}

		private void DgvListaPagos_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
		{
			// A checkbox edit normally stays uncommitted until the cell loses focus. Committing at
			// once lets totalGrillaPagosNoContab read the new checked value, so the total updates
			// on every click. The test is an exact type match, so other column types, including
			// subclasses of the checkbox column, commit normally.
			if (((DataGridView)sender).CurrentCell.OwningColumn.GetType().Equals(typeof(DataGridViewCheckBoxColumn)))
			{
				((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
				totalGrillaPagosNoContab();
			}
		}




		/// <summary>
		/// Builds a comma-separated argument list for one of two stored procedures, chosen by
		/// ParametrosFin.checkconceptos. When limpiar is true, the first three arguments are
		/// "0,0,0" instead of the RUT range and collector. The remaining arguments always come from
		/// the status checkboxes, today's date, fixed zeros, the document number, the range flag
		/// and the two date pickers.
		/// </summary>
		private void generaGrillaDocumentos(bool limpiar)
		{

			string sQL_Filtro = "";
			//Open Conexion
			SqlConnection con = new SqlConnection(MdlVariables.StrCon);
			this.DgvListaDocumentos.Columns.Clear();
			this.SuperTabItemDocumentos.Visible = true;

			this.DgvListaDocumentos.DataSource = null;

			con.Open();


			// Parameters are reloaded on every call, so the procedure choice follows the latest
			// stored setting.
			ParametrosFin.Leer();
			if (ParametrosFin.checkconceptos == 1)
			{
				if (limpiar)
					sQL_Filtro = "sp_cobDocumentosGestiones_Variable 0,0,0";
				else
				{
					sQL_Filtro = "sp_cobDocumentosGestiones_Variable ";
					// A RUT of 0 means no client filter and sends the range 0 to 99999999.
					// Otherwise the same RUT is sent as both bounds, for example 12345678 gives
					// "12345678,12345678".
					if ((TxtRutClienteDoc.Value == 0 | (TxtRutClienteDoc.Value == 0)))
						sQL_Filtro += " 0,99999999";
					else
					{
						sQL_Filtro = sQL_Filtro + Conversions.ToString(TxtRutClienteDoc.Value) + "," + Conversions.ToString(TxtRutClienteDoc.Value);
					}

					// SelectedValue is concatenated as-is, so a null selection adds nothing after
					// the comma.
					sQL_Filtro = sQL_Filtro + ", " + CmbCobradoresDoc.SelectedValue;

				}

				if (true == CheckDocTodos.Checked)
				{
					sQL_Filtro += ", 1";
				}
				else if (true == CheckDocPorVencer.Checked)
					sQL_Filtro += ", 2";
				else if (true == CheckDocVencidos.Checked)
					sQL_Filtro += ", 3";

				// Today's date is sent as quoted text, formatted by the current culture.
				sQL_Filtro = sQL_Filtro + ", '" + Conversions.ToString(DateAndTime.Now.Date) + "' ,";

				// IIf(false, 0, 0) always yields 0. Together with the IIf(false, 1, 0) below,
				// these four steps append the fixed text "0, 0, 0, 0,".
				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 0, 0) + ", ");

				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 0, 0) + ", ");

				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 0, 0) + ", ");

				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 1, 0) + ",");

				sQL_Filtro += "0";

				sQL_Filtro += ",0";

				clsConceptos unconcepto = new clsConceptos(MdlVariables.StrCon);
				if (ParametrosFin.checkconceptos == 1)
				{
					// The concept lookup uses type "4" and the code chosen in CmbTipo. If Leer
					// succeeds, its cuentaContable becomes the next argument. Otherwise 0 is sent
					// in its place.
					unconcepto.tipo = Conversions.ToString(4);
					unconcepto.codigo = Conversions.ToString(CmbTipo.SelectedValue);

					if (unconcepto.Leer())
						sQL_Filtro = sQL_Filtro + ", " + unconcepto.cuentaContable;
					else
					{
						sQL_Filtro += ",0";
					}


				}
				else
				{
					sQL_Filtro = sQL_Filtro + ", " + Conversions.ToString(ParametrosFin.ctacliente);
				}


				sQL_Filtro += ",0";
				// An empty box sends 0. Other text goes through Conversions.ToInteger, which
				// throws InvalidCastException for non-numeric text.
				if (txtNumDoc.Text == "")
					sQL_Filtro += ", 0";
				else if (txtNumDoc.Text != "")
					sQL_Filtro = sQL_Filtro + ", " + Conversions.ToString(Conversions.ToInteger(txtNumDoc.Text));

				// The range flag is 1 or 0. The two picker values follow as quoted
				// culture-formatted text, including their time part.
				if (true == chbRango.Checked)
				{
					sQL_Filtro += ", 1";
				}
				else
				{
					sQL_Filtro += ", 0";
				}
				sQL_Filtro = sQL_Filtro + ", '" + Conversions.ToString(dtpFechaInicial.Value) + "'";

				sQL_Filtro = sQL_Filtro + ", '" + Conversions.ToString(dtpFechaFinal.Value) + "'";






			}
			else
			{
				// The non-concept procedure takes the same leading arguments. In place of the
				// account lookup it has fixed zeros, and it appends one extra trailing 0 after the
				// dates.
				if (limpiar)
					sQL_Filtro = "sp_cobDocumentosGestiones 0,0,0";
				else
				{
					sQL_Filtro = "sp_cobDocumentosGestiones ";
					if ((TxtRutClienteDoc.Value == 0 | (TxtRutClienteDoc.Value == 0)))
						sQL_Filtro += " 0,99999999";
					else
					{
						sQL_Filtro = sQL_Filtro + Conversions.ToString(TxtRutClienteDoc.Value) + "," + Conversions.ToString(TxtRutClienteDoc.Value);
					}

					sQL_Filtro = sQL_Filtro + ", " + CmbCobradoresDoc.SelectedValue;

				}

				if (true == CheckDocTodos.Checked)
				{
					sQL_Filtro += ", 1";
				}
				else if (true == CheckDocPorVencer.Checked)
					sQL_Filtro += ", 2";
				else if (true == CheckDocVencidos.Checked)
					sQL_Filtro += ", 3";

				sQL_Filtro = sQL_Filtro + ", '" + Conversions.ToString(DateAndTime.Now.Date) + "' ,";

				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 0, 0) + ", ");

				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 0, 0) + ", ");

				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 0, 0) + ", ");

				sQL_Filtro = sQL_Filtro + (Interaction.IIf(false, 1, 0) + ",");

				sQL_Filtro += "0";


				sQL_Filtro += ", 0";
				sQL_Filtro += ",0";
				if (txtNumDoc.Text == "")
					sQL_Filtro += ", 0";
				else if (txtNumDoc.Text != "")
					sQL_Filtro = sQL_Filtro + ", " + Conversions.ToString(Conversions.ToInteger(txtNumDoc.Text));

				// The test is the inverse of the one above but produces the same values: 0 when
				// unchecked, 1 when checked.
				if (!chbRango.Checked)
				{
					sQL_Filtro += ", 0";
				}
				else
				{
					sQL_Filtro += ", 1";
				}
				sQL_Filtro = sQL_Filtro + ", '" + Conversions.ToString(dtpFechaInicial.Value) + "'";

				sQL_Filtro = sQL_Filtro + ", '" + Conversions.ToString(dtpFechaFinal.Value) + "'";
				sQL_Filtro += ", 0";

			}


			//Consultar New
			SqlDataAdapter da = new SqlDataAdapter(sQL_Filtro, con);
			DataSet ds = new DataSet();
			da.Fill(ds);
			//Mostrar 

			this.DgvListaDocumentos.DataSource = ds.Tables[0];

			con.Close();
			this.DgvListaDocumentos.Visible = true;
			SuperTabControl1.SelectedTab = SuperTabItemDocumentos;
			// FormatGridDocumentos runs before the Marca column exists, so that formatting never
			// touches the selection column.
			FormatGridDocumentos();

			var seleccion = new DataGridViewCheckBoxColumn();
			seleccion.HeaderText = "Marca";
			seleccion.Name = "check";
			seleccion.Width = 40;
			// DisplayIndex 0 places the selection column leftmost, ahead of the bound columns.
			seleccion.DisplayIndex = 0;
			this.DgvListaDocumentos.Columns.Add(seleccion);

			// The row count gets thousands grouping per the current culture, for example 1234
			// shows as "1,234 Resultados".
			this.LblInfoDocumentos.Text = Strings.Format(DgvListaDocumentos.RowCount, "###,###,###,##0") + " Resultados";




		}
		/// <summary>
		/// Sets Tag to 1, which enables txtRutPago_ValueChanged, then hides every column and
		/// re-shows and configures the expected ones by name. Columns[string] returns null for an
		/// absent name, and the next property access then throws NullReferenceException. So the
		/// bound result must contain every column named here.
		/// </summary>
		private void FormatGridPagos()
		{
			DgvListaPagos.Tag = 1;
			DgvListaPagos.ColumnHeadersVisible = true;
			DgvListaPagos.AllowUserToOrderColumns = true;
			DgvListaPagos.AllowUserToResizeRows = false;
			DgvListaPagos.AllowUserToResizeColumns = true;
			DgvListaPagos.ScrollBars = ScrollBars.Vertical;
			DgvListaPagos.BorderStyle = BorderStyle.FixedSingle;
			DgvListaPagos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			DgvListaPagos.DisplayedRowCount(true);
			DgvListaPagos.Font = new Font("Tahoma", 8);
			DgvListaPagos.MultiSelect = false;
			DgvListaPagos.RowHeadersVisible = false;
			DgvListaPagos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			DgvListaPagos.BackgroundColor = Color.White;

			DgvListaPagos.AllowUserToAddRows = false;
			// Hiding everything first means any result column not configured below stays out of
			// view.
			foreach (DataGridViewColumn c_Itera in DgvListaPagos.Columns)
			{
				c_Itera.Visible = false;
			}
			DataGridViewColumn set_Font = DgvListaPagos.Columns["rut_dv"];
			set_Font.Width = 68;
			set_Font.HeaderText = "Rut";
			set_Font.ReadOnly = true;
			set_Font.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			set_Font.Visible = true;
			set_Font.DisplayIndex = 1;
			// The numeric format only changes the display when the cell values are numeric. Other
			// values are shown unchanged.
			set_Font.DefaultCellStyle.Format = "###,###,##0";

			DataGridViewColumn set_Width1 = DgvListaPagos.Columns["nombre_cliente"];
			set_Width1.HeaderText = "Nombre Cliente";
			set_Width1.ReadOnly = true;
			set_Width1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			set_Width1.MinimumWidth = 60;
			set_Width1.Width = 85;
			// With Fill, this column takes the width the others leave over. Width 85 is only its
			// starting size, and it never shrinks below 60.
			set_Width1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			set_Width1.Visible = true;
			set_Width1.DisplayIndex = 2;

			DataGridViewColumn set_Width2 = DgvListaPagos.Columns["tipo_docto"];
			set_Width2.Width = 40;
			set_Width2.HeaderText = "Tipo";
			set_Width2.ReadOnly = true;
			set_Width2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			set_Width2.Visible = true;
			set_Width2.DisplayIndex = 3;

			DataGridViewColumn set_Width3 = DgvListaPagos.Columns["ndcto"];
			set_Width3.HeaderText = "N° Doc.";
			set_Width3.ReadOnly = true;
			set_Width3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			set_Width3.Visible = true;
			set_Width3.DisplayIndex = 4;
			set_Width3.Width = 40;

			DataGridViewColumn set_Width4 = DgvListaPagos.Columns["fecha_docto"];
			set_Width4.Width = 70;
			set_Width4.HeaderText = "Emisión Doc.";
			set_Width4.ReadOnly = true;
			set_Width4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			set_Width4.Visible = true;
			set_Width4.DisplayIndex = 5;
			// Date columns share the dd/MM/yyyy format, which applies to DateTime cell values.
			set_Width4.DefaultCellStyle.Format = "dd/MM/yyyy";

			DataGridViewColumn set_Width5 = DgvListaPagos.Columns["vencimiento"];
			set_Width5.Width = 70;
			set_Width5.HeaderText = "Vencto";
			set_Width5.ReadOnly = true;
			set_Width5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			set_Width5.Visible = true;
			set_Width5.DisplayIndex = 6;
			set_Width5.DefaultCellStyle.Format = "dd/MM/yyyy";

			DataGridViewColumn set_Width6 = DgvListaPagos.Columns["tc"];
			set_Width6.Visible = true;
			set_Width6.ReadOnly = true;
			set_Width6.HeaderText = "T/C";
			set_Width6.Width = 40;
			set_Width6.DisplayIndex = 7;
			set_Width6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

			DataGridViewColumn set_Width7 = DgvListaPagos.Columns["forma_pago"];
			set_Width7.Visible = true;
			set_Width7.ReadOnly = true;
			set_Width7.HeaderText = "Forma Pago";
			set_Width7.Width = 60;
			set_Width7.DisplayIndex = 8;
			set_Width7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

			DataGridViewColumn set_Width8 = DgvListaPagos.Columns["fecha_pago"];
			set_Width8.Visible = true;
			set_Width8.ReadOnly = true;
			set_Width8.HeaderText = "F. Pago";
			set_Width8.Width = 70;
			set_Width8.DisplayIndex = 9;
			set_Width8.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			set_Width8.DefaultCellStyle.Format = "dd/MM/yyyy";

			DataGridViewColumn set_Width9 = DgvListaPagos.Columns["nomsuc"];
			set_Width9.Visible = true;
			set_Width9.ReadOnly = true;
			set_Width9.HeaderText = "Sucursales";
			set_Width9.Width = 60;
			set_Width9.DisplayIndex = 10;

			DataGridViewColumn set_Width10 = DgvListaPagos.Columns["nomven"];
			set_Width10.Visible = true;
			set_Width10.ReadOnly = true;
			set_Width10.HeaderText = "Vendedor";
			set_Width10.Width = 60;
			set_Width10.DisplayIndex = 11;

			DataGridViewColumn set_Width11 = DgvListaPagos.Columns["nomcob"];
			set_Width11.Visible = true;
			set_Width11.ReadOnly = true;
			set_Width11.HeaderText = "Cobrador";
			set_Width11.Width = 60;
			set_Width11.DisplayIndex = 12;

			DataGridViewColumn set_html_Color = DgvListaPagos.Columns["glosa"];
			set_html_Color.Visible = true;
			set_html_Color.ReadOnly = true;
			set_html_Color.HeaderText = "Glosa";
			set_html_Color.DisplayIndex = 13;
			set_html_Color.Width = 60;



			DataGridViewColumn set_Width14 = DgvListaPagos.Columns["totalFact"];
			set_Width14.Visible = true;
			set_Width14.ReadOnly = true;
			set_Width14.HeaderText = "Total Factura";
			set_Width14.DisplayIndex = 14;
			set_Width14.MinimumWidth = 60;
			set_Width14.Width = 85;
			// AllCells sizes the column to its widest content, so Width 85 is replaced by the
			// computed width, with 60 as the floor. The three amount columns below use the same
			// setup.
			set_Width14.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			set_Width14.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			set_Width14.DefaultCellStyle.Format = "###,###,##0";

			DataGridViewColumn set_Width15 = DgvListaPagos.Columns["total_pago"];
			set_Width15.Visible = true;
			set_Width15.ReadOnly = true;
			set_Width15.HeaderText = "Pago de Referencia";
			set_Width15.DisplayIndex = 15;
			set_Width15.MinimumWidth = 60;
			set_Width15.Width = 85;
			set_Width15.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			set_Width15.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			set_Width15.DefaultCellStyle.Format = "###,###,##0";

			DataGridViewColumn set_Width16 = DgvListaPagos.Columns["monto_pago"];
			set_Width16.Visible = true;
			set_Width16.ReadOnly = true;
			set_Width16.HeaderText = "Monto Pago";
			set_Width16.DisplayIndex = 16;
			set_Width16.MinimumWidth = 60;
			set_Width16.Width = 85;
			set_Width16.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			set_Width16.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			set_Width16.DefaultCellStyle.Format = "###,###,##0";

			DataGridViewColumn set_Width17 = DgvListaPagos.Columns["saldo"];
			set_Width17.Visible = true;
			set_Width17.ReadOnly = true;
			set_Width17.HeaderText = "Saldo";
			set_Width17.DisplayIndex = 17;
			set_Width17.MinimumWidth = 60;
			set_Width17.Width = 85;
			set_Width17.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			set_Width17.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			set_Width17.DefaultCellStyle.Format = "###,###,##0";

			// This column and the idPago, id and codpago columns are configured but hidden. Their
			// values stay in each bound row for code that reads them.
			DataGridViewColumn argColumnWidth1 = DgvListaPagos.Columns["tipondcto"];
			argColumnWidth1.Visible = false;
			argColumnWidth1.ReadOnly = true;
			argColumnWidth1.HeaderText = "tipo Doc";
			argColumnWidth1.Width = 90;
			argColumnWidth1.DisplayIndex = 18;
			argColumnWidth1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

			DataGridViewColumn set_Width18 = DgvListaPagos.Columns["codpago"];
			set_Width18.Visible = false;
			set_Width18.ReadOnly = true;
			set_Width18.HeaderText = "codTipoPago";
			set_Width18.Width = 90;
			set_Width18.DisplayIndex = 19;
			set_Width18.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

			DataGridViewColumn set_Width19 = DgvListaPagos.Columns["id"];
			set_Width19.Visible = false;
			set_Width19.ReadOnly = true;
			set_Width19.HeaderText = "idDoc";
			set_Width19.Width = 90;
			set_Width19.DisplayIndex = 20;
			set_Width19.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

			// The ImportacionCartola column is visible under the header "Banco".
			DataGridViewColumn set_Width20 = DgvListaPagos.Columns["ImportacionCartola"];
			set_Width20.Visible = true;
			set_Width20.ReadOnly = true;
			set_Width20.HeaderText = "Banco";
			set_Width20.Width = 80;
			set_Width20.DisplayIndex = 21;
			set_Width20.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

			DataGridViewColumn set_Width21 = DgvListaPagos.Columns["idPago"];
			set_Width21.Visible = false;
			set_Width21.ReadOnly = true;
			set_Width21.HeaderText = "idPago";
			set_Width21.Width = 90;
			set_Width21.DisplayIndex = 22;
			set_Width21.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

			// fecven only gets hidden and made read-only, with no header, width or position set.
			DataGridViewColumn set_Width22 = DgvListaPagos.Columns["fecven"];
			set_Width22.Visible = false;
			set_Width22.ReadOnly = true;

		}

	}
}
