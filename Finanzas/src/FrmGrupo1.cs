/*
 * Keeps one group 1 record in the Grupos instance held in grupo. Leaving the code box, or picking
 * a code in the lookup dialog, runs Leer, which rebuilds grupo for the typed code. Guardar and
 * Eliminar then act on that instance, and Limpiar swaps in an empty one and clears the boxes.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Group 1 of the customer groupings (cobGrupo1) over Grupos: the code reads its record on leaving the box (an unknown
    /// code is a new one) and its button opens ayuGrupo1; Guardar, Eliminar, Limpiar, Salir.
    /// </summary>
    public class FrmGrupo1 : Office2007Form
    {
        internal IntegerInput txtGrupo1;
        internal TextBoxX txtNomgru1;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;
        /// <summary>
        /// Never null once the constructor's Limpiar has run. Guardar and Eliminar use whatever
        /// code it was last built with, not what the box shows at that moment.
        /// </summary>
        private Grupos grupo;

        public FrmGrupo1()
        {
            InitializeComponent();
            Limpiar();
        }

        private void InitializeComponent()
        {
            txtGrupo1 = new IntegerInput { Location = new Point(90, 12), Width = 100, MinValue = 0 };
            txtGrupo1.ButtonCustom.Visible = true;
            txtNomgru1 = new TextBoxX { Location = new Point(90, 40), Width = 280, MaxLength = 100 };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 80), Size = new Size(85, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(100, 80), Size = new Size(85, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(190, 80), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(285, 80), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Código", Location = new Point(10, 15), AutoSize = true }, txtGrupo1,
                new LabelX { Text = "Nombre", Location = new Point(10, 43), AutoSize = true }, txtNomgru1,
                BtnGuardar, BtnEliminar, BtnLimpiar, BtnSalir });
            Name = "FrmGrupo1";
            Text = "Grupo 1";
            ClientSize = new Size(385, 118);
            StartPosition = FormStartPosition.CenterScreen;

            txtGrupo1.Leave += (s, e) => Leer();
            txtGrupo1.ButtonCustomClick += (s, e) => Buscar();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>Reads the typed code on a fresh instance; an unknown code leaves the name empty for a new record.</summary>
        private void Leer()
        {
            grupo = new Grupos(MdlVariables.StrCon) { grupo1 = txtGrupo1.Text };
            txtNomgru1.Text = grupo.LeerG1() ? grupo.nomgru1 : "";
        }

        private void Buscar()
        {
            // Emptied first so that, once the dialog closes, an empty value means no code was
            // chosen and the typed code stays as it was.
            MdlVariables.codigogru1 = "";
            using (var ayuda = new ayuGrupo1()) ayuda.ShowDialog(this);
            if (string.IsNullOrEmpty(MdlVariables.codigogru1)) return;
            txtGrupo1.Text = MdlVariables.codigogru1;
            Leer();
        }

        private void Guardar()
        {
            if (txtGrupo1.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el código", "Alerta");
                return;
            }
            // Only the name is copied here. The code reached grupo through Leer, which runs when
            // focus leaves the code box for this button.
            grupo.nomgru1 = txtNomgru1.Text;
            if (grupo.GrabarG1()) MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
        }

        private void Eliminar()
        {
            // The message helper returns an int, which is compared with the DialogResult.Yes
            // value; any other answer leaves the record alone.
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el grupo " + txtGrupo1.Text + "?", "Confirmación") != (int)DialogResult.Yes) return;
            if (grupo.BorrarG1()) Limpiar();
            else MdlVariables.Alerta_Msgbox("El grupo no existe", "Alerta");
        }

        private void Limpiar()
        {
            grupo = new Grupos(MdlVariables.StrCon);
            txtGrupo1.Text = txtNomgru1.Text = "";
            txtGrupo1.Focus();
        }
    }
}
