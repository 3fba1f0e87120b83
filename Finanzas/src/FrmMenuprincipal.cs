/*
 * Loads the cheque list and the supplier payment list into their grids from a set of filters read
 * off the form, and lays out the cheque grid. Each filter method builds a dictionary of string
 * filters (date range, bank, state, RUT, concept, type, accounting flag), passes it to uncheque,
 * binds the first returned table, and then adds a checkbox column and a running total.
 * SuperTabItemPagosProv.Tag is the shared state code that both methods read: 0, 1 and 5 set the
 * tab title, and 0 and 5 set the action button and whether the checkbox column is added.
 * FormatGridCheques looks up columns by name, so it has to run after the grid is bound.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region "Filtros"


        /// <summary>
        /// Reloads DgvListaCheques for the current filters, then colours voided rows and totals the
        /// rest into TxtTotalCheques.
        /// </summary>
        private void Filtrar_Cheques()
        {
            // Dropping every column first means the checkbox column inserted further down is not
            // added a second time when the method runs again.
            DgvListaCheques.Columns.Clear();
            BtnEmitir.Visible = true;
            var MiDicFiltros = new Dictionary<string, string>();
            // If CheckFecha is off and none of the four period options is checked, both dates stay
            // at DateTime.MinValue and are sent that way.
            var FecIni = default(DateTime);
            var FecFin = default(DateTime);

            // filtra por intervalo de fechas
            if (CheckFecha.Checked == true)
            {
                FecIni = dtpFecIniOC.Value;
                FecFin = dtpFecFinOC.Value;
            }
            else
            {
                bool argexpr = true;
                // Comparing true with each Checked picks the first checked option in this order,
                // so the order of the branches decides which period wins.
                if (argexpr == CheckUltMesPagosProv.Checked)
                {
                    // Day 0 of the next month gives the last day of this month. For example, on 15
                    // Mar 2024 this yields 1 Mar 2024 to 31 Mar 2024; in December, month 13 rolls
                    // over to January of the next year, so day 0 gives 31 Dec.
                    FecIni = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 0, 1);
                    FecFin = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 1, 0);
                }

                else if (argexpr == ChecMesAntPagosProv.Checked)
                {
                    FecIni = System.DateTime.Now;
                    // Steps back one month before taking that month's first and last day. For
                    // example, 31 Mar 2024 becomes 29 Feb 2024, which gives 1 Feb to 29 Feb.
                    FecIni = DateAndTime.DateAdd("m", -1, FecIni);
                    FecIni = DateAndTime.DateSerial(DateAndTime.Year(FecIni), DateAndTime.Month(FecIni) + 0, 1);
                    FecFin = DateAndTime.DateSerial(DateAndTime.Year(FecIni), DateAndTime.Month(FecIni) + 1, 0);
                }
                else if (argexpr == CheckAñoPagosProv.Checked)
                {
                    // The 00:00:00 and 23:59:59 times are lost later, because only
                    // ToShortDateString of each date goes into the filters.
                    FecIni = new DateTime((int)DateAndTime.Now.Year, 1, 1, 0, 0, 0);
                    FecFin = new DateTime((int)DateAndTime.Now.Year, 12, DateTime.DaysInMonth((int)DateAndTime.Now.Year, 12), 23, 59, 59);
                }

                else if (argexpr == CheckAñoAntPagosProv.Checked)
                {
                    FecIni = new DateTime((int)(DateAndTime.Now.Year - 1), 1, 1, 0, 0, 0);
                    FecFin = new DateTime((int)(DateAndTime.Now.Year - 1), 12, DateTime.DaysInMonth((int)(DateAndTime.Now.Year - 1), 12), 23, 59, 59);
                }
            }


            // VB object comparison treats a Tag of 0 and a Tag of "0" alike, so the voided-rows
            // checkbox is hidden only in state 0.
            CheckNulos.Visible = Conversions.ToBoolean(Operators.ConditionalCompareObjectNotEqual(SuperTabItemPagosProv.Tag, 0, false));

            // The dates travel as short date strings in the current culture's format, not as
            // DateTime values.
            MiDicFiltros.Add("FecIni", FecIni.ToShortDateString());
            MiDicFiltros.Add("FecFin", FecFin.ToShortDateString());
            MiDicFiltros.Add("id_misbancos", Conversions.ToString(ComboMisBancosPago.SelectedValue));
            MiDicFiltros.Add("Estado", SuperTabItemPagosProv.Tag.ToString());
            MiDicFiltros.Add("Nomina", Conversions.ToString(txtNomina.Value));
            // Nulos is 1 only while the checkbox is both visible and checked, so a check left over
            // from another state is ignored in state 0.
            MiDicFiltros.Add("Nulos", Conversions.ToString(Interaction.IIf(CheckNulos.Visible & CheckNulos.Checked, 1, 0)));
            MiDicFiltros.Add("Rut", Conversions.ToString(txtRutSocioGrilla.Value));
            MiDicFiltros.Add("concepto", Conversions.ToString(cmbConceptoPago.SelectedValue));
            // The type filter sends the combo's index, not its selected value.
            MiDicFiltros.Add("tipo", Conversions.ToString(cmbTipoPago.SelectedIndex));

            // marca los datos que se consultaran en la rejilla
            bool argexpr1 = true;
            // Only the first checked option, in the order all, not posted, posted, adds the key;
            // if none is checked, "contabilizado" is not sent.
            if (argexpr1 == ChkTodosPago.Checked)
                MiDicFiltros.Add("contabilizado", Conversions.ToString(2));
            else if (argexpr1 == ChkNoContaPago.Checked)
                MiDicFiltros.Add("contabilizado", Conversions.ToString(0));
            else if (argexpr1 == ChkContaPago.Checked)
                MiDicFiltros.Add("contabilizado", Conversions.ToString(1));


            // Any Tag other than 0, 1 or 5 leaves the tab title as it was before the " - NULOS"
            // suffix check.
            object dg = SuperTabItemPagosProv.Tag;
            if (Operators.ConditionalCompareObjectEqual(dg, 0, false))
                SuperTabItemPagosProv.Text = "PAGOS POR EMITIR";
            else if (Operators.ConditionalCompareObjectEqual(dg, 1, false))
                SuperTabItemPagosProv.Text = "PAGOS EMITIDOS";
            else if (Operators.ConditionalCompareObjectEqual(dg, 5, false))
                SuperTabItemPagosProv.Text = "PAGOS PROVEEDORES";
            if (Conversions.ToBoolean(CheckNulos.Visible & CheckNulos.Checked))
                SuperTabItemPagosProv.Text = SuperTabItemPagosProv.Text + " - NULOS";
            // busca los cheques
            DgvListaCheques.BackgroundColor = Color.White;

            // Blanking the grid and calling DoEvents lets the form repaint the waiting message
            // before the blocking query runs.
            LblInfoCheques.Text = "Cargando Datos Espere un Momento ... ";
            DgvListaCheques.DataSource = null;
            Application.DoEvents();

            // If the result has no tables, the grid stays unbound and FormatGridCheques is
            // skipped; the loops below then find no rows.
            var dsCheques = uncheque.ListadoCheques(MiDicFiltros);
            SuperTabItemPagosProv.Visible = true;
            if (dsCheques.Tables.Count > 0)
            {
                DgvListaCheques.DataSource = dsCheques.Tables[0];
                SuperTabControl1.SelectedTab = SuperTabItemPagosProv;
                // Must follow the binding, because it addresses the generated columns by name.
                FormatGridCheques();
            }


            // incializa columna tomar que muestra los botones
            BtnEmitir.Visible = Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d | Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 5d & ChkNoContaPago.Checked;

            // A Tag of 5 and a Tag of "5" both match here. In that state, the first bank entry
            // hides the button.
            if (Operators.ConditionalCompareObjectEqual(SuperTabItemPagosProv.Tag, "5", false))
                if (ComboMisBancosPago.SelectedIndex == 0)
                    BtnEmitir.Visible = false;
            // Only states 0 (issue) and 5 (post) get a selection column. It is unbound, and it
            // stores "1" or "0" as text, so marks live only in the grid until the next reload.
            if (Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d | Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 5d)
            {
                var Chk = new DataGridViewCheckBoxColumn();
                BtnEmitir.Text = Conversions.ToString(Interaction.IIf(Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d, "Emitir", "Contabilizar"));
                Chk.Name = "CheckBox";
                Chk.HeaderText = Conversions.ToString(Interaction.IIf(Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d, "Emitir", "Marca"));
                Chk.FalseValue = "0";
                Chk.TrueValue = "1";
                Chk.Width = 40;
                DgvListaCheques.Columns.Insert(0, Chk);
            }

            // cuenta los registro
            LblInfoCheques.Text = Strings.Format(DgvListaCheques.RowCount, "###,###,###,##0") + " Resultados";
            decimal total = 0m;
            foreach (DataGridViewRow Fila in DgvListaCheques.Rows)
            {
                // Rows with estado 2 turn red and are left out of the total. For example, amounts
                // 1000, 500 (estado 2) and 250 give a total of 1250.
                if (Operators.ConditionalCompareObjectEqual(Fila.Cells["estado"].Value, 2, false))
                    Fila.DefaultCellStyle.ForeColor = Color.Red;
                else
                {
                    // suma los valores
                    total = Conversions.ToDecimal(Operators.AddObject(total, Fila.Cells["monto"].Value));
                }
            }

            // Carga elo total de la consulta
            int Decimales = 0;
            if (ParametrosFin.PermitirDecimales)
                Decimales = 2;
            // The currency symbol of the current culture is stripped; the number of decimals
            // follows the same setting that picks N0 or N2 for the grid column.
            TxtTotalCheques.Text = Strings.FormatCurrency(total, Decimales).Replace("$", "");
        }

        /// <summary>
        /// Same flow as Filtrar_Cheques, but it fills DgvListaPagosProv from ListadoPagosProv,
        /// sends no Nomina filter, and totals every row's MONTOPAGO with no state check.
        /// </summary>
        private void Filtrar_PagosProv()
        {
            // Clearing the cheque grid too means only the supplier payment grid shows data after
            // this call.
            DgvListaCheques.Columns.Clear();
            DgvListaPagosProv.Columns.Clear();
            BtnEmitir.Visible = true;
            var MiDicFiltros = new Dictionary<string, string>();
            var FecIni = default(DateTime);
            var FecFin = default(DateTime);

            // filtra por intervalo de fechas
            if (CheckFecha.Checked == true)
            {
                FecIni = dtpFecIniOC.Value;
                FecFin = dtpFecFinOC.Value;
            }
            else
            {
                bool argexpr = true;
                if (argexpr == CheckUltMesPagosProv.Checked)
                {
                    FecIni = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 0, 1);
                    FecFin = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 1, 0);
                }

                else if (argexpr == ChecMesAntPagosProv.Checked)
                {
                    FecIni = System.DateTime.Now;
                    FecIni = DateAndTime.DateAdd("m", -1, FecIni);
                    FecIni = DateAndTime.DateSerial(DateAndTime.Year(FecIni), DateAndTime.Month(FecIni) + 0, 1);
                    FecFin = DateAndTime.DateSerial(DateAndTime.Year(FecIni), DateAndTime.Month(FecIni) + 1, 0);
                }
                else if (argexpr == CheckAñoPagosProv.Checked)
                {
                    FecIni = new DateTime((int)DateAndTime.Now.Year, 1, 1, 0, 0, 0);
                    FecFin = new DateTime((int)DateAndTime.Now.Year, 12, DateTime.DaysInMonth((int)DateAndTime.Now.Year, 12), 23, 59, 59);
                }

                else if (argexpr == CheckAñoAntPagosProv.Checked)
                {
                    FecIni = new DateTime((int)(DateAndTime.Now.Year - 1), 1, 1, 0, 0, 0);
                    FecFin = new DateTime((int)(DateAndTime.Now.Year - 1), 12, DateTime.DaysInMonth((int)(DateAndTime.Now.Year - 1), 12), 23, 59, 59);
                }
            }


            CheckNulos.Visible = Conversions.ToBoolean(Operators.ConditionalCompareObjectNotEqual(SuperTabItemPagosProv.Tag, 0, false));

            MiDicFiltros.Add("FecIni", FecIni.ToShortDateString());
            MiDicFiltros.Add("FecFin", FecFin.ToShortDateString());
            MiDicFiltros.Add("id_misbancos", Conversions.ToString(ComboMisBancosPago.SelectedValue));
            MiDicFiltros.Add("Estado", SuperTabItemPagosProv.Tag.ToString());
            MiDicFiltros.Add("Nulos", Conversions.ToString(Interaction.IIf(CheckNulos.Visible & CheckNulos.Checked, 1, 0)));
            MiDicFiltros.Add("Rut", Conversions.ToString(txtRutSocioGrilla.Value));
            MiDicFiltros.Add("concepto", Conversions.ToString(cmbConceptoPago.SelectedValue));
            MiDicFiltros.Add("tipo", Conversions.ToString(cmbTipoPago.SelectedIndex));

            // marca los datos que se consultaran en la rejilla
            bool argexpr1 = true;
            // Here the accounting options are checked in the order not posted, posted, all, which
            // matters only if more than one is checked at once.
            if (argexpr1 == ChkNoContaPago.Checked)
                MiDicFiltros.Add("contabilizado", Conversions.ToString(0));
            else if (argexpr1 == ChkContaPago.Checked)
                MiDicFiltros.Add("contabilizado", Conversions.ToString(1));
            else if (argexpr1 == ChkTodosPago.Checked)
                MiDicFiltros.Add("contabilizado", Conversions.ToString(2));

            object dg = SuperTabItemPagosProv.Tag;
            if (Operators.ConditionalCompareObjectEqual(dg, 0, false))
                SuperTabItemPagosProv.Text = "PAGOS POR EMITIR";
            else if (Operators.ConditionalCompareObjectEqual(dg, 1, false))
                SuperTabItemPagosProv.Text = "PAGOS EMITIDOS";
            else if (Operators.ConditionalCompareObjectEqual(dg, 5, false))
                SuperTabItemPagosProv.Text = "PAGOS PROVEEDORES";
            if (Conversions.ToBoolean(CheckNulos.Visible & CheckNulos.Checked))
                SuperTabItemPagosProv.Text = SuperTabItemPagosProv.Text + " - NULOS";
            // busca los cheques
            DgvListaPagosProv.BackgroundColor = Color.White;

            LblInfoCheques.Text = "Cargando Datos Espere un Momento ... ";
            DgvListaPagosProv.DataSource = null;
            Application.DoEvents();

            // When no table is returned, the grid stays empty and FormatGridPagosProv is not
            // called.
            var dsCheques = uncheque.ListadoPagosProv(MiDicFiltros);
            if (dsCheques.Tables.Count > 0)
            {
                DgvListaPagosProv.DataSource = dsCheques.Tables[0];
                SuperTabControl1.SelectedTab = SuperTabItemPagosProv;
                FormatGridPagosProv();
            }

            // The tab is shown whether or not any data came back.
            SuperTabItemPagosProv.Visible = true;

            // incializa columna tomar que muestra los botones
            BtnEmitir.Visible = Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d | Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 5d;

            if (Operators.ConditionalCompareObjectEqual(SuperTabItemPagosProv.Tag, "5", false))
                if (ComboMisBancosPago.SelectedIndex == 0)
                    BtnEmitir.Visible = false;
            if (Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d | Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 5d)
            {
                var Chk = new DataGridViewCheckBoxColumn();
                BtnEmitir.Text = Conversions.ToString(Interaction.IIf(Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d, "Emitir", "Contabilizar"));
                Chk.Name = "CheckBox";
                Chk.HeaderText = Conversions.ToString(Interaction.IIf(Conversions.ToDouble(SuperTabItemPagosProv.Tag.ToString()) == 0d, "Emitir", "Marca"));
                Chk.FalseValue = "0";
                Chk.TrueValue = "1";
                Chk.Width = 40;
                // Inserted after FormatGridPagosProv has run, so that layout step does not touch
                // this column.
                DgvListaPagosProv.Columns.Insert(0, Chk);
            }

            // cuenta los registro
            LblInfoCheques.Text = Strings.Format(DgvListaPagosProv.RowCount, "###,###,###,##0") + " Resultados";
            decimal total = 0m;
            // Every row adds its MONTOPAGO, so the bound table must have a column with that name
            // or the cell lookup throws.
            foreach (DataGridViewRow Fila in DgvListaPagosProv.Rows)
                // suma los valores
                total = Conversions.ToDecimal(Operators.AddObject(total, Fila.Cells["MONTOPAGO"].Value));
            // Carga elo total de la consulta

            int Decimales = 0;
            if (ParametrosFin.PermitirDecimales)
                Decimales = 2;
            TxtTotalCheques.Text = Strings.FormatCurrency(total, Decimales).Replace("$", "");
        }
        #endregion

        #region "Grillas"
        /// <summary>
        /// Applies the cheque grid's look, hides every bound column, and then shows and orders a
        /// fixed set by name. Each of those names must exist in the table, because a missing name
        /// yields a null column.
        /// </summary>
        private void FormatGridCheques()
        {
            {
                var withBlock = DgvListaCheques;
                withBlock.ColumnHeadersVisible = true;
                withBlock.AllowUserToOrderColumns = true;
                withBlock.AllowUserToResizeRows = false;
                withBlock.AllowUserToResizeColumns = true;
                withBlock.ScrollBars = ScrollBars.Both;
                withBlock.BorderStyle = BorderStyle.FixedSingle;
                withBlock.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                withBlock.DisplayedRowCount(true);
                withBlock.Font = new Font("Tahoma", 8.0f);
                withBlock.MultiSelect = false;
                withBlock.RowHeadersVisible = false;
                withBlock.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                withBlock.BackgroundColor = Color.White;
                withBlock.AllowUserToAddRows = false;
            }


            {
                // Runs before Filtrar_Cheques inserts the checkbox column, so that column is never
                // hidden here.
                foreach (DataGridViewColumn column in DgvListaCheques.Columns)
                    column.Visible = false;
            }

            // N0 or N2 matches the decimals used for the total below the grid.
            string format = "N0";
            if (ParametrosFin.PermitirDecimales)
                format = "N2";

            { // CHEQUES
                var withBlock1 = DgvListaCheques.Columns["Num_Cheque"];
                withBlock1.Width = 70;
                withBlock1.HeaderText = "N° ";
                withBlock1.ReadOnly = true;
                withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                withBlock1.Visible = true;
                withBlock1.DisplayIndex = 1;
            }

            { // CHEQUES
                var withBlock2 = DgvListaCheques.Columns["fecha_ingreso"];
                withBlock2.Width = 70;
                withBlock2.HeaderText = "Fecha Ingreso";
                withBlock2.ReadOnly = true;
                withBlock2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                withBlock2.Visible = true;
                withBlock2.DisplayIndex = 2;
                // The quoted slashes keep "/" as the date separator whatever the culture's own
                // separator is.
                withBlock2.DefaultCellStyle.Format = "dd'/'MM'/'yyyy";
            }

            { // CHEQUES
                var withBlock3 = DgvListaCheques.Columns["fecha_cheque"];
                withBlock3.Width = 70;
                withBlock3.HeaderText = "Fecha Cheque";
                withBlock3.ReadOnly = true;
                withBlock3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                withBlock3.Visible = true;
                withBlock3.DisplayIndex = 3;
                withBlock3.DefaultCellStyle.Format = "dd'/'MM'/'yyyy";
            }

            { // CHEQUES
                var withBlock4 = DgvListaCheques.Columns["rutfull"];
                withBlock4.Width = 70;
                withBlock4.HeaderText = "Rut ";
                withBlock4.ReadOnly = true;
                withBlock4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                withBlock4.Visible = true;
                withBlock4.DisplayIndex = 4;
            }

            { // CHEQUES
                var withBlock5 = DgvListaCheques.Columns["nomcte"];
                withBlock5.Width = 200;
                withBlock5.HeaderText = "Proveedor";
                withBlock5.ReadOnly = true;
                withBlock5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                withBlock5.Visible = true;
                withBlock5.DisplayIndex = 5;
            }



            {
                var withBlock10 = DgvListaCheques.Columns["desc_concepto"];
                withBlock10.Width = 200;
                withBlock10.HeaderText = "Concepto";
                withBlock10.ReadOnly = true;
                withBlock10.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                withBlock10.Visible = true;
                withBlock10.DisplayIndex = 8;
                // Fill mode makes the concept column take whatever width the fixed-width columns
                // leave over.
                withBlock10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            // Voucher type and number are shown only outside states 0 and 5, for example in state
            // 1 (issued payments).
            if (Conversions.ToBoolean(Operators.AndObject(Operators.CompareObjectNotEqual(SuperTabItemPagosProv.Tag, 0, false), Operators.CompareObjectNotEqual(SuperTabItemPagosProv.Tag, 5, false))))
            {
                {
                    var withBlock11 = DgvListaCheques.Columns["desctipocomprobante"];
                    withBlock11.Width = 100;
                    withBlock11.HeaderText = "Tipo Comprobante";
                    withBlock11.ReadOnly = true;
                    withBlock11.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    withBlock11.Visible = true;
                    withBlock11.DisplayIndex = 9;
                }

                {
                    var withBlock12 = DgvListaCheques.Columns["numCompro"];
                    withBlock12.Width = 100;
                    withBlock12.HeaderText = "N° Comprobante";
                    withBlock12.ReadOnly = true;
                    withBlock12.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    withBlock12.Visible = true;
                    withBlock12.DisplayIndex = 10;
                }
            }


            { // Totales
                // The amount uses the decimals format chosen above and is right-aligned so the
                // figures line up.
                var withBlock13 = DgvListaCheques.Columns["monto"];
                withBlock13.Visible = true;
                withBlock13.ReadOnly = true;
                withBlock13.HeaderText = "Monto";
                withBlock13.Width = 100;
                withBlock13.DisplayIndex = 11;
                withBlock13.DefaultCellStyle.Format = format;
                withBlock13.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        #endregion
    }
}
