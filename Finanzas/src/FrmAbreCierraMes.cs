/*
 * A year box and twelve month check boxes, laid out in two columns of six, edit one FinPeriodos
 * row. The form loads the current year when it opens and reloads whenever the year box loses
 * focus, replacing every tick with the stored state. Guardar copies the ticks onto the
 * ClsParametro instance from the last load, so Leer must have run first, which the constructor
 * guarantees.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Opens and closes the months of a year (FinPeriodos) over ClsParametro's Leer_Periodo / Grabar_Periodo: the year
    /// reads its months on leaving the box (a year with no row is a new one, all open); a ticked month is closed.
    /// </summary>
    public class FrmAbreCierraMes : Office2007Form
    {
        internal IntegerInput txtAgno;
        internal CheckBoxX[] chkMes;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnSalir;
        /// <summary>
        /// Each Leer creates this instance and Guardar reuses it, so the year saved is the one last
        /// read.
        /// </summary>
        private ClsParametro periodo;

        public FrmAbreCierraMes()
        {
            InitializeComponent();
            txtAgno.Value = DateTime.Today.Year;
            Leer();
        }

        private void InitializeComponent()
        {
            txtAgno = new IntegerInput { Location = new Point(90, 12), Width = 80, MinValue = 0 };
            Controls.Add(new LabelX { Text = "Año", Location = new Point(10, 15), AutoSize = true });
            Controls.Add(txtAgno);
            Controls.Add(new LabelX { Text = "Meses cerrados:", Location = new Point(10, 45), AutoSize = true });
            chkMes = new CheckBoxX[12];
            string[] meses = CultureInfo.GetCultureInfo("es-CL").DateTimeFormat.MonthNames;
            for (int i = 0; i < 12; i++)
            {
                chkMes[i] = new CheckBoxX { Name = "chkMes" + (i + 1).ToString("00"), Text = CultureInfo.GetCultureInfo("es-CL").TextInfo.ToTitleCase(meses[i]),
                    Location = new Point(10 + i / 6 * 140, 70 + i % 6 * 24), AutoSize = true };
                Controls.Add(chkMes[i]);
            }
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(100, 222), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(190, 222), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] { BtnGuardar, BtnSalir });
            Name = "FrmAbreCierraMes";
            Text = "Abrir/Cerrar Mes";
            ClientSize = new Size(290, 260);
            StartPosition = FormStartPosition.CenterScreen;

            txtAgno.Leave += (s, e) => Leer();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>Reads the typed year's months on a fresh instance.</summary>
        private void Leer()
        {
            periodo = new ClsParametro(MdlVariables.StrCon) { agno = txtAgno.Value.ToString() };
            periodo.Leer_Periodo();
            bool[] cerrados = { periodo.mes01, periodo.mes02, periodo.mes03, periodo.mes04, periodo.mes05, periodo.mes06,
                periodo.mes07, periodo.mes08, periodo.mes09, periodo.mes10, periodo.mes11, periodo.mes12 };
            for (int i = 0; i < 12; i++) chkMes[i].Checked = cerrados[i];
        }

        private void Guardar()
        {
            // txtAgno has MinValue 0, so 0 is the only value this check can catch.
            if (txtAgno.Value <= 0)
            {
                MdlVariables.Alerta_Msgbox("Ingrese el año", "Alerta");
                return;
            }
            periodo.mes01 = chkMes[0].Checked;
            periodo.mes02 = chkMes[1].Checked;
            periodo.mes03 = chkMes[2].Checked;
            periodo.mes04 = chkMes[3].Checked;
            periodo.mes05 = chkMes[4].Checked;
            periodo.mes06 = chkMes[5].Checked;
            periodo.mes07 = chkMes[6].Checked;
            periodo.mes08 = chkMes[7].Checked;
            periodo.mes09 = chkMes[8].Checked;
            periodo.mes10 = chkMes[9].Checked;
            periodo.mes11 = chkMes[10].Checked;
            periodo.mes12 = chkMes[11].Checked;
            if (periodo.Grabar_Periodo()) MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
        }
    }
}
