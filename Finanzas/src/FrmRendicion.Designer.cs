namespace Finanzas
{
    using Microsoft.VisualBasic.CompilerServices;
    using DevComponents.DotNetBar;

    [DesignerGenerated()]
    public partial class FrmRendicion : Office2007RibbonForm
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.RibbonControl _RibbonControl1;
        private DevComponents.DotNetBar.Controls.DataGridViewX _dgvRendicion;
        private DevComponents.DotNetBar.Office2007StartButton _Office2007StartButton3;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer9;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer10;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer11;
        private DevComponents.DotNetBar.ButtonItem _ButtonItem19;
        private DevComponents.DotNetBar.ButtonItem _ButtonItem20;
        private DevComponents.DotNetBar.ButtonItem _ButtonItem21;
        private DevComponents.DotNetBar.ButtonItem _ButtonItem22;
        private DevComponents.DotNetBar.ItemContainer _ItemContainer12;
        private DevComponents.DotNetBar.ButtonItem _ButtonItem23;
        private System.ComponentModel.BackgroundWorker _BackgroundWorkerGrabar;
        private System.Windows.Forms.ContextMenuStrip _ContextMenuGrilla;
        private System.Windows.Forms.ToolStripMenuItem _AgregarAfectoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AgregarExentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AgregarIvaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AgregarImpuestoAdicionalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AgregarImpuestoEspecificoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _RetenciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AgregarRecuperaciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _AgregarTotyalToolStripMenuItem;
        private DevComponents.DotNetBar.SuperTooltip _SuperTooltip1;
        private DevComponents.DotNetBar.Validator.Highlighter _Highlighter1;
        private DevComponents.DotNetBar.ButtonX _ButtonX2;
        private System.Windows.Forms.Label _Label1;
        private DevComponents.DotNetBar.Bar _Bar1;
        private DevComponents.DotNetBar.LabelItem _LabelItem4;
        private DevComponents.DotNetBar.LabelItem _LblInfo;
        private DevComponents.DotNetBar.LabelItem _LblInfo2;
        private DevComponents.DotNetBar.CheckBoxItem _CheckBoxItem1;
        private DevComponents.DotNetBar.ProgressBarItem _ProgressBar1;
        private DevComponents.DotNetBar.Bar _Bar2;
        private DevComponents.DotNetBar.LabelItem _LabelItem2;
        private DevComponents.DotNetBar.LabelItem _lbNomFantasia;
        private DevComponents.DotNetBar.Controls.TextBoxX _TxtTotal;

        private ClsParametrosCon ParametrosCon;
        private ClsPlandeCuentas PlanCuenta;
        private Analisis UnAnalisis;
        private UniNeg UnaUniNeg;
        private Clientes uncliente;
        private clsConceptos unconcepto;
        private Clscancelaciones unCancelacion;
        private Cls_Utiles clsUtiles;
        private Registro unregistro;
        private BD myBD;
        public bool nuevo;
        public bool saltar;
        private bool grid_ok;
        private bool cancelar_evento;
        private bool grabacion_ok;
        private int lineas;
        private string rutcte;
        private System.Collections.Generic.Dictionary<string, string> impuestos;
        private string cafecto;
        private string cexento;
        private string civa;
        private string ctotal;
        private int comboindex;
        private bool cambios_grilla;
        private bool cambios_monto;
        private ClsItem UnItem;
        private int descuadrado;
        private System.Collections.Generic.Dictionary<string, string> DicTipoDocto;
        private int periodo;
        private int mes;
        private int tipo;
        public long id;
        private object linea;
        private long id_rendicionCartola;
        private decimal total_doc;
        private ClsMisBancos mibanco;
        private int currentrowindex;
        private bool grabadetalle;
        private string[] respuesta;
        private bool sololectura;
        public bool ConComprobantecontable;
        private ClsParametro parametros;
        public int idBanco;
        public int formaPago;
        public int tipoConcepto;
        public int concepto;
        public int IDPAGO;
        private string[] datos;
        private bool guardado;
        public bool num_DoctoEnCero;

        public FrmRendicion()
        {
            this.Load += new System.EventHandler(frmComprobante_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmRendicion_FormClosing);
            clsUtiles = new Cls_Utiles();
            cancelar_evento = false;
            lineas = 0;
            comboindex = 0;
            descuadrado = 1;
            grabadetalle = false;
            respuesta = new string[4];
            sololectura = false;
            ConComprobantecontable = false;
            idBanco = 0;
            formaPago = 0;
            tipoConcepto = 0;
            concepto = 0;
            IDPAGO = 0;
            datos = new string[12];
            num_DoctoEnCero = false;
            InitializeComponent();
        }

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
