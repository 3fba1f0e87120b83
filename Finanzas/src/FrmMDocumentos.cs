/*
 * Maintains one document type, keyed by group and code, through a Cls_MDocumentos instance held in
 * documento. Leaving either key box reads the record into a fresh instance, and the four editable
 * fields come from it, or are left empty for a new record. Guardar and Eliminar act on the
 * instance from the last read, and Limpiar replaces it with an empty one.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Document types (venDocumentos) over Cls_MDocumentos: group and code read the record on leaving their boxes (an
    /// unknown code is a new one). It shows the fields this program reads; Grabar writes the others as Leer left them.
    /// Guardar, Eliminar, Limpiar, Salir.
    /// </summary>
    public class FrmMDocumentos : Office2007Form
    {
        internal TextBoxX txtGrupo;
        internal TextBoxX txtCoddoc;
        internal TextBoxX txtNombre;
        internal TextBoxX txtAlias;
        internal IntegerInput txtFolio;
        internal IntegerInput txtCodSII;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;
        /// <summary>
        /// Set by Leer and Limpiar; Guardar writes its fields and calls Grabar on it, so values the
        /// form does not show stay as the read left them.
        /// </summary>
        private Cls_MDocumentos documento;

        public FrmMDocumentos()
        {
            InitializeComponent();
            // Limpiar creates the first instance, so Guardar and Eliminar always have one, even
            // before any read.
            Limpiar();
        }

        private void InitializeComponent()
        {
            txtGrupo = new TextBoxX { MaxLength = 10, Width = 100 };
            txtCoddoc = new TextBoxX { MaxLength = 10, Width = 100 };
            txtNombre = new TextBoxX { MaxLength = 100, Width = 280 };
            txtAlias = new TextBoxX { MaxLength = 20, Width = 100 };
            txtFolio = new IntegerInput { MinValue = 0, Width = 100 };
            txtCodSII = new IntegerInput { MinValue = 0, Width = 100 };
            int y = 12;
            foreach (var campo in new[] { new { c = (Control)txtGrupo, t = "Grupo" }, new { c = (Control)txtCoddoc, t = "Código" },
                new { c = (Control)txtNombre, t = "Nombre" }, new { c = (Control)txtAlias, t = "Alias" },
                new { c = (Control)txtFolio, t = "Folio actual" }, new { c = (Control)txtCodSII, t = "Código SII" } })
            {
                Controls.Add(new LabelX { Text = campo.t, Location = new Point(10, y + 3), AutoSize = true });
                campo.c.Location = new Point(90, y);
                Controls.Add(campo.c);
                y += 28;
            }
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, y + 12), Size = new Size(85, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(100, y + 12), Size = new Size(85, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(190, y + 12), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(285, y + 12), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] { BtnGuardar, BtnEliminar, BtnLimpiar, BtnSalir });
            Name = "FrmMDocumentos";
            Text = "Documentos";
            ClientSize = new Size(385, y + 50);
            StartPosition = FormStartPosition.CenterScreen;

            txtGrupo.Leave += (s, e) => Leer();
            txtCoddoc.Leave += (s, e) => Leer();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>Reads the typed group and code on a fresh instance; an unknown code leaves the fields empty for a new record.</summary>
        private void Leer()
        {
            // Every leave of either box builds a new instance, so the record used is the one for
            // the last group and code read.
            documento = new Cls_MDocumentos(MdlVariables.StrCon) { Grupo = txtGrupo.Text, coddoc = txtCoddoc.Text };
            bool existe = documento.Leer();
            txtNombre.Text = existe ? documento.Nombre : "";
            txtAlias.Text = existe ? documento.Alias_doc : "";
            txtFolio.Text = existe ? documento.Folio : "";
            txtCodSII.Text = existe ? documento.CodSII : "";
        }

        private void Guardar()
        {
            // Only checks that the boxes are not empty; the key saved is the one of the last read,
            // not edits made after it.
            if (txtGrupo.Text.Trim() == "" || txtCoddoc.Text.Trim() == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el grupo y el código", "Alerta");
                return;
            }
            documento.Nombre = txtNombre.Text;
            documento.Alias_doc = txtAlias.Text;
            documento.Folio = txtFolio.Text;
            // CodSII is taken from the control's integer value, while Folio is taken from its
            // text.
            documento.CodSII = txtCodSII.Value.ToString();
            if (documento.Grabar()) MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
        }

        private void Eliminar()
        {
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el documento " + txtGrupo.Text + "-" + txtCoddoc.Text + "?", "Confirmación") != (int)DialogResult.Yes) return;
            // A false result from Borrar is reported as a document that does not exist.
            if (documento.Borrar()) Limpiar();
            else MdlVariables.Alerta_Msgbox("El documento no existe", "Alerta");
        }

        private void Limpiar()
        {
            // A new instance with no key, so a later save needs a read first to set the group and
            // code.
            documento = new Cls_MDocumentos(MdlVariables.StrCon);
            txtGrupo.Text = txtCoddoc.Text = txtNombre.Text = txtAlias.Text = txtFolio.Text = txtCodSII.Text = "";
            txtGrupo.Focus();
        }
    }
}
