/*
 * Lets the user create, view, save and delete collection action types, each identified by an
 * integer code. Every action builds a new ClsTipoGestion from the code box and the shared
 * connection string, so no record object is kept between actions. The lookup button opens
 * ayuTipoGestiones, which passes the chosen code back through MdlVariables.retornoInteger. Leaving
 * the code box loads the description.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>Collection action types (cobTipoGestion) over ClsTipoGestion, with ayuTipoGestiones as the code's lookup.</summary>
    public class FrmTipoGestiones : Office2007Form
    {
        internal IntegerInput txtCodpag;
        internal TextBoxX txtDescripcion;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnImprimir;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;

        public FrmTipoGestiones()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtCodpag = new IntegerInput { Location = new Point(90, 12), Width = 100 };
            txtCodpag.ButtonCustom.Visible = true;
            txtDescripcion = new TextBoxX { Location = new Point(90, 42), Width = 330, MaxLength = 100 };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 80), Size = new Size(80, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(95, 80), Size = new Size(80, 26) };
            BtnImprimir = new ButtonX { Text = "Imprimir", Location = new Point(180, 80), Size = new Size(80, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(265, 80), Size = new Size(80, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(350, 80), Size = new Size(70, 26) };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Código", Location = new Point(10, 15), AutoSize = true }, txtCodpag,
                new LabelX { Text = "Descripción", Location = new Point(10, 45), AutoSize = true }, txtDescripcion,
                BtnGuardar, BtnEliminar, BtnImprimir, BtnLimpiar, BtnSalir });
            Name = "FrmTipoGestiones";
            Text = "Tipo de Gestión";
            ClientSize = new Size(432, 116);
            StartPosition = FormStartPosition.CenterScreen;

            txtCodpag.ButtonCustomClick += (s, e) => Buscar();
            txtCodpag.Leave += (s, e) => Leer();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnImprimir.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(11, this);
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// codtipoges takes the box's text as typed, so an empty box gives an empty code.
        /// </summary>
        private ClsTipoGestion Gestion() => new ClsTipoGestion(MdlVariables.StrCon) { codtipoges = txtCodpag.Text };

        private void Buscar()
        {
            // Reset before the dialog so that closing it without a choice leaves 0 and the method
            // returns without touching the form.
            MdlVariables.retornoInteger = 0;
            using (var ayuda = new ayuTipoGestiones()) ayuda.ShowDialog(this);
            if (MdlVariables.retornoInteger == 0) return;
            txtCodpag.Value = MdlVariables.retornoInteger;
            Leer();
        }

        /// <summary>Shows the description of the code typed; an unknown code is a new type.</summary>
        private void Leer()
        {
            if (txtCodpag.Text == "") return;
            var gestion = Gestion();
            // When no record matches the code, the description box keeps whatever it already
            // holds.
            if (gestion.Leer()) txtDescripcion.Text = gestion.nomtipoges;
        }

        private void Guardar()
        {
            if (txtCodpag.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el código del tipo de gestión", "Alerta");
                return;
            }
            var gestion = Gestion();
            // loging is set only when the read finds no record, while logmod is set on every save.
            if (!gestion.Leer()) gestion.loging = MdlVariables.login_id;
            gestion.logmod = MdlVariables.login_id;
            gestion.nomtipoges = txtDescripcion.Text;
            if (!gestion.Grabar())
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar el tipo de gestión", "Alerta");
                return;
            }
            MdlVariables.Info_Msgbox("Tipo de gestión grabado", "Tipo de Gestión");
        }

        private void Eliminar()
        {
            var gestion = Gestion();
            if (!gestion.Leer())
            {
                MdlVariables.Alerta_Msgbox("El tipo de gestión no existe", "Alerta");
                return;
            }
            // The dialog result is compared as an int against DialogResult.Yes, and any other
            // answer cancels.
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el tipo de gestión " + gestion.nomtipoges + "?", "Confirmación") != (int)DialogResult.Yes) return;
            // The form is cleared only when Borrar reports success.
            if (gestion.Borrar()) Limpiar();
        }

        private void Limpiar()
        {
            txtCodpag.Text = txtDescripcion.Text = "";
            txtCodpag.Focus();
        }
    }
}
