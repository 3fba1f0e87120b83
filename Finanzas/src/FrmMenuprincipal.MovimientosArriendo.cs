/*
 * Runs the rental-movements tab of the main form. It formats the movements grid, keeps three
 * accounting-status checkboxes mutually exclusive, and checks tenant RUT and contract number text
 * boxes against the database. It also fills the currency combo, deletes checked movements and
 * turns checked movements into an accounting voucher. ContabilizarMov creates the planCuentas,
 * Comprobante, contrato and ParametrosCon fields, which Genera_Comprobante then relies on, so it
 * must run first. It rebuilds DgvComprobantes through GenerarGridComprobantes and reads a voucher
 * number from a dialog through MdlVariables.retornoInteger. MdlVariables.retornoInteger carries
 * the result of the help dialogs: it is reset to 0 before a dialog opens, and 0 afterwards means
 * nothing was chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Finanzas.My;
using Finanzas_Rich.Formularios;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PrixusAyudantes;
using PrixusUtiles;
using Prixus.Aws;
using Finanzas.Formularios;
using Stimulsoft.Report;

namespace Finanzas
{
    public partial class FrmMenuprincipal : Office2007RibbonForm
    {
        /// <summary>
        /// Each column is found by name. If a name is missing, the collection returns null and the
        /// next property access throws. The catch then shows the message, and every column after
        /// that point stays unformatted.
        /// </summary>
        private void FormatGridGrillaMovimientos()
        {
            try
            {
                var grilla = this.DgvMovimientos;
                grilla.AllowUserToAddRows = false;
                grilla.AllowUserToDeleteRows = false;
                grilla.AllowUserToOrderColumns = false;
                grilla.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
                grilla.BackColor = Color.White;
                grilla.BackgroundColor = Color.White;
                grilla.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                grilla.DisplayedRowCount(true);
                grilla.Font = new Font("Tahoma", 8);
                grilla.RowHeadersVisible = false;
                grilla.MultiSelect = true;
                grilla = null;


                var periodo =  this.DgvMovimientos.Columns["periodo"];
                periodo.Width = 50;
                periodo.HeaderText = "Periodo";
                periodo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                periodo.ReadOnly = true;
                periodo.Visible = true;
                // Display indexes run from 1 to 16 in the order set below, so position 0 is left
                // for a column this method does not place.
                periodo.DisplayIndex = 1;
                periodo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                periodo = null;

                var mes = this.DgvMovimientos.Columns["mes"];

                mes.Width = 30;
                mes.HeaderText = "Mes";
                mes.ReadOnly = true;
                mes.Visible = true;
                mes.DisplayIndex = 2;
                mes.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                mes = null;

                var numeroContrato = this.DgvMovimientos.Columns["numeroContrato"];
                numeroContrato.Width = 55;
                numeroContrato.HeaderText = "N° de Contrato";
                numeroContrato.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numeroContrato.ReadOnly = true;
                numeroContrato.Visible = true;
                numeroContrato.DisplayIndex = 3;

                numeroContrato = null;

                var numDoc = this.DgvMovimientos.Columns["numDoc"];
                numDoc.Width = 50;
                numDoc.HeaderText = "ID Interno";
                numDoc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numDoc.ReadOnly = true;
                numDoc.Visible = true;
                numDoc.DisplayIndex = 4;
                numDoc = null;

                var idBien = this.DgvMovimientos.Columns["idBien"];
                idBien.Width = 60;
                idBien.HeaderText = "ID Propiedad";
                idBien.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                idBien.ReadOnly = true;
                idBien.Visible = true;
                idBien.DisplayIndex = 5;

                idBien = null;

                var descripcion = this.DgvMovimientos.Columns["descripcion"];
                // When valoresHeigh is at least 1080, this column, nombreArrendatario and udesc
                // all use Fill. They share the leftover width by their fill weights, which are
                // equal at the default of 100, so 600 spare pixels would give each about 200.
                // Below 1080 they get fixed widths instead.
                if (valoresHeigh >= 1080)
                    descripcion.AutoSizeMode =DataGridViewAutoSizeColumnMode.Fill;
                else
                    descripcion.Width = 120;
                descripcion.HeaderText = "Nombre Propiedad";
                descripcion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                descripcion.ReadOnly = true;
                descripcion.Visible = true;
                descripcion.DisplayIndex = 6;
                descripcion = null;

                var rutArrendatario = this.DgvMovimientos.Columns["rutArrendatario"];
                rutArrendatario.Width = 70;
                rutArrendatario.HeaderText = "RUT Arrendatario";
                rutArrendatario.ReadOnly = true;
                rutArrendatario.Visible = true;
                rutArrendatario.DisplayIndex = 7;
                rutArrendatario.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                rutArrendatario = null;


                var nombreArrendatario = this.DgvMovimientos.Columns["nombreArrendatario"];
                if (valoresHeigh >= 1080)
                    nombreArrendatario.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                else
                    nombreArrendatario.Width = 150;
                nombreArrendatario.HeaderText = "Nombre Arrendatario";
                nombreArrendatario.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft ;

                nombreArrendatario.ReadOnly = true;
                nombreArrendatario.Visible = true;
                nombreArrendatario.DisplayIndex = 8;

                nombreArrendatario = null;



                var fecha = this.DgvMovimientos.Columns["fecha"];
                fecha.Width = 65;
                fecha.HeaderText = "Fecha";
                fecha.ReadOnly = true;
                fecha.Visible = true;
                fecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                fecha.DisplayIndex = 9;

                fecha = null;

                var tipoConcepto = this.DgvMovimientos.Columns["tipoConcepto"];
                tipoConcepto.Width = 60;
                tipoConcepto.HeaderText = "Concepto";
                tipoConcepto.ReadOnly = true;
                tipoConcepto.Visible = true;
                tipoConcepto.DisplayIndex = 10;
                tipoConcepto = null;


                var tipoComprobante = this.DgvMovimientos.Columns["tipoComprobante"];
                tipoComprobante.Width = 60;
                tipoComprobante.HeaderText = "Tipo Comprobante";
                tipoComprobante.ReadOnly = true;
                // This column stays in the grid with display index 11 but is hidden, so its value
                // can still be read from the row.
                tipoComprobante.Visible = false;
                tipoComprobante.DisplayIndex = 11;

                tipoComprobante = null;

                var concepto = this.DgvMovimientos.Columns["concepto"];
                concepto.Width = 80;
                concepto.HeaderText = "Tipo Comprobante";
                concepto.ReadOnly = true;
                concepto.Visible = true;
                concepto.DisplayIndex = 12;
                concepto = null;

                var numComprobante = this. DgvMovimientos.Columns["numComprobante"];
                numComprobante.Width = 50;
                numComprobante.HeaderText = "N° Comp";
                numComprobante.ReadOnly = true;
                numComprobante.Visible = true;

                numComprobante.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                numComprobante.DisplayIndex = 13;
                numComprobante = null;

                var ronegocio = DgvMovimientos.Columns["udesc"];
                if (valoresHeigh >= 1080)
                    ronegocio.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                else
                    ronegocio.Width = 145;
                ronegocio.HeaderText = "U. Negocio";
                ronegocio.ReadOnly = true;
                ronegocio.Visible = true;
                ronegocio.DisplayIndex = 14;
                ronegocio = null;

                // Sucursal never fills; it only switches between a fixed 200 and 70 pixels
                // depending on valoresHeigh.
                var nomsuc = DgvMovimientos.Columns["nomsuc"];
                if (valoresHeigh >= 1080)
                    nomsuc.Width = 200;
                else
                    nomsuc.Width = 70;
                nomsuc.HeaderText = "Sucursal";
                nomsuc.ReadOnly = true;
                nomsuc.Visible = true;
                nomsuc.DisplayIndex = 15;
                nomsuc = null;


                var valor = DgvMovimientos.Columns["valor"];
                valor.Width = 90;
                valor.HeaderText = "Valor";
                valor.ReadOnly = true;
                valor.Visible = true;
                valor.DisplayIndex = 16;
                valor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // "N2" shows two decimals with group separators from the current culture, so
                // 1234.5 appears as 1,234.50 in a culture that uses a comma for grouping.
                valor.DefaultCellStyle.Format = "N2";
                valor = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Only hides the tab item, so the grid and filter controls keep their contents.
        /// </summary>
        private void BtnCerrarMovimientos_Click(object sender, EventArgs e)
        {
            SuperTabItemMovimientos.Visible = false;

        }

        /// <summary>
        /// The three handlers act only when their box becomes checked. Clearing the other two fires
        /// their handlers, which do nothing because those boxes are now unchecked, so there is no
        /// loop. Unchecking a box by hand can leave none of the three checked.
        /// </summary>
        private void ChkContaTodosMov_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkContaTodosMov.Checked)
            {
                ChkNoContaMov.Checked = false;
                ChkSoloContaMov.Checked = false;
            }
        }

        private void ChkNoContaMov_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkNoContaMov.Checked)
            {
                ChkContaTodosMov.Checked = false;
                ChkSoloContaMov.Checked = false;
            }
        }

        private void ChkSoloContaMov_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkSoloContaMov.Checked)
            {
                ChkNoContaMov.Checked = false;
                ChkContaTodosMov.Checked = false;
            }
        }

        private void BtnEliminarMov_Click(object sender, EventArgs e)
        {
            EliminarMov();
        }

        /// <summary>
        /// The first pass only checks that some row is marked. Convert.ToBoolean returns false for
        /// a null cell, so untouched checkboxes count as unmarked.
        /// </summary>
        private void EliminarMov()
        {
            bool tieneSeleccion = false;

            foreach (DataGridViewRow row in DgvMovimientos.Rows)
            {
                if (Convert.ToBoolean(row.Cells["check"].Value))
                {
                    tieneSeleccion = true;
                    break;
                }
            }

            if (!tieneSeleccion)
            {
                MdlVariables.Alerta_Msgbox("Debe selecciona un Movimiento", "Alerta");
                return;
            }

            foreach (DataGridViewRow row in DgvMovimientos.Rows)
            {
                if (Convert.ToBoolean(row.Cells["check"].Value))
                {
                    // A separate ClsContrato is created for each checked row, and the row's numDoc
                    // is passed as the movement to delete.
                    var con = new ClsContrato(MdlVariables.StrCon);
                    con.EliminarMovimientos(Convert.ToInt32(row.Cells["numDoc"].Value));
                }
            }
            // This message appears after the loop for any non-empty selection. Nothing here
            // removes the rows from DgvMovimientos.
            MdlVariables.Info_Msgbox("Movimientos Eliminado Correctamente", "Información");

        }

        private void TxbRutArrendatarioMov_ButtonCustomClick(object sender, EventArgs e)
        {
            try
            {
                Clientes unCliente = new Clientes(MdlVariables.StrCon);

                // Opens the customer help dialog with unRegistro.nombrefantasia in upper case. The
                // selected code comes back through frmcte.Codigo and is stored in
                // MdlVariables.codigocte; an empty code means no customer was picked.
                var frmcte = new AyuClientes(MdlVariables.StrCon, unRegistro.nombrefantasia.ToUpper());
                frmcte.ShowDialog();
                MdlVariables.codigocte = frmcte.Codigo;
                Application.DoEvents();

                if (MdlVariables.codigocte == "")
                    return;

                // The chosen code is used as the RUT and confirmed with Leer before it is written
                // into the box.
                unCliente.rutcte = MdlVariables.codigocte;

                if (unCliente.Leer())
                    TxbRutArrendatarioMov.Text = unCliente.rutcte;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void TxbRutArrendatarioMov_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                e.Handled = true;
                // Enter is swallowed and replaced with a Tab, which moves focus away and so
                // triggers the Leave check below.
                SendKeys.Send("{TAB}");
            }
        }

        private void TxbRutArrendatarioMov_Leave(object sender, EventArgs e)
        {
            Clientes unCliente = new Clientes(MdlVariables.StrCon);

            if (TxbRutArrendatarioMov.Text == "")
                return;

            unCliente.rutcte = TxbRutArrendatarioMov.Text;

            // A found customer's rutcte is written back to the box; an unknown RUT keeps the typed
            // text and shows a message.
            if (unCliente.Leer())
                TxbRutArrendatarioMov.Text = unCliente.rutcte;
            else
                Interaction.MsgBox("Cliente no Existe", MsgBoxStyle.OkOnly, null);
        }

        private void TxbNumContratoMov_ButtonCustomClick(object sender, EventArgs e)
        {
            // The contract help dialog opens only when the box is empty, so clicking with a number
            // already typed does nothing.
            if (TxbNumContratoMov.Text == "")
            {
                // Reset so that a value left by an earlier dialog is not mistaken for a selection.
                MdlVariables.retornoInteger = 0;
                My.MyProject.Forms.ayuContratos.ShowDialog();
                if (MdlVariables.retornoInteger != 0)
                    TxbNumContratoMov.Text = Convert.ToString(MdlVariables.retornoInteger);
                else
                    return;
            }
        }

        private void TxbNumContratoMov_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // Unlike the RUT box, Enter keeps focus here, so it does not trigger the Leave
                // check.
                TxbNumContratoMov.Focus();
                e.Handled = true;
            }
        }

        private void TxbNumContratoMov_Leave(object sender, EventArgs e)
        {
            ClsContrato oContrato = new ClsContrato(MdlVariables.StrCon);

            if (TxbNumContratoMov.Text == "")
                return;

            // Text that is not numeric is reported as a contract that does not exist.
            int numContratoMov;
            if (!int.TryParse(TxbNumContratoMov.Text, out numContratoMov))
            {
                Interaction.MsgBox("Contrato no Existe", MsgBoxStyle.OkOnly, null);
                return;
            }
            oContrato.NumContrato = numContratoMov;

            // On success the box is rewritten from NumContrato. TryParse accepts surrounding
            // spaces and leading zeros, so typing " 007" would show "7" if the read keeps the
            // number.
            if (Convert.ToBoolean(oContrato.ContratoLeer()))
                TxbNumContratoMov.Text = Convert.ToString(oContrato.NumContrato);
            else
                Interaction.MsgBox("Contrato no Existe", MsgBoxStyle.OkOnly, null);
        }

        private void CargarMonedaMov()
        {
            try
            {
                string consulta;
                var conectar = new SqlConnection(MdlVariables.StrCon);
                var ds = new DataSet();


                conectar.Open();
                // The UNION adds a synthetic 'TODAS' row with code 0. Provided real currency codes
                // are above 0, ORDER BY codmon puts it first, and SelectedIndex 0 then selects it.
                consulta = "SELECT 0 AS codmon, 'TODAS' AS descripcion ";
                consulta += "UNION ";
                consulta += "SELECT codmon, UPPER(nommon) AS descripcion FROM conMonedas ";
                consulta += "ORDER BY codmon ";

                var da = new SqlDataAdapter(consulta, conectar);
                da.Fill(ds);
                var with_1 = CmbMonedaMov;
                with_1.DataSource = ds.Tables[0];
                with_1.DisplayMember = "descripcion";
                with_1.ValueMember = "codmon";
                with_1 = null;
                CmbMonedaMov.SelectedIndex = 0;
                conectar.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ContabilizarMov()
        {
            // These fields are replaced on every run, and Genera_Comprobante uses the instances
            // created here.
            planCuentas = new ClsPlandeCuentas(MdlVariables.StrCon);
            Comprobante = new ClsComprobante(MdlVariables.StrCon);
            contrato = new ClsContrato(MdlVariables.StrCon);
            ParametrosCon = new ClsParametrosCon(MdlVariables.StrCon);

            bool tieneSeleccion = false;

            foreach (DataGridViewRow row in DgvMovimientos.Rows)
            {
                if (Convert.ToBoolean(row.Cells["check"].Value))
                {
                    tieneSeleccion = true;
                    break;
                }
            }

            if (!tieneSeleccion)
            {
                MdlVariables.Alerta_Msgbox("Debe selccionar al menos 1 Fila", "Alerta");
                return;
            }

            // Cleared first so that voucher lines from an earlier run are not mixed into this one.
            DgvComprobantes.Rows.Clear();
            var procesados = new HashSet<string>();
            foreach (DataGridViewRow row in DgvMovimientos.Rows)
            {
                if (Convert.ToBoolean(row.Cells["check"].Value))
                {
                    // Each distinct period, month and contract among the checked rows triggers
                    // one procedure call, so the same lines are not added twice.
                    int perRow = Convert.ToInt32(row.Cells["periodo"].Value);
                    int mesRow = Convert.ToInt32(row.Cells["mes"].Value);
                    int conRow = Convert.ToInt32(row.Cells["numeroContrato"].Value);
                    // The key for period 5, month 3 and contract 120 is "5|3|120". A second
                    // checked row with the same values gets false from Add and is skipped. The
                    // separator keeps month 1 with contract 11 ("1|11") apart from month 11 with
                    // contract 1 ("11|1").
                    if (procesados.Add(perRow + "|" + mesRow + "|" + conRow))
                        GenerarGridComprobantes(perRow, mesRow, conRow);
                }
            }

            // Rows exist only if the procedure returned lines for at least one key.
            if (DgvComprobantes.Rows.Count > 0)
            {
                MdlVariables.retornoInteger = 0;

                // The dialog's Tag carries "0" when ParametrosCon.Foliacion is 0 and "3"
                // otherwise, then the period value from TxbPeriodoMov, then null.
                My.MyProject.Forms.FrmNumeroComprobante.Tag = new string[] { Convert.ToString(Interaction.IIf(ParametrosCon.Foliacion == 0, 0, 3)), Convert.ToString(TxbPeriodoMov.Value), null };
                My.MyProject.Forms.FrmNumeroComprobante.ShowDialog();

                // A 0 means no number was returned. The method stops, leaving the generated lines
                // in DgvComprobantes.
                if (MdlVariables.retornoInteger == 0)
                    return;

                Comprobante.numero = Convert.ToString(MdlVariables.retornoInteger);
                // Reset after copying the number so that the next dialog does not read it again.
                MdlVariables.retornoInteger = 0;
                Application.DoEvents();


                Genera_Comprobante();
            }
            else
            {
                MdlVariables.Alerta_Msgbox("No existen movimientos por contabilizar", "Alerta");
                return;
            }
        }



        private void GenerarGridComprobantes(int periodo, int mes, int numContrato)
        {
            try
            {
                // grid_ok is set to true only after every returned row has been appended; any
                // exception leaves it false.
                grid_ok = false;
                string consulta;
                var conectar = new SqlConnection(MdlVariables.StrCon);

                conectar.Open();

                // Today's date is sent as a short-date string in the current culture, followed by
                // period, month, the constant 3, the login id as a parameter and the contract
                // number.
                consulta = "EXEC sp_arrContabilizacion '" + DateAndTime.Now.ToShortDateString() + "'";
                consulta += ", " + Convert.ToString(periodo);
                consulta += ", " + Convert.ToString(mes);
                consulta += ", 3";
                consulta += ", @loginId";
                consulta += ", " + Convert.ToString(numContrato);

                var da = new SqlDataAdapter(consulta, conectar);
                da.SelectCommand.Parameters.AddWithValue("@loginId", MdlVariables.login_id);
                var ds = new DataSet();
                da.Fill(ds);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Each result row is added as a raw value array. DgvComprobantes therefore
                    // needs unbound columns in the same order and count as the procedure's first
                    // result set. Only the first table is used.
                    DgvComprobantes.Rows.Add(row.ItemArray);
                }

                grid_ok = true;
                conectar.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        private void CalculaTotales()
        {
            try
            {
                decimal debe;
                decimal haber;
                decimal dife;
                lineas = 0;


                txtTotalDebe.Text = Convert.ToString(0);
                txtTotalHaber.Text = Convert.ToString(0);
                txtDifDebe.Text = Convert.ToString(0);
                txtDifHaber.Text = Convert.ToString(0);
                // Both sums count only rows whose cuenta is not 0. Compute returns DBNull when no
                // row matches, and that becomes 0.
                dt = (DataTable)DgvComprobantes.DataSource;
                var dbe = dt.Compute("Sum(debe)", "cuenta <> 0");
                debe = Convert.ToDecimal(Interaction.IIf(Information.IsDBNull(dbe), 0, dbe) );
                var hbe = dt.Compute("Sum(haber)", "cuenta <> 0");
                haber = Convert.ToDecimal(Interaction.IIf(Information.IsDBNull(hbe), 0, hbe));
                // FormatCurrency with zero decimals and grouping, with "$" stripped. A debe of
                // 1500 shows as "1,500" in a culture whose currency symbol is "$".
                txtTotalDebe.Text = Strings.FormatCurrency(debe.ToString(), 0, TriState.False, TriState.False, TriState.True).ToString().Replace("$", "");
                txtTotalHaber.Text = Strings.FormatCurrency(haber.ToString(), 0, TriState.False, TriState.False, TriState.True).ToString().Replace("$", "");
                // For example, debe 1500 and haber 1000 give dife 500. That shows "500" in
                // txtDifHaber and hides txtDifDebe, which stays at "0". A negative difference is
                // flipped positive and shown in txtDifDebe instead.
                dife = Convert.ToDecimal(decimal.Subtract(debe, haber));
                txtDifDebe.Text = Convert.ToString(0);
                txtDifHaber.Text = Convert.ToString(0) ;
                txtDifDebe.Visible = dife < decimal.Zero;
                txtDifHaber.Visible = dife > decimal.Zero;
                decimal diferencia = dife;
                bool returnValue = decimal.Compare(diferencia, decimal.Zero) > 0;
                if ( returnValue )
                {
                    txtDifHaber.Text = Strings.FormatCurrency(dife, 0, TriState.False, TriState.False, TriState.True).ToString().Replace("$", "");
                }
                else
                {
                    returnValue = decimal.Compare(diferencia, decimal.Zero) < 0;
                    if ( returnValue )
                    {
                        dife = decimal.Multiply(dife, decimal.MinusOne);
                        txtDifDebe.Text = Strings.FormatCurrency(dife, 0, TriState.False, TriState.False, TriState.True).ToString().Replace("$", "");
                    }
                }
                txtDifDebe.ReadOnly = true;
                txtDifHaber.ReadOnly = true;
                txtDifDebe.BackColor = Color.White;
                txtDifHaber.BackColor = Color.White;
                // The formatted texts are parsed back with the current culture, so their group
                // separators are read as such. If either side holds a difference, both boxes turn
                // red.
                if (Convert.ToDouble(txtDifDebe.Text) > 0 | Convert.ToDouble(txtDifHaber.Text) > 0)
                {
                    txtDifDebe.ForeColor = Color.Red;
                    txtDifHaber.ForeColor = Color.Red;
                }
                else
                {
                    txtDifDebe.ForeColor = Color.Black;
                    txtDifHaber.ForeColor = Color.Black;
                }
            }
            catch (Exception ex)
            {
                // Errors are written through MdlVariables.Log with the form name and stack trace
                // instead of being shown raw.
                MdlVariables.Log(MdlVariables.dirdellog, string.Format("ERROR – ‘{0}’", "Detalle " + ex.Message), this.Name + "  " + ex.StackTrace.ToString(),
                                    true, MessageBoxIcon.Exclamation, "Error al editar Documento", true);
            }
        }

        private void Genera_Comprobante()
        {
            LblInfo.Visible = true;
            LblInfo.Text = "Generando Comprobante...";

            // Movements are updated only after GrabarComprobanteMov reports success. Otherwise the
            // status label is simply cleared.
            if (GrabarComprobanteMov())
            {
                foreach (DataGridViewRow row in DgvComprobantes.Rows)
                {
                    // Lines with num_docto 0 have no source movement and are skipped. Each other
                    // line stamps the new voucher number onto its movement through
                    // ActualizarComprobante.
                    if (Convert.ToDouble(row.Cells["num_docto"].Value) != 0)
                    {
                        contrato.NumComprobante = Convert.ToInt32(Comprobante.numero);
                        contrato.ActualizarComprobante(Convert.ToInt32(row.Cells["num_docto"].Value));
                    }
                }
                Interaction.MsgBox("Comprobante N° " + Comprobante.numero + " Creado Correctamente", MsgBoxStyle.Information, "Atención");
                FiltroGrillaMovimientos();
            }
            // Runs on both paths. The label remains visible but with empty text.
            LblInfo.Text = "";

        }
        // FIN Genera_Comprobante

    }
}
