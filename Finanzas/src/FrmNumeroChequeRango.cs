/*
 * A modal dialog that proposes a first cheque number for a batch, shows the span of numbers the
 * batch would use, and returns the first number only once that span is free. Each time it is shown
 * it resets the result, reads the count from Tag and the bank from MdlVariables.retornoInteger,
 * and asks Clscancelaciones for a proposal. Aceptar then checks the whole span before it sets
 * DialogResult.OK. The caller must set Tag and retornoInteger before showing the form and read
 * retornoString after it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Finanzas
{
    /// <summary>
    /// Asks for the first number of the cheques to print. Tag = how many cheques; MdlVariables.retornoInteger = the bank
    /// (id_misbancos). Proposes the bank's next number; hands the first number back in MdlVariables.retornoString ("0" = none).
    /// </summary>
    public class FrmNumeroChequeRango : Office2007Form
    {
        internal TextBoxX txtNumero;
        internal LabelX lblRango;
        internal ButtonX BtnAceptar;
        internal ButtonX BtnCancelar;
        private Clscancelaciones cheques;
        /// <summary>
        /// Starts at 1, so until OnVisibleChanged reads Tag the range label stays empty and the
        /// check covers a single number.
        /// </summary>
        private int cantidad = 1;

        public FrmNumeroChequeRango()
        {
            txtNumero = new TextBoxX { Location = new Point(130, 15), Width = 120, MaxLength = 12 };
            lblRango = new LabelX { Location = new Point(15, 45), AutoSize = true };
            BtnAceptar = new ButtonX { Text = "Aceptar", Location = new Point(60, 75), Size = new Size(90, 26) };
            BtnCancelar = new ButtonX { Text = "Cancelar", Location = new Point(160, 75), Size = new Size(90, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new LabelX { Text = "N° Cheque inicial", Location = new Point(15, 18), AutoSize = true }, txtNumero, lblRango, BtnAceptar, BtnCancelar });
            Name = "FrmNumeroChequeRango";
            Text = "Emisión de Cheque";
            ClientSize = new Size(270, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = BtnAceptar;
            CancelButton = BtnCancelar;
            // Only digits and control keys such as Backspace get through; pasted text is not
            // filtered, which is why Aceptar parses again.
            txtNumero.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            // For example, "1500" with cantidad 3 shows "Cheques 1500 al 1502"; a single cheque or
            // unparsable text clears the label.
            txtNumero.TextChanged += (s, e) => lblRango.Text = long.TryParse(txtNumero.Text, out long n) && cantidad > 1 ? "Cheques " + n + " al " + (n + cantidad - 1) : "";
            BtnAceptar.Click += BtnAceptar_Click;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The setup runs on every show and is skipped on hide, so a reused form starts fresh
            // each time.
            if (!Visible) return;
            // The result is reset first, so a cancel or a failed lookup leaves "0".
            MdlVariables.retornoString = "0";
            // A null Tag gives 1, and anything below 1 is raised to 1 (Tag 0 gives 1).
            cantidad = Math.Max(1, Convert.ToInt32(Tag ?? 1));
            // Built here because Aceptar depends on it; the bank id is taken at show time.
            cheques = new Clscancelaciones(MdlVariables.StrCon) { Id_misbancos = MdlVariables.retornoInteger };
            try
            {
                // Setting Text raises TextChanged, so the range label is rebuilt with the new
                // cantidad.
                txtNumero.Text = cheques.UltimoCheque();
            }
            catch (Exception ex)
            {
                // If the lookup fails, the box is left empty and the error is logged; the user can
                // still type a number.
                txtNumero.Text = "";
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Último cheque’", ex.Message);
            }
            // The text is selected so that typing replaces the proposal.
            txtNumero.SelectAll();
        }

        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            // Empty text, zero, negative numbers and values too large for a long are all rejected.
            if (!long.TryParse(txtNumero.Text, out long numero) || numero <= 0)
            {
                MdlVariables.Alerta_Msgbox("Ingrese número de cheque", "Alerta");
                return;
            }
            // The last number is numero + cantidad - 1, so 1500 with 3 cheques checks 1500 to
            // 1502. Both ends are passed as text.
            if (!cheques.RangoDisponible(numero.ToString(), (numero + cantidad - 1).ToString()))
            {
                MdlVariables.Alerta_Msgbox("Hay cheques ya emitidos entre el " + numero + " y el " + (numero + cantidad - 1), "Alerta");
                return;
            }
            // This is the only path that writes a real number back; DialogResult.OK closes the
            // modal dialog.
            MdlVariables.retornoString = numero.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
