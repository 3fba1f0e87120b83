/*
 * Edits finConceptos records through clsConceptos, keyed by the tipo chosen in the combo and the
 * numeric código. Picking a tipo or leaving the code box calls Leer, which fills the fields when
 * the concept exists. Guardar copies the fields onto a fresh clsConceptos and calls Grabar.
 * Eliminar reads the concept, asks for confirmation and calls Borrar.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// Concepts (finConceptos) over clsConceptos, keyed by tipo and código. The tipo captions follow what the program lists
    /// under each: 1 cheque payments, 2 cargos and other payments, 3 abonos and documents, 4 inscriptions.
    /// </summary>
    public class FrmConceptos : Office2007Form
    {
        internal ComboBoxEx cmbTipo;
        internal IntegerInput txtCodigo;
        internal TextBoxX txtDescripcion;
        internal IntegerInput txtCuentaContable;
        internal IntegerInput txtDocsii;
        internal IntegerInput txtUnineg;
        internal IntegerInput txtItem;
        internal IntegerInput txtAnalisis;
        internal IntegerInput txtMoneda;
        internal IntegerInput txtFlujo;
        internal IntegerInput txtFormaPago;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnImprimir;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;

        public FrmConceptos()
        {
            InitializeComponent();
            var tipos = new DataTable();
            tipos.Columns.Add("tipo", typeof(int));
            tipos.Columns.Add("descripcion", typeof(string));
            tipos.Rows.Add(1, "PAGO CON CHEQUE");
            tipos.Rows.Add(2, "CARGO / OTROS PAGOS");
            tipos.Rows.Add(3, "ABONO / DOCUMENTOS");
            tipos.Rows.Add(4, "INSCRIPCIÓN");
            // Display and value members are set before DataSource, so the combo binds to the tipo
            // column from the start.
            cmbTipo.DisplayMember = "descripcion";
            cmbTipo.ValueMember = "tipo";
            cmbTipo.DataSource = tipos;
        }

        private void InitializeComponent()
        {
            cmbTipo = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList };
            txtCodigo = new IntegerInput();
            txtDescripcion = new TextBoxX { MaxLength = 100 };
            txtCuentaContable = new IntegerInput();
            txtDocsii = new IntegerInput();
            txtUnineg = new IntegerInput();
            txtItem = new IntegerInput();
            txtAnalisis = new IntegerInput();
            txtMoneda = new IntegerInput();
            txtFlujo = new IntegerInput();
            txtFormaPago = new IntegerInput();
            var campos = new[] {
                Tuple.Create((Control)cmbTipo, "Tipo", 200), Tuple.Create((Control)txtCodigo, "Código", 100),
                Tuple.Create((Control)txtDescripcion, "Descripción", 300), Tuple.Create((Control)txtCuentaContable, "Cuenta contable", 100),
                Tuple.Create((Control)txtDocsii, "Documento SII", 60), Tuple.Create((Control)txtUnineg, "Unidad negocio", 60),
                Tuple.Create((Control)txtItem, "Ítem", 60), Tuple.Create((Control)txtAnalisis, "Análisis", 60),
                Tuple.Create((Control)txtMoneda, "Moneda", 60), Tuple.Create((Control)txtFlujo, "Cuenta flujo", 100),
                Tuple.Create((Control)txtFormaPago, "Forma de pago", 60) };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new LabelX { Text = campos[i].Item2, Location = new Point(10, 15 + i * 26), AutoSize = true });
                campos[i].Item1.Location = new Point(130, 12 + i * 26);
                campos[i].Item1.Width = campos[i].Item3;
                Controls.Add(campos[i].Item1);
            }
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 305), Size = new Size(80, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(95, 305), Size = new Size(80, 26) };
            BtnImprimir = new ButtonX { Text = "Imprimir", Location = new Point(180, 305), Size = new Size(80, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(265, 305), Size = new Size(80, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(360, 305), Size = new Size(70, 26) };
            Controls.AddRange(new Control[] { BtnGuardar, BtnEliminar, BtnImprimir, BtnLimpiar, BtnSalir });
            Name = "FrmConceptos";
            Text = "Conceptos";
            ClientSize = new Size(442, 342);
            StartPosition = FormStartPosition.CenterScreen;

            cmbTipo.SelectionChangeCommitted += (s, e) => Leer();
            txtCodigo.Leave += (s, e) => Leer();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnImprimir.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(12, this);
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// The tipo is the combo's value as text (for example "3" for ABONO / DOCUMENTOS), and the
        /// código is the raw text of the integer box.
        /// </summary>
        private clsConceptos Concepto() => new clsConceptos(MdlVariables.StrCon) { tipo = Convert.ToString(cmbTipo.SelectedValue), codigo = txtCodigo.Text };

        /// <summary>True when the concept of the tipo and código chosen exists, and shows it; an unknown code is a new concept.</summary>
        private bool Leer(clsConceptos concepto = null)
        {
            // With no code or no tipo nothing is read, and the fields keep what they hold.
            if (txtCodigo.Text == "" || cmbTipo.SelectedValue == null) return false;
            // Eliminar passes its own object here, so the descripcion it asks about is the one
            // just read from that object.
            concepto = concepto ?? Concepto();
            if (!concepto.Leer()) return false;
            txtDescripcion.Text = concepto.descripcion;
            txtCuentaContable.Text = concepto.cuentaContable;
            txtDocsii.Value = concepto.docsii;
            txtUnineg.Value = concepto.unineg;
            txtItem.Value = concepto.item;
            txtAnalisis.Value = concepto.analisis;
            txtMoneda.Value = concepto.moneda;
            txtFlujo.Value = concepto.flujo;
            txtFormaPago.Value = concepto.formaPago;
            return true;
        }

        private void Guardar()
        {
            if (txtCodigo.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el código del concepto", "Alerta");
                return;
            }
            var concepto = Concepto();
            // Leer is called on the same object before the fields are copied. Its result is not
            // checked, so a new code also reaches Grabar.
            concepto.Leer();
            concepto.descripcion = txtDescripcion.Text;
            concepto.cuentaContable = txtCuentaContable.Text;
            concepto.docsii = txtDocsii.Value;
            concepto.unineg = txtUnineg.Value;
            concepto.item = txtItem.Value;
            concepto.analisis = txtAnalisis.Value;
            concepto.moneda = txtMoneda.Value;
            concepto.flujo = txtFlujo.Value;
            concepto.formaPago = txtFormaPago.Value;
            // A false from Grabar is reported as a missing cuenta contable, whatever the cause
            // was.
            if (!concepto.Grabar())
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar el concepto: ingrese la cuenta contable", "Alerta");
                return;
            }
            MdlVariables.Info_Msgbox("Concepto grabado", "Conceptos");
        }

        private void Eliminar()
        {
            var concepto = Concepto();
            if (!Leer(concepto))
            {
                MdlVariables.Alerta_Msgbox("El concepto no existe", "Alerta");
                return;
            }
            // Anything other than Yes from the question leaves the concept in place.
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar el concepto " + concepto.descripcion + "?", "Confirmación") != (int)DialogResult.Yes) return;
            concepto.Borrar();
            Limpiar();
        }

        private void Limpiar()
        {
            // Only direct children of the form that derive from TextBox are emptied. The tipo
            // combo keeps its selection.
            foreach (Control c in Controls)
                if (c is TextBox) c.Text = "";
            txtCodigo.Focus();
        }
    }
}
