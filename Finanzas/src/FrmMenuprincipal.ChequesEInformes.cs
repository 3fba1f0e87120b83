/*
 * Configures the supplier-payments grid, runs the filter and emit buttons, opens compiled
 * Stimulsoft reports and prints cheques for the main menu form. Informe maps a report number to an
 * assembly in the Informes folder, connects its first database through a SQL Server login built
 * from MdlVariables, fills report variables from other open forms, and shows the result in a new
 * viewer. Emitir checks the printer named in the INI file and loads the cheque template through
 * Imprimir. It gets a starting number back from FrmNumeroChequeRango through
 * MdlVariables.retornoString. Then, for each selected row of DgvListaCheques, it writes the number
 * to FinCheques and prints one cheque. State shared across calls includes ParametrosFin,
 * unconcepto, uncheque and the saved status text in LblInfoCheques.Tag.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Finanzas.My.Resources;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;

namespace Finanzas
{
    public partial class FrmMenuprincipal
    {
        /// <summary>
        /// Hides every column first, then looks each wanted column up by name to give it a caption,
        /// width, alignment and DisplayIndex 0 to 16. The data source must supply every one of
        /// these names: the name indexer returns null for an unknown column, and the next property
        /// set then throws NullReferenceException.
        /// </summary>
        private void FormatGridPagosProv()
        {
            DataGridViewX obj = this.DgvListaPagosProv;
            obj.ColumnHeadersVisible = true;
            obj.AllowUserToOrderColumns = true;
            obj.AllowUserToResizeRows = false;
            obj.AllowUserToResizeColumns = true;
            obj.ScrollBars = ScrollBars.Both;
            obj.BorderStyle = BorderStyle.FixedSingle;
            obj.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            obj.DisplayedRowCount(true);
            obj.Font = new System.Drawing.Font("Tahoma", 8f);
            obj.MultiSelect = false;
            obj.RowHeadersVisible = false;
            obj.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            obj.BackgroundColor = System.Drawing.Color.White;
            obj.AllowUserToAddRows = false;
            obj = null;

            // Hiding all columns first keeps any extra column from the data source out of view,
            // because only the columns named below are switched back on.
            foreach (DataGridViewColumn column in this.DgvListaPagosProv.Columns)
            {
                column.Visible = false;
            }

            // The three amount columns share this format. N0 rounds to whole units and N2 keeps
            // two decimals, so 1234.5 shows as 1,235 or 1,234.50 under a culture that uses comma
            // grouping.
            string formato = "N0";
            if (ParametrosFin.PermitirDecimales)
                formato = "N2";


            DataGridViewColumn c;
            c = this.DgvListaPagosProv.Columns["IDPAGO"];
            c.Width = 50;
            c.HeaderText = "Id";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Visible = true;
            c.DisplayIndex = 0;
            c = null;

            // Kept hidden but still given its DisplayIndex, so the visible columns keep the order
            // set here.
            c = this.DgvListaPagosProv.Columns["idConcepto"];
            c.Width = 50;
            c.HeaderText = "idConcepto";
            c.Visible = false;
            c.DisplayIndex = 1;
            c = null;

            // AllCells widens the column to its longest value or header, and MinimumWidth stops it
            // shrinking below 80 pixels when the values are short.
            c = this.DgvListaPagosProv.Columns["concepto"];
            c.MinimumWidth = 80;
            c.HeaderText = "Concepto";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = true;
            c.DisplayIndex = 2;
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            c = null;

            c = this.DgvListaPagosProv.Columns["RUT"];
            c.Width = 80;
            c.HeaderText = "Rut";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = true;
            c.DisplayIndex = 3;
            c = null;

            // Fill makes this column take whatever width the fixed and auto-sized columns leave
            // over, so the provider name grows with the form.
            c = this.DgvListaPagosProv.Columns["nomcte"];
            c.MinimumWidth = 100;
            c.HeaderText = "Proveedor";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = true;
            c.DisplayIndex = 4;
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            c = null;

            c = this.DgvListaPagosProv.Columns["FECHA"];
            c.Width = 70;
            c.HeaderText = "Fecha";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            c.Visible = true;
            c.DisplayIndex = 5;
            // The slashes are quoted so they print literally instead of being replaced by the
            // culture's date separator, giving two-digit day, two-digit month and four-digit year.
            c.DefaultCellStyle.Format = "dd'/'MM'/'yyyy";
            c = null;

            c = this.DgvListaPagosProv.Columns["GLOSA"];
            c.MinimumWidth = 100;
            c.HeaderText = "Glosa";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = true;
            c.DisplayIndex = 6;
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            c = null;

            // Hidden and not marked read-only; the readable business-unit name shows in the unineg
            // column instead.
            c = this.DgvListaPagosProv.Columns["codUniNeg"];
            c.Width = 60;
            c.HeaderText = "codUniNeg";
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = false;
            c.DisplayIndex = 7;
            c = null;

            c = this.DgvListaPagosProv.Columns["unineg"];
            c.MinimumWidth = 80;
            c.HeaderText = "Uni. Neg.";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = true;
            c.DisplayIndex = 8;
            c.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            c = null;

            c = this.DgvListaPagosProv.Columns["ITEM"];
            c.Width = 50;
            c.HeaderText = "Item";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Visible = true;
            c.DisplayIndex = 9;
            c = null;

            c = this.DgvListaPagosProv.Columns["comprobante"];
            c.Width = 80;
            c.HeaderText = "Comprobante";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = true;
            c.DisplayIndex = 10;
            c = null;

            c = this.DgvListaPagosProv.Columns["TIPODOCTO"];
            c.Width = 70;
            c.HeaderText = "Tipo Docto.";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Visible = true;
            c.DisplayIndex = 11;
            c = null;

            c = this.DgvListaPagosProv.Columns["NUMDOCTO"];
            c.Width = 70;
            c.HeaderText = "N° Docto.";
            c.ReadOnly = true;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c.Visible = true;
            c.DisplayIndex = 12;
            c = null;

            c = this.DgvListaPagosProv.Columns["MONTODOCTO"];
            c.Visible = true;
            c.ReadOnly = true;
            c.HeaderText = "Monto Docto";
            c.Width = 90;
            c.DisplayIndex = 13;
            c.DefaultCellStyle.Format = formato;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c = null;

            c = this.DgvListaPagosProv.Columns["MONTOPAGO"];
            c.Visible = true;
            c.ReadOnly = true;
            c.HeaderText = "Monto Pago";
            c.Width = 90;
            c.DisplayIndex = 14;
            c.DefaultCellStyle.Format = formato;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c = null;

            c = this.DgvListaPagosProv.Columns["TOTPAGO"];
            c.Visible = true;
            c.ReadOnly = true;
            c.HeaderText = "Total Pago";
            c.Width = 90;
            c.DisplayIndex = 15;
            c.DefaultCellStyle.Format = formato;
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            c = null;

            c = this.DgvListaPagosProv.Columns["IDBANCO"];
            c.Width = 80;
            c.HeaderText = "idbanco";
            c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            c.Visible = false;
            c.DisplayIndex = 16;
            c = null;
        }

        /// <summary>
        /// Index 0 of cmbTipoPago lists cheques; any other index lists supplier payments. The month
        /// check-boxes below branch the same way.
        /// </summary>
        private void BtnFiltrarOC_Click(System.Object sender, System.EventArgs e)
        {
            if ((cmbTipoPago.SelectedIndex == 0))
                Filtrar_Cheques();
            else
            {
                Filtrar_PagosProv();
            }
        }

        /// <summary>
        /// Only hides the tab item, so its grid and filters keep their contents until it is shown
        /// again.
        /// </summary>
        private void ButtonX3_Click(System.Object sender, System.EventArgs e)
        {
            SuperTabItemPagosProv.Visible = false;
        }

        /// <summary>
        /// The caption decides the action. CompareString with textCompare false is a binary,
        /// case-sensitive match, so only exactly "Emitir" prints cheques, and any other caption
        /// posts them through Contabilizar_Cheques.
        /// </summary>
        private void BtnEmitir_Click(System.Object sender, System.EventArgs e)
        {
            if ((Operators.CompareString(BtnEmitir.Text, "Emitir", false) == 0))
                Emitir();
            else
            {
                Contabilizar_Cheques();
            }
        }

        /// <summary>
        /// The report number chooses the assembly file and the window title, and cases 5, 6 and 8
        /// to 13 also read values from their own forms. A number outside 1 to 13 leaves
        /// nombreinforme empty, so the path below is just the Informes folder. Every exception,
        /// including a failed load or cast, ends in an alert with its message; frmorigen and
        /// parametros are not read.
        /// </summary>
        public void Informe(Int32 informe, System.Windows.Forms.Form frmorigen = null,
            System.Data.DataRow parametros = null)
        {
            // Parameters are re-read on every call, so PermitirDecimales, checkconceptos and
            // ctacliente reflect current settings. These fields are shared with the rest of the
            // form: FormatGridPagosProv reads PermitirDecimales from the same object.
            ParametrosFin = new ClsParametro(MdlVariables.StrCon);
            ParametrosFin.Leer();
            unconcepto = new clsConceptos(MdlVariables.StrCon);
            try
            {
                // The report's own connection uses a SQL login from module variables, not StrCon,
                // with a 40-second connect timeout; it is assigned to the report database below.
                string cadena = "Data Source=" + MdlVariables.mi_Servidor + ";Initial Catalog=" + MdlVariables.bdempresa +
                                ";Persist Security Info=True;User ID=" + MdlVariables.usuario + ";Password=" +
                                MdlVariables.pass + ";Connect Timeout=40";
                // Report assemblies are looked up in an Informes subfolder of the program's
                // directory.
                string dir_informes = My.MyProject.Application.Info.DirectoryPath;
                dir_informes = System.IO.Path.Combine(dir_informes, "Informes");
                string nombreinforme = "";
                string nombrereporte = "Informe";
                switch (informe)
                {
                    case 1:
                        // Reports 1 to 3 have a decimal variant, picked under the same parameter
                        // that switches the grid to N2; the other reports have one file each.
                        if (ParametrosFin.PermitirDecimales)
                            nombreinforme = "FinLibro_Banco_Decimales.dll";
                        else
                        {
                            nombreinforme = "FinLibro_Banco.dll";
                        }

                        nombrereporte = "Libro de Banco";
                        break;
                    case 2:
                        if (ParametrosFin.PermitirDecimales)
                            nombreinforme = "FinCartola_Banco_Decimales.dll";
                        else
                        {
                            nombreinforme = "FinCartola_Banco.dll";
                        }

                        nombrereporte = "Cartola";
                        break;
                    case 3:
                        if (ParametrosFin.PermitirDecimales)
                            nombreinforme = "FinConciliacionBancaria_Decimales.dll";
                        else
                        {
                            nombreinforme = "FinConciliacionBancaria.dll";
                        }

                        nombrereporte = "conciliación bancaria";
                        break;
                    case 4:
                        nombreinforme = "FinExcedentes.dll";
                        nombrereporte = "Informe Anticipos y Excedentes";
                        break;
                    case 5:
                        nombreinforme = "FinInformeGestiones.dll";
                        nombrereporte = "Informe Gestiones";
                        break;
                    case 6:
                        nombreinforme = "cobFlujoVencto.dll";
                        nombrereporte = "Flujo de Vencimiento";
                        break;
                    case 7:
                        nombreinforme = "FinDepositos.dll";
                        nombrereporte = "Informe de Depositos";
                        break;
                    case 8:
                        nombreinforme = "finCobradores.dll";
                        nombrereporte = "Listado Cobradores";
                        break;
                    case 9:
                        nombreinforme = "finCondicionPago.dll";
                        nombrereporte = "Listado Condiciones de Pagos";
                        break;
                    case 10:
                        nombreinforme = "finTipoCompromiso.dll";
                        nombrereporte = "Listado Tipo de Compromisos";
                        break;
                    case 11:
                        nombreinforme = "finTipoGestion.dll";
                        nombrereporte = "Listado Tipo de Gestión";
                        break;
                    case 12:
                        nombreinforme = "finConceptos.dll";
                        nombrereporte = "Listado de Conceptos";
                        break;
                    case 13:
                        nombreinforme = "finListadoMisBanco.dll";
                        nombrereporte = "Listado de Bancos";
                        break;
                }

                StiReport Report = new StiReport();
                // Every name set above ends in .dll, so the report is taken from its compiled
                // assembly. The Load and Compile branch would only run for a report definition
                // file.
                nombreinforme = System.IO.Path.Combine(dir_informes, nombreinforme);
                Report = StiReport.GetReportFromAssembly(nombreinforme, true);
                if (nombreinforme.Contains(".dll"))
                    Report = StiReport.GetReportFromAssembly(nombreinforme, true);
                else
                {
                    Report.Load(nombreinforme);
                    Report.Compile();
                }

                StiSqlDatabase miBD = new StiSqlDatabase();
                // The cast assumes the report's first dictionary database is a SQL Server one; any
                // other type throws InvalidCastException into the alert.
                miBD = (StiSqlDatabase)Report.Dictionary.Databases[0];
                miBD.ConnectionString = cadena;
                // Reports 4 and 7 get no variables here beyond RutEmpresa. The other cases copy
                // values straight from controls on forms reached through My.MyProject.Forms, so
                // those forms' current contents decide what the report shows.
                switch (informe)
                {
                    case 1:
                    case 2:
                    case 3:
                        // These reports get the bank from PrimerRegistro, which returns the first
                        // bank record.
                        ClsMisBancos miBanco = new ClsMisBancos(MdlVariables.StrCon);
                        // The bank book, the statement and the reconciliation all start from the
                        // first bank record.
                        Report["mibanco"] = miBanco.PrimerRegistro();
                        // The reports' SQL filters by month and year: the current ones.
                        Report["Mes"] = DateTime.Today.Month;
                        // Month and year come from today's date, so these three reports always
                        // open on the current period.
                        Report["Agno"] = DateTime.Today.Year;
                        break;
                    case 5:
                        Report["rut"] = My.MyProject.Forms.FrmInformeGestiones.TxtClienteI.Value;
                        Report["fecini"] = My.MyProject.Forms.FrmInformeGestiones.dtpFechaCompromisoD.Value;
                        Report["fecfin"] = My.MyProject.Forms.FrmInformeGestiones.dtpFechaCompromisoH.Value;
                        Report["compromiso"] = My.MyProject.Forms.FrmInformeGestiones.cmbTipoCompromiso.SelectedValue;
                        Report["gestion"] = My.MyProject.Forms.FrmInformeGestiones.cmbTipoGestion.SelectedValue;
                        Report["cobrador"] = My.MyProject.Forms.FrmInformeGestiones.cmbCobrador.SelectedValue;
                        break;
                    case 6:
                        Report["FECINI"] = My.MyProject.Forms.FrmFlujoVencimientos.DTPFechaControl.Value;
                        // When checkconceptos is 0, the account range collapses to the single
                        // client account (CTAINI equals CTAFIN). Otherwise it spans from the
                        // lowest to the highest account found by LeerCuentasMayorMenor.
                        if (ParametrosFin.checkconceptos == 0)
                        {
                            Report["CTAINI"] = ParametrosFin.ctacliente.ToString();
                            Report["CTAFIN"] = ParametrosFin.ctacliente.ToString();
                        }
                        else
                        {
                            unconcepto.LeerCuentasMayorMenor();
                            Report["CTAINI"] = unconcepto.cuentaMenor.ToString();
                            Report["CTAFIN"] = unconcepto.cuentaMayor.ToString();
                        }

                        Report["RUTINI"] = My.MyProject.Forms.FrmFlujoVencimientos.TxtClienteI.Value;
                        Report["RUTFIN"] = My.MyProject.Forms.FrmFlujoVencimientos.TxtClienteF.Value;
                        // Condicion is 2 when CheckBoxX2 is checked and 1 otherwise; IIf evaluates
                        // both branches and returns the chosen one boxed.
                        Report["Condicion"] =
                            Interaction.IIf(My.MyProject.Forms.FrmFlujoVencimientos.CheckBoxX2.Checked, 2, 1);
                        // The five bucket limits pass through unchanged from the tramo controls.
                        Report["T1"] = My.MyProject.Forms.FrmFlujoVencimientos.tramo1.Value;
                        Report["T2"] = My.MyProject.Forms.FrmFlujoVencimientos.tramo2.Value;
                        Report["T3"] = My.MyProject.Forms.FrmFlujoVencimientos.tramo3.Value;
                        Report["T4"] = My.MyProject.Forms.FrmFlujoVencimientos.tramo4.Value;
                        Report["T5"] = My.MyProject.Forms.FrmFlujoVencimientos.tramo5.Value;
                        Report["NombreCobrador"] = My.MyProject.Forms.FrmFlujoVencimientos.CmbCobrador.Text;
                        // VENCIMIENTO is fixed at 0 here, whatever the form shows.
                        Report["VENCIMIENTO"] = 0;
                        Report["CODCOB"] = My.MyProject.Forms.FrmFlujoVencimientos.CmbCobrador.SelectedValue;
                        break;
                    case 8:
                        Report["codcob"] = My.MyProject.Forms.FrmCobradores.txtCodCob.Value;
                        break;
                    case 9:
                        Report["codpag"] = My.MyProject.Forms.FrmFormaPago.txtCodpag.Value;
                        break;
                    case 10:
                        Report["codCompromiso"] = My.MyProject.Forms.FrmTipoCompromiso.txtCodcen.Value;
                        break;
                    case 11:
                        Report["codigo"] = My.MyProject.Forms.FrmTipoGestiones.txtCodpag.Value;
                        break;
                    case 12:
                        Report["codigo"] = My.MyProject.Forms.FrmConceptos.txtCodigo.Value;
                        break;
                    case 13:
                        Report["codban"] = My.MyProject.Forms.FrmMisBancos.txtCodban.Value;
                        break;
                }

                // RutEmpresa is set for every report number, after the case-specific values.
                Report["RutEmpresa"] = MdlVariables.rutempresa;
                Report.ReportName = nombrereporte;
                // Rendering happens before the viewer gets the report, so the window opens on
                // computed pages instead of rendering on first display.
                Report.Render();
                Report.PreviewMode = StiPreviewMode.Standard;
                // Each call opens a new non-modal viewer, so Informe returns at once and several
                // reports can be open together. The editor and Open buttons are hidden so the user
                // cannot edit this report or load another file.
                FrmVisorStimulsoft Visor = new FrmVisorStimulsoft();
                Visor.StiViewerControl1.Localize();
                Visor.Text = nombrereporte;
                Visor.StiViewerControl1.ShowEditor = false;
                Visor.StiViewerControl1.IsEditorActivated = false;
                Visor.StiViewerControl1.ShowOpen = false;
                Visor.StiViewerControl1.Show();
                Visor.StiViewerControl1.Zoom = 0.91;

                Visor.StiViewerControl1.Report = Report;
                Visor.Show();
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
        }

        /// <summary>
        /// Emite los cheques que se seleccionaron en grilla de pagos a proveedores.
        /// Y se actualiza estado a los registros en tabla FinCheques
        /// </summary>
        private void Emitir()
        {
            // The saved text is written back to the label after the printer check, after the
            // template check, once the count is shown and in the finally block.
            this.LblInfoCheques.Tag = this.LblInfoCheques.Text; // acá guarda el texto estado de tarea cheques
            this.Bar1.Refresh();
            string impresora;
            var ini = new CIniClass {Archivo = MdlVariables.dirini};


            // The cheque printer's name comes from the INI file's DEFAULT section, key
            // IMPRESORA_CHEQUE, and defaults to an empty string when the key is absent.
            impresora = ini.LeeIni("DEFAULT", "IMPRESORA_CHEQUE", "").ToString();
            this.LblInfoCheques.Text = "Verificando Impresora...";
            // An unknown printer stops the run before the database is touched or a number is asked
            // for.
            if (this.CheckPrinter(impresora)== false)
            {
                LblInfoCheques.Text = Conversions.ToString(LblInfoCheques.Tag);
                MdlVariables.Alerta_Msgbox("Impresora no Valida", "Alerta");
                // si impreosra no es valida, sale
                return;
            }
            // cargar plantilla para chequera
            StiReport Informe = new StiReport();

            // The template is loaded once and reused for every cheque in the loop; Imprimir
            // ignores its argument.
            Informe = Imprimir(true);
            if (Informe == null)
            {
                LblInfoCheques.Text = Conversions.ToString(LblInfoCheques.Tag);
                MdlVariables.Alerta_Msgbox("No es Posible Imprimir Comprobante", "Alerta");
                return;
            }
            // guarda el banco seleccionado para el pago
            MdlVariables.retornoInteger = Conversions.ToInteger(this.ComboMisBancosPago.SelectedValue);

            int numSelecCheques = 0; // setea a cero
            // This pass only counts rows whose first cell converts to true. The count sets the
            // dialog title and its Tag, and a count of zero ends the run.
            foreach (DataGridViewRow rowgrilla in this.DgvListaCheques.Rows)
                // en este ciclo recorre la grilla de pagos a proveedores y detecta seleccionados para emitir cheques
                // de esta forma pretende determinar cuantos cheques se emitiran
                if (Conversions.ToBoolean(rowgrilla.Cells[0].Value))
                    numSelecCheques += 1;  // si seleccionó alguno de la grilla , sumar uno al contador


            if (numSelecCheques == 0)
                return; // en caso de que el contador es cero, es por que no se han seleccionado pagos para aplicar cheque

            // One selected row gives the title "Emisión de Cheque"; three give "Emisión de 3
            // Cheques".
            if (numSelecCheques == 1)
                Finanzas.My.MyProject.Forms.FrmNumeroChequeRango.Text = "Emisión de Cheque";
            else
                Finanzas.My.MyProject.Forms.FrmNumeroChequeRango.Text = "Emisión de " +
                                                                        Conversions.ToString(numSelecCheques) +
                                                                        " Cheques";
            this.LblInfoCheques.Text = Conversions.ToString(this.LblInfoCheques.Tag);

            // al tag FrmNumeroChequeRango le presenta la cantidad de cheques seleccionados
            Finanzas.My.MyProject.Forms.FrmNumeroChequeRango.Tag = numSelecCheques;
            // abre la ventana de forma modal para que digite numero inicial de cheque
            Finanzas.My.MyProject.Forms.FrmNumeroChequeRango.ShowDialog();
            // The dialog hands back the starting number as text in MdlVariables.retornoString; a
            // value of 0 ends the run without printing.
            if (Conversions.ToDouble(MdlVariables.retornoString) == 0d)
                return;
            this.LblInfoCheques.Text = "Imprimiendo Cheques...";
            string consultaSql = "";
            SqlConnection dbConn = new SqlConnection(MdlVariables.StrCon);
            SqlTransaction transaccion = null;

            SqlCommand micommandSQl = dbConn.CreateCommand();
            // Numbers run on consecutively from the one entered. A start of 1500 with three
            // qualifying rows prints 1500, 1501 and 1502, and rows skipped below consume no
            // number.
            long numCheque = Conversions.ToLong(MdlVariables.retornoString);
            // One copy to the configured printer; the same settings are used for every print in
            // the loop.
            PrinterSettings printerSettings = new PrinterSettings();
            printerSettings.Copies = (short) 1;
            printerSettings.PrinterName = impresora;
            DataSet dsplantcheque = new DataSet();
            // The emitted numbers collected here form the summary message after the loop.
            var listaChequesEmitidos = new System.Collections.Generic.List<String>();
            var listaRegEmitidos = new System.Collections.Generic.List<int>();
            try
            {
                this.Bar1.Refresh();
                dbConn.Open();
                // Rows are printed when their first cell compares equal to 1 under Visual Basic
                // object comparison, not through the ToBoolean test used for the count.
                foreach (DataGridViewRow rowgrilla in this.DgvListaCheques.Rows)
                    // recorre la grilla que contiene los pagos a proveedores para ser emitidos en cheque
                    if (Operators.ConditionalCompareObjectEqual(rowgrilla.Cells[0].Value, 1, false))
                    {
// emite uno por uno los cheques a emitir
                        long idcheque = Conversions.ToLong(rowgrilla.Cells["id_cheque"].Value);
                        // Rows without a positive id_cheque are passed over and keep the current
                        // number for the next row.
                        if (idcheque > 0L)
                        {
                            // The current number and paying bank are set on uncheque before the
                            // update and before DatosPlantillaCheque reads it.
                            uncheque.Num_Cheque = numCheque;
                            uncheque.Id_misbancos = Conversions.ToLong(this.ComboMisBancosPago.SelectedValue.ToString());
                            consultaSql = "  Update FinCheques ";
                            consultaSql += " SET        Num_Cheque = @Num_Cheque, ";
                            consultaSql += " estado = @estado";
                            consultaSql = consultaSql + " WHERE id_cheque = @id_cheque";
                            // Each update runs in its own transaction and is committed before the
                            // cheque prints. If printing then fails, this row already has its
                            // number and estado 1 in FinCheques, and earlier rows stay committed
                            // too.
                            transaccion = dbConn.BeginTransaction();
                            micommandSQl = dbConn.CreateCommand();
                            micommandSQl.CommandText = consultaSql;
                            micommandSQl.Connection = dbConn;
                            micommandSQl.Transaction = transaccion;
                            micommandSQl.Parameters.Clear();
                            micommandSQl.Parameters.AddWithValue("@Num_Cheque", numCheque);
                            micommandSQl.Parameters.AddWithValue("@estado", 1);
                            micommandSQl.Parameters.AddWithValue("@id_cheque", idcheque);
                            micommandSQl.ExecuteNonQuery();
                            transaccion.Commit();
                            transaccion.Dispose();
                            transaccion = null;
                            // DatosPlantillaCheque loads the data for this id, and RegData
                            // registers it on the shared template, which is re-rendered for each
                            // cheque.
                            uncheque.Id_cheque = Conversions.ToLong(rowgrilla.Cells["id_cheque"].Value);
                            dsplantcheque = uncheque.DatosPlantillaCheque(false);
                            Informe.ReportName = "CHEQUE N° " + Conversions.ToString(numCheque);
                            Informe.RegData(dsplantcheque);
                            Informe.Render();
                            // The second argument sends the print to the INI-configured printer
                            // with one copy.
                            Informe.Print(false, printerSettings); // imprime siempre sin ver ventana de preview
                            
                            listaChequesEmitidos.Add(uncheque.Num_Cheque.ToString());
                            listaRegEmitidos.Add(rowgrilla.Index);
                            // actualiza el numero de cheque en cada iteracion
                            numCheque = checked(numCheque + 1L);
                            // DoEvents lets the window repaint the status label between cheques,
                            // and also lets other queued events run during the loop.
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }

                // With 1500 and 1501 printed, the message reads "Se Emitieron 2 Cheques
                // Correctamente : 1500,1501".
                MdlVariables.Info_Msgbox("Se Emitieron " + listaChequesEmitidos.Count.ToString()+" Cheques Correctamente : "+String.Join(",", listaChequesEmitidos), "Información");
            }
            catch (Exception ex)
            {
                // A transaction is only non-null between BeginTransaction and Commit, so rollback
                // applies to a failed update. Errors while printing come after Commit and roll
                // nothing back, and a SqlException from Rollback itself is swallowed.
                MdlVariables.Alerta_Msgbox("Hubo un Problema al Emitir Cheques " + ex.Message, "Alerta");
                try
                {
                    if (transaccion != null && !Information.IsNothing(transaccion.Connection))
                        transaccion.Rollback();
                }
                catch (SqlException exc)
                {
                }
            }
            finally
            {
                // no importa si emite exitosa o en excepción, restaura el texto de estado
                this.LblInfoCheques.Text = Conversions.ToString(this.LblInfoCheques.Tag);
            }

            // The list is refreshed even after an error, so rows already updated show their new
            // state.
            this.Filtrar_Cheques(); // al final filtrar cheques,
        }
        
        /// <summary>
        /// Loads the cheque template named plantillaCheque, stored as bytes in VenFormatos, or the shipped file while there is
        /// no matching row. If the load fails, the error is logged and null is returned.
        /// The directimp parameter is not read.
        /// </summary>
        private StiReport Imprimir(bool directimp)

        {
            StiReport mireporte = null;
            
            string nombre_archivo = "plantillaCheque"; // plantilla que se carga para imprimir cheques
            StiReport informe = new StiReport();
            DataSet datosreporte = new DataSet();
            try
            {
                // Fill opens the closed connection for the query and closes it again afterwards.
                SqlConnection midbConn = new SqlConnection(MdlVariables.StrCon);
                // primero consultar plantilla si tiene items
                string consulta = "Select nombre_archivo,archivo FROM VenFormatos WHERE nombre_archivo=@nombre_archivo";
                SqlDataAdapter objComandoSQLconsulta = new SqlDataAdapter(consulta, midbConn);
                objComandoSQLconsulta.SelectCommand.Parameters.AddWithValue("@nombre_archivo", nombre_archivo);
                // The file name is passed as a parameter; the results go to a table named Archivos
                // in the local DataSet.
                objComandoSQLconsulta.Fill(datosreporte, "Archivos");
                // Only the first matching row is used. A new database has none yet: the template shipped beside the program
                // (Informes\plantillaCheque.mrt, the one Diseño Cheque imports) prints.
                if (datosreporte.Tables["Archivos"].Rows.Count == 0)
                    informe.Load(System.IO.Path.Combine(My.MyProject.Application.Info.DirectoryPath, "Informes", nombre_archivo + ".mrt"));
                else
                {
                    // The archivo column is cast to a byte array. A null value throws
                    // InvalidCastException, which the catch logs, and then it returns null.
                    var inf = (byte[]) datosreporte.Tables["Archivos"].Rows[0]["archivo"];
                    informe.Load(inf);
                }
                if (Information.IsNothing(informe))
                    MdlVariables.Alerta_Msgbox("No es Posible Imprimir Comprobante", "Alerta");
                else
                {
                    // The template is returned with standard preview mode; Emitir renders and
                    // prints it without a preview window.
                    informe.PreviewMode = StiPreviewMode.Standard;
                    mireporte = informe;
                }
            }
            catch (Exception e1)
            {
                // The error goes to the log file under dirdellog, tagged IMPRIMIR; the caller sees
                // only the null result.
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘" + "IMPRIMIR" + "’", e1.Message);
                mireporte = null;
            }

            return mireporte;
        }

        /// <summary>
        /// Returns true only when PrinterSettings reports the named printer as valid, meaning it
        /// matches an installed printer. Any exception while setting the name or reading IsValid
        /// yields false.
        /// </summary>
        private bool CheckPrinter(string printerName)
        {
            try
            {
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                pd.PrinterSettings.PrinterName = printerName;
                return pd.PrinterSettings.IsValid;
            }
            catch (Exception ex)
            {
            }

            return false;
        }

        #region checks

        /// <summary>
        /// Refilters only when the grid's Tag is set and the sender's checked property is true, so
        /// unchecking never triggers a query. The property is read by late binding, which matches
        /// Checked without regard to case, and AndObject evaluates both conditions before testing
        /// them. The list filtered depends on cmbTipoPago, as in BtnFiltrarOC_Click.
        /// </summary>
        private void CheckUltMesOC_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // para que no entre en el primer cambio de estado cuando se crea el control
            if (Conversions.ToBoolean(Operators.AndObject(
                !Information.IsNothing(RuntimeHelpers.GetObjectValue(this.DgvListaCheques.Tag)),
                Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(sender, null, "checked",
                    new object[] {}, null, null, null), true, false))))
                if (cmbTipoPago.SelectedIndex ==0)
                    Filtrar_Cheques();
                else
                {
                    Filtrar_PagosProv();
                }
        }

        /// <summary>
        /// Same rule as CheckUltMesOC_CheckedChanged: nothing runs until DgvListaCheques.Tag is
        /// set, and only the box being checked triggers a refilter.
        /// </summary>
        private void ChecMesAntOC_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (Conversions.ToBoolean(Operators.AndObject(
                !Information.IsNothing(RuntimeHelpers.GetObjectValue(this.DgvListaCheques.Tag)),
                Operators.ConditionalCompareObjectEqual(NewLateBinding.LateGet(sender, null, "checked",
                    new object[] {}, null, null, null), true, false))))
                if (cmbTipoPago.SelectedIndex ==0)
                    Filtrar_Cheques();
                else
                {
                    Filtrar_PagosProv();
                }
        }
        #endregion
    }
}
