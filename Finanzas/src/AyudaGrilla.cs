using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Finanzas
{
    /// <summary>
    /// Lookup over a list the subclass reads (Leer, with the form's Tag): typing in the grid opens the search box, Enter there
    /// filters on the column the typing began in; Enter or a double-click on a row hands it to Elegir and closes.
    /// </summary>
    public abstract class AyudaGrilla : Office2007Form
    {
        internal DataGridViewX dgvAyuda;
        internal Panel Pn_Buscar;
        internal TextBoxX txtBuscar;
        internal ButtonX ButtonX5;
        internal LabelX lbNomFantasia;
        private DataTable datos;
        private int colum;

        protected AyudaGrilla(string nombre, string titulo, DataGridViewTextBoxColumn codigo)
        {
            dgvAyuda = new DataGridViewX { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false, BackgroundColor = Color.Lavender, AutoGenerateColumns = false };
            dgvAyuda.Columns.Add(codigo);
            dgvAyuda.Columns.Add(new DataGridViewTextBoxColumn { Name = "descripcion", DataPropertyName = "descripcion", HeaderText = "Descripción", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            txtBuscar = new TextBoxX { Location = new Point(7, 8), Width = 200, CharacterCasing = CharacterCasing.Upper };
            ButtonX5 = new ButtonX { Text = "X", Location = new Point(213, 7), Size = new Size(23, 22) };
            Pn_Buscar = new Panel { Location = new Point(31, 12), Size = new Size(247, 40), BorderStyle = BorderStyle.Fixed3D, Visible = false };
            Pn_Buscar.Controls.AddRange(new Control[] { txtBuscar, ButtonX5 });
            lbNomFantasia = new LabelX { Dock = DockStyle.Bottom, Height = 19, TextAlign = ContentAlignment.MiddleRight };
            Controls.Add(Pn_Buscar);
            Controls.Add(dgvAyuda);
            Controls.Add(lbNomFantasia);
            Name = nombre;
            Text = titulo;
            ClientSize = new Size(420, 300);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;

            Load += (s, e) => Cargar();
            dgvAyuda.KeyPress += (s, e) =>
            {
                if (e.KeyChar < ' ' || e.KeyChar > '~' || dgvAyuda.CurrentCell == null) return;
                colum = dgvAyuda.CurrentCell.ColumnIndex;
                Pn_Buscar.Visible = true;
                Pn_Buscar.BringToFront();
                txtBuscar.Text = e.KeyChar.ToString();
                txtBuscar.Focus();
                txtBuscar.SelectionStart = 1;
            };
            txtBuscar.KeyPress += (s, e) =>
            {
                if (e.KeyChar != (char)13) return;
                datos.DefaultView.RowFilter = "CONVERT([" + dgvAyuda.Columns[colum].DataPropertyName + "], 'System.String') LIKE '%"
                    + System.Text.RegularExpressions.Regex.Replace(txtBuscar.Text.Trim(), @"[\*%\[\]]", "[$0]").Replace("'", "''") + "%'";
                Pn_Buscar.Visible = false;
                dgvAyuda.Focus();
            };
            ButtonX5.Click += (s, e) => Pn_Buscar.Visible = false;
            dgvAyuda.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Elegir(); };
            dgvAyuda.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Elegir(); } };
        }

        /// <summary>The rows to pick from.</summary>
        protected abstract DataTable Leer();

        /// <summary>Leaves the picked row where the caller reads it.</summary>
        protected abstract void Devolver(DataGridViewRow fila);

        private void Cargar()
        {
            lbNomFantasia.Text = My.MyProject.Forms.FrmMenuprincipal.unRegistro.nombrefantasia.ToUpper();
            try
            {
                datos = Leer();
                dgvAyuda.DataSource = datos.DefaultView;
            }
            catch (Exception ex)
            {
                MdlVariables.Alerta_Msgbox(ex.Message, "Alerta");
            }
        }

        private void Elegir()
        {
            if (dgvAyuda.CurrentRow == null) return;
            Devolver(dgvAyuda.CurrentRow);
            Close();
        }
    }
}
