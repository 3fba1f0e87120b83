/*
 * Collects one payment instrument in a modal dialog. Each showing calls Limpiar. The forma de pago
 * code is checked by LeerFormaPago on leaving the field, after the lookup, and again in Aceptar.
 * Aceptar fills the public result fields and sets DialogResult to OK only when both the code and
 * the amount are valid.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// One payment instrument (forma de pago, bank, number, dates, amount) for FrmCancelaciones, which opens the default
    /// instance (Clscancelaciones.update reads its saldoactual) and reads the fields back after OK.
    /// </summary>
    public class FrmDatosPago : Office2007Form
    {
        /// <summary>Amount still to be covered when the dialog opens; set by the caller.</summary>
        public decimal saldoactual;
        /// <summary>
        /// Results filled by Aceptar. tippag and depositable are instead set by LeerFormaPago, and
        /// keep the last found values when a later code does not exist.
        /// </summary>
        public int fpago, banco;
        public long tippag, depositable;
        public string serie, glosa, nompag;
        public DateTime fecha, vencimiento;
        public decimal monto;

        internal IntegerInput txtFpago;
        internal LabelX lblFormaPago;
        internal IntegerInput txtBanco;
        internal TextBoxX txtSerie;
        internal DateTimeInput dtpFecha;
        internal DateTimeInput dtpVencimiento;
        internal TextBoxX txtMonto;
        internal TextBoxX txtGlosa;
        internal LabelX lblSaldo;
        internal ButtonX btnAceptar;
        internal ButtonX btnCancelar;
        /// <summary>
        /// Reused for every lookup; each one overwrites codpag before reading.
        /// </summary>
        private readonly ClsDatosPago datos = new ClsDatosPago(MdlVariables.StrCon);
        private readonly FormaPago forma = new FormaPago(MdlVariables.StrCon);

        public FrmDatosPago()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtFpago = new IntegerInput { Location = new Point(110, 12), Width = 80 };
            txtFpago.ButtonCustom.Visible = true;
            lblFormaPago = new LabelX { Location = new Point(200, 14), Width = 200 };
            txtBanco = new IntegerInput { Location = new Point(110, 40), Width = 80 };
            txtBanco.ButtonCustom.Visible = true;
            txtSerie = new TextBoxX { Location = new Point(110, 68), Width = 150, MaxLength = 20 };
            dtpFecha = new DateTimeInput { Location = new Point(110, 96), Width = 110, Format = DateTimePickerFormat.Short };
            dtpVencimiento = new DateTimeInput { Location = new Point(110, 124), Width = 110, Format = DateTimePickerFormat.Short };
            txtMonto = new TextBoxX { Location = new Point(110, 152), Width = 110, TextAlign = HorizontalAlignment.Right };
            txtGlosa = new TextBoxX { Location = new Point(110, 180), Width = 290, MaxLength = 255 };
            lblSaldo = new LabelX { Location = new Point(230, 154), Width = 170 };
            btnAceptar = new ButtonX { Text = "Aceptar", Location = new Point(230, 215), Size = new Size(80, 26) };
            btnCancelar = new ButtonX { Text = "Cancelar", Location = new Point(320, 215), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            string[] etiquetas = { "Forma de pago", "Banco", "N° documento", "Fecha", "Vencimiento", "Monto", "Glosa" };
            for (int i = 0; i < etiquetas.Length; i++)
                Controls.Add(new LabelX { Text = etiquetas[i], Location = new Point(10, 15 + 28 * i), AutoSize = true });
            Controls.AddRange(new Control[] { txtFpago, lblFormaPago, txtBanco, txtSerie, dtpFecha, dtpVencimiento, txtMonto, txtGlosa, lblSaldo, btnAceptar, btnCancelar });
            Name = "FrmDatosPago";
            Text = "Datos de Pago";
            ClientSize = new Size(415, 252);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;

            VisibleChanged += (s, e) => { if (Visible) Limpiar(); };
            txtFpago.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.codigopag = "";
                using (var ayuda = new AyuFormaPago()) ayuda.ShowDialog(this);
                if (!string.IsNullOrEmpty(MdlVariables.codigopag)) txtFpago.Text = MdlVariables.codigopag;
                LeerFormaPago();
            };
            txtFpago.Leave += (s, e) => LeerFormaPago();
            txtBanco.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.retornoInteger = 0;
                using (var ayuda = new ayuBancos()) ayuda.ShowDialog(this);
                if (MdlVariables.retornoInteger > 0) txtBanco.Value = MdlVariables.retornoInteger;
            };
            btnAceptar.Click += (s, e) => Aceptar();
        }

        /// <summary>Each opening starts blank, with the amount still to be covered as the proposed amount.</summary>
        private void Limpiar()
        {
            txtFpago.Text = txtBanco.Text = txtSerie.Text = txtGlosa.Text = lblFormaPago.Text = "";
            dtpFecha.Value = dtpVencimiento.Value = DateTime.Today;
            // Formatted in the current culture, which is also how Aceptar parses it back. For
            // example, 1234.5 shows as "1,234.5" under en-US.
            txtMonto.Text = saldoactual.ToString("#,##0.##");
            lblSaldo.Text = "Saldo: " + saldoactual.ToString("#,##0.##");
            txtFpago.Focus();
        }

        /// <summary>The payment condition's settings through ClsDatosPago; the due date is open only for post-dated instruments.</summary>
        private bool LeerFormaPago()
        {
            datos.codpag = txtFpago.Value;
            // A code of 0 or less never queries and counts as not found.
            bool existe = txtFpago.Value > 0 && datos.Leer();
            forma.codpag = txtFpago.Text;
            // The name shows only when both the condition and the FormaPago reads succeed.
            lblFormaPago.Text = existe && forma.Leer() ? forma.nompag : "";
            // The due date stays editable when the code is unknown or DctoaFecha is 1. Otherwise
            // Aceptar uses the issue date.
            dtpVencimiento.Enabled = !existe || datos.DctoaFecha == 1;
            if (existe)
            {
                tippag = datos.tippag;
                depositable = datos.depositable;
            }
            return existe;
        }

        private void Aceptar()
        {
            if (!LeerFormaPago())
            {
                MdlVariables.Alerta_Msgbox("Ingrese una forma de pago válida", "Alerta");
                txtFpago.Focus();
                return;
            }
            // Uses the current culture's separators, so "1.234" is 1234 where '.' groups digits.
            // Zero and negative amounts are rejected.
            if (!decimal.TryParse(txtMonto.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out monto) || monto <= 0m)
            {
                MdlVariables.Alerta_Msgbox("Ingrese el monto", "Alerta");
                txtMonto.Focus();
                return;
            }
            fpago = txtFpago.Value;
            nompag = lblFormaPago.Text;
            banco = txtBanco.Value;
            // A blank document number is stored as "0".
            serie = txtSerie.Text.Trim() == "" ? "0" : txtSerie.Text.Trim();
            fecha = dtpFecha.Value.Date;
            vencimiento = dtpVencimiento.Enabled ? dtpVencimiento.Value.Date : fecha;
            glosa = txtGlosa.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
