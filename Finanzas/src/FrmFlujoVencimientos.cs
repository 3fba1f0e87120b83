/*
 * Builds the request form for the maturity flow report. The form holds a control date, a client
 * RUT range that defaults to 0–99999999, a collector and five aging ranges that each default to 30
 * days. Informe hands the form to FrmMenuprincipal.Informe(6, this), so these internal fields are
 * the report's only input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Request form of the maturity flow report (cobFlujoVencto.dll): control date, client RUT range, the five aging
    /// ranges in days, collector, and "Por Rut" for the per-client page. FrmMenuprincipal.Informe(6) reads these fields
    /// from the default instance.
    /// </summary>
    public class FrmFlujoVencimientos : Office2007Form
    {
        internal DateTimePicker DTPFechaControl;
        internal IntegerInput TxtClienteI;
        internal IntegerInput TxtClienteF;
        internal CheckBoxX CheckBoxX2;
        internal IntegerInput tramo1;
        internal IntegerInput tramo2;
        internal IntegerInput tramo3;
        internal IntegerInput tramo4;
        internal IntegerInput tramo5;
        internal ComboBoxEx CmbCobrador;
        internal ButtonX BtnInforme;
        internal ButtonX BtnSalir;

        public FrmFlujoVencimientos()
        {
            InitializeComponent();
            try
            {
                CmbCobrador.DisplayMember = "descripcion";
                CmbCobrador.ValueMember = "codcob";
                CmbCobrador.DataSource = FrmCentralizacionBase.Consulta(
                    "SELECT codcob, nomcob AS descripcion FROM cobCobradores UNION SELECT 0, '[TODOS]' ORDER BY codcob");
            }
            catch (Exception ex)
            {
                // A failed query is only logged: the combo stays empty and the form still opens.
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Flujo de Vencimientos’", ex.Message);
            }
        }

        /// <summary>
        /// The aging inputs are created in a loop and then assigned to tramo1–tramo5, so callers
        /// can reach them by name.
        /// </summary>
        private void InitializeComponent()
        {
            DTPFechaControl = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(130, 12), Width = 110 };
            TxtClienteI = new IntegerInput { Location = new Point(130, 40), Width = 110, Value = 0 };
            TxtClienteF = new IntegerInput { Location = new Point(250, 40), Width = 110, Value = 99999999 };
            CmbCobrador = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(130, 68), Width = 230 };
            CheckBoxX2 = new CheckBoxX { Text = "Por Rut", Location = new Point(130, 96), AutoSize = true };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Fecha Control", Location = new Point(12, 15), AutoSize = true }, DTPFechaControl,
                new LabelX { Text = "Rut Desde / Hasta", Location = new Point(12, 43), AutoSize = true }, TxtClienteI, TxtClienteF,
                new LabelX { Text = "Cobrador", Location = new Point(12, 71), AutoSize = true }, CmbCobrador, CheckBoxX2,
                new LabelX { Text = "Tramos (días)", Location = new Point(12, 127), AutoSize = true } });
            var tramos = new IntegerInput[5];
            for (int i = 0; i < 5; i++)
            {
                tramos[i] = new IntegerInput { Location = new Point(130 + i * 48, 124), Width = 44, Value = 30 };
                Controls.Add(tramos[i]);
            }
            tramo1 = tramos[0];
            tramo2 = tramos[1];
            tramo3 = tramos[2];
            tramo4 = tramos[3];
            tramo5 = tramos[4];
            BtnInforme = new ButtonX { Text = "Informe", Location = new Point(190, 162), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(285, 162), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] { BtnInforme, BtnSalir });
            Name = "FrmFlujoVencimientos";
            Text = "Flujo de Vencimientos";
            ClientSize = new Size(385, 200);
            StartPosition = FormStartPosition.CenterScreen;
            BtnInforme.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(6, this);
            BtnSalir.Click += (s, e) => Close();
        }
    }
}
