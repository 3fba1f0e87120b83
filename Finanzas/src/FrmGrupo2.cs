/*
 * Keeps one group 2 record, keyed by a group 1 code and its own code, in the Grupos instance held
 * in grupo. Leaving either code box, or choosing a code in a lookup dialog, runs Leer, which
 * rebuilds grupo from both codes and fills the group 1 label and the group 2 name. Guardar and
 * Eliminar then act on that instance. Limpiar replaces it with an empty one and clears every box
 * and the label.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Group 2 of the customer groupings (cobGrupo2, under a group 1) over Grupos: the codes read the record on leaving
    /// their boxes (an unknown code is a new one); the group 1 button opens ayuGrupo1, the group 2 button ayuGrupo2 over
    /// the typed group 1; Guardar, Eliminar, Limpiar, Salir.
    /// </summary>
    public class FrmGrupo2 : Office2007Form
    {
        internal IntegerInput txtGrupo1;
        internal LabelX lblNomgru1;
        internal IntegerInput txtGrupo2;
        internal TextBoxX txtNomgru2;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;
        private Grupos grupo;

        public FrmGrupo2()
        {
            InitializeComponent();
            Limpiar();
        }

        private void InitializeComponent()
        {
            txtGrupo1 = new IntegerInput { Location = new Point(90, 12), Width = 100, MinValue = 0 };
            txtGrupo1.ButtonCustom.Visible = true;
            lblNomgru1 = new LabelX { Location = new Point(200, 15), AutoSize = true };
            txtGrupo2 = new IntegerInput { Location = new Point(90, 40), Width = 100, MinValue = 0 };
            txtGrupo2.ButtonCustom.Visible = true;
            txtNomgru2 = new TextBoxX { Location = new Point(90, 68), Width = 280, MaxLength = 100 };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 108), Size = new Size(85, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(100, 108), Size = new Size(85, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(190, 108), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(285, 108), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Grupo 1", Location = new Point(10, 15), AutoSize = true }, txtGrupo1, lblNomgru1,
                new LabelX { Text = "Código", Location = new Point(10, 43), AutoSize = true }, txtGrupo2,
                new LabelX { Text = "Nombre", Location = new Point(10, 71), AutoSize = true }, txtNomgru2,
                BtnGuardar, BtnEliminar, BtnLimpiar, BtnSalir });
            Name = "FrmGrupo2";
            Text = "Grupo 2";
            ClientSize = new Size(385, 146);
            StartPosition = FormStartPosition.CenterScreen;

            txtGrupo1.Leave += (s, e) => Leer();
            txtGrupo2.Leave += (s, e) => Leer();
            txtGrupo1.ButtonCustomClick += (s, e) => BuscarGrupo1();
            txtGrupo2.ButtonCustomClick += (s, e) => BuscarGrupo2();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>Reads the typed codes on a fresh instance: group 1's name, then the record (unknown: a new one).</summary>
        private void Leer()
        {
            grupo = new Grupos(MdlVariables.StrCon) { grupo1 = txtGrupo1.Text, grupo2 = txtGrupo2.Text };
            // The group 1 name only labels the parent. An unknown group 1 blanks the label but
            // does not stop the group 2 read below.
            lblNomgru1.Text = grupo.LeerG1() ? grupo.nomgru1 : "";
            txtNomgru2.Text = grupo.LeerG2() ? grupo.nomgru2 : "";
        }

        private void BuscarGrupo1()
        {
            MdlVariables.codigogru1 = "";
            using (var ayuda = new ayuGrupo1()) ayuda.ShowDialog(this);
            if (string.IsNullOrEmpty(MdlVariables.codigogru1)) return;
            txtGrupo1.Text = MdlVariables.codigogru1;
            Leer();
        }

        private void BuscarGrupo2()
        {
            // The group 2 dialog gets the typed group 1 through this shared field, so it is set
            // before ShowDialog. codigogru2 is emptied so that an empty value afterwards means
            // nothing was picked.
            MdlVariables.codigogru1 = txtGrupo1.Text;
            MdlVariables.codigogru2 = "";
            using (var ayuda = new ayuGrupo2()) ayuda.ShowDialog(this);
            if (string.IsNullOrEmpty(MdlVariables.codigogru2)) return;
            txtGrupo2.Text = MdlVariables.codigogru2;
            Leer();
        }

        private void Guardar()
        {
            // Both codes are required, but the name may be left empty.
            if (txtGrupo1.Text == "" || txtGrupo2.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el grupo 1 y el código", "Alerta");
                return;
            }
            grupo.nomgru2 = txtNomgru2.Text;
            if (grupo.GrabarG2()) MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
        }

        private void Eliminar()
        {
            // The prompt shows the key as group 1, a dash, then group 2; for example, 3-7.
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el grupo " + txtGrupo1.Text + "-" + txtGrupo2.Text + "?", "Confirmación") != (int)DialogResult.Yes) return;
            if (grupo.BorrarG2()) Limpiar();
            else MdlVariables.Alerta_Msgbox("El grupo no existe", "Alerta");
        }

        private void Limpiar()
        {
            grupo = new Grupos(MdlVariables.StrCon);
            txtGrupo1.Text = txtGrupo2.Text = txtNomgru2.Text = lblNomgru1.Text = "";
            txtGrupo1.Focus();
        }
    }
}
