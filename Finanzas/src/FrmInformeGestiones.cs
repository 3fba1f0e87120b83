using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Request form of the collection actions report (FinInformeGestiones.dll): client RUT (0 for all), the range of
    /// commitment dates, commitment type, action type and collector ([TODOS] for all). FrmMenuprincipal.Informe(5)
    /// reads these fields from the default instance.
    /// </summary>
    public class FrmInformeGestiones : Office2007Form
    {
        internal IntegerInput TxtClienteI;
        /// <summary>
        /// Starts on the first day of the current month. The Hasta picker keeps its default of the
        /// current date.
        /// </summary>
        internal DateTimePicker dtpFechaCompromisoD;
        internal DateTimePicker dtpFechaCompromisoH;
        internal ComboBoxEx cmbTipoCompromiso;
        internal ComboBoxEx cmbTipoGestion;
        internal ComboBoxEx cmbCobrador;
        internal ButtonX BtnInforme;
        internal ButtonX BtnSalir;

        public FrmInformeGestiones()
        {
            InitializeComponent();
            try
            {
                Cargar(cmbTipoCompromiso, "SELECT codCompromiso AS codigo, descripcion FROM cobCompromisos UNION SELECT '0', '[TODOS]' ORDER BY codigo");
                Cargar(cmbTipoGestion, "SELECT codigo, descripcion FROM cobTipoGestion UNION SELECT 0, '[TODOS]' ORDER BY codigo");
                Cargar(cmbCobrador, "SELECT codcob AS codigo, nomcob AS descripcion FROM cobCobradores UNION SELECT 0, '[TODOS]' ORDER BY codigo");
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Informe de Gestiones’", ex.Message);
            }
        }

        private static void Cargar(ComboBox combo, string sql)
        {
            // The display and value members are set before DataSource so that the binding uses the
            // descripcion and codigo columns from the start.
            combo.DisplayMember = "descripcion";
            combo.ValueMember = "codigo";
            combo.DataSource = FrmCentralizacionBase.Consulta(sql);
        }

        private void InitializeComponent()
        {
            TxtClienteI = new IntegerInput { Location = new Point(175, 12), Width = 110, Value = 0 };
            dtpFechaCompromisoD = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(175, 40), Width = 110,
                Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) };
            dtpFechaCompromisoH = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(295, 40), Width = 110 };
            cmbTipoCompromiso = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(175, 68), Width = 230 };
            cmbTipoGestion = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(175, 96), Width = 230 };
            cmbCobrador = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(175, 124), Width = 230 };
            BtnInforme = new ButtonX { Text = "Informe", Location = new Point(225, 162), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(320, 162), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Rut Cliente", Location = new Point(12, 15), AutoSize = true }, TxtClienteI,
                new LabelX { Text = "Compromiso Desde / Hasta", Location = new Point(12, 43), AutoSize = true }, dtpFechaCompromisoD, dtpFechaCompromisoH,
                new LabelX { Text = "Tipo Compromiso", Location = new Point(12, 71), AutoSize = true }, cmbTipoCompromiso,
                new LabelX { Text = "Tipo Gestión", Location = new Point(12, 99), AutoSize = true }, cmbTipoGestion,
                new LabelX { Text = "Cobrador", Location = new Point(12, 127), AutoSize = true }, cmbCobrador, BtnInforme, BtnSalir });
            Name = "FrmInformeGestiones";
            Text = "Informe de Gestiones";
            ClientSize = new Size(420, 200);
            StartPosition = FormStartPosition.CenterScreen;
            BtnInforme.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(5, this);
            BtnSalir.Click += (s, e) => Close();
        }
    }
}
