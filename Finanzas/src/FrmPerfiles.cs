/*
 * Shows a profile's name for a typed code. Leaving the code box, or picking a profile through
 * AyuPerfiles, runs Leer, which fetches the whole profile list and matches the box's text against
 * each row's Codigo. Limpiar empties both boxes and puts the focus back on the code.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// User profiles, read only (the program only reads them): the code, whose button opens AyuPerfiles, shows the
    /// profile's name from sp_cobPerfilesSelAll on leaving the box; Limpiar, Salir.
    /// </summary>
    public class FrmPerfiles : Office2007Form
    {
        internal IntegerInput txtCodigo;
        internal TextBoxX txtNombre;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;

        public FrmPerfiles()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtCodigo = new IntegerInput { Location = new Point(90, 12), Width = 100, MinValue = 0 };
            txtCodigo.ButtonCustom.Visible = true;
            txtNombre = new TextBoxX { Location = new Point(90, 40), Width = 280, ReadOnly = true };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(190, 80), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(285, 80), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Código", Location = new Point(10, 15), AutoSize = true }, txtCodigo,
                new LabelX { Text = "Nombre", Location = new Point(10, 43), AutoSize = true }, txtNombre,
                BtnLimpiar, BtnSalir });
            Name = "FrmPerfiles";
            Text = "Perfiles";
            ClientSize = new Size(385, 118);
            StartPosition = FormStartPosition.CenterScreen;

            txtCodigo.Leave += (s, e) => Leer();
            txtCodigo.ButtonCustomClick += (s, e) => Buscar();
            BtnLimpiar.Click += (s, e) => { txtCodigo.Text = txtNombre.Text = ""; txtCodigo.Focus(); };
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>The name of the typed profile from the profile list; empty when the code is unknown.</summary>
        private void Leer()
        {
            // The match compares text exactly, so an unknown or empty code finds no row. The full
            // list is queried again on every call.
            var perfil = FrmCentralizacionBase.Consulta("sp_cobPerfilesSelAll").Rows.Cast<DataRow>()
                .FirstOrDefault(r => Convert.ToString(r["Codigo"]) == txtCodigo.Text);
            txtNombre.Text = perfil == null ? "" : Convert.ToString(perfil["Nombre"]);
        }

        private void Buscar()
        {
            // Cleared first, so closing the help without a choice leaves it empty and the method
            // returns with nothing changed.
            MdlVariables.perfil = "";
            using (var ayuda = new AyuPerfiles()) ayuda.ShowDialog(this);
            if (string.IsNullOrEmpty(MdlVariables.perfil)) return;
            txtCodigo.Text = MdlVariables.perfil;
            Leer();
        }
    }
}
