using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    public partial class FrmMenuprincipal
    {
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckMesActualMovimientos;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckHoyMovimientos;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckMesAnteriorMovimientos;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckTodasMovimientos;
        private global::DevComponents.DotNetBar.SuperTabItem _SuperTabItemCartola;
        private global::System.Windows.Forms.ContextMenuStrip _ContextMenuGrillas;
        private global::System.Windows.Forms.ToolStripMenuItem _SeleccionarTodosToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem _DesmarcarTodosToolStripMenuItem;
        private global::DevComponents.DotNetBar.Controls.DataGridViewX _DgvListaCheques;
        private global::DevComponents.DotNetBar.Controls.DataGridViewX _DgvListaCartola;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckaFecha;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckContabilizado;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckTodos;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckNoContab;
        private global::DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel5;
        private global::DevComponents.DotNetBar.BalloonTip _BalloonTip1;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckNulos;
        private global::DevComponents.DotNetBar.LabelX _LabelX3;
        private global::System.Windows.Forms.TextBox _TxtTotalMovimientosSel;
        private global::DevComponents.DotNetBar.ButtonItem _BtnInfPAgos;
        private global::DevComponents.DotNetBar.SuperTabControlPanel _SuperTabControlPanel2;
        private global::DevComponents.DotNetBar.Controls.DataGridViewX _DgvListaGestiones;
        private global::DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel6;
        private global::DevComponents.DotNetBar.LabelX _LabelX4;
        private global::System.Windows.Forms.TextBox _TextBox1;
        private global::DevComponents.DotNetBar.LabelX _LabelX6;
        private global::System.Windows.Forms.TextBox _TextBox2;
        private global::DevComponents.DotNetBar.ButtonX _btnAgregaGestion;
        private global::DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel8;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckGesPendientes;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckGestionesTodos;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckGesRealizados;
        private global::System.Windows.Forms.ComboBox _ComboCobradores;
        private global::DevComponents.DotNetBar.ButtonX _BtnFiltrarGestiones;
        private global::DevComponents.DotNetBar.ButtonX _ButtonX7;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckRangoGestiones;
        private global::System.Windows.Forms.DateTimePicker _dtpFecFinGestiones;
        private global::DevComponents.DotNetBar.ButtonX _ButtonX8;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckMesActualGestiones;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckHoyGestiones;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckMesAnteriorGestiones;
        private global::DevComponents.DotNetBar.Controls.CheckBoxX _CheckTodasGestiones;
        private global::DevComponents.DotNetBar.SuperTabItem _SuperTabItemGestiones;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckContabilizadosInscrip;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckContabilizadosTodosInscrip;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckNoContabilizadoInscrip;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel16;
        private CheckBox _CheckRangoInscrip;
        private DateTimePicker _dtpFechaFinInscrip;
        private DateTimePicker _dtpFechaIniInscrip;
        private DevComponents.Editors.IntegerInput _txtRutInscrip;
        private DevComponents.DotNetBar.ButtonX _btnFiltrarInscrip;
        private DevComponents.DotNetBar.ButtonX _BtnExportarInscrip;
        private DevComponents.DotNetBar.ButtonX _BtnCerrarInscrip;
        private DevComponents.DotNetBar.LabelX _LabelX25;
        private DevComponents.DotNetBar.SuperTabItem _SuperTabItemInscripciones;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer4;
        private DevComponents.DotNetBar.ButtonItem _BtnListaSocios;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel15;
        private DevComponents.DotNetBar.LabelX _lblInfoInscrip;
        private DevComponents.DotNetBar.LabelX _LabelX26;
        private TextBox _txtTotalInscrip;
        private DevComponents.DotNetBar.ButtonX _BtnContabilizarInscrip;
        private ComboBox _CmbConceptosInscrip;
        private ComboBox _CmbUniNegocioInscrip;
        private ComboBox _CmbDoctosInscrip;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel17;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CkHoy;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CkMesActual;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CkAñoActual;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CkAñoAntes;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel18;
        private DevComponents.DotNetBar.ButtonItem _BtnListaInscripciones;
        private DevComponents.DotNetBar.LabelX _LabelX29;
        private DevComponents.DotNetBar.LabelX _LabelX28;
        private DevComponents.DotNetBar.LabelX _LabelX23;
        private DevComponents.DotNetBar.SuperTabControlPanel _SuperTabControlPanel7;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel19;
        private DevComponents.DotNetBar.LabelX _lblInfoSocios;
        private DevComponents.DotNetBar.Controls.DataGridViewX _DgvListaSocios;
        private DevComponents.DotNetBar.LabelX _LabelX32;
        private DevComponents.DotNetBar.ButtonX _BtnFiltrarSocios;
        private DevComponents.DotNetBar.ButtonX _BtnExportarSocios;
        private DevComponents.DotNetBar.ButtonX _BtnCerrarSocios;
        private ComboBox _CmbUniNegocioSocios;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel23;
        private CheckBox _CkRangoFechasSocios;
        private DateTimePicker _dtpFechaFinSocios;
        private DateTimePicker _dtpFechaIniSocios;
        private DevComponents.Editors.IntegerInput _txtRutSocios;
        private DevComponents.DotNetBar.LabelX _LabelX35;
        private DevComponents.DotNetBar.SuperTabItem _SuperTabItemSocios;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkPagosHoy;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkPagosMesActual;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkPagosAñoActual;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkPagosMesAnterior;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkPagosAñoAnterior;
        private ComboBox _CmbTipo;
        private DevComponents.DotNetBar.ButtonX _btnEliminarCartolas;
        private ComboBox _cmbPagosCobrador;
        private ComboBox _cmbPagosVendedor;
        private ComboBox _cmbPagosSucursal;
        private DateTimePicker _dtpFechaFinal;
        private DateTimePicker _dtpFechaInicial;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chbRango;
        private DevComponents.Editors.IntegerInput _txtNumDoc;
        private ComboBox _CmbTipoPagos;
        private DevComponents.DotNetBar.ButtonItem _BtnAgregarPropiedad;
        private DevComponents.DotNetBar.ButtonItem _BtnGenerarContrato;
        private DevComponents.DotNetBar.ButtonItem _BtnGenerarfDeuda;
        private DevComponents.DotNetBar.ButtonItem _BtnGrillaPropiedade;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _CmbUnidadNegMov;
        private DevComponents.DotNetBar.LabelX _LabelX57;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _CmbSucursalMov;
        private DevComponents.Editors.IntegerInput _TxbRutArrendatarioConts;
        private DevComponents.DotNetBar.LabelX _LabelX59;
        private System.Windows.Forms.ComboBox _CmbEstadoConts;
        private DevComponents.DotNetBar.LabelX _LabelX60;
        private DevComponents.Editors.IntegerInput _txbNumeroPropiedad;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel39;
        private DevComponents.DotNetBar.LabelX _lblinfomov;
        private System.Windows.Forms.TextBox _txbtotalMov;
        private DevComponents.DotNetBar.LabelX _LabelX58;
        private DevComponents.DotNetBar.Controls.TextBoxX _txtTotalHaber;
        private DevComponents.DotNetBar.Controls.TextBoxX _txtTotalDebe;
        private DevComponents.DotNetBar.Controls.TextBoxX _txtDifHaber;
        private DevComponents.DotNetBar.Controls.TextBoxX _txtDifDebe;
        private DevComponents.DotNetBar.ButtonX _BtnEliminarMov;
        private DevComponents.DotNetBar.ButtonX _BtnContabilizarMov;
        private DevComponents.DotNetBar.LabelX _LabelX53;
        private System.Windows.Forms.TextBox _TextBox7;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel34;
        private DevComponents.DotNetBar.LabelX _lblinfocontrato;
        private DevComponents.DotNetBar.ButtonX _BtnEliminaContrato;
        private DevComponents.DotNetBar.LabelX _LabelX49;
        private DevComponents.Editors.IntegerInput _TxbFechaVencimientoCont;
        private System.Windows.Forms.TextBox _txbtotalgrilla;
        private DevComponents.DotNetBar.Controls.DataGridViewX _DgvComprobantes;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn _periodo;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn _tipoComprobante;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn _linea;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn _mes;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn _clasificacion;
        private System.Windows.Forms.DataGridViewTextBoxColumn _fecha;
        private System.Windows.Forms.DataGridViewTextBoxColumn _glosa;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn _cuenta;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn _debe;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn _haber;
        private System.Windows.Forms.DataGridViewTextBoxColumn _glosa_linea;
        private System.Windows.Forms.DataGridViewTextBoxColumn _ctacte;
        private System.Windows.Forms.DataGridViewTextBoxColumn _item;
        private System.Windows.Forms.DataGridViewTextBoxColumn _tipo_docto;
        private System.Windows.Forms.DataGridViewTextBoxColumn _num_docto;
        private System.Windows.Forms.DataGridViewTextBoxColumn _saldo_docto;
        private System.Windows.Forms.DataGridViewTextBoxColumn _vencimiento;
        private System.Windows.Forms.DataGridViewTextBoxColumn _analisis;
        private System.Windows.Forms.DataGridViewTextBoxColumn _uni_negocio;
        private System.Windows.Forms.DataGridViewTextBoxColumn _moneda;
        private System.Windows.Forms.DataGridViewTextBoxColumn _tasa_cambio;
        private System.Windows.Forms.DataGridViewTextBoxColumn _grupo;
        private System.Windows.Forms.DataGridViewTextBoxColumn _flujo;
        private System.Windows.Forms.DataGridViewTextBoxColumn _sistema;
        private System.Windows.Forms.DataGridViewTextBoxColumn _loging;
        private System.Windows.Forms.DataGridViewTextBoxColumn _fecing;
        private System.Windows.Forms.DataGridViewTextBoxColumn _logmod;
        private System.Windows.Forms.DataGridViewTextBoxColumn _fecmod;
        private System.Windows.Forms.DataGridViewTextBoxColumn _fecha_emision;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel43;
        private DevComponents.DotNetBar.Controls.CheckBoxX _ChkSoloContaMov;
        private DevComponents.DotNetBar.Controls.CheckBoxX _ChkNoContaMov;
        private DevComponents.DotNetBar.Controls.CheckBoxX _ChkContaTodosMov;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel37;
        private DevComponents.DotNetBar.Controls.DataGridViewX _DgvMovimientos;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel42;
        private DevComponents.DotNetBar.Controls.DataGridViewX _DgvContratos;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel44;
        private DevComponents.DotNetBar.Controls.DataGridViewX _DgvPropiedades;
        private System.Windows.Forms.ComboBox _cmbConceptoPago;
        private DevComponents.DotNetBar.LabelX _LabelX61;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckPagosEnCartola;
        private DevComponents.DotNetBar.ButtonItem _btnComprobanteArr;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel45;
        private DevComponents.DotNetBar.Controls.CheckBoxX _ChkContaPago;
        private DevComponents.DotNetBar.Controls.CheckBoxX _ChkNoContaPago;
        private DevComponents.DotNetBar.Controls.CheckBoxX _ChkTodosPago;
        private System.Windows.Forms.ComboBox _cmbTipoPago;
        private DevComponents.DotNetBar.LabelX _LabelX62;
        private DevComponents.DotNetBar.Controls.DataGridViewX _DgvListaPagosProv;
        private DevComponents.DotNetBar.LabelX _LabelX1;
        private DevComponents.Editors.IntegerInput _txtNomina;
        private DevComponents.DotNetBar.RibbonBar _RbCobranzaAuto;
        private DevComponents.DotNetBar.ButtonItem _BtnCobranzaAutomatica;
        private System.ComponentModel.BackgroundWorker _BackgroundWorkerSensorUsuario;
        private DevComponents.DotNetBar.LabelX _LabelX63;
        private System.Windows.Forms.ComboBox _CmbFormaPagos;
        private DevComponents.Editors.IntegerInput _TxtNDocPago;
        private DevComponents.DotNetBar.LabelX _LabelX64;
        private DevComponents.DotNetBar.LabelX _LblTotalFacturas;
        private System.Windows.Forms.TextBox _TxtTotalFacturasGrilla;
        private DevComponents.DotNetBar.LabelX _LblTotalSaldos;
        private System.Windows.Forms.TextBox _TxtTotalSaldosGrilla;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer7;
        private DevComponents.DotNetBar.ButtonItem _BtnListarAnticipos;
        private DevComponents.DotNetBar.SuperTabControlPanel _SuperTabControlPanel12;
        private DevComponents.DotNetBar.Controls.DataGridViewX _DgvListaAnticipos;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel46;
        private DevComponents.DotNetBar.LabelX _LabelX66;
        private System.Windows.Forms.TextBox _TxtTotalAnticipos;
        private DevComponents.DotNetBar.ButtonX _BtnContabilizarAnticipos;
        private DevComponents.DotNetBar.LabelX _LblInfoAnticipos;
        private DevComponents.DotNetBar.LabelX _LabelX70;
        private System.Windows.Forms.ComboBox _CmbFormaAnticipos;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkAnticiposHoy;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkAnticiposMesActual;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkAnticiposAñoActual;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkAnticiposMesAnterior;
        private DevComponents.DotNetBar.Controls.CheckBoxX _chkAnticiposAñoAnterior;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel48;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckAnticiposEnCartola;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckAnticiposSoloContab;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckAnticiposNoContab;
        private DevComponents.DotNetBar.Controls.CheckBoxX _CheckAnticiposTodos;
        private DevComponents.DotNetBar.LabelX _LabelX71;
        private System.Windows.Forms.ComboBox _cmbAnticiposCobrador;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel49;
        private System.Windows.Forms.CheckBox _CheckFechaAnticipos;
        private System.Windows.Forms.DateTimePicker _fechaAnticiposHasta;
        private System.Windows.Forms.DateTimePicker _fechaAnticiposDesde;
        private DevComponents.Editors.IntegerInput _txtRutAnticipo;
        private DevComponents.DotNetBar.ButtonX _BtnFiltraAnticipos;
        private DevComponents.DotNetBar.ButtonItem _ButtonItem15;
        private DevComponents.DotNetBar.Bar _Bar1;
        private DevComponents.DotNetBar.LabelItem _LblVersion;
        private DevComponents.DotNetBar.LabelItem _LblServidor;
        private DevComponents.DotNetBar.LabelItem _LabelItem4;
        private DevComponents.DotNetBar.ButtonItem _bd_ON;
        private DevComponents.DotNetBar.ButtonItem _bd_OFF;
        private System.ComponentModel.BackgroundWorker _BackgroundWorkerSensor;
        private System.Windows.Forms.ContextMenuStrip _ContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem _AbrirEnNuevaVentanaToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker _BackgroundWorkerInicio;
        private DevComponents.DotNetBar.RibbonControl _RibbonControl1;
        private DevComponents.DotNetBar.RibbonPanel _RibbonPanel3;
        private DevComponents.DotNetBar.RibbonBar _RibbonBar6;
        private DevComponents.DotNetBar.ButtonItem _BtnLibroBancos;
        private DevComponents.DotNetBar.ButtonItem _BtnCartolaBancaria;
        private DevComponents.DotNetBar.ButtonItem _BtnConciliacionBancaria;
        private DevComponents.DotNetBar.ButtonItem _BtnVencimientoPagos;
        private DevComponents.DotNetBar.RibbonBar _RibbonBar3;
        private DevComponents.DotNetBar.ButtonItem _BtnNominadePago;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer5;
        private DevComponents.DotNetBar.ButtonItem _BtnMostrarNomina;
        private DevComponents.DotNetBar.ButtonItem _BtnMostrarDetNomina;
        private DevComponents.DotNetBar.RibbonBar _RibbonBar1;
        private DevComponents.DotNetBar.ButtonItem _BtnIngresodePagos;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer6;
        private DevComponents.DotNetBar.ButtonItem _BtnPagosEmitidos;
        private DevComponents.DotNetBar.ButtonItem _BtnPagosPorEmitir;
        private DevComponents.DotNetBar.ButtonItem _BtnCartolaCheqConsiliados;
        private DevComponents.DotNetBar.ButtonItem _BtnIngresoCartolas;
        private DevComponents.DotNetBar.RibbonPanel _RibbonPanel8;
        private DevComponents.DotNetBar.RibbonBar _RibbonBar5;
        private DevComponents.DotNetBar.ButtonItem _BtnInfGestiones;
        private DevComponents.DotNetBar.ButtonItem _BtnInfFlujoVencimiento;
        private DevComponents.DotNetBar.ButtonItem _BtnInfAntExce;
        private DevComponents.DotNetBar.ButtonItem _BtnInfComisiones;
        private DevComponents.DotNetBar.RibbonBar _RibbonBar27;
        private DevComponents.DotNetBar.ButtonItem _BtnPreparaDepositos;
        private DevComponents.DotNetBar.ButtonItem _BtnInformeDepositos;
        private DevComponents.DotNetBar.RibbonBar _RibbonBar17;
        private DevComponents.DotNetBar.ButtonItem _BtnGestionCob;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer8;
        private DevComponents.DotNetBar.ButtonItem _BtnListarGestiones;
        private DevComponents.DotNetBar.RibbonPanel _RibbonPanel1;
        private DevComponents.DotNetBar.RibbonBar _RibbonBar2;
        private DevComponents.DotNetBar.ButtonItem _BtnCuentasCorrientes;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer9;
        private DevComponents.DotNetBar.ButtonItem _BtnCobradores;
        private DevComponents.DotNetBar.ButtonItem _BtnCondiciondepago;
        private DevComponents.DotNetBar.ButtonItem _btnDocumentos;
        private DevComponents.DotNetBar.ButtonItem _BtnTipoGEstion;

        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel7;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel20;
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel47;

        private System.ComponentModel.IContainer components;

        // Controls the code uses that no first-commit file declares.
        internal SuperTabControl SuperTabControl1;
        internal SuperTabItem SuperTabItemPagosProv, SuperTabItemPagos, SuperTabItemDocumentos, SuperTabItemAnticipos, SuperTabItemNomina,
            SuperTabItemPropiedad, SuperTabItemContrato, SuperTabItemMovimientos;
        internal DataGridViewX DgvListaPagos, DgvListaDocumentos, dgvListaInscripciones, dgvNominas;
        internal ButtonX BtnEmitir, BtnContabilizarPagos, BtnContabilizarCartola, BtnEliminaAnticipo, BtnExportarDocumentos, BtnExportarPagos,
            BtnFiltrarOC, BtnexportarOC, ButtonX2, ButtonX3, ButtonX4, ButtonX5, ButtonX12, ButtonX13, ButtonX17, btnEliminaProp, btnEstadoGestion,
            btnPagos, BtnFiltrarDocumentos, BtnCerrarDocumentos, BtnFiltrarPagos, BtnCerrarPagos, CerrarGrillaNomina, BtnFiltrarProp, BtnExportProp,
            BtnCerrarProp, BtnFiltrarContrato, BtnExportContratos, BtnFiltrarMov, BtnCerrarMovimientos;
        internal ButtonItem ButtonItem1, ButtonItem2, ButtonItem3, ButtonItem5, ButtonItem6, ButtonItem7, ButtonItem8, ButtonItem9, ButtonItem10,
            ButtonItem12, ButtonItem23, ButtonItem24, ButtonItem39, ButtonItem45, ButtonItem46, ButtonItem52, ButtonItem53, BtnPerfiles,
            BtnContabilizacion, BtnPagarDocumentos, BtnFactory, BtnRecDesc, BtnRecDescMaestro, BtnCierreMes, BtnAnticipos, BtnCobranzaStartia,
            BtnIngSocios, BtnInscripcionesSocios, BtnListaDocumentos, BtnListarPagos, BtnGrillaContratos, BtnGrillaMovimientos;
        internal Office2007StartButton ApplicationButton1;
        internal CheckBoxX CheckFecha, CheckUltMesPagosProv, ChecMesAntPagosProv, CheckAñoPagosProv, CheckAñoAntPagosProv, CheckDocTodos,
            CheckDocPorVencer, CheckDocVencidos, CheckDocPagados, CheckFechaPago, CheckPagosSoloContab, CheckPagosNoContab, CheckPagosTodos,
            CheckRangoMovimientos, ChkRangoFechaCont, CkEstadosTodosSoc, CkEstadoIngresadosSoc, CkEstadoInscritosSoc, CkEstadoAprobadosSoc,
            CkEstadoFallecidosSoc, chActualidad, chMesActual, chPeriodoActual, chPeriodoAnterior, chTodas, chPorRangoNomina;
        internal ComboBox ComboMisBancosPago, ComboMisBancosCartola, cmbConceptos, CmbCobradoresDoc, cmbEstadoPago, CmbTipoBienProp, CmbRegionProp,
            CmbComunaProp, CmbUniNeg, CmbSucursal, CmbMonedaCont, CmbUniNegCont, cmbsucursalContrato, CmbMonedaMov;
        internal IntegerInput TxtRutClienteDoc, txtRutPago, txtRutSocioGrilla, txtCliente, txtRuts, TxtNumRefAnt, txtPeriodoSocios, TxbPeriodoMov, txtRut;
        internal TextBoxX TxbRutArrendatarioMov, TxbNumContratoMov, TxbNumContratoCont;
        internal DateTimePicker dtpFecIniOC, dtpFecFinOC, dtpFecIniMovimientos, dtpFecFinMovimientos, fechaPagoDesde, fechaPagoHasta,
            DtpInicioContratos, DtpFinContratos, dtpIniNomina, dtpFinNomina;
        internal TextBox TxtTotalCheques, TxtTotalMovimientos, TxtTotalPagosGrilla, TxtTotalPagosDoc, TxtTotalSaldosDoc, txtMontoTotalDoc,
            txbtotalprop, txtTotalNomina;
        internal LabelX LblInfoCheques, LblInfoPagos, LblInfoDocumentos, LblInfoGestiones, LblInfo, lblinfopropiedad, LabelX5, LabelX38;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            Name = "FrmMenuprincipal";
            Text = "FINANZAS";
            ClientSize = new Size(1280, 760);
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
            BackgroundWorkerSensor = new System.ComponentModel.BackgroundWorker { WorkerSupportsCancellation = true };
            BackgroundWorkerInicio = new System.ComponentModel.BackgroundWorker();
            BackgroundWorkerSensorUsuario = new System.ComponentModel.BackgroundWorker();
            BalloonTip1 = new BalloonTip();
            ContextMenuStrip1 = new ContextMenuStrip(components) { Name = "ContextMenuStrip1" };
            ContextMenuStrip1.Items.Add(AbrirEnNuevaVentanaToolStripMenuItem = new ToolStripMenuItem("Abrir en nueva ventana") { Name = "AbrirEnNuevaVentanaToolStripMenuItem" });
            ContextMenuGrillas = new ContextMenuStrip(components) { Name = "ContextMenuGrillas" };
            ContextMenuGrillas.Items.Add(SeleccionarTodosToolStripMenuItem = new ToolStripMenuItem("Seleccionar Todos") { Name = "SeleccionarTodosToolStripMenuItem" });
            ContextMenuGrillas.Items.Add(DesmarcarTodosToolStripMenuItem = new ToolStripMenuItem("Desmarcar Todos") { Name = "DesmarcarTodosToolStripMenuItem" });

            CrearCinta();
            CrearBarraEstado();
            SuperTabControl1 = new SuperTabControl { Name = "SuperTabControl1", Dock = DockStyle.Fill };
            CrearPagosProv();
            CrearCartola();
            CrearNomina();
            CrearGestiones();
            CrearDocumentos();
            CrearPagos();
            CrearAnticipos();
            CrearInscripciones();
            CrearSocios();
            CrearPropiedades();
            CrearContratos();
            CrearMovimientos();

            Controls.Add(SuperTabControl1);
            Controls.Add(RibbonControl1);
            Controls.Add(Bar1);
            ResumeLayout(false);
        }

        #region Cinta (ribbon) y barra de estado
        private void CrearCinta()
        {
            RibbonControl1 = new RibbonControl { Name = "RibbonControl1", Dock = DockStyle.Top, Height = 152 };
            ApplicationButton1 = new Office2007StartButton { Name = "ApplicationButton1", Text = "Finanzas" };
            ApplicationButton1.Click += ApplicationButton1_Click;
            ApplicationButton1.SubItems.Add(ButtonItem53 = Bi("ButtonItem53", "Parámetros"));
            ButtonItem53.Click += ButtonItem53_Click;
            RibbonControl1.Items.Add(ApplicationButton1);

            // Tesorería: pagos, nóminas, cartola e informes de bancos.
            Cinta(new RibbonTabItem(), "RibbonTabTesoreria", "Tesorería", RibbonPanel3 = new RibbonPanel(), "RibbonPanel3",
                RibbonBar1 = Rb(new RibbonBar(), "RibbonBar1", "Pagos",
                    BtnIngresodePagos = Bi("BtnIngresodePagos", "Ingreso de Pagos"),
                    ItemContainer6 = Ic(new ItemContainer(), "ItemContainer6",
                        BtnPagosPorEmitir = Bi("BtnPagosPorEmitir", "Pagos por Emitir"),
                        BtnPagosEmitidos = Bi("BtnPagosEmitidos", "Pagos Emitidos"),
                        ButtonItem1 = Bi("ButtonItem1", "Pagos Proveedores")),
                    ButtonItem15 = Bi("ButtonItem15", "Diseño Cheque")),
                RibbonBar3 = Rb(new RibbonBar(), "RibbonBar3", "Nóminas",
                    BtnNominadePago = Bi("BtnNominadePago", "Nómina de Pago"),
                    ItemContainer5 = Ic(new ItemContainer(), "ItemContainer5",
                        BtnMostrarNomina = Bi("BtnMostrarNomina", "Nóminas"),
                        BtnMostrarDetNomina = Bi("BtnMostrarDetNomina", "Detalle Nóminas"))),
                Rb(new RibbonBar(), "RibbonBarCartola", "Cartola",
                    BtnIngresoCartolas = Bi("BtnIngresoCartolas", "Ingreso Cartolas"),
                    Ic(new ItemContainer(), "ItemContainerCartola",
                        BtnCartolaCheqConsiliados = Bi("BtnCartolaCheqConsiliados", "Cheques Conciliados"),
                        ButtonItem2 = Bi("ButtonItem2", "Cargos"), ButtonItem3 = Bi("ButtonItem3", "Abonos"))),
                RibbonBar6 = Rb(new RibbonBar(), "RibbonBar6", "Informes Bancos",
                    Ic(new ItemContainer(), "ItemContainerBancos1",
                        BtnLibroBancos = Bi("BtnLibroBancos", "Libro de Bancos"),
                        BtnCartolaBancaria = Bi("BtnCartolaBancaria", "Cartola Bancaria")),
                    Ic(new ItemContainer(), "ItemContainerBancos2",
                        BtnConciliacionBancaria = Bi("BtnConciliacionBancaria", "Conciliación Bancaria"),
                        BtnVencimientoPagos = Bi("BtnVencimientoPagos", "Vencimiento Pagos"))));
            ButtonItem1.Click += ButtonItem1_Click;
            ButtonItem15.Click += ButtonItem15_Click;
            ButtonItem2.Click += ButtonItem2_Click_2;
            ButtonItem3.Click += ButtonItem3_Click_1;

            // Cobranza: gestiones, documentos, pagos recibidos, anticipos, depósitos.
            Cinta(new RibbonTabItem(), "RibbonTabCobranza", "Cobranza", RibbonPanel8 = new RibbonPanel(), "RibbonPanel8",
                RibbonBar17 = Rb(new RibbonBar(), "RibbonBar17", "Gestión",
                    ItemContainer8 = Ic(new ItemContainer(), "ItemContainer8",
                        BtnGestionCob = Bi("BtnGestionCob", "Gestión de Cobranza"),
                        BtnListarGestiones = Bi("BtnListarGestiones", "Listar Gestiones"))),
                Rb(new RibbonBar(), "RibbonBarDocumentos", "Documentos",
                    Ic(new ItemContainer(), "ItemContainerDocumentos1",
                        BtnListaDocumentos = Bi("BtnListaDocumentos", "Documentos por Cobrar"),
                        BtnPagarDocumentos = Bi("BtnPagarDocumentos", "Pagar Documentos")),
                    Ic(new ItemContainer(), "ItemContainerDocumentos2",
                        BtnListarPagos = Bi("BtnListarPagos", "Pagos Recibidos"),
                        BtnContabilizacion = Bi("BtnContabilizacion", "Contabilización"))),
                Rb(new RibbonBar(), "RibbonBarAnticipos", "Anticipos",
                    ItemContainer7 = Ic(new ItemContainer(), "ItemContainer7",
                        BtnListarAnticipos = Bi("BtnListarAnticipos", "Lista Anticipos"),
                        BtnAnticipos = Bi("BtnAnticipos", "Nuevo Anticipo"),
                        ButtonItem24 = Bi("ButtonItem24", "Ingreso Anticipos")),
                    Ic(new ItemContainer(), "ItemContainerAnticipos",
                        BtnFactory = Bi("BtnFactory", "Factoring"),
                        BtnRecDesc = Bi("BtnRecDesc", "Recargos/Descuentos"),
                        BtnRecDescMaestro = Bi("BtnRecDescMaestro", "Maestro Rec./Desc."))),
                RibbonBar27 = Rb(new RibbonBar(), "RibbonBar27", "Depósitos",
                    Ic(new ItemContainer(), "ItemContainerDepositos",
                        BtnPreparaDepositos = Bi("BtnPreparaDepositos", "Preparar Depósitos"),
                        BtnInformeDepositos = Bi("BtnInformeDepositos", "Informe Depósitos"))),
                RbCobranzaAuto = Rb(new RibbonBar(), "RbCobranzaAuto", "Cobranza Automática",
                    Ic(new ItemContainer(), "ItemContainerCobranzaAuto",
                        BtnCobranzaAutomatica = Bi("BtnCobranzaAutomatica", "Cobranza Automática"),
                        BtnCobranzaStartia = Bi("BtnCobranzaStartia", "Startia"))));
            BtnListaDocumentos.Click += BtnListaDocumentos_Click_1;
            BtnPagarDocumentos.Click += BtnPagarDocumentos_Click;
            BtnListarPagos.Click += BtnListarPagos_Click;
            BtnContabilizacion.Click += BtnContabilizacion_Click;
            BtnAnticipos.Click += BtnAnticipos_Click;
            ButtonItem24.Click += ButtonItem24_Click;
            BtnFactory.Click += BtnFactory_Click;
            BtnRecDesc.Click += BtnRecDesc_Click;
            BtnRecDescMaestro.Click += BtnRecDescMaestro_Click;
            BtnCobranzaStartia.Click += BtnCobranzaStartia_Click;

            // Informes.
            Cinta(new RibbonTabItem(), "RibbonTabInformes", "Informes", new RibbonPanel(), "RibbonPanelInformes",
                RibbonBar5 = Rb(new RibbonBar(), "RibbonBar5", "Cobranza",
                    Ic(new ItemContainer(), "ItemContainerInformes1",
                        BtnInfGestiones = Bi("BtnInfGestiones", "Gestiones"),
                        BtnInfFlujoVencimiento = Bi("BtnInfFlujoVencimiento", "Flujo Vencimientos")),
                    Ic(new ItemContainer(), "ItemContainerInformes2",
                        BtnInfAntExce = Bi("BtnInfAntExce", "Anticipos y Excedentes"),
                        BtnInfComisiones = Bi("BtnInfComisiones", "Comisiones"))),
                Rb(new RibbonBar(), "RibbonBarInformes", "Pagos y Depósitos",
                    Ic(new ItemContainer(), "ItemContainerInformes3",
                        BtnInfPAgos = Bi("BtnInfPAgos", "Informe de Pagos"),
                        ButtonItem39 = Bi("ButtonItem39", "Pagos (ventana)"),
                        ButtonItem10 = Bi("ButtonItem10", "Cheques")),
                    Ic(new ItemContainer(), "ItemContainerInformes4",
                        ButtonItem9 = Bi("ButtonItem9", "Depósitos"),
                        ButtonItem23 = Bi("ButtonItem23", "Depósitos por Banco"))));
            BtnInfComisiones.Enabled = false;
            ButtonItem39.Click += ButtonItem39_Click;
            ButtonItem9.Click += ButtonItem9_Click;
            ButtonItem10.Click += ButtonItem10_Click;
            ButtonItem23.Click += ButtonItem23_Click;

            // Socios.
            Cinta(new RibbonTabItem(), "RibbonTabSocios", "Socios", new RibbonPanel(), "RibbonPanelSocios",
                Rb(new RibbonBar(), "RibbonBarSocios", "Socios",
                    Ic(new ItemContainer(), "ItemContainerSocios",
                        BtnIngSocios = Bi("BtnIngSocios", "Ingreso Socios"),
                        BtnInscripcionesSocios = Bi("BtnInscripcionesSocios", "Inscripción")),
                    ItemContainer4 = Ic(new ItemContainer(), "ItemContainer4",
                        BtnListaSocios = Bi("BtnListaSocios", "Lista Socios"),
                        BtnListaInscripciones = Bi("BtnListaInscripciones", "Lista Inscripciones"))));
            BtnIngSocios.Click += BtnIngSocios_Click;
            BtnInscripcionesSocios.Click += BtnInscripcionesSocios_Click;

            // Arriendos.
            RibbonTabItem1 = new RibbonTabItem();
            Cinta(RibbonTabItem1, "RibbonTabItem1", "Arriendos", RibbonPanel4 = new RibbonPanel(), "RibbonPanel4",
                RbaArriendos = Rb(new RibbonBar(), "RbaArriendos", "Arriendos",
                    Ic(new ItemContainer(), "ItemContainerArriendos",
                        BtnAgregarPropiedad = Bi("BtnAgregarPropiedad", "Agregar Propiedad"),
                        BtnGenerarContrato = Bi("BtnGenerarContrato", "Generar Contrato"),
                        BtnGenerarfDeuda = Bi("BtnGenerarfDeuda", "Generar Deuda")),
                    ItemContainer3 = Ic(new ItemContainer(), "ItemContainer3",
                        BtnGrillaPropiedade = Bi("BtnGrillaPropiedade", "Propiedades"),
                        BtnGrillaContratos = Bi("BtnGrillaContratos", "Contratos"),
                        BtnGrillaMovimientos = Bi("BtnGrillaMovimientos", "Movimientos")),
                    Ic(new ItemContainer(), "ItemContainerArriendos2",
                        btnComprobanteArr = Bi("btnComprobanteArr", "Comprobante"),
                        BtnCierreMes = Bi("BtnCierreMes", "Cierre de Mes"))));
            BtnGrillaContratos.Click += BtnGrillaContratos_Click;
            BtnGrillaMovimientos.Click += BtnGrillaMovimientos_Click;
            BtnCierreMes.Click += BtnCierreMes_Click;

            // Configuración (maestros).
            Cinta(new RibbonTabItem(), "RibbonTabConfiguracion", "Configuración", RibbonPanel1 = new RibbonPanel(), "RibbonPanel1",
                RibbonBar2 = Rb(new RibbonBar(), "RibbonBar2", "Maestros",
                    BtnCuentasCorrientes = Bi("BtnCuentasCorrientes", "Cuentas Corrientes"),
                    ItemContainer9 = Ic(new ItemContainer(), "ItemContainer9",
                        BtnCobradores = Bi("BtnCobradores", "Cobradores"),
                        BtnCondiciondepago = Bi("BtnCondiciondepago", "Condición de Pago"),
                        btnDocumentos = Bi("btnDocumentos", "Documentos")),
                    Ic(new ItemContainer(), "ItemContainerMaestros",
                        BtnTipoGEstion = Bi("BtnTipoGEstion", "Tipo Gestión"),
                        ButtonItem6 = Bi("ButtonItem6", "Tipo Compromiso"),
                        ButtonItem46 = Bi("ButtonItem46", "Conceptos")),
                    ButtonItem45 = Bi("ButtonItem45", "Mis Bancos")),
                Rb(new RibbonBar(), "RibbonBarGrupos", "Grupos",
                    Ic(new ItemContainer(), "ItemContainerGrupos",
                        ButtonItem5 = Bi("ButtonItem5", "Grupo 1"), ButtonItem7 = Bi("ButtonItem7", "Grupo 2"), ButtonItem8 = Bi("ButtonItem8", "Grupo 3"))),
                Rb(new RibbonBar(), "RibbonBarSistema", "Sistema",
                    Ic(new ItemContainer(), "ItemContainerSistema",
                        ButtonItem12 = Bi("ButtonItem12", "Parámetros"),
                        BtnPerfiles = Bi("BtnPerfiles", "Perfiles"),
                        ButtonItem52 = Bi("ButtonItem52", "Abrir/Cerrar Mes"))));
            ButtonItem6.Click += ButtonItem6_Click;
            ButtonItem46.Click += ButtonItem46_Click;
            ButtonItem45.Click += ButtonItem45_Click;
            ButtonItem5.Click += ButtonItem5_Click;
            ButtonItem7.Click += ButtonItem7_Click;
            ButtonItem8.Click += ButtonItem8_Click;
            ButtonItem12.Click += ButtonItem12_Click;
            BtnPerfiles.Click += BtnPerfiles_Click;
            ButtonItem52.Click += ButtonItem52_Click;
        }

        private void CrearBarraEstado()
        {
            Bar1 = new Bar { Name = "Bar1", Dock = DockStyle.Bottom, Stretch = true, AntiAlias = true };
            Bar1.Items.AddRange(new BaseItem[]
            {
                LabelItem4 = new LabelItem("LabelItem4", ""),
                LblServidor = new LabelItem("LblServidor", "Servidor"),
                LblVersion = new LabelItem("LblVersion", "Version") { ItemAlignment = eItemAlignment.Far },
                bd_ON = new ButtonItem("bd_ON", "BD") { ItemAlignment = eItemAlignment.Far },
                bd_OFF = new ButtonItem("bd_OFF", "BD") { ItemAlignment = eItemAlignment.Far, Visible = false },
            });
        }
        #endregion

        #region Pestañas
        private void CrearPagosProv()
        {
            DgvListaCheques = Dg("DgvListaCheques");
            DgvListaCheques.ContextMenuStrip = ContextMenuGrillas;
            DgvListaPagosProv = Dg("DgvListaPagosProv");
            DgvListaPagosProv.Visible = false;
            var (f, p) = Pestaña(SuperTabItemPagosProv = new SuperTabItem(), "SuperTabItemPagosProv", "PAGOS PROVEEDORES", new SuperTabControlPanel(), DgvListaCheques, DgvListaPagosProv);
            var tipo = Cb("cmbTipoPago", 110);
            tipo.Items.AddRange(new object[] { "CHEQUES", "PAGOS" });
            tipo.SelectedIndex = 0;
            tipo.SelectedIndexChanged += cmbTipoCheque_SelectedIndexChanged;
            f.Controls.AddRange(new Control[]
            {
                Gp(new GroupPanel(), "GroupPanelPeriodoOC", "Período", true,
                    CheckUltMesPagosProv = Ck("CheckUltMesPagosProv", "Mes Actual", true), ChecMesAntPagosProv = Ck("ChecMesAntPagosProv", "Mes Anterior"),
                    CheckAñoPagosProv = Ck("CheckAñoPagosProv", "Año Actual"), CheckAñoAntPagosProv = Ck("CheckAñoAntPagosProv", "Año Anterior")),
                Gp(new GroupPanel(), "GroupPanelRangoOC", "Rango", false, CheckFecha = Ck("CheckFecha", "Por Rango"), dtpFecIniOC = Dt("dtpFecIniOC"), dtpFecFinOC = Dt("dtpFecFinOC")),
                GroupPanel45 = Gp(new GroupPanel(), "GroupPanel45", "Contabilización", true,
                    ChkNoContaPago = Ck("ChkNoContaPago", "No Contabilizados", true), ChkContaPago = Ck("ChkContaPago", "Contabilizados"), ChkTodosPago = Ck("ChkTodosPago", "Todos")),
                Campo(LabelX62 = Lx("LabelX62"), "Tipo", cmbTipoPago = tipo),
                Campo(null, "Banco", ComboMisBancosPago = Cb("ComboMisBancosPago", 200)),
                Campo(LabelX61 = Lx("LabelX61"), "Concepto", cmbConceptoPago = Cb("cmbConceptoPago", 180)),
                Campo(LabelX1 = Lx("LabelX1"), "Nómina", txtNomina = Ii("txtNomina", 90, true)),
                Campo(null, "Rut", txtRutSocioGrilla = Ii("txtRutSocioGrilla", 100, true)),
                CheckNulos = Ck("CheckNulos", "Nulos"),
                BtnFiltrarOC = Bx("BtnFiltrarOC", "Filtrar"), BtnexportarOC = Bx("BtnexportarOC", "Exportar"), ButtonX3 = Bx("ButtonX3", "Cerrar"),
            });
            p.Controls.AddRange(new Control[] { LblInfoCheques = Lx("LblInfoCheques"), Campo(null, "Total", TxtTotalCheques = Tot("TxtTotalCheques")), BtnEmitir = Bx("BtnEmitir", "Emitir") });
            CheckUltMesPagosProv.CheckedChanged += CheckUltMesOC_CheckedChanged;
            ChecMesAntPagosProv.CheckedChanged += ChecMesAntOC_CheckedChanged;
            CheckAñoPagosProv.CheckedChanged += CheckHoyOC_CheckedChanged;
            CheckAñoAntPagosProv.CheckedChanged += CheckTodasOC_CheckedChanged;
            CheckFecha.CheckedChanged += CheckFecha_CheckedChanged;
            ComboMisBancosPago.SelectedIndexChanged += DgvComboMisBancos_SelectedIndexChanged;
            txtNomina.ButtonCustomClick += txtNomina_ButtonCustomClick;
            txtRutSocioGrilla.ButtonCustomClick += txtDigcteCot_ButtonCustomClick;
            txtRutSocioGrilla.KeyDown += txtRutcteCot_KeyDown;
            BtnFiltrarOC.Click += BtnFiltrarOC_Click;
            BtnexportarOC.Click += BtnexportarOC_Click;
            ButtonX3.Click += ButtonX3_Click;
            BtnEmitir.Click += BtnEmitir_Click;
        }

        private void CrearCartola()
        {
            DgvListaCartola = Dg("DgvListaCartola");
            DgvListaCartola.ContextMenuStrip = ContextMenuGrillas;
            var (f, p) = Pestaña(SuperTabItemCartola = new SuperTabItem(), "SuperTabItemCartola", "CARTOLA", new SuperTabControlPanel(), DgvListaCartola);
            f.Controls.AddRange(new Control[]
            {
                Gp(new GroupPanel(), "GroupPanelPeriodoMov", "Período", true,
                    CheckMesActualMovimientos = Ck("CheckMesActualMovimientos", "Mes Actual", true), CheckMesAnteriorMovimientos = Ck("CheckMesAnteriorMovimientos", "Mes Anterior"),
                    CheckHoyMovimientos = Ck("CheckHoyMovimientos", "Año Actual"), CheckTodasMovimientos = Ck("CheckTodasMovimientos", "Año Anterior")),
                Gp(new GroupPanel(), "GroupPanelRangoMov", "Rango", false,
                    CheckRangoMovimientos = Ck("CheckRangoMovimientos", "Por Rango"), dtpFecIniMovimientos = Dt("dtpFecIniMovimientos"), dtpFecFinMovimientos = Dt("dtpFecFinMovimientos")),
                GroupPanel5 = Gp(new GroupPanel(), "GroupPanel5", "Contabilización", true,
                    CheckNoContab = Ck("CheckNoContab", "No Contabilizados", true), CheckContabilizado = Ck("CheckContabilizado", "Contabilizados"), CheckTodos = Ck("CheckTodos", "Todos")),
                Campo(null, "Banco", ComboMisBancosCartola = Cb("ComboMisBancosCartola", 200)),
                Campo(LabelX5 = Lx("LabelX5"), "Concepto", cmbConceptos = Cb("cmbConceptos", 200)),
                Campo(null, "Rut", txtRuts = Ii("txtRuts", 100, true)),
                CheckaFecha = Ck("CheckaFecha", "Cheques a Fecha"),
                ButtonX2 = Bx("ButtonX2", "Filtrar"), ButtonX4 = Bx("ButtonX4", "Exportar"), ButtonX5 = Bx("ButtonX5", "Cerrar"),
            });
            p.Controls.AddRange(new Control[]
            {
                LblInfoCartola = Lx("LblInfoCartola"),
                Campo(LabelX3 = Lx("LabelX3"), "Total Seleccionado", TxtTotalMovimientosSel = Tot("TxtTotalMovimientosSel")),
                Campo(null, "Total", TxtTotalMovimientos = Tot("TxtTotalMovimientos")),
                BtnContabilizarCartola = Bx("BtnContabilizarCartola", "Contabilizar", 90), btnEliminarCartolas = Bx("btnEliminarCartolas", "Eliminar", 130),
            });
            CheckRangoMovimientos.CheckedChanged += CheckRangoMovimientos_CheckedChanged;
            CheckContabilizado.CheckedChanged += CheckContabilizado_CheckedChanged;
            ComboMisBancosCartola.SelectedIndexChanged += CmbMisCuentasMovimientos_SelectedIndexChanged;
            cmbConceptos.SelectedIndexChanged += cmbConceptos_SelectedIndexChanged;
            txtRuts.ButtonCustomClick += txtRuts_ButtonCustomClick;
            txtRuts.KeyDown += txtRuts_KeyDown;
            ButtonX2.Click += ButtonX2_Click;
            ButtonX4.Click += ButtonX4_Click;
            ButtonX5.Click += ButtonX5_Click;
            BtnContabilizarCartola.Click += BtnContabilizarCartola_Click;
        }

        private void CrearNomina()
        {
            dgvNominas = Dg("dgvNominas");
            dgvNominas.AutoGenerateColumns = false;
            dgvNominas.ReadOnly = true;
            dgvNominas.Columns.AddRange(
                dgvNominasNomina = Col<DataGridViewTextBoxColumn>("dgvNominasNomina", "Nómina", "nomina"),
                dgvNominasFecha = Col<DataGridViewTextBoxColumn>("dgvNominasFecha", "Fecha", "fecha"),
                DgvNominasRun = Col<DataGridViewTextBoxColumn>("DgvNominasRun", "Rut", "rut"),
                dgvNominasConcepto = Col<DataGridViewTextBoxColumn>("dgvNominasConcepto", "Concepto", "concepto"),
                dgvNominasCtaContableConcepto = Col<DataGridViewTextBoxColumn>("dgvNominasCtaContableConcepto", "Cta. Concepto", "ctacontableconcepto"),
                dgvNominasDescripcion = Col<DataGridViewTextBoxColumn>("dgvNominasDescripcion", "Descripción", "descripcion"),
                dgvNominasCtaContableBanco = Col<DataGridViewTextBoxColumn>("dgvNominasCtaContableBanco", "Cta. Banco", "ctacontablebanco"),
                dgvNominasCtaBanco = Col<DataGridViewTextBoxColumn>("dgvNominasCtaBanco", "Cuenta Corriente", "ctabanco"),
                dgvNominasTipoDoc = Col<DataGridViewTextBoxColumn>("dgvNominasTipoDoc", "Tipo Doc.", "tipodoc"),
                dgvNominasNumdoc = Col<DataGridViewTextBoxColumn>("dgvNominasNumdoc", "N° Doc.", "numdoc"),
                dgvNominasNomDoc = Col<DataGridViewTextBoxColumn>("dgvNominasNomDoc", "Documento", "nomdoc"),
                DgvNominasMonto = Col<DataGridViewTextBoxColumn>("dgvNominasMonto", "Monto", "monto"),
                DgvNominasPagos = Col<DataGridViewTextBoxColumn>("DgvNominasPagos", "Pagos", "pagos"),
                dgvNominasAPagar = Col<DataGridViewTextBoxColumn>("dgvNominasAPagar", "A Pagar", "apagar"),
                dgvNominasMora = Col<DataGridViewTextBoxColumn>("dgvNominasMora", "Mora", "mora"));
            foreach (var c in new[] { DgvNominasMonto, DgvNominasPagos, dgvNominasAPagar, dgvNominasMora })
            {
                c.DefaultCellStyle.Format = "N0";
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            DataGridViewTextBoxColumn9 = Col<DataGridViewTextBoxColumn>("DataGridViewTextBoxColumn9", "", "");
            DataGridViewTextBoxColumn10 = Col<DataGridViewTextBoxColumn>("DataGridViewTextBoxColumn10", "", "");
            DataGridViewTextBoxColumn11 = Col<DataGridViewTextBoxColumn>("DataGridViewTextBoxColumn11", "", "");
            DataGridViewTextBoxColumn12 = Col<DataGridViewTextBoxColumn>("DataGridViewTextBoxColumn12", "", "");
            DataGridViewTextBoxColumn13 = Col<DataGridViewTextBoxColumn>("DataGridViewTextBoxColumn13", "", "");
            DataGridViewTextBoxColumn14 = Col<DataGridViewTextBoxColumn>("DataGridViewTextBoxColumn14", "", "");
            DataGridViewTextBoxColumn15 = Col<DataGridViewTextBoxColumn>("DataGridViewTextBoxColumn15", "", "");
            var (f, p) = Pestaña(SuperTabItemNomina = new SuperTabItem(), "SuperTabItemNomina", "Nominas", new SuperTabControlPanel(), dgvNominas);
            f.Controls.AddRange(new Control[]
            {
                Gp(new GroupPanel(), "GroupPanelPeriodoNomina", "Período", true,
                    chActualidad = Ck("chActualidad", "Actualidad"), chMesActual = Ck("chMesActual", "Mes Actual", true),
                    chPeriodoActual = Ck("chPeriodoActual", "Período Actual"), chPeriodoAnterior = Ck("chPeriodoAnterior", "Período Anterior"), chTodas = Ck("chTodas", "Todas")),
                Gp(new GroupPanel(), "GroupPanelRangoNomina", "Rango", false, chPorRangoNomina = Ck("chPorRangoNomina", "Por Rango"),
                    Campo(LabelX39 = Lx("LabelX39"), "Desde", dtpIniNomina = Dt("dtpIniNomina")), Campo(LabelX31 = Lx("LabelX31"), "Hasta", dtpFinNomina = Dt("dtpFinNomina"))),
                Campo(LabelX38 = Lx("LabelX38"), "Rut", txtRut = Ii("txtRut", 100, true)),
                ButtonX12 = Bx("ButtonX12", "Filtrar"), ButtonX13 = Bx("ButtonX13", "Exportar"), CerrarGrillaNomina = Bx("CerrarGrillaNomina", "Cerrar"),
            });
            p.Controls.Add(Campo(LabelX40 = Lx("LabelX40"), "Total", txtTotalNomina = Tot("txtTotalNomina")));
            txtRut.ButtonCustomClick += txtRut_ButtonCustomClick;
            ButtonX13.Click += ButtonX13_Click;
            CerrarGrillaNomina.Click += CerrarGrillaNomina_Click;
        }

        private void CrearGestiones()
        {
            DgvListaGestiones = Dg("DgvListaGestiones");
            DgvListaGestiones.ContextMenuStrip = MenuGrilla("ContextMenuGestiones",
                ("MarcaTodoToolStripMenuItemGestion", "Marcar Todo", MarcaTodoToolStripMenuItemGestion_Click),
                ("DesmarcaTodoToolStripMenuItemGestion", "Desmarcar Todo", DesmarcaTodoToolStripMenuItemGestion_Click));
            var (f, p) = Pestaña(SuperTabItemGestiones = new SuperTabItem(), "SuperTabItemGestiones", "GESTIONES", SuperTabControlPanel2 = new SuperTabControlPanel(), DgvListaGestiones);
            f.Controls.AddRange(new Control[]
            {
                GroupPanel7 = Gp(new GroupPanel(), "GroupPanel7", "Período", true,
                    CheckMesActualGestiones = Ck("CheckMesActualGestiones", "Mes Actual", true), CheckMesAnteriorGestiones = Ck("CheckMesAnteriorGestiones", "Mes Anterior"),
                    CheckHoyGestiones = Ck("CheckHoyGestiones", "Hoy"), CheckTodasGestiones = Ck("CheckTodasGestiones", "Todas")),
                Gp(new GroupPanel(), "GroupPanelRangoGestiones", "Fecha", false, CheckRangoGestiones = Ck("CheckRangoGestiones", "Por Fecha"), dtpFecFinGestiones = Dt("dtpFecFinGestiones")),
                GroupPanel8 = Gp(new GroupPanel(), "GroupPanel8", "Estado", true,
                    CheckGesPendientes = Ck("CheckGesPendientes", "Pendientes", true), CheckGesRealizados = Ck("CheckGesRealizados", "Realizadas"), CheckGestionesTodos = Ck("CheckGestionesTodos", "Todas")),
                Campo(null, "Cobrador", ComboCobradores = Cb("ComboCobradores", 180)),
                Campo(null, "Cliente", txtCliente = Ii("txtCliente", 100, true)),
                BtnFiltrarGestiones = Bx("BtnFiltrarGestiones", "Filtrar"), ButtonX7 = Bx("ButtonX7", ""), ButtonX8 = Bx("ButtonX8", "Cerrar"),
            });
            ButtonX7.Visible = false;
            p.Controls.AddRange(new Control[]
            {
                LblInfoGestiones = Lx("LblInfoGestiones"),
                GroupPanel6 = Fila(new GroupPanel(), "GroupPanel6", "",
                    LabelX4 = Hidden(Lx("LabelX4")), TextBox1 = new TextBox { Name = "TextBox1", Visible = false }, LabelX6 = Hidden(Lx("LabelX6")), TextBox2 = new TextBox { Name = "TextBox2", Visible = false },
                    btnAgregaGestion = Bx("btnAgregaGestion", "Agregar Gestión", 110), btnEstadoGestion = Bx("btnEstadoGestion", "Realizado")),
            });
            btnAgregaGestion.Enabled = false;
            btnEstadoGestion.Enabled = false;
            txtCliente.ButtonCustomClick += txtcliente_ButtonCustomClick;
            txtCliente.KeyDown += txtCliente_KeyDown;
            btnEstadoGestion.Click += btnEstadoGestion_Click;
        }

        private void CrearDocumentos()
        {
            DgvListaDocumentos = Dg("DgvListaDocumentos");
            DgvListaDocumentos.ContextMenuStrip = MenuGrilla("ContextMenuDocumentos",
                ("MarcaTodoToolStripMenuItemDoc", "Marcar Todo", MarcaTodoToolStripMenuItemDoc_Click),
                ("DesmarcaTodoToolStripMenuItemDoc", "Desmarcar Todo", DesmarcaTodoToolStripMenuItemDoc_Click));
            var (f, p) = Pestaña(SuperTabItemDocumentos = new SuperTabItem(), "SuperTabItemDocumentos", "DOCUMENTOS POR COBRAR", new SuperTabControlPanel(), DgvListaDocumentos);
            f.Controls.AddRange(new Control[]
            {
                Gp(new GroupPanel(), "GroupPanelEstadoDoc", "Estado", true,
                    CheckDocTodos = Ck("CheckDocTodos", "Todos", true), CheckDocPorVencer = Ck("CheckDocPorVencer", "Por Vencer"), CheckDocVencidos = Ck("CheckDocVencidos", "Vencidos")),
                Campo(null, "Cobrador", CmbCobradoresDoc = Cb("CmbCobradoresDoc", 180)),
                Campo(null, "Cliente", TxtRutClienteDoc = Ii("TxtRutClienteDoc", 100, true)),
                GroupPanel28 = Gp(new GroupPanel(), "GroupPanel28", "", false, lbltxtTipo = Lx("lbltxtTipo", "Tipo"), CmbTipo = Cb("CmbTipo", 180)),
                Campo(LabelX20 = Lx("LabelX20"), "N° Documento", txtNumDoc = Ii("txtNumDoc", 90)),
                Gp(new GroupPanel(), "GroupPanelRangoDoc", "Rango", false, chbRango = Ck("chbRango", "Por Rango"),
                    Campo(LabelX44 = Lx("LabelX44"), "Desde", dtpFechaInicial = Dt("dtpFechaInicial")), Campo(LabelX45 = Lx("LabelX45"), "Hasta", dtpFechaFinal = Dt("dtpFechaFinal"))),
                CheckDocPagados = Ck("CheckDocPagados", "Pagados"),
                BtnFiltrarDocumentos = Bx("BtnFiltrarDocumentos", "Filtrar"), BtnExportarDocumentos = Bx("BtnExportarDocumentos", "Exportar"),
                BtnCerrarDocumentos = Bx("BtnCerrarDocumentos", "Cerrar"),
            });
            // sp_cobDocumentosGestiones has no "pagados" state, so this filter stays hidden.
            CheckDocPagados.Visible = false;
            p.Controls.AddRange(new Control[]
            {
                LblInfoDocumentos = Lx("LblInfoDocumentos"),
                Campo(null, "Total Debe", txtMontoTotalDoc = Tot("txtMontoTotalDoc")), Campo(null, "Total Haber", TxtTotalPagosDoc = Tot("TxtTotalPagosDoc")),
                Campo(null, "Total Saldo", TxtTotalSaldosDoc = Tot("TxtTotalSaldosDoc")), btnPagos = Bx("btnPagos", "Pagar"),
            });
            btnPagos.Enabled = false;
            DgvListaDocumentos.CellDoubleClick += DgvListaDocumentos_CellDoubleClick;
            DgvListaDocumentos.CellEndEdit += DgvListaDocumentos_CellEndEdit;
            DgvListaDocumentos.CurrentCellDirtyStateChanged += DgvListaDocumentos_CurrentCellDirtyStateChanged;
            DgvListaDocumentos.DataError += DgvListaDocumentos_DataError;
            DgvListaDocumentos.CellValueChanged += DgvListaDocumentos_CellValueChanged;
            CheckDocTodos.CheckedChanged += CheckDocTodos_CheckValueChanged;
            CheckDocPorVencer.CheckedChanged += CheckDocPorVencer_CheckValueChanged;
            CheckDocVencidos.CheckedChanged += CheckDocVencidos_CheckValueChanged;
            CheckDocPagados.CheckedChanged += CheckDocPagados_CheckValueChanged;
            CmbCobradoresDoc.SelectedValueChanged += CmbCobradoresDoc_SelectedValueChanged;
            TxtRutClienteDoc.ButtonCustomClick += TxtRutClienteDoc_ButtonCustomClick;
            TxtRutClienteDoc.ValueChanged += TxtRutClienteDoc_ValueChanged;
            txtNumDoc.Leave += txtNumDoc_Leave;
            BtnFiltrarDocumentos.Click += BtnFiltrarDocumentos_Click;
            BtnExportarDocumentos.Click += BtnExportarDocumentos_Click;
            BtnCerrarDocumentos.Click += BtnCerrarDocumentos_Click_1;
            btnPagos.Click += btnPagos_Click;
        }

        private void CrearPagos()
        {
            DgvListaPagos = Dg("DgvListaPagos");
            DgvListaPagos.ContextMenuStrip = MenuGrilla("ContextMenuPagos",
                ("MarcaTodoToolStripMenuItemPagos", "Marcar Todo", MarcaTodoToolStripMenuItemPagos_Click),
                ("DesmarcaTodoToolStripMenuItemPagos", "Desmarcar Todo", DesmarcaTodoToolStripMenuItemPagos_Click));
            var (f, p) = Pestaña(SuperTabItemPagos = new SuperTabItem(), "SuperTabItemPagos", "PAGOS RECIBIDOS", new SuperTabControlPanel(), DgvListaPagos);
            f.Controls.AddRange(new Control[]
            {
                Gp(new GroupPanel(), "GroupPanelPeriodoPagos", "Período", true,
                    chkPagosHoy = Ck("chkPagosHoy", "Hoy"), chkPagosMesActual = Ck("chkPagosMesActual", "Mes Actual", true), chkPagosMesAnterior = Ck("chkPagosMesAnterior", "Mes Anterior"),
                    chkPagosAñoActual = Ck("chkPagosAñoActual", "Año Actual"), chkPagosAñoAnterior = Ck("chkPagosAñoAnterior", "Año Anterior")),
                Gp(new GroupPanel(), "GroupPanelRangoPagos", "Rango", false, CheckFechaPago = Ck("CheckFechaPago", "Por Rango"), fechaPagoDesde = Dt("fechaPagoDesde"), fechaPagoHasta = Dt("fechaPagoHasta")),
                Gp(new GroupPanel(), "GroupPanelEstadoPagos", "Estado", true,
                    CheckPagosNoContab = Ck("CheckPagosNoContab", "No Contabilizados", true), CheckPagosSoloContab = Ck("CheckPagosSoloContab", "Contabilizados"),
                    CheckPagosEnCartola = Ck("CheckPagosEnCartola", "En Cartola"), CheckPagosTodos = Ck("CheckPagosTodos", "Todos")),
                Campo(null, "Cliente", txtRutPago = Ii("txtRutPago", 100, true)),
                Campo(null, "Tipo", CmbTipoPagos = Cb("CmbTipoPagos", 130)),
                Campo(LabelX41 = Lx("LabelX41"), "Cobrador", cmbPagosCobrador = Cb("cmbPagosCobrador", 150)),
                Campo(LabelX42 = Lx("LabelX42"), "Vendedor", cmbPagosVendedor = Cb("cmbPagosVendedor", 150)),
                Campo(LabelX43 = Lx("LabelX43"), "Sucursal", cmbPagosSucursal = Cb("cmbPagosSucursal", 150)),
                Campo(LabelX63 = Lx("LabelX63"), "Forma de Pago", CmbFormaPagos = Cb("CmbFormaPagos", 150)),
                Campo(LabelX64 = Lx("LabelX64"), "N° Doc.", TxtNDocPago = Ii("TxtNDocPago", 80)),
                BtnFiltrarPagos = Bx("BtnFiltrarPagos", "Filtrar"), BtnExportarPagos = Bx("BtnExportarPagos", "Exportar"), BtnCerrarPagos = Bx("BtnCerrarPagos", "Cerrar"),
            });
            p.Controls.AddRange(new Control[]
            {
                LblInfoPagos = Lx("LblInfoPagos"),
                Campo(LblTotalFacturas = Lx("LblTotalFacturas"), "Total Documentos", TxtTotalFacturasGrilla = Tot("TxtTotalFacturasGrilla")),
                Campo(null, "Total Pagos", TxtTotalPagosGrilla = Tot("TxtTotalPagosGrilla")),
                Campo(LblTotalSaldos = Lx("LblTotalSaldos"), "Total Saldos", TxtTotalSaldosGrilla = Tot("TxtTotalSaldosGrilla")),
                BtnContabilizarPagos = Bx("BtnContabilizarPagos", "Contabilizar", 90),
            });
            DgvListaPagos.CellDoubleClick += DgvListaPagos_CellDoubleClick;
            DgvListaPagos.CurrentCellDirtyStateChanged += DgvListaPagos_CurrentCellDirtyStateChanged;
            CheckFechaPago.CheckedChanged += CheckFechaPago_CheckedChanged;
            CheckPagosSoloContab.CheckedChanged += CheckPagosSoloContab_CheckedChanged;
            CheckPagosNoContab.CheckedChanged += CheckPagosNoContab_CheckedChanged;
            CheckPagosTodos.CheckedChanged += CheckPagosTodos_CheckedChanged;
            CmbTipoPagos.SelectedValueChanged += cmbPagos_SelectedValueChanged;
            txtRutPago.ButtonCustomClick += txtRutPago_ButtonCustomClick;
            txtRutPago.Leave += txtRutPago_Leave;
            txtRutPago.ValueChanged += txtRutPago_ValueChanged;
            BtnFiltrarPagos.Click += BtnFiltrarPagos_Click;
            BtnExportarPagos.Click += BtnExportarPagos_Click;
            BtnCerrarPagos.Click += BtnCerrarPagos_Click;
            BtnContabilizarPagos.Click += BtnContabilizarPagos_Click;
        }

        private void CrearAnticipos()
        {
            DgvListaAnticipos = Dg("DgvListaAnticipos");
            DgvListaAnticipos.ContextMenuStrip = MenuGrilla("ContextMenuAnticipos",
                ("MarcarTodosToolStripMenuItemAnticipos", "Marcar Todos", MarcarTodosToolStripMenuItemAnticipos_Click),
                ("DesmarcarTodosToolStripMenuItemAnticipos", "Desmarcar Todos", DesmarcarTodosToolStripMenuItemAnticipos_Click));
            var (f, p) = Pestaña(SuperTabItemAnticipos = new SuperTabItem(), "SuperTabItemAnticipos", "ANTICIPOS", SuperTabControlPanel12 = new SuperTabControlPanel(), DgvListaAnticipos);
            var chkFecha = new CheckBox { Name = "CheckFechaAnticipos", Text = "Por Rango", AutoSize = true };
            f.Controls.AddRange(new Control[]
            {
                GroupPanel47 = Gp(new GroupPanel(), "GroupPanel47", "Período", true,
                    chkAnticiposHoy = Ck("chkAnticiposHoy", "Hoy"), chkAnticiposMesActual = Ck("chkAnticiposMesActual", "Mes Actual", true),
                    chkAnticiposMesAnterior = Ck("chkAnticiposMesAnterior", "Mes Anterior"), chkAnticiposAñoActual = Ck("chkAnticiposAñoActual", "Año Actual"),
                    chkAnticiposAñoAnterior = Ck("chkAnticiposAñoAnterior", "Año Anterior")),
                GroupPanel49 = Gp(new GroupPanel(), "GroupPanel49", "Rango", false, CheckFechaAnticipos = chkFecha, fechaAnticiposDesde = Dt("fechaAnticiposDesde"), fechaAnticiposHasta = Dt("fechaAnticiposHasta")),
                GroupPanel48 = Gp(new GroupPanel(), "GroupPanel48", "Estado", true,
                    CheckAnticiposNoContab = Ck("CheckAnticiposNoContab", "No Contabilizados", true), CheckAnticiposSoloContab = Ck("CheckAnticiposSoloContab", "Contabilizados"),
                    CheckAnticiposEnCartola = Ck("CheckAnticiposEnCartola", "En Cartola"), CheckAnticiposTodos = Ck("CheckAnticiposTodos", "Todos")),
                Campo(null, "Cliente", txtRutAnticipo = Ii("txtRutAnticipo", 100)),
                Campo(LabelX71 = Lx("LabelX71"), "Cobrador", cmbAnticiposCobrador = Cb("cmbAnticiposCobrador", 150)),
                Campo(LabelX70 = Lx("LabelX70"), "Forma de Pago", CmbFormaAnticipos = Cb("CmbFormaAnticipos", 150)),
                Campo(null, "N° Referencia", TxtNumRefAnt = Ii("TxtNumRefAnt", 90)),
                BtnFiltraAnticipos = Bx("BtnFiltraAnticipos", "Filtrar"), ButtonX17 = Bx("ButtonX17", "Cerrar"),
            });
            p.Controls.Add(GroupPanel46 = Fila(new GroupPanel(), "GroupPanel46", "",
                LblInfoAnticipos = Info("LblInfoAnticipos"), Campo(LabelX66 = Lx("LabelX66"), "Total", TxtTotalAnticipos = Tot("TxtTotalAnticipos")),
                BtnContabilizarAnticipos = Bx("BtnContabilizarAnticipos", "Contabilizar", 90), BtnEliminaAnticipo = Bx("BtnEliminaAnticipo", "Eliminar")));
            BtnEliminaAnticipo.Click += BtnEliminaAnticipo_Click;
            ButtonX17.Click += ButtonX17_Click;
        }

        private void CrearInscripciones()
        {
            dgvListaInscripciones = Dg("dgvListaInscripciones");
            var (f, p) = Pestaña(SuperTabItemInscripciones = new SuperTabItem(), "SuperTabItemInscripciones", "INSCRIPCIONES", new SuperTabControlPanel(), dgvListaInscripciones);
            f.Controls.AddRange(new Control[]
            {
                GroupPanel17 = Gp(new GroupPanel(), "GroupPanel17", "Período", true,
                    CkHoy = Ck("CkHoy", "Hoy", true), CkMesActual = Ck("CkMesActual", "Mes Actual"), CkAñoActual = Ck("CkAñoActual", "Año Actual"), CkAñoAntes = Ck("CkAñoAntes", "Año Anterior")),
                Gp(new GroupPanel(), "GroupPanelRangoInscrip", "Rango", false, CheckRangoInscrip = new CheckBox { Name = "CheckRangoInscrip", Text = "Por Rango", AutoSize = true },
                    dtpFechaIniInscrip = Dt("dtpFechaIniInscrip", false), dtpFechaFinInscrip = Dt("dtpFechaFinInscrip", false)),
                GroupPanel16 = Gp(new GroupPanel(), "GroupPanel16", "Contabilización", true,
                    CheckContabilizadosTodosInscrip = Ck("CheckContabilizadosTodosInscrip", "Todos", true), CheckContabilizadosInscrip = Ck("CheckContabilizadosInscrip", "Contabilizados"),
                    CheckNoContabilizadoInscrip = Ck("CheckNoContabilizadoInscrip", "No Contabilizados")),
                Campo(LabelX25 = Lx("LabelX25"), "Rut", txtRutInscrip = Ii("txtRutInscrip", 100, true)),
                GroupPanel18 = Fila(new GroupPanel(), "GroupPanel18", "",
                    Campo(LabelX23 = Lx("LabelX23"), "Documento", CmbDoctosInscrip = Cb("CmbDoctosInscrip", 150)),
                    Campo(LabelX28 = Lx("LabelX28"), "Unidad de Negocio", CmbUniNegocioInscrip = Cb("CmbUniNegocioInscrip", 150)),
                    Campo(LabelX29 = Lx("LabelX29"), "Concepto", CmbConceptosInscrip = Cb("CmbConceptosInscrip", 150))),
                btnFiltrarInscrip = Bx("btnFiltrarInscrip", "Filtrar"), BtnExportarInscrip = Bx("BtnExportarInscrip", "Exportar"), BtnCerrarInscrip = Bx("BtnCerrarInscrip", "Cerrar"),
            });
            p.Controls.Add(GroupPanel15 = Fila(new GroupPanel(), "GroupPanel15", "",
                lblInfoInscrip = Info("lblInfoInscrip"), Campo(LabelX26 = Lx("LabelX26"), "Total", txtTotalInscrip = Tot("txtTotalInscrip")),
                BtnContabilizarInscrip = Bx("BtnContabilizarInscrip", "Contabilizar", 90)));
            dgvListaInscripciones.CellDoubleClick += dgvListaInscripciones_CellDoubleClick;
            dgvListaInscripciones.CurrentCellDirtyStateChanged += dgvListaInscripciones_CurrentCellDirtyStateChanged;
        }

        private void CrearSocios()
        {
            DgvListaSocios = Dg("DgvListaSocios");
            var (f, p) = Pestaña(SuperTabItemSocios = new SuperTabItem(), "SuperTabItemSocios", "SOCIOS", SuperTabControlPanel7 = new SuperTabControlPanel(), DgvListaSocios);
            var estadoPago = Cb("cmbEstadoPago", 120);
            estadoPago.Items.AddRange(new object[] { "(TODOS)", "PENDIENTE", "PAGADO" });
            estadoPago.SelectedIndex = 0;
            f.Controls.AddRange(new Control[]
            {
                Gp(new GroupPanel(), "GroupPanelEstadoSocios", "Estado", true,
                    CkEstadosTodosSoc = Ck("CkEstadosTodosSoc", "Todos", true), CkEstadoIngresadosSoc = Ck("CkEstadoIngresadosSoc", "Ingresados"),
                    CkEstadoInscritosSoc = Ck("CkEstadoInscritosSoc", "Inscritos"), CkEstadoAprobadosSoc = Ck("CkEstadoAprobadosSoc", "Aprobados"),
                    CkEstadoFallecidosSoc = Ck("CkEstadoFallecidosSoc", "Fallecidos")),
                GroupPanel23 = Gp(new GroupPanel(), "GroupPanel23", "Rango", false, CkRangoFechasSocios = new CheckBox { Name = "CkRangoFechasSocios", Text = "Por Rango", AutoSize = true },
                    dtpFechaIniSocios = Dt("dtpFechaIniSocios", false), dtpFechaFinSocios = Dt("dtpFechaFinSocios", false)),
                Campo(LabelX35 = Lx("LabelX35"), "Rut", txtRutSocios = Ii("txtRutSocios", 100, true)),
                Campo(null, "Período", txtPeriodoSocios = Ii("txtPeriodoSocios", 60)),
                Campo(null, "Estado Pago", cmbEstadoPago = estadoPago),
                GroupPanel20 = Fila(new GroupPanel(), "GroupPanel20", "",
                    Campo(LabelX32 = Lx("LabelX32"), "Unidad de Negocio", CmbUniNegocioSocios = Cb("CmbUniNegocioSocios", 150)),
                    BtnFiltrarSocios = Bx("BtnFiltrarSocios", "Filtrar"), BtnExportarSocios = Bx("BtnExportarSocios", "Exportar"), BtnCerrarSocios = Bx("BtnCerrarSocios", "Cerrar")),
            });
            p.Controls.Add(GroupPanel19 = Fila(new GroupPanel(), "GroupPanel19", "", lblInfoSocios = Info("lblInfoSocios")));
        }

        private void CrearPropiedades()
        {
            GroupPanel44 = Fill(new GroupPanel(), "GroupPanel44", DgvPropiedades = Dg("DgvPropiedades"));
            var (f, p) = Pestaña(SuperTabItemPropiedad = new SuperTabItem(), "SuperTabItemPropiedad", "PROPIEDADES", new SuperTabControlPanel(), GroupPanel44);
            f.Controls.AddRange(new Control[]
            {
                Campo(null, "Tipo de Bien", CmbTipoBienProp = Cb("CmbTipoBienProp", 150)), Campo(null, "Región", CmbRegionProp = Cb("CmbRegionProp", 150)),
                Campo(null, "Comuna", CmbComunaProp = Cb("CmbComunaProp", 150)), Campo(null, "Unidad de Negocio", CmbUniNeg = Cb("CmbUniNeg", 150)),
                Campo(null, "Sucursal", CmbSucursal = Cb("CmbSucursal", 150)),
                BtnFiltrarProp = Bx("BtnFiltrarProp", "Filtrar"), BtnExportProp = Bx("BtnExportProp", "Exportar"), BtnCerrarProp = Bx("BtnCerrarProp", "Cerrar"),
            });
            p.Controls.AddRange(new Control[] { lblinfopropiedad = Lx("lblinfopropiedad"), Campo(null, "Total Arriendos", txbtotalprop = Tot("txbtotalprop")), btnEliminaProp = Bx("btnEliminaProp", "Eliminar") });
            btnEliminaProp.Visible = false;
            BtnFiltrarProp.Click += BtnFiltrarProp_Click;
            BtnExportProp.Click += BtnExportProp_Click;
            BtnCerrarProp.Click += BtnCerrarProp_Click;
            btnEliminaProp.Click += btnEliminaProp_Click;
        }

        private void CrearContratos()
        {
            GroupPanel42 = Fill(new GroupPanel(), "GroupPanel42", DgvContratos = Dg("DgvContratos"));
            var (f, p) = Pestaña(SuperTabItemContrato = new SuperTabItem(), "SuperTabItemContrato", "CONTRATOS", new SuperTabControlPanel(), GroupPanel42);
            f.Controls.AddRange(new Control[]
            {
                Campo(null, "N° Contrato", TxbNumContratoCont = Tx("TxbNumContratoCont", 80)),
                Campo(null, "Rut Arrendatario", TxbRutArrendatarioConts = Ii("TxbRutArrendatarioConts", 100, true)),
                Gp(new GroupPanel(), "GroupPanelRangoCont", "Rango", false, ChkRangoFechaCont = Ck("ChkRangoFechaCont", "Por Rango"),
                    DtpInicioContratos = Dt("DtpInicioContratos"), DtpFinContratos = Dt("DtpFinContratos")),
                Campo(null, "Moneda", CmbMonedaCont = Cb("CmbMonedaCont", 120)), Campo(null, "Unidad de Negocio", CmbUniNegCont = Cb("CmbUniNegCont", 150)),
                Campo(null, "Sucursal", cmbsucursalContrato = Cb("cmbsucursalContrato", 150)), Campo(LabelX59 = Lx("LabelX59"), "Estado", CmbEstadoConts = Cb("CmbEstadoConts", 100)),
                Campo(LabelX49 = Lx("LabelX49"), "Día Vencimiento", TxbFechaVencimientoCont = Ii("TxbFechaVencimientoCont", 60)),
                Campo(LabelX60 = Lx("LabelX60"), "N° Propiedad", txbNumeroPropiedad = Ii("txbNumeroPropiedad", 90, true)),
                BtnFiltrarContrato = Bx("BtnFiltrarContrato", "Filtrar"), BtnExportContratos = Bx("BtnExportContratos", "Exportar"),
            });
            p.Controls.Add(GroupPanel34 = Fila(new GroupPanel(), "GroupPanel34", "",
                lblinfocontrato = Info("lblinfocontrato"), Campo(null, "Total", txbtotalgrilla = Tot("txbtotalgrilla")), BtnEliminaContrato = Bx("BtnEliminaContrato", "Eliminar")));
            BtnEliminaContrato.Visible = false;
            BtnFiltrarContrato.Click += BtnFiltrarContrato_Click;
            BtnExportContratos.Click += BtnExportContratos_Click;
        }

        private void CrearMovimientos()
        {
            DgvComprobantes = Dg("DgvComprobantes");
            DgvComprobantes.Dock = DockStyle.Bottom;
            DgvComprobantes.Visible = false;
            DgvComprobantes.Columns.AddRange(
                periodo = Col<DataGridViewIntegerInputColumn>("periodo"), tipoComprobante = Col<DataGridViewIntegerInputColumn>("tipoComprobante"),
                linea = Col<DataGridViewIntegerInputColumn>("linea"), mes = Col<DataGridViewIntegerInputColumn>("mes"),
                clasificacion = Col<DataGridViewIntegerInputColumn>("clasificacion"), fecha = Col<DataGridViewTextBoxColumn>("fecha"),
                glosa = Col<DataGridViewTextBoxColumn>("glosa"), cuenta = Col<DataGridViewIntegerInputColumn>("cuenta"),
                debe = Col<DataGridViewDoubleInputColumn>("debe"), haber = Col<DataGridViewDoubleInputColumn>("haber"),
                glosa_linea = Col<DataGridViewTextBoxColumn>("glosa_linea"), ctacte = Col<DataGridViewTextBoxColumn>("ctacte"),
                item = Col<DataGridViewTextBoxColumn>("item"), tipo_docto = Col<DataGridViewTextBoxColumn>("tipo_docto"),
                num_docto = Col<DataGridViewTextBoxColumn>("num_docto"), saldo_docto = Col<DataGridViewTextBoxColumn>("saldo_docto"),
                vencimiento = Col<DataGridViewTextBoxColumn>("vencimiento"), analisis = Col<DataGridViewTextBoxColumn>("analisis"),
                uni_negocio = Col<DataGridViewTextBoxColumn>("uni_negocio"), moneda = Col<DataGridViewTextBoxColumn>("moneda"),
                tasa_cambio = Col<DataGridViewTextBoxColumn>("tasa_cambio"), grupo = Col<DataGridViewTextBoxColumn>("grupo"),
                flujo = Col<DataGridViewTextBoxColumn>("flujo"), sistema = Col<DataGridViewTextBoxColumn>("sistema"),
                loging = Col<DataGridViewTextBoxColumn>("loging"), fecing = Col<DataGridViewTextBoxColumn>("fecing"),
                logmod = Col<DataGridViewTextBoxColumn>("logmod"), fecmod = Col<DataGridViewTextBoxColumn>("fecmod"),
                fecha_emision = Col<DataGridViewTextBoxColumn>("fecha_emision"));
            GroupPanel37 = Fill(new GroupPanel(), "GroupPanel37", DgvMovimientos = Dg("DgvMovimientos"));
            var (f, p) = Pestaña(SuperTabItemMovimientos = new SuperTabItem(), "SuperTabItemMovimientos", "MOVIMIENTOS", new SuperTabControlPanel(), GroupPanel37, DgvComprobantes);
            f.Controls.AddRange(new Control[]
            {
                Campo(null, "N° Contrato", TxbNumContratoMov = Tx("TxbNumContratoMov", 90, true)),
                Campo(null, "Rut Arrendatario", TxbRutArrendatarioMov = Tx("TxbRutArrendatarioMov", 110, true)),
                Campo(null, "Período", TxbPeriodoMov = Ii("TxbPeriodoMov", 60)),
                Campo(null, "Moneda", CmbMonedaMov = Cb("CmbMonedaMov", 120)),
                Campo(LabelX57 = Lx("LabelX57"), "Unidad de Negocio", CmbUnidadNegMov = new ComboBoxEx { Name = "CmbUnidadNegMov", Width = 150, DropDownStyle = ComboBoxStyle.DropDownList }),
                Campo(null, "Sucursal", CmbSucursalMov = new ComboBoxEx { Name = "CmbSucursalMov", Width = 150, DropDownStyle = ComboBoxStyle.DropDownList }),
                GroupPanel43 = Gp(new GroupPanel(), "GroupPanel43", "Contabilización", true,
                    ChkNoContaMov = Ck("ChkNoContaMov", "No Contabilizados", true), ChkSoloContaMov = Ck("ChkSoloContaMov", "Contabilizados"), ChkContaTodosMov = Ck("ChkContaTodosMov", "Todos")),
                BtnFiltrarMov = Bx("BtnFiltrarMov", "Filtrar"), BtnCerrarMovimientos = Bx("BtnCerrarMovimientos", "Cerrar"),
            });
            p.Controls.Add(GroupPanel39 = Fila(new GroupPanel(), "GroupPanel39", "",
                lblinfomov = Info("lblinfomov"), Campo(LabelX58 = Lx("LabelX58"), "Total", txbtotalMov = Tot("txbtotalMov")),
                Campo(null, "Total Debe", txtTotalDebe = TotX("txtTotalDebe")), Campo(null, "Total Haber", txtTotalHaber = TotX("txtTotalHaber")),
                Campo(null, "Dif. Debe", txtDifDebe = TotX("txtDifDebe")), Campo(null, "Dif. Haber", txtDifHaber = TotX("txtDifHaber")),
                Campo(LabelX53 = Lx("LabelX53"), "Comprobante", TextBox7 = Tot("TextBox7")),
                BtnContabilizarMov = Bx("BtnContabilizarMov", "Contabilizar", 90), BtnEliminarMov = Bx("BtnEliminarMov", "Eliminar"), LblInfo = Info("LblInfo")));
            TextBox7.Text = "";
            TxbNumContratoMov.ButtonCustomClick += TxbNumContratoMov_ButtonCustomClick;
            TxbNumContratoMov.KeyPress += TxbNumContratoMov_KeyPress;
            TxbNumContratoMov.Leave += TxbNumContratoMov_Leave;
            TxbRutArrendatarioMov.ButtonCustomClick += TxbRutArrendatarioMov_ButtonCustomClick;
            TxbRutArrendatarioMov.KeyPress += TxbRutArrendatarioMov_KeyPress;
            TxbRutArrendatarioMov.Leave += TxbRutArrendatarioMov_Leave;
            BtnFiltrarMov.Click += BtnFiltrarMov_Click;
            BtnCerrarMovimientos.Click += BtnCerrarMovimientos_Click;
        }
        #endregion

        #region Ayudantes de construcción
        private static ButtonItem Bi(string name, string text) => new ButtonItem(name, text);
        private static ButtonX Bx(string name, string text, int w = 80) => new ButtonX { Name = name, Text = text, Size = new Size(w, 24), Margin = new Padding(3, 14, 3, 3) };
        private static CheckBoxX Ck(string name, string text, bool marcado = false) => new CheckBoxX { Name = name, Text = text, Checked = marcado, AutoSize = true };
        private static ComboBox Cb(string name, int w) => new ComboBox { Name = name, Width = w, DropDownStyle = ComboBoxStyle.DropDownList };
        private static DateTimePicker Dt(string name, bool activo = true) => new DateTimePicker { Name = name, Width = 100, Format = DateTimePickerFormat.Short, Enabled = activo };
        private static TextBox Tot(string name) => new TextBox { Name = name, Width = 110, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0" };
        private static TextBoxX TotX(string name) => new TextBoxX { Name = name, Width = 100, ReadOnly = true, TextAlign = HorizontalAlignment.Right, Text = "0" };
        private static LabelX Lx(string name, string text = "") => new LabelX { Name = name, Text = text, AutoSize = true, Margin = new Padding(3, 18, 3, 3) };

        private static LabelX Info(string name) => new LabelX { Name = name, AutoSize = false, Size = new Size(150, 20) };

        private static IntegerInput Ii(string name, int w, bool ayuda = false)
        {
            var c = new IntegerInput { Name = name, Width = w };
            c.ButtonCustom.Visible = ayuda;
            return c;
        }

        private static TextBoxX Tx(string name, int w, bool ayuda = false)
        {
            var c = new TextBoxX { Name = name, Width = w };
            c.ButtonCustom.Visible = ayuda;
            return c;
        }

        private static DataGridViewX Dg(string name) => new DataGridViewX
        {
            Name = name, Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
            BackgroundColor = Color.White, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        };

        private static T Col<T>(string name, string header = null, string campo = null) where T : DataGridViewColumn, new() =>
            new T { Name = name, HeaderText = header ?? name, DataPropertyName = campo ?? name };

        // Label above its control; a null label gets a fresh one.
        private static Control Campo(Label l, string texto, Control c)
        {
            l = l ?? new LabelX();
            l.Text = texto;
            l.AutoSize = true;
            l.Margin = Padding.Empty;
            l.Location = new Point(0, 0);
            c.Location = new Point(0, 16);
            var p = new Panel { Name = "Campo" + c.Name, Size = new Size(Math.Max(c.Width, TextRenderer.MeasureText(texto, l.Font).Width) + 4, c.Height + 18) };
            p.Controls.Add(l);
            p.Controls.Add(c);
            return p;
        }

        private static T Hidden<T>(T c) where T : Control
        {
            c.Visible = false;
            return c;
        }

        private static Size Medida(Control c) => c.AutoSize ? c.GetPreferredSize(Size.Empty) : c.Size;

        // Stacks the controls top to bottom inside a group; radio = the CheckBoxX act as one option group.
        private static GroupPanel Gp(GroupPanel g, string name, string texto, bool radio, params Control[] cs)
        {
            g.Name = name;
            g.Text = texto;
            int y = 16, w = TextRenderer.MeasureText(texto, g.Font).Width + 12;
            foreach (var c in cs)
            {
                if (radio && c is CheckBoxX x) x.CheckBoxStyle = eCheckBoxStyle.RadioButton;
                var s = Medida(c);
                c.Location = new Point(6, y);
                y += s.Height + 1;
                w = Math.Max(w, s.Width + 12);
                g.Controls.Add(c);
            }
            g.Size = new Size(w, y + 5);
            return g;
        }

        // Lays the controls left to right inside a group.
        private static GroupPanel Fila(GroupPanel g, string name, string texto, params Control[] cs)
        {
            g.Name = name;
            g.Text = texto;
            int x = 6, h = 24;
            foreach (var c in cs)
            {
                g.Controls.Add(c);
                if (!c.Visible) continue;
                var s = Medida(c);
                c.Location = new Point(x, 14 + (c is Label ? 18 : c is ButtonBase ? 16 : 0));
                x += s.Width + 6;
                h = Math.Max(h, s.Height + (c is ButtonBase ? 16 : 0));
            }
            g.Size = new Size(x, h + 22);
            return g;
        }

        // A group holding one control that fills it.
        private static GroupPanel Fill(GroupPanel g, string name, Control c)
        {
            g.Name = name;
            c.Dock = DockStyle.Fill;
            g.Controls.Add(c);
            return g;
        }

        private static FlowLayoutPanel Flujo(DockStyle d) =>
            new FlowLayoutPanel { Dock = d, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = true, Padding = new Padding(2) };

        // A tab: its item in SuperTabControl1 and a panel with the filters on top, the totals at the bottom and the grid(s) filling the rest.
        private (FlowLayoutPanel filtros, FlowLayoutPanel pie) Pestaña(SuperTabItem item, string name, string texto, SuperTabControlPanel panel, params Control[] centro)
        {
            item.Name = name;
            item.Text = texto;
            panel.Name = "Panel" + name;
            panel.Dock = DockStyle.Fill;
            var filtros = Flujo(DockStyle.Top);
            var pie = Flujo(DockStyle.Bottom);
            foreach (var c in centro)
            {
                if (c.Dock == DockStyle.None) c.Dock = DockStyle.Fill;
                panel.Controls.Add(c);
            }
            panel.Controls.Add(filtros);
            panel.Controls.Add(pie);
            panel.TabItem = item;
            SuperTabControl1.Tabs.Add(item);
            return (filtros, pie);
        }

        private ContextMenuStrip MenuGrilla(string name, params (string name, string text, EventHandler click)[] items)
        {
            var m = new ContextMenuStrip(components) { Name = name };
            foreach (var i in items)
                m.Items.Add(new ToolStripMenuItem(i.text, null, i.click) { Name = i.name });
            return m;
        }

        private static RibbonBar Rb(RibbonBar b, string name, string text, params BaseItem[] items)
        {
            b.Name = name;
            b.Text = text;
            b.Height = 106;
            b.Items.AddRange(items);
            return b;
        }

        private static ItemContainer Ic(ItemContainer c, string name, params BaseItem[] items)
        {
            c.Name = name;
            c.LayoutOrientation = eOrientation.Vertical;
            c.SubItems.AddRange(items);
            return c;
        }

        // A ribbon tab with its panel; the bars sit left to right.
        private void Cinta(RibbonTabItem tab, string name, string text, RibbonPanel panel, string panelName, params RibbonBar[] bars)
        {
            panel.Name = panelName;
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
            flow.Controls.AddRange(bars);
            panel.Controls.Add(flow);
            tab.Name = name;
            tab.Text = text;
            tab.Panel = panel;
            RibbonControl1.Controls.Add(panel);
            RibbonControl1.Items.Add(tab);
        }
        #endregion
    }
}
