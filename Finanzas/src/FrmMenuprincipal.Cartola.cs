using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Finanzas
{
    public partial class FrmMenuprincipal : Office2007RibbonForm
    {
        private void CheckHoyOC_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(RuntimeHelpers.GetObjectValue(DgvListaCheques.Tag)), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
            {
                if (cmbTipoPago.SelectedIndex == 0) Filtrar_Cheques(); else
                    Filtrar_PagosProv();
            }
        }

        private void CheckTodasOC_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(RuntimeHelpers.GetObjectValue(DgvListaCheques.Tag)), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
            {
                if (cmbTipoPago.SelectedIndex == 0) Filtrar_Cheques(); else
                    Filtrar_PagosProv();
            }
        }

        private void ButtonItem1_Click(object sender, EventArgs e)
        {
            Grilla_PagosProv(Conversions.ToString(5));
        }

        private void ButtonItem2_Click_2(object sender, EventArgs e)
        {
            btnEliminarCartolas.Text = "Eliminar Cargos";
            Grilla_Cartola(Conversions.ToString(2));
        }

        private object Grilla_Cartola(string tipo)
        {
            if (SuperTabItemCartola.Visible & string.Compare(RuntimeHelpers.GetObjectValue(SuperTabItemCartola.Tag).ToString(), tipo, false) == 0)
                SuperTabControl1.SelectedTab = SuperTabItemCartola;
            else
            {
                DgvListaCartola.Tag = null;
                SuperTabItemCartola.Tag = tipo;
                if (!SuperTabItemCartola.Visible)
                {
                    Carga_Mis_Cuentas(2);
                    if (ComboMisBancosCartola.Items.Count > 0) ComboMisBancosCartola.SelectedIndex = 0;
                    if (cmbConceptos.Items.Count > 0) cmbConceptos.SelectedIndex = 0;
                    CheckNoContab.Checked = true;
                    CheckMesActualMovimientos.Checked = true;
                    CheckRangoMovimientos.Checked = false;
                }
                Carga_Conceptos(Conversions.ToInteger(tipo));
                Filtrar_Cartola();
                DgvListaCartola.Tag = true;
            }

            object functionReturnValue;
            string s5 = tipo;
            if (string.Compare(s5, Conversions.ToString(1), false) == 0) { SuperTabItemCartola.Text = "CHEQUES CONCILIADOS"; }
            else if (string.Compare(s5, Conversions.ToString(2), false) == 0) { SuperTabItemCartola.Text = "CARGOS"; }
            else if (string.Compare(s5, Conversions.ToString(3), false) == 0) { SuperTabItemCartola.Text = "ABONOS"; }

            functionReturnValue = default;
            return functionReturnValue;
        }

        private void Filtrar_Cartola()
        {
            bool n;
            DgvListaCartola.Columns.Clear();
            SuperTabItemCartola.Visible = true;
            var funcionParametros = new Dictionary<string, string>();
            DateTime FechaIni = default, FechaFin = default;

            if ((CheckRangoMovimientos.Checked))
            {
                FechaIni = dtpFecIniMovimientos.Value;
                FechaFin = dtpFecFinMovimientos.Value;
            }
            else
            {
                n = true;
                if (n == CheckMesActualMovimientos.Checked)
                {
                    FechaIni = DateAndTime.DateSerial(DateAndTime.Year(DateTime.Now), checked(DateAndTime.Month(DateTime.Now) + 0), 1);
                    FechaFin = Conversions.ToDate(DateAndTime.DateSerial(Conversions.ToInteger(DateAndTime.Year(DateTime.Now)), Conversions.ToInteger(checked(DateAndTime.Month(DateTime.Now) + 1)), 0));
                }
                else
                {
                    if (n == CheckMesAnteriorMovimientos.Checked)
                    {
                        FechaIni = Conversions.ToDate(DateAndTime.DateAdd("m", -1d, DateTime.Now));
                        FechaIni = Conversions.ToDate(DateAndTime.DateSerial(Conversions.ToInteger(DateAndTime.Year(FechaIni)), Conversions.ToInteger(checked(DateAndTime.Month(FechaIni) + 0)), 1));
                        FechaFin = Conversions.ToDate(DateAndTime.DateSerial(Conversions.ToInteger(DateAndTime.Year(FechaIni)), Conversions.ToInteger(checked(DateAndTime.Month(FechaIni) + 1)), 0));
                    }
                    else
                    {
                        if (n == CheckHoyMovimientos.Checked)
                        {
                            FechaIni = new DateTime(DateAndTime.Now.Year, 1, 1, 0, 0, 0);
                            FechaFin = new DateTime(DateAndTime.Now.Year, 12, DateTime.DaysInMonth(DateAndTime.Now.Year, 12), 23, 59, 59);
                        }
                        else
                        {
                            if (n == CheckTodasMovimientos.Checked)
                            {
                                FechaIni = new DateTime(checked(DateAndTime.Now.Year - 1), 1, 1, 0, 0, 0);
                                FechaFin = new DateTime(checked(DateAndTime.Now.Year - 1), 12, DateTime.DaysInMonth(checked(DateAndTime.Now.Year - 1), 12), 23, 59, 59);
                            }
                        }
                    }
                }
            }

            funcionParametros["FecIni"] = FechaIni.ToShortDateString();
            funcionParametros["FecFin"] = FechaFin.ToShortDateString();
            funcionParametros["id_misbancos"] = Conversions.ToString(ComboMisBancosCartola.SelectedValue);
            funcionParametros["Estado"] = SuperTabItemCartola.Tag.ToString();
            funcionParametros["idconcepto"] = Conversions.ToString(0);

            if ((Conversions.ToBoolean(Operators.OrObject(Operators.CompareObjectEqual(SuperTabItemCartola.Tag, 2, false), Operators.CompareObjectEqual(SuperTabItemCartola.Tag, 3, false)))))
            {
                cmbConceptos.Visible = true;
                txtRuts.Visible = true;
                funcionParametros["idconcepto"] = Conversions.ToString(cmbConceptos.SelectedValue);
                funcionParametros["rutcte"] = Conversions.ToString(txtRuts.Value);
            }
            else
            {
                cmbConceptos.Visible = false;
                LabelX5.Visible = false;
                txtRuts.Visible = false;
                funcionParametros["idconcepto"] = Conversions.ToString(0);
                funcionParametros["rutcte"] = null;
            }

            n = true;

            if (n == CheckContabilizado.Checked)
                funcionParametros["Contabilizado"] = Conversions.ToString(1);
            else if (n == CheckNoContab.Checked)
                funcionParametros["Contabilizado"] = Conversions.ToString(2);
            else if (n == CheckTodos.Checked)
                funcionParametros["Contabilizado"] = Conversions.ToString(0);

            if (Operators.ConditionalCompareObjectEqual(SuperTabItemCartola.Tag, 1, false))
            {
                CheckaFecha.Visible = true;
                funcionParametros["AFecha"] = Conversions.ToString(Interaction.IIf(CheckaFecha.Checked, 1, 0));
            }
            else
            {
                CheckaFecha.Visible = false;
                funcionParametros["AFecha"] = Conversions.ToString(0);
            }

            DgvListaCartola.BackgroundColor = Color.White;
            LblInfoCartola.Text = "Cargando Datos Espere un Momento ... ";
            DgvListaCartola.DataSource = null;
            Application.DoEvents();
            DataSet dsListacartola = uncheque.ListadoCartola(funcionParametros);
            if (dsListacartola.Tables.Count > 0)
            {
                DgvListaCartola.DataSource = dsListacartola.Tables[0];
                SuperTabItemCartola.Visible = true;
                SuperTabControl1.SelectedTab = SuperTabItemCartola;
                FormatGridCartola();
            }

            var NuevaColumnaChek = new DataGridViewCheckBoxColumn();

            NuevaColumnaChek.Name = "CheckBox";
            NuevaColumnaChek.HeaderText = "Marca";
            NuevaColumnaChek.FalseValue = "0";
            NuevaColumnaChek.TrueValue = "1";
            NuevaColumnaChek.Width = 40;

            ParametrosFin.Leer();
            NuevaColumnaChek.Visible = !CheckContabilizado.Checked;
            BtnContabilizarCartola.Visible = !CheckContabilizado.Checked;

            DgvListaCartola.Columns.Insert(0, NuevaColumnaChek);

            LblInfoCartola.Text = Strings.Format(DgvListaCartola.RowCount, "###,###,###,##0") + " Resultados";

            CalculaTotalesMovimientos();
        }

        private void FormatGridCartola()
        {
            DgvListaCartola.Tag = 1;

            DevComponents.DotNetBar.Controls.DataGridViewX dgvx = DgvListaCartola;
            dgvx.ColumnHeadersVisible = true;
            dgvx.AllowUserToOrderColumns = true;
            dgvx.AllowUserToResizeRows = false;
            dgvx.AllowUserToResizeColumns = true;
            dgvx.ScrollBars = ScrollBars.Both;
            dgvx.BorderStyle = BorderStyle.FixedSingle;
            dgvx.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvx.DisplayedRowCount(true);
            dgvx.Font = new System.Drawing.Font("Tahoma", 8.0f);
            dgvx.MultiSelect = false;
            dgvx.RowHeadersVisible = false;
            dgvx.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvx.BackgroundColor = Color.White;
            dgvx.AllowUserToAddRows = false;

            dgvx = null;
            foreach (DataGridViewColumn col in DgvListaCartola.Columns) col.Visible = false;

            DataGridViewColumn ColFecha = DgvListaCartola.Columns["fecha"];
            ColFecha.Width = 70;
            ColFecha.HeaderText = "Fecha Ingreso";
            ColFecha.ReadOnly = true;
            ColFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColFecha.Visible = true;
            ColFecha.DisplayIndex = 1;
            ColFecha.DefaultCellStyle.Format = "dd'-'MM'-'yyyy";
            ColFecha = null;

            DataGridViewColumn ColConcepto = DgvListaCartola.Columns["desc_concepto"];
            ColConcepto.Width = 100;
            ColConcepto.HeaderText = "Concepto";
            ColConcepto.ReadOnly = true;
            ColConcepto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColConcepto.Visible = true;
            ColConcepto.DisplayIndex = 2;
            ColConcepto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColConcepto = null;

            DataGridViewColumn ColDescripcion = DgvListaCartola.Columns["descripcion"];
            ColDescripcion.Width = 200;
            ColDescripcion.HeaderText = "Descripción";
            ColDescripcion.ReadOnly = true;
            ColDescripcion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColDescripcion.Visible = true;
            ColDescripcion.DisplayIndex = 3;
            ColDescripcion = null;

            DataGridViewColumn ColNumDocumentodscto = DgvListaCartola.Columns["numDocumento"];
            ColNumDocumentodscto.Width = 70;
            ColNumDocumentodscto.HeaderText = "N° Documento";
            ColNumDocumentodscto.ReadOnly = true;
            ColNumDocumentodscto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColNumDocumentodscto.Visible = true;
            ColNumDocumentodscto.DisplayIndex = 4;
            ColNumDocumentodscto = null;

            DataGridViewColumn ColRutCte = DgvListaCartola.Columns["rutcte"];
            ColRutCte.Width = 70;
            ColRutCte.HeaderText = "Rut Proveedor";
            ColRutCte.ReadOnly = true;
            ColRutCte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColRutCte.Visible = true;
            ColRutCte.DisplayIndex = 5;
            ColRutCte = null;

            DataGridViewColumn ColProveedor = DgvListaCartola.Columns["nomcte"];
            ColProveedor.Width = 200;
            ColProveedor.HeaderText = "Proveedor";
            ColProveedor.ReadOnly = true;
            ColProveedor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColProveedor.Visible = true;
            ColProveedor.DisplayIndex = 6;
            ColProveedor = null;

            DataGridViewColumn ColTipoDocto = DgvListaCartola.Columns["desc_tipocomprobante"];
            ColTipoDocto.Width = 100;
            ColTipoDocto.HeaderText = "Tipo Comprobante";
            ColTipoDocto.ReadOnly = true;
            ColTipoDocto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColTipoDocto.Visible = true;
            ColTipoDocto.DisplayIndex = 7;
            ColTipoDocto = null;

            DataGridViewColumn ColNumDocto = DgvListaCartola.Columns["numCompro"];
            ColNumDocto.Width = 100;
            ColNumDocto.HeaderText = "N° Comprobante";
            ColNumDocto.ReadOnly = true;
            ColNumDocto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColNumDocto.Visible = true;
            ColNumDocto.DisplayIndex = 8;
            ColNumDocto = null;


            DataGridViewColumn ColMonto;
            if (!ParametrosFin.PermitirDecimales)
            {
                ColMonto = DgvListaCartola.Columns["monto"];
                ColMonto.Visible = true;
                ColMonto.ReadOnly = true;
                ColMonto.HeaderText = "Monto";
                ColMonto.Width = 100;
                ColMonto.DisplayIndex = 9;
                ColMonto.DefaultCellStyle.Format = "###,###,###,##0";
                ColMonto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColMonto = null;
            }
            else
            {
                ColMonto = DgvListaCartola.Columns["monto"];
                ColMonto.Visible = true;
                ColMonto.ReadOnly = true;
                ColMonto.HeaderText = "Monto";
                ColMonto.Width = 100;
                ColMonto.DisplayIndex = 9;
                ColMonto.DefaultCellStyle.Format = "N2";
                ColMonto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ColMonto = null;
            }

            DataGridViewColumn ColFecComp = DgvListaCartola.Columns["fecCompro"];
            ColFecComp.Width = 70;
            ColFecComp.HeaderText = "Fecha Compromiso";
            ColFecComp.ReadOnly = true;
            ColFecComp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColFecComp.Visible = false;
            ColFecComp.DisplayIndex = 10;
            ColFecComp.DefaultCellStyle.Format = "dd'-'MM'-'yyyy";
            ColFecComp = null;

            DataGridViewColumn ColID_REND = DgvListaCartola.Columns["id_rendicion"];
            ColID_REND.Width = 100;
            ColID_REND.HeaderText = "id_rendicion";
            ColID_REND.ReadOnly = false;
            ColID_REND.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColID_REND.Visible = false;
            ColID_REND.DisplayIndex = 11;
            ColID_REND = null;

            DataGridViewColumn ColIdcartola = DgvListaCartola.Columns["id"];
            ColIdcartola.Width = 100;
            ColIdcartola.HeaderText = "idCartola";
            ColIdcartola.ReadOnly = false;
            ColIdcartola.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColIdcartola.Visible = false;
            ColIdcartola.DisplayIndex = 11;
            ColIdcartola = null;

            DataGridViewColumn ColIdMisBancos = DgvListaCartola.Columns["id_MisBancos"];
            ColIdMisBancos.Visible = false;
            ColIdMisBancos = null;

            DataGridViewColumn ColIdAnticipo = DgvListaCartola.Columns["idAnticipo"];
            ColIdAnticipo.Visible = false;
            ColIdAnticipo = null;
        }

        private void ButtonItem3_Click_1(object sender, EventArgs e)
        {
            btnEliminarCartolas.Text = "Eliminar Abonos";
            Grilla_Cartola(Conversions.ToString(3));
        }

        private void ButtonX2_Click(object sender, EventArgs e)
        {
            Filtrar_Cartola();
        }

        private void CheckMesActualMovimientos_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(!Information.IsNothing(RuntimeHelpers.GetObjectValue(DgvListaCartola.Tag)), NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null))))
                Filtrar_Cartola();
        }

        private void CheckMesAnteriorMovimientos_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null)))
                Filtrar_Cartola();
        }

        private void CheckHoyMovimientos_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null)))
                Filtrar_Cartola();
        }

        private void CheckTodasMovimientos_CheckedChanged(object sender, EventArgs e)
        {
            if (Conversions.ToBoolean(NewLateBinding.LateGet(sender, null, "checked", new object[0], null, null, null)))
                Filtrar_Cartola();
        }

        private void Contabilizar_Cheques()
        {
            if (string.Compare(SuperTabItemPagosProv.Tag.ToString(), "5", false) != 0)
                return;

            string[] Scols;
            string codid;
            FrmCentralizacionCheque Central;

            if (Operators.ConditionalCompareObjectEqual(ComboMisBancosPago.SelectedValue, 0, false)) // Caso banco vacio
            {
                Interaction.MsgBox("Seleccione banco para contabilizar.", MsgBoxStyle.OkOnly, null);
                ComboMisBancosPago.Select();
            }
            else
            {
                var items = from DataGridViewRow row in DgvListaCheques.Rows
                            where Conversions.ToBoolean(row.Cells[0].Value)
                            select row;

                if (!items.Any())
                    MdlVariables.Alerta_Msgbox("Seleccione Item", "Alerta");
                else
                {
                    Scols = new string[3];
                    Scols[0] = Conversions.ToString(ComboMisBancosPago.SelectedValue);
                    Scols[1] = string.Join(", ", from row in items
                                                 select row.Cells["Num_Cheque"].Value);
                    codid = Scols[1];
                    Central = new FrmCentralizacionCheque() { Tag = Scols };
                    Central.ShowDialog();
                    Central.Dispose();
                    Filtrar_Cheques();
                }
            }
        }
    }
}
