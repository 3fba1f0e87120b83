/*
 * Edits one payment-terms record, keyed by the code in txtCodpag. The code is typed or picked in
 * AyuFormaPago, and leaving the code field loads the record. Guardar writes the fields back, and
 * Eliminar deletes the record after a confirmation. Every action builds a fresh FormaPago through
 * Condicion, so the form keeps no record state between clicks and each action rereads the database
 * by code. The three flags are stored as the strings "1"/"0". Imprimir sends the form to
 * FrmMenuprincipal.Informe(9, this).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>Payment terms (venCondicionPago) over FormaPago, with AyuFormaPago as the code's lookup.</summary>
    public class FrmFormaPago : Office2007Form
    {
        internal IntegerInput txtCodpag;
        internal TextBoxX txtNompag;
        internal IntegerInput txtCandia;
        internal IntegerInput txtTippag;
        internal TextBoxX txtComent;
        internal IntegerInput txtCuentacontable;
        internal IntegerInput txtCuentacomisionbancaria;
        internal IntegerInput txtCuentagastosfactoring;
        internal IntegerInput txtConceptoCartola;
        internal CheckBoxX chkDepositable;
        internal CheckBoxX chkDctoaFecha;
        internal CheckBoxX chkPagoKhipu;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnImprimir;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnSalir;
        /// <summary>Account ranges of bank fees (cm) and factoring expenses (fg) that FormaPago.LeerCtasFactoring reads.</summary>
        public int cmIni, cmFin, fgIni, fgFin;

        public FrmFormaPago()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtCodpag = new IntegerInput();
            txtCodpag.ButtonCustom.Visible = true;
            txtNompag = new TextBoxX { MaxLength = 100 };
            txtCandia = new IntegerInput();
            txtTippag = new IntegerInput();
            txtComent = new TextBoxX { MaxLength = 255 };
            txtCuentacontable = new IntegerInput();
            txtCuentacomisionbancaria = new IntegerInput();
            txtCuentagastosfactoring = new IntegerInput();
            txtConceptoCartola = new IntegerInput();
            chkDepositable = new CheckBoxX { Text = "Depositable", AutoSize = true, Location = new Point(10, 252) };
            chkDctoaFecha = new CheckBoxX { Text = "Documento a fecha", AutoSize = true, Location = new Point(130, 252) };
            chkPagoKhipu = new CheckBoxX { Text = "Pago Khipu", AutoSize = true, Location = new Point(290, 252) };
            var campos = new[] {
                Tuple.Create((Control)txtCodpag, "Código", 100), Tuple.Create((Control)txtNompag, "Nombre", 300),
                Tuple.Create((Control)txtCandia, "Días", 60), Tuple.Create((Control)txtTippag, "Tipo de pago", 60),
                Tuple.Create((Control)txtComent, "Comentario", 300), Tuple.Create((Control)txtCuentacontable, "Cuenta contable", 100),
                Tuple.Create((Control)txtCuentacomisionbancaria, "Cta. comisión banco", 100), Tuple.Create((Control)txtCuentagastosfactoring, "Cta. gastos factoring", 100),
                Tuple.Create((Control)txtConceptoCartola, "Concepto cartola", 100) };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new LabelX { Text = campos[i].Item2, Location = new Point(10, 15 + i * 26), AutoSize = true });
                campos[i].Item1.Location = new Point(140, 12 + i * 26);
                campos[i].Item1.Width = campos[i].Item3;
                Controls.Add(campos[i].Item1);
            }
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 285), Size = new Size(80, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(95, 285), Size = new Size(80, 26) };
            BtnImprimir = new ButtonX { Text = "Imprimir", Location = new Point(180, 285), Size = new Size(80, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(265, 285), Size = new Size(80, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(370, 285), Size = new Size(70, 26) };
            Controls.AddRange(new Control[] { chkDepositable, chkDctoaFecha, chkPagoKhipu, BtnGuardar, BtnEliminar, BtnImprimir, BtnLimpiar, BtnSalir });
            Name = "FrmFormaPago";
            Text = "Condición de Pago";
            ClientSize = new Size(452, 322);
            StartPosition = FormStartPosition.CenterScreen;

            txtCodpag.ButtonCustomClick += (s, e) => Buscar();
            txtCodpag.Leave += (s, e) => Leer();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnImprimir.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(9, this);
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// Only codpag is set, so the object's other values come from Leer or from the form, never
        /// from an earlier action.
        /// </summary>
        private FormaPago Condicion() => new FormaPago(MdlVariables.StrCon) { codpag = txtCodpag.Text };

        private void Buscar()
        {
            // The shared code is cleared before the dialog runs, so an earlier pick is not reused.
            // An empty result or "0" means nothing was chosen.
            MdlVariables.codigopag = "";
            using (var ayuda = new AyuFormaPago()) ayuda.ShowDialog(this);
            if (string.IsNullOrEmpty(MdlVariables.codigopag) || MdlVariables.codigopag == "0") return;
            txtCodpag.Text = MdlVariables.codigopag;
            Leer();
        }

        /// <summary>Shows the terms of the code typed; an unknown code is a new one.</summary>
        private void Leer()
        {
            var condicion = Condicion();
            // When no record exists, the fields keep whatever they held, and that becomes the
            // start of a new record.
            if (!condicion.Leer()) return;
            txtNompag.Text = condicion.nompag;
            txtCandia.Text = condicion.candia;
            txtTippag.Text = condicion.tippag;
            txtComent.Text = condicion.coment;
            txtCuentacontable.Text = condicion.cuentacontable;
            txtCuentacomisionbancaria.Text = condicion.cuentacomisionbancaria;
            txtCuentagastosfactoring.Text = condicion.cuentagastosfactoring;
            txtConceptoCartola.Text = condicion.ConceptoCartola;
            chkDepositable.Checked = condicion.depositable == "1";
            chkDctoaFecha.Checked = condicion.DctoaFecha == "1";
            chkPagoKhipu.Checked = condicion.pagoKhipu == "1";
        }

        private void Guardar()
        {
            if (txtCodpag.Text == "")
            {
                MdlVariables.Alerta_Msgbox("Ingrese el código de la condición de pago", "Alerta");
                return;
            }
            var condicion = Condicion();
            // One timestamp of the form yyyyMMdd HH:mm:ss serves as both the creation and
            // modification time of a new record.
            string ahora = DateTime.Now.ToString("yyyyMMdd HH:mm:ss");
            // Leer returning false means the record is new, so creator and creation time are set
            // only then. An existing record keeps the values Leer loaded.
            if (!condicion.Leer())
            {
                condicion.loging = MdlVariables.login_id;
                condicion.fecing = ahora;
            }
            condicion.logmod = MdlVariables.login_id;
            condicion.fecmod = ahora;
            condicion.nompag = txtNompag.Text;
            // Numeric fields are saved from the inputs' Value as integer text, not from their
            // display text.
            condicion.candia = txtCandia.Value.ToString();
            condicion.tippag = txtTippag.Value.ToString();
            condicion.coment = txtComent.Text;
            condicion.cuentacontable = txtCuentacontable.Value.ToString();
            condicion.cuentacomisionbancaria = txtCuentacomisionbancaria.Value.ToString();
            condicion.cuentagastosfactoring = txtCuentagastosfactoring.Value.ToString();
            condicion.ConceptoCartola = txtConceptoCartola.Value.ToString();
            // The flags are written as "1"/"0", the same values Leer compares against.
            condicion.depositable = chkDepositable.Checked ? "1" : "0";
            condicion.DctoaFecha = chkDctoaFecha.Checked ? "1" : "0";
            condicion.pagoKhipu = chkPagoKhipu.Checked ? "1" : "0";
            if (!condicion.Grabar())
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar la condición de pago", "Alerta");
                return;
            }
            MdlVariables.Info_Msgbox("Condición de pago grabada", "Condición de Pago");
        }

        private void Eliminar()
        {
            var condicion = Condicion();
            // Reading first lets a missing code be reported and lets the confirmation show the
            // record's name.
            if (!condicion.Leer())
            {
                MdlVariables.Alerta_Msgbox("La condición de pago no existe", "Alerta");
                return;
            }
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la condición de pago " + condicion.nompag + "?", "Confirmación") != (int)DialogResult.Yes) return;
            condicion.Borrar();
            // The form is cleared after deleting, so the removed record's values are not left on
            // screen.
            Limpiar();
        }

        private void Limpiar()
        {
            // Only controls deriving from TextBox or CheckBox are reset, then focus returns to the
            // code for the next entry.
            foreach (Control c in Controls)
                if (c is TextBox) c.Text = "";
                else if (c is CheckBox k) k.Checked = false;
            txtCodpag.Focus();
        }
    }
}
