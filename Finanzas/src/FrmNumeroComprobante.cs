/*
 * A dialog that proposes the next voucher number for a numbering type and year, and accepts a
 * number only if it is not already recorded. On each show it resets the result, reads the type and
 * year from Tag, builds a ClsComprobante for that type and proposes one more than UltimoDocto.
 * Aceptar checks that the number is positive and that ExisteDocto finds nothing for the same year
 * and type. The caller reads the result from retornoInteger after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Finanzas
{
    /// <summary>
    /// Asks for a voucher number. Tag = {tipo used for numbering ("0" = one series for every type), year, …}.
    /// Proposes the next free number; hands the accepted one back in MdlVariables.retornoInteger (0 = none).
    /// </summary>
    public class FrmNumeroComprobante : Office2007Form
    {
        internal TextBoxX txtNumero;
        internal ButtonX BtnAceptar;
        internal ButtonX BtnCancelar;
        private ClsComprobante comprobante;
        /// <summary>
        /// Set on each show. The proposal and the existence check both use it, so they look at the
        /// same year.
        /// </summary>
        private string periodo = "";
        private int tipoFolio;

        public FrmNumeroComprobante()
        {
            // Nine digits always fit in an int (999,999,999 is below Int32.MaxValue), so any typed
            // digits parse.
            txtNumero = new TextBoxX { Location = new Point(130, 15), Width = 120, MaxLength = 9 };
            BtnAceptar = new ButtonX { Text = "Aceptar", Location = new Point(60, 50), Size = new Size(90, 26) };
            BtnCancelar = new ButtonX { Text = "Cancelar", Location = new Point(160, 50), Size = new Size(90, 26), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new LabelX { Text = "N° Comprobante", Location = new Point(15, 18), AutoSize = true }, txtNumero, BtnAceptar, BtnCancelar });
            Name = "FrmNumeroComprobante";
            Text = "Número de Comprobante";
            ClientSize = new Size(270, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = BtnAceptar;
            CancelButton = BtnCancelar;
            // Only digits and control keys are let through.
            txtNumero.KeyPress += (s, e) => e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
            BtnAceptar.Click += BtnAceptar_Click;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;
            // Reset first so that a cancel or a failed lookup returns 0.
            MdlVariables.retornoInteger = 0;
            var datos = Tag as string[];
            // If Tag is not a string array, or its first item is not an integer, the type is 0.
            // For example, {"33", …} gives 33.
            tipoFolio = datos != null && int.TryParse(datos[0], out int t) ? t : 0;
            // A missing or empty second item falls back to the current year.
            periodo = datos != null && datos.Length > 1 && !string.IsNullOrEmpty(datos[1]) ? datos[1] : DateTime.Today.Year.ToString();
            comprobante = new ClsComprobante(MdlVariables.StrCon) { tipo = tipoFolio.ToString() };
            try
            {
                // For example, if UltimoDocto returns 41 for the year, 42 is proposed. If the
                // lookup fails, the box is left empty and the error is logged.
                txtNumero.Text = (comprobante.UltimoDocto(periodo) + 1).ToString();
            }
            catch (Exception ex)
            {
                txtNumero.Text = "";
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Último comprobante’", ex.Message);
            }
            txtNumero.SelectAll();
        }

        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            // Empty text, zero and negative numbers are rejected.
            if (!int.TryParse(txtNumero.Text, out int numero) || numero <= 0)
            {
                MdlVariables.Alerta_Msgbox("Ingrese número de comprobante", "Alerta");
                return;
            }
            // ExisteDocto reads the number from this field, so it must be set before the call.
            comprobante.numero = numero.ToString();
            if (comprobante.ExisteDocto(periodo, tipoFolio))
            {
                MdlVariables.Alerta_Msgbox("Comprobante N° " + numero + " ya existe en " + periodo, "Alerta");
                return;
            }
            // Only an accepted number reaches this point; every other path leaves 0.
            MdlVariables.retornoInteger = numero;
            DialogResult = DialogResult.OK;
        }
    }
}
