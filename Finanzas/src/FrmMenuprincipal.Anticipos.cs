using CifraSol;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PeldarexAyudantes;
using PeldarexUtiles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Finanzas
{

    public partial class FrmMenuprincipal : Office2007RibbonForm
    {
        private void Filtrar_Anticipos()
        {
            // Without uncheque there is nothing to query, so the method returns silently and
            // leaves the grid, label and buttons as they were.
            if (Information.IsNothing(uncheque))
                return;
            // Both dates start at DateTime.MinValue, and they stay there if no date option is
            // checked. The filters then receive MinValue's short date text, and
            // MdlVariables.fecini and fecfin keep their previous values.
            DateTime Fini = default, Ffin = default;
            try
            {
                // Clearing the columns removes the mark column inserted by the previous run, so
                // repeated filtering does not stack extra checkbox columns.
                DgvListaAnticipos.Columns.Clear();
                SuperTabItemAnticipos.Visible = true;
                Dictionary<string, string> filtros = new Dictionary<string, string>();
                // When CheckAnticiposSoloContab is checked, the rut is sent exactly as typed, even
                // if it is 0 or negative. Otherwise only a positive rut is sent. For example, -5
                // is sent as "-5" in the first case and as "0" in the others.
                if (CheckAnticiposSoloContab.Checked == true)
                {
                    filtros.Add("rut", txtRutAnticipo.Value.ToString());
                }
                else if ((txtRutAnticipo.Value) > 0)
                {
                    filtros.Add("rut", txtRutAnticipo.Value.ToString());
                }
                else
                {
                    filtros.Add("rut", Convert.ToString(0));
                }
                DataSet ds_libro;

                // The date options are tested in order, and only the first checked one sets the
                // range.
                if (CheckFechaAnticipos.Checked == true)
                {
                    Fini = fechaAnticiposDesde.Value;
                    Ffin = fechaAnticiposHasta.Value;
                    MdlVariables.fecini = Fini;
                    MdlVariables.fecfin = Ffin;
                }
                else if (chkAnticiposHoy.Checked == true)
                {
                    // The range covers today from 00:00:00 to 23:59:59. Only the date part reaches
                    // the filter dictionary; the times survive only in MdlVariables.
                    Fini = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 0, 0, 0);
                    Ffin = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 23, 59, 59);
                    MdlVariables.fecini = Fini;
                    MdlVariables.fecfin = Ffin;
                }
                else if (chkAnticiposMesActual.Checked == true)
                {
                    // DateSerial treats day 0 as the last day of the previous month and rolls
                    // month 13 into January. For March 2024 this gives 1 Mar to
                    // DateSerial(2024,4,0), which is 31 Mar. For December 2024,
                    // DateSerial(2024,13,0) gives 31 Dec 2024.
                    Fini = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 0, 1);
                    Ffin = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), DateAndTime.Month(DateTime.Now) + 1, 0);
                    MdlVariables.fecini = Fini;
                    MdlVariables.fecfin = Ffin;
                }
                else if (chkAnticiposMesAnterior.Checked == true)
                {
                    Fini = DateTime.Now;
                    // Going back one month clamps the day and also crosses the year boundary. From
                    // 31 Mar 2024 it gives 29 Feb. From 15 Jan 2024 it gives 15 Dec 2023, so the
                    // range becomes 1 Dec to 31 Dec 2023. The next line resets the day to 1, so
                    // the clamped day does not matter.
                    Fini = DateAndTime.DateAdd("m", -1d, Fini);
                    Fini = DateAndTime.DateSerial(DateAndTime.Year(Fini), DateAndTime.Month(Fini) + 0, 1);
                    Ffin = DateAndTime.DateSerial(DateAndTime.Year(Fini), DateAndTime.Month(Fini) + 1, 0);
                    MdlVariables.fecini = Fini;
                    MdlVariables.fecfin = Ffin;
                }
                else if (chkAnticiposAñoActual.Checked == true)
                {
                    Fini = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 0, 0, 0);
                    Ffin = new DateTime(DateAndTime.Now.Year, DateAndTime.Now.Month, DateAndTime.Now.Day, 23, 59, 59);
                    // These assignments replace the ones just above, so the range is the whole
                    // current year. DaysInMonth for December is 31, so the range ends at 31 Dec
                    // 23:59:59.
                    Fini = new DateTime(DateAndTime.Now.Year, 1, 1, 0, 0, 0);
                    Ffin = new DateTime(DateAndTime.Now.Year, 12, DateTime.DaysInMonth(DateAndTime.Now.Year, 12), 23, 59, 59);
                    MdlVariables.fecini = Fini;
                    MdlVariables.fecfin = Ffin;
                }
                else if (chkAnticiposAñoAnterior.Checked == true)
                {
                    Fini = DateAndTime.DateSerial(1900, 1, 1);
                    Ffin = DateTime.MaxValue;
                    // These replace the values just above, so the range is the whole previous
                    // calendar year.
                    Fini = new DateTime(DateAndTime.Now.Year - 1, 1, 1, 0, 0, 0);
                    Ffin = new DateTime(DateAndTime.Now.Year - 1, 12, DateTime.DaysInMonth(DateAndTime.Now.Year - 1, 12), 23, 59, 59);
                    MdlVariables.fecini = Fini;
                    MdlVariables.fecfin = Ffin;
                }

                // ToShortDateString formats with the current culture, so listarAnticipos receives
                // the dates in the machine's short date layout.
                filtros.Add("fechaIni", Fini.ToShortDateString());
                filtros.Add("fechaFin", Ffin.ToShortDateString());

                // The estado code is 3, 2, 1 or 0, taken from the first checked option in this
                // order. Only the code-1 branch shows and enables both action buttons. If no
                // estado option is checked, no "estado" key is added and the buttons keep their
                // previous state.
                if (CheckAnticiposEnCartola.Checked == true)
                {
                    filtros.Add("estado", Convert.ToString(3));
                    BtnContabilizarAnticipos.Visible = false;
                    BtnContabilizarAnticipos.Enabled = false;
                    // This branch disables the delete button but does not change its visibility.
                    BtnEliminaAnticipo.Enabled = false;
                }
                else if (CheckAnticiposSoloContab.Checked == true)
                {
                    filtros.Add("estado", Convert.ToString(2));
                    BtnContabilizarAnticipos.Visible = false;
                    BtnContabilizarAnticipos.Enabled = false;
                    BtnEliminaAnticipo.Visible = false;
                }
                else if (CheckAnticiposNoContab.Checked == true)
                {
                    filtros.Add("estado", Convert.ToString(1));
                    BtnContabilizarAnticipos.Visible = true;
                    BtnContabilizarAnticipos.Enabled = true;
                    BtnEliminaAnticipo.Visible = true;
                    BtnEliminaAnticipo.Enabled = true;
                }
                else if (CheckAnticiposTodos.Checked == true)
                {
                    filtros.Add("estado", Convert.ToString(0));
                    BtnContabilizarAnticipos.Visible = false;
                    BtnContabilizarAnticipos.Enabled = false;
                    BtnEliminaAnticipo.Visible = false;
                }

                // tipoAnticipo, codsuc and codven are always "0". codcob starts at "0" and is
                // replaced below by the selected collector, if there is one.
                filtros.Add("tipoAnticipo", Convert.ToString(0));
                filtros.Add("codsuc", "0");
                filtros.Add("codven", "0");
                filtros.Add("codcob", "0");
                // The indexer overwrites keys that already exist, whereas a second Add with the
                // same key throws. That exception would end in the catch block and abort the
                // listing.
                filtros["codsuc"] = "0";
                filtros["codven"] = "0";
                if ((cmbAnticiposCobrador != null) && (cmbAnticiposCobrador.SelectedValue != null))
                    filtros["codcob"] = cmbAnticiposCobrador.SelectedValue.ToString();
                filtros.Add("formapago", Convert.ToString(CmbFormaAnticipos.SelectedValue));
                // An empty reference box sends "0"; otherwise the box's numeric Value is sent. IIf
                // evaluates both branches before choosing one.
                filtros.Add("nref", Convert.ToString(Interaction.IIf(TxtNumRefAnt.Text == "", 0, TxtNumRefAnt.Value)));
                DgvListaAnticipos.BackgroundColor = Color.White;
                LblInfoAnticipos.Text = "Cargando Datos Espere un Momento ... ";
                DgvListaAnticipos.DataSource = null;
                // DoEvents lets the "loading" text and the emptied grid repaint before the
                // blocking listarAnticipos call.
                Application.DoEvents();
                ds_libro = uncheque.listarAnticipos(filtros);
                // If no table comes back, the grid stays empty and the tab is not selected. The
                // mark column is still inserted, and the count reads "0 Resultados".
                if ((ds_libro.Tables.Count > 0))
                {
                    DgvListaAnticipos.DataSource = ds_libro.Tables[0];
                    SuperTabItemAnticipos.Visible = true;
                    SuperTabControl1.SelectedTab = SuperTabItemAnticipos;
                    // Formatting looks up fixed column names. If the result lacks one of them, the
                    // lookup returns null and the resulting exception is logged by the catch
                    // below.
                    FormatGridAnticipos();
                }
                // The mark column stores the strings "0" and "1" rather than booleans. Code that
                // reads the marks must compare against these strings.
                var col = new DataGridViewCheckBoxColumn();
                col.Name = "CheckBox";
                col.HeaderText = "Marca";
                col.FalseValue = "0";
                col.TrueValue = "1";
                col.Width = 40;

                ParametrosFin.Leer();
                // The mark column is added after formatting, so the hide-all loop in
                // FormatGridAnticipos never hides it. It is visible only for the estado-1 listing,
                // the same case in which the Contabilizar and Elimina buttons are shown.
                col.Visible = CheckAnticiposNoContab.Checked;
                DgvListaAnticipos.Columns.Insert(0, col);
                // The format keeps a trailing 0, so an empty grid reads "0 Resultados". For
                // example, 1234 rows read "1,234 Resultados".
                LblInfoAnticipos.Text = Strings.Format(DgvListaAnticipos.RowCount, "###,###,###,##0") + " Resultados";
                // For the estado-1 listing the total box is forced to 0 instead of summing the
                // grid.
                if (CheckAnticiposNoContab.Checked == false)
                    totalGrillaAnticipos();
                else
                {
                    TxtTotalAnticipos.Text = Convert.ToString(0);
                }
            }
            catch (Exception ex)
            {
                // On any failure the loading text is cleared and the error message is written
                // through MdlVariables.Log. The grid may be left partly bound or formatted.
                LblInfoAnticipos.Text = "";
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – '{0}’", "GENERA LISTADO PAGOS"), ex.Message, false, MessageBoxIcon.Asterisk, "Cuadro de Mensaje", false);

            }
        }

        /// <summary>
        /// Sums the monto_anticipo cell of every grid row and writes the result into
        /// TxtTotalAnticipos. DBNull counts as 0. The late-bound VB operators add whatever numeric
        /// type the cell holds, and the running sum is converted back to long after each row, which
        /// rounds any fraction at that step. total adds only positive amounts, while vtotal adds
        /// all of them. The second write to the text box wins, so it shows vtotal. For amounts
        /// 1000, DBNull and -200, total is 1000 and vtotal is 800, and the box shows "800". A
        /// missing monto_anticipo column throws and is shown as an alert.
        /// </summary>
        private void totalGrillaAnticipos()
        {
            long total;
            long vtotal;
            try
            {
                total = 0L;
                vtotal = 0L;
                TxtTotalAnticipos.Text = Convert.ToString(0);

                foreach (DataGridViewRow fila in DgvListaAnticipos.Rows)
                {
                    if (Operators.ConditionalCompareObjectGreater(Interaction.IIf(Information.IsDBNull(fila.Cells["monto_anticipo"].Value), 0, fila.Cells["monto_anticipo"].Value), 0, false))
                        total = Conversions.ToLong(Operators.AddObject(total, fila.Cells["monto_anticipo"].Value));

                    vtotal = Conversions.ToLong(Operators.AddObject(vtotal, Interaction.IIf(Information.IsDBNull(fila.Cells["monto_anticipo"].Value), 0, fila.Cells["monto_anticipo"].Value)));
                }
                TxtTotalAnticipos.Text = Strings.Format(total, "###,###,###,##0");
                TxtTotalAnticipos.Text = Strings.Format(vtotal, "###,###,###,##0");
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
        }

        private void FormatGridAnticipos()
        {
            DgvListaAnticipos.Tag = 1;
            var BritGrid = DgvListaAnticipos;
            BritGrid.ColumnHeadersVisible = true;
            BritGrid.AllowUserToOrderColumns = true;
            BritGrid.AllowUserToResizeRows = false;
            BritGrid.AllowUserToResizeColumns = true;
            BritGrid.ScrollBars = ScrollBars.Vertical;
            BritGrid.BorderStyle = BorderStyle.FixedSingle;
            BritGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            BritGrid.DisplayedRowCount(true);
            BritGrid.Font = new Font("Tahoma", 8.0f);
            BritGrid.MultiSelect = false;
            BritGrid.RowHeadersVisible = false;
            BritGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BritGrid.BackgroundColor = Color.White;
            BritGrid.AllowUserToAddRows = false;

            // Every bound column is hidden first, so any extra column returned by listarAnticipos
            // stays hidden. Only the columns named below are shown again.
            foreach (DataGridViewColumn col in DgvListaAnticipos.Columns)
                col.Visible = false;

            // Each lookup by name returns null if the result set lacks that column, and the next
            // property access then throws. Callers run this inside Filtrar_Anticipos's try block.
            DataGridViewColumn column1 = DgvListaAnticipos.Columns["rut_dv"];
            column1.Width = 68;
            column1.HeaderText = "Rut";
            column1.ReadOnly = true;
            column1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column1.Visible = true;
            column1.DisplayIndex = 1;
            // A numeric format string only changes how numeric cell values are displayed; string
            // values are shown as they are.
            column1.DefaultCellStyle.Format = "###,###,##0";

            DataGridViewColumn column2 = DgvListaAnticipos.Columns["nombre_cliente"];
            column2.HeaderText = "Nombre Cliente";
            column2.ReadOnly = true;
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column2.MinimumWidth = 60;
            column2.Width = 85;
            // Fill columns share the width left over after fixed-width columns. MinimumWidth keeps
            // the name readable when the grid is narrow.
            column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column2.Visible = true;
            column2.DisplayIndex = 2;

            DataGridViewColumn column3 = DgvListaAnticipos.Columns["tipo_anticipo"];
            column3.Visible = true;
            column3.ReadOnly = true;
            column3.HeaderText = "Tipo Pago";
            column3.DisplayIndex = 3;
            column3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column3.Width = 85;

            DataGridViewColumn column4 = DgvListaAnticipos.Columns["fecha"];
            column4.Width = 70;
            column4.HeaderText = "Fecha Doc.";
            column4.ReadOnly = true;
            column4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column4.Visible = true;
            column4.DisplayIndex = 4;
            // The dd/MM/yyyy format applies only when the cell holds a DateTime. Dates returned as
            // text are shown unchanged.
            column4.DefaultCellStyle.Format = "dd/MM/yyyy";

            DataGridViewColumn column6 = DgvListaAnticipos.Columns["vencimiento"];
            column6.Width = 70;
            column6.HeaderText = "Fecha Ven.";
            column6.ReadOnly = true;
            column6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column6.Visible = true;
            column6.DisplayIndex = 5;
            column6.DefaultCellStyle.Format = "dd/MM/yyyy";

            DataGridViewColumn column7 = DgvListaAnticipos.Columns["forma_pago"];
            column7.HeaderText = "Forma Pago";
            column7.ReadOnly = true;
            column7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column7.Width = 85;
            column7.Visible = true;
            column7.DisplayIndex = 6;
            column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            DataGridViewColumn column8 = DgvListaAnticipos.Columns["numero"];
            column8.HeaderText = "Número";
            column8.ReadOnly = true;
            column8.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column8.Width = 90;
            column8.Visible = true;
            column8.DisplayIndex = 7;

            DataGridViewColumn column9 = DgvListaAnticipos.Columns["tc"];
            column9.Visible = true;
            column9.ReadOnly = true;
            column9.HeaderText = "T/C";
            column9.Width = 50;
            column9.DisplayIndex = 8;
            column9.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            DataGridViewColumn column10 = DgvListaAnticipos.Columns["nomcob"];
            column10.Visible = true;
            column10.ReadOnly = true;
            column10.HeaderText = "Cobrador";
            column10.MinimumWidth = 100;
            column10.DisplayIndex = 9;
            column10.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column10.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            DataGridViewColumn column11 = DgvListaAnticipos.Columns["glosa"];
            column11.HeaderText = "Comentario";
            column11.ReadOnly = true;
            column11.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column11.MinimumWidth = 100;
            column11.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column11.Visible = true;
            column11.DisplayIndex = 10;

            DataGridViewColumn column12 = DgvListaAnticipos.Columns["NomTipoDocto"];
            column12.HeaderText = "Referencia";
            column12.ReadOnly = true;
            column12.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            column12.Width = 85;
            column12.Visible = true;
            column12.DisplayIndex = 11;
            column12.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            DataGridViewColumn column13 = DgvListaAnticipos.Columns["numDocto"];
            column13.HeaderText = "N° Ref.";
            column13.ReadOnly = true;
            column13.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column13.Width = 60;
            column13.Visible = true;
            column13.DisplayIndex = 12;

            DataGridViewColumn column14 = DgvListaAnticipos.Columns["monto_docto"];
            column14.Visible = true;
            column14.ReadOnly = true;
            column14.HeaderText = "Monto Ref.";
            column14.DisplayIndex = 13;
            column14.MinimumWidth = 60;
            column14.Width = 85;
            column14.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            column14.DefaultCellStyle.Format = "###,###,##0";
            column14.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            DataGridViewColumn column15 = DgvListaAnticipos.Columns["monto_anticipo"];
            column15.Visible = true;
            column15.ReadOnly = true;
            column15.HeaderText = "Monto Anticipo";
            column15.DisplayIndex = 14;
            column15.MinimumWidth = 60;
            column15.Width = 85;
            column15.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // This is the same column that totalGrillaAnticipos sums.
            column15.DefaultCellStyle.Format = "###,###,##0";
            column15.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            // Codpago
            DataGridViewColumn column16 = DgvListaAnticipos.Columns["codpago"];
            // codpago, id and tipo are bound but never displayed. They remain readable from each
            // row's cells.
            column16.Visible = false;
            column16.ReadOnly = true;
            column16.HeaderText = "codTipoPago";
            column16.Width = 90;
            column16.DisplayIndex = 12;
            column16.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // IdDocumento
            DataGridViewColumn column17 = DgvListaAnticipos.Columns["id"];
            column17.Visible = false;
            column17.ReadOnly = true;

            DataGridViewColumn column18 = DgvListaAnticipos.Columns["tipo"];
            column18.Visible = false;
            column18.ReadOnly = true;
        }

        private void cargarCmbFormaAnticipos()
        {
            try
            {
                DataSet ds_sucs = new DataSet();
                string sql = "";

                using (SqlConnection conn = new SqlConnection(MdlVariables.StrCon))
                {
                    conn.Open();
                    // The adapter is built with the still-empty SQL text. Its command text is set
                    // afterwards, before Fill runs.
                    SqlDataAdapter da = new SqlDataAdapter(sql, conn);

                    sql = " SELECT -1 AS codpag, '(TODOS)' AS nompag ";
                    sql += " UNION ";
                    sql += " SELECT codpag, nompag ";
                    sql += " FROM venCondicionPago ";

                    da.SelectCommand.CommandText = sql;
                    da.Fill(ds_sucs, "Anticipos");
                    // The connection is closed explicitly here, and disposed again when the using
                    // block ends.
                    conn.Close();

                    var cmb = CmbFormaAnticipos;
                    // The combo is bound only after Fill succeeds. ValueMember codpag becomes
                    // SelectedValue.
                    cmb.DataSource = ds_sucs.Tables[0];
                    cmb.DisplayMember = "nompag";
                    cmb.ValueMember = "codpag";
                }
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
        }

        private void CargarCmbAnticiposCobrador()
        {
            try
            {
                DataSet ds_sucs = new DataSet();
                string sql = "";

                using (SqlConnection conn = new SqlConnection(MdlVariables.StrCon))
                {
                    conn.Open();
                    SqlDataAdapter da = new SqlDataAdapter(sql, conn);

                    // The columns are aliased to codigo and descripcion so both halves of the
                    // UNION line up with the combo's DisplayMember and ValueMember.
                    sql = "\r\nSELECT 0 AS codigo, '(TODOS)' AS descripcion\r\nUNION\r\nSELECT codcob AS codigo, nomcob AS descripcion FROM cobCobradores\r\n";

                    da.SelectCommand.CommandText = sql;
                    da.Fill(ds_sucs, "cobradores");
                    conn.Close();

                    var cmb = cmbAnticiposCobrador;
                    cmb.DataSource = ds_sucs.Tables[0];
                    cmb.DisplayMember = "descripcion";
                    cmb.ValueMember = "codigo";
                }
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
        }

        /// <summary>
        /// Reruns the full query and grid rebuild with the current control values.
        /// </summary>
        private void BtnFiltraAnticipos_Click(object sender, EventArgs e)
        {
            Filtrar_Anticipos();
        }

        /// <summary>
        /// CheckedChanged fires on both checking and unchecking, so every toggle runs a new query.
        /// </summary>
        private void CheckAnticiposSoloContab_CheckedChanged(object sender, EventArgs e)
        {
            Filtrar_Anticipos();
        }

        private void cmbAnticiposVendedor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler requeries on every selection change, but Filtrar_Anticipos always sends
            // codven as "0".
            Filtrar_Anticipos();
        }

        private void chkAnticiposHoy_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both check and uncheck. When unchecked, the range falls through to the next
            // checked date option.
            Filtrar_Anticipos();
        }
    }
}
