using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    public partial class FrmCobranzaAuto
    {
        public FrmCobranzaAuto()
        {
            Load += FrmCobranzaAuto_Load;
            InitializeComponent();
        }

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

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();

            // Ribbon: the rule commands.
            RibbonControl1 = new RibbonControl { Name = "RibbonControl1", Dock = DockStyle.Top, Height = 32, TitleText = "<b>Cobranza Automática</b>" };
            Office2007StartButton1 = new Office2007StartButton { Name = "Office2007StartButton1" };
            ButtonItem1 = new ButtonItem { Name = "ButtonItem1" };
            ItemContainer1 = new ItemContainer { Name = "ItemContainer1" };
            ItemContainer2 = new ItemContainer { Name = "ItemContainer2" };
            ItemContainer3 = new ItemContainer { Name = "ItemContainer3" };
            ItemContainer4 = new ItemContainer { Name = "ItemContainer4" };
            BtnNuevo = new ButtonItem("BtnNuevo", "Nuevo");
            BtnGuardar = new ButtonItem("BtnGuardar", "Guardar") { Enabled = false };
            BtnEliminar = new ButtonItem("BtnEliminar", "Eliminar") { Enabled = false };
            BtnLimpiar = new ButtonItem("BtnLimpiar", "Limpiar");
            BtnSalir = new ButtonItem("BtnSalir", "Salir");
            ItemContainer2.SubItems.AddRange(new BaseItem[] { BtnNuevo, BtnGuardar, BtnEliminar });
            ItemContainer4.SubItems.AddRange(new BaseItem[] { BtnLimpiar, BtnSalir });
            ItemContainer1.SubItems.AddRange(new BaseItem[] { ItemContainer2, ItemContainer3, ItemContainer4 });
            RibbonControl1.Items.AddRange(new BaseItem[] { ItemContainer1 });

            // Rule header.
            GroupPanel4 = new GroupPanel { Name = "GroupPanel4", Location = new Point(6, 34), Size = new Size(553, 62) };
            LabelX41 = Etiqueta("LabelX41", "ID Regla", 12, 42);
            TxbIDRegla = new TextBoxX { Name = "TxbIDRegla", Location = new Point(80, 40), Size = new Size(90, 20), TabIndex = 0, MaxLength = 9 };
            TxbIDRegla.ButtonCustom.Visible = true;
            LabelX42 = Etiqueta("LabelX42", "Tipo", 185, 42);
            CmbTipo = new ComboBox { Name = "CmbTipo", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(240, 40), Size = new Size(130, 21), TabIndex = 1 };
            LabelX43 = Etiqueta("LabelX43", "Regla", 385, 42);
            CmbRegla = new ComboBox { Name = "CmbRegla", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(430, 40), Size = new Size(120, 21), TabIndex = 2 };
            LabelX1 = Etiqueta("LabelX1", "Estado", 12, 70);
            CmbEstado = new ComboBox { Name = "CmbEstado", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 68), Size = new Size(90, 21), TabIndex = 3 };
            LabelX6 = Etiqueta("LabelX6", "Habilitada", 185, 70);
            ChkHabilitada = new CheckBox { Name = "ChkHabilitada", Location = new Point(245, 68), Size = new Size(20, 20), TabIndex = 4 };
            LblDia = Etiqueta("LblDia", "Día Cobranza", 330, 70);
            DtiDiaCobranza = new DateTimeInput { Name = "DtiDiaCobranza", Format = DateTimePickerFormat.Short, Location = new Point(430, 68), Size = new Size(120, 20), TabIndex = 5 };

            // Weekly tab: a row of weekday captions over a row of check boxes (GroupPanel6).
            TISemanal = new TabItem { Name = "TISemanal", Text = "Semanal" };
            TabControlPanel1 = new TabControlPanel { Name = "TabControlPanel1", TabItem = TISemanal };
            GroupPanel10 = new GroupPanel { Name = "GroupPanel10", Location = new Point(6, 6), Size = new Size(530, 62) };
            GroupPanel6 = new GroupPanel { Name = "GroupPanel6", Text = "Días de la Semana", Location = new Point(6, 72), Size = new Size(530, 50) };
            var panelesSemana = new[] { GroupPanel1 = new GroupPanel(), GroupPanel2 = new GroupPanel(), GroupPanel3 = new GroupPanel(), GroupPanel5 = new GroupPanel(),
                GroupPanel7 = new GroupPanel(), GroupPanel8 = new GroupPanel(), GroupPanel9 = new GroupPanel() };
            var etiquetasSemana = new[] { LabelX2 = new LabelX(), LabelX3 = new LabelX(), LabelX4 = new LabelX(), LabelX5 = new LabelX(),
                LabelX7 = new LabelX(), LabelX8 = new LabelX(), LabelX9 = new LabelX() };
            var diasSemana = new[] { ChkLunesSemanal = new CheckBox(), ChkMartesSemanal = new CheckBox(), ChkMiercolesSemanal = new CheckBox(),
                ChkJuevesSemanal = new CheckBox(), ChkViernesSemanal = new CheckBox(), ChkSabadoSemanal = new CheckBox(), ChkDomingoSemanal = new CheckBox() };
            string[] nombresDia = { "Lunes", "Martes", "Miércoles", "Jueves", "Viernes", "Sábado", "Domingo" };
            int[] numerosPanel = { 1, 2, 3, 5, 7, 8, 9 };
            int[] numerosEtiqueta = { 2, 3, 4, 5, 7, 8, 9 };
            for (int i = 0; i < 7; i++)
            {
                panelesSemana[i].Name = "GroupPanel" + numerosPanel[i];
                panelesSemana[i].Bounds = new Rectangle(6 + i * 74, 12, 70, 42);
                etiquetasSemana[i].Name = "LabelX" + numerosEtiqueta[i];
                etiquetasSemana[i].Text = nombresDia[i];
                etiquetasSemana[i].Bounds = new Rectangle(4, 16, 62, 20);
                panelesSemana[i].Controls.Add(etiquetasSemana[i]);
                GroupPanel10.Controls.Add(panelesSemana[i]);
                diasSemana[i].Name = "Chk" + nombresDia[i].Replace("é", "e").Replace("á", "a") + "Semanal";
                diasSemana[i].Bounds = new Rectangle(32 + i * 74, 20, 20, 20);
                GroupPanel6.Controls.Add(diasSemana[i]);
            }
            TabControlPanel1.Controls.Add(GroupPanel10);
            TabControlPanel1.Controls.Add(GroupPanel6);

            // Monthly tab: days 1 to 30, each a caption panel beside its check box ChkN, all in GroupPanel11.
            TIMensual = new TabItem { Name = "TIMensual", Text = "Mensual" };
            TabControlPanel3 = new TabControlPanel { Name = "TabControlPanel3", TabItem = TIMensual };
            GroupPanel11 = new GroupPanel { Name = "GroupPanel11", Text = "Días del Mes", Dock = DockStyle.Fill };
            var diasMes = new[] {
                Chk1 = new CheckBox(), Chk2 = new CheckBox(), Chk3 = new CheckBox(), Chk4 = new CheckBox(), Chk5 = new CheckBox(), Chk6 = new CheckBox(),
                Chk7 = new CheckBox(), Chk8 = new CheckBox(), Chk9 = new CheckBox(), Chk10 = new CheckBox(), Chk11 = new CheckBox(), Chk12 = new CheckBox(),
                Chk13 = new CheckBox(), Chk14 = new CheckBox(), Chk15 = new CheckBox(), Chk16 = new CheckBox(), Chk17 = new CheckBox(), Chk18 = new CheckBox(),
                Chk19 = new CheckBox(), Chk20 = new CheckBox(), Chk21 = new CheckBox(), Chk22 = new CheckBox(), Chk23 = new CheckBox(), Chk24 = new CheckBox(),
                Chk25 = new CheckBox(), Chk26 = new CheckBox(), Chk27 = new CheckBox(), Chk28 = new CheckBox(), Chk29 = new CheckBox(), Chk30 = new CheckBox() };
            var etiquetasMes = new[] {
                LabelX11 = new LabelX(), LabelX12 = new LabelX(), LabelX13 = new LabelX(), LabelX14 = new LabelX(), LabelX15 = new LabelX(), LabelX16 = new LabelX(),
                LabelX17 = new LabelX(), LabelX18 = new LabelX(), LabelX19 = new LabelX(), LabelX20 = new LabelX(), LabelX21 = new LabelX(), LabelX22 = new LabelX(),
                LabelX23 = new LabelX(), LabelX24 = new LabelX(), LabelX25 = new LabelX(), LabelX26 = new LabelX(), LabelX27 = new LabelX(), LabelX28 = new LabelX(),
                LabelX29 = new LabelX(), LabelX30 = new LabelX(), LabelX31 = new LabelX(), LabelX32 = new LabelX(), LabelX33 = new LabelX(), LabelX34 = new LabelX(),
                LabelX35 = new LabelX(), LabelX36 = new LabelX(), LabelX37 = new LabelX(), LabelX38 = new LabelX(), LabelX39 = new LabelX(), LabelX40 = new LabelX() };
            var panelesMes = new[] {
                GroupPanel12 = new GroupPanel(), GroupPanel13 = new GroupPanel(), GroupPanel14 = new GroupPanel(), GroupPanel15 = new GroupPanel(), GroupPanel16 = new GroupPanel(),
                GroupPanel17 = new GroupPanel(), GroupPanel18 = new GroupPanel(), GroupPanel19 = new GroupPanel(), GroupPanel20 = new GroupPanel(), GroupPanel21 = new GroupPanel(),
                GroupPanel22 = new GroupPanel(), GroupPanel23 = new GroupPanel(), GroupPanel24 = new GroupPanel(), GroupPanel25 = new GroupPanel(), GroupPanel26 = new GroupPanel(),
                GroupPanel27 = new GroupPanel(), GroupPanel28 = new GroupPanel(), GroupPanel29 = new GroupPanel(), GroupPanel30 = new GroupPanel(), GroupPanel31 = new GroupPanel(),
                GroupPanel32 = new GroupPanel(), GroupPanel33 = new GroupPanel(), GroupPanel34 = new GroupPanel(), GroupPanel35 = new GroupPanel(), GroupPanel36 = new GroupPanel(),
                GroupPanel37 = new GroupPanel(), GroupPanel38 = new GroupPanel(), GroupPanel39 = new GroupPanel(), GroupPanel40 = new GroupPanel(), GroupPanel46 = new GroupPanel() };
            for (int d = 1; d <= 30; d++)
            {
                int col = (d - 1) % 6, fila = (d - 1) / 6;
                GroupPanel p = panelesMes[d - 1];
                p.Name = d <= 29 ? "GroupPanel" + (11 + d) : "GroupPanel46";
                p.Bounds = new Rectangle(8 + col * 88, 16 + fila * 60, 50, 42);
                etiquetasMes[d - 1].Name = "LabelX" + (10 + d);
                etiquetasMes[d - 1].Text = d.ToString();
                etiquetasMes[d - 1].Bounds = new Rectangle(4, 16, 40, 20);
                p.Controls.Add(etiquetasMes[d - 1]);
                GroupPanel11.Controls.Add(p);
                diasMes[d - 1].Name = "Chk" + d;
                diasMes[d - 1].Bounds = new Rectangle(62 + col * 88, 30 + fila * 60, 20, 20);
                GroupPanel11.Controls.Add(diasMes[d - 1]);
            }
            TabControlPanel3.Controls.Add(GroupPanel11);

            TabControl2 = new DevComponents.DotNetBar.TabControl { Name = "TabControl2", Location = new Point(6, 100), Size = new Size(553, 390), Visible = false };
            TabControl2.Tabs.AddRange(new BaseItem[] { TISemanal, TIMensual });
            TabControl2.Controls.Add(TabControlPanel1);
            TabControl2.Controls.Add(TabControlPanel3);

            // Status bar with the company name.
            lbNomFantasia = new LabelItem { Name = "lbNomFantasia", ItemAlignment = eItemAlignment.Far };
            Bar2 = new Bar { Name = "Bar2", Dock = DockStyle.Bottom };
            ((ISupportInitialize)Bar2).BeginInit();
            Bar2.Items.AddRange(new BaseItem[] { lbNomFantasia });
            ((ISupportInitialize)Bar2).EndInit();

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(565, 147);
            Controls.AddRange(new Control[] { LabelX41, TxbIDRegla, LabelX42, CmbTipo, LabelX43, CmbRegla, LabelX1, CmbEstado, LabelX6, ChkHabilitada,
                LblDia, DtiDiaCobranza, TabControl2, GroupPanel4, Bar2, RibbonControl1 });
            Name = "FrmCobranzaAuto";
            Text = "Cobranza Automática";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }

        private static LabelX Etiqueta(string nombre, string texto, int x, int y)
        {
            return new LabelX { Name = nombre, Text = texto, Location = new Point(x, y), AutoSize = true };
        }

        // Enter moves on to the next field, as in the ID box.
        private void SiguienteConEnter(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)13) return;
            e.Handled = true;
            SelectNextControl((Control)sender, true, true, true, true);
        }

        private void CmbTipo_KeyPress(object sender, KeyPressEventArgs e) { SiguienteConEnter(sender, e); }
        private void CmbRegla_KeyPress(object sender, KeyPressEventArgs e) { SiguienteConEnter(sender, e); }
        private void CmbEstado_KeyPress(object sender, KeyPressEventArgs e) { SiguienteConEnter(sender, e); }
        private void ChkHabilitada_KeyPress(object sender, KeyPressEventArgs e) { SiguienteConEnter(sender, e); }

        /// <summary>Lists the saved rules; the chosen one is loaded as if its ID had been typed.</summary>
        private void TxbIDRegla_ButtonCustomClick(object sender, EventArgs e)
        {
            var reglas = new DataTable();
            try
            {
                using (var cn = new SqlConnection(MdlVariables.StrCon))
                using (var da = new SqlDataAdapter("SELECT id, tipo, regla, estado, habilitada FROM cobCobranzaAutomatica ORDER BY id", cn))
                    da.Fill(reglas);
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox("Error al consultar: " + ex.Message, "Alerta");
                return;
            }
            using (var dlg = new Form { Text = "Reglas de Cobranza", Size = new Size(380, 300), StartPosition = FormStartPosition.CenterParent })
            {
                var grilla = new DataGridView { Dock = DockStyle.Fill, DataSource = reglas, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                    SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
                grilla.CellDoubleClick += (s, a) => { if (a.RowIndex >= 0) dlg.DialogResult = DialogResult.OK; };
                grilla.KeyDown += (s, a) => { if (a.KeyCode == Keys.Enter) { a.Handled = true; dlg.DialogResult = DialogResult.OK; } };
                dlg.Controls.Add(grilla);
                if (dlg.ShowDialog(this) == DialogResult.OK && grilla.CurrentRow != null)
                {
                    TxbIDRegla.Text = Convert.ToString(grilla.CurrentRow.Cells["id"].Value);
                    Consulta();
                }
            }
        }
    }
}
