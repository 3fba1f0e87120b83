/*
 * Maintains the commitment types: the user types or picks a code, Leer shows its description, and
 * Guardar, Eliminar and Limpiar act on that same code. Each action builds a fresh UniNeg through
 * Compromiso, so the code box is the only state kept between calls.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>Commitment types (cobCompromisos) over UniNeg's compromiso calls, with ayuTiposCompromiso as the code's lookup.</summary>
    public class FrmTipoCompromiso : Office2007Form
    {
        internal IntegerInput txtCodcen;
        internal TextBoxX txtDescripcion;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnImprimir;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;

        public FrmTipoCompromiso()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtCodcen = new IntegerInput { Location = new Point(90, 12), Width = 100 };
            txtCodcen.ButtonCustom.Visible = true;
            txtDescripcion = new TextBoxX { Location = new Point(90, 42), Width = 330, MaxLength = 100 };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 80), Size = new Size(80, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(95, 80), Size = new Size(80, 26) };
            BtnImprimir = new ButtonX { Text = "Imprimir", Location = new Point(180, 80), Size = new Size(80, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(265, 80), Size = new Size(80, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(350, 80), Size = new Size(70, 26) };
            Controls.AddRange(new Control[] {
                new LabelX { Text = "Código", Location = new Point(10, 15), AutoSize = true }, txtCodcen,
                new LabelX { Text = "Descripción", Location = new Point(10, 45), AutoSize = true }, txtDescripcion,
                BtnGuardar, BtnEliminar, BtnImprimir, BtnLimpiar, BtnSalir });
            Name = "FrmTipoCompromiso";
            Text = "Tipo de Compromiso";
            ClientSize = new Size(432, 116);
            StartPosition = FormStartPosition.CenterScreen;

            txtCodcen.ButtonCustomClick += (s, e) => Buscar();
            txtCodcen.Leave += (s, e) => Leer();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnImprimir.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(10, this);
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// Each call yields a new object keyed only by the code text; its description stays unset
        /// until LeerCompromiso fills it.
        /// </summary>
        private UniNeg Compromiso() => new UniNeg(MdlVariables.StrCon) { codcom = txtCodcen.Text };

        private void Buscar()
        {
            // The lookup hands its choice back through this shared field, and zero means nothing
            // was chosen. Resetting it first keeps a value left by an earlier lookup from being
            // loaded again.
            MdlVariables.retornoInteger = 0;
            using (var ayuda = new ayuTiposCompromiso()) ayuda.ShowDialog(this);
            if (MdlVariables.retornoInteger == 0) return;
            txtCodcen.Value = MdlVariables.retornoInteger;
            Leer();
        }

        /// <summary>Shows the description of the code typed; an unknown code is a new type.</summary>
        private void Leer()
        {
            if (txtCodcen.Text == "") return;
            var compromiso = Compromiso();
            if (compromiso.LeerCompromiso()) txtDescripcion.Text = compromiso.nomcom;
        }

        private void Guardar()
        {
            if (txtCodcen.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el código del tipo de compromiso", "Alerta");
                return;
            }
            var compromiso = Compromiso();
            // Reading first loads any stored record, so only the description changes. Its result
            // is not needed because GrabarCompromiso runs either way.
            compromiso.LeerCompromiso();
            compromiso.nomcom = txtDescripcion.Text;
            if (compromiso.GrabarCompromiso()) MdlVariables.Info_Msgbox("Tipo de compromiso grabado", "Tipo de Compromiso");
        }

        private void Eliminar()
        {
            var compromiso = Compromiso();
            // The empty check comes first, so a blank code never reaches LeerCompromiso.
            if (txtCodcen.Text == "" || !compromiso.LeerCompromiso())
            {
                MdlVariables.Alerta_Msgbox("El tipo de compromiso no existe", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el tipo de compromiso " + compromiso.nomcom + "?", "Confirmación") != (int)DialogResult.Yes) return;
            compromiso.BorrarCompromiso();
            Limpiar();
        }

        private void Limpiar()
        {
            txtCodcen.Text = txtDescripcion.Text = "";
            txtCodcen.Focus();
        }
    }
}
