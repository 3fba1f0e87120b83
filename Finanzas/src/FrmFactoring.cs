/*
 * Edits one factoring operation. Nuevo proposes the next number, leaving the number field calls
 * Leer to show a stored operation, and Guardar re-reads by that number to choose between update
 * and insert. Nothing is kept between Leer and Guardar except the controls themselves. Every save
 * is validated and reports its outcome in a message.
 */
using System;
using System.Data.SqlClient;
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
    /// A factoring operation (finFactoring, over ClsFactoring): the number comes from ClsComprobante.ultimoFactoring; a number
    /// typed that exists is read and saved as an update, otherwise the operation is inserted.
    /// </summary>
    public class FrmFactoring : Office2007Form
    {
        internal IntegerInput txtNumero;
        internal IntegerInput txtCodpago;
        internal DateTimeInput dtpFechaEmision;
        /// <summary>
        /// Labelled "Rut factoring"; txtRut is labelled "Rut cliente".
        /// </summary>
        internal IntegerInput txtRutcte;
        internal TextBoxX txtCuenta;
        internal TextBoxX txtMonto;
        internal TextBoxX txtGlosa;
        internal IntegerInput txtRut;
        internal IntegerInput txtTipoDocto;
        internal IntegerInput txtNumDocto;
        internal DateTimeInput dtpVencimiento;
        internal TextBoxX txtTasa;
        internal ComboBoxEx cmbMoneda;
        internal ButtonX BtnNuevo;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnSalir;

        public FrmFactoring()
        {
            InitializeComponent();
            try
            {
                // Nuevo shares this try, so if the currency list fails to load, no number is
                // proposed.
                FrmCentralizacionBase.Combo(cmbMoneda, FrmCentralizacionBase.Consulta("SELECT codmon, nommon FROM conMonedas ORDER BY codmon"));
                Nuevo();
            }
            catch (Exception ex)
            {
                MdlVariables.Log(MdlVariables.dirdellog, "ERROR – ‘Factoring’", ex.Message);
            }
        }

        private void InitializeComponent()
        {
            txtNumero = new IntegerInput { MinValue = 0, Width = 100 };
            txtCodpago = new IntegerInput { MinValue = 0, Width = 100 };
            txtCodpago.ButtonCustom.Visible = true;
            dtpFechaEmision = new DateTimeInput { Format = DateTimePickerFormat.Short, Width = 100 };
            txtRutcte = new IntegerInput { MinValue = 0, Width = 100 };
            txtRutcte.ButtonCustom.Visible = true;
            txtCuenta = new TextBoxX { MaxLength = 20, Width = 100 };
            txtMonto = new TextBoxX { TextAlign = HorizontalAlignment.Right, Width = 100 };
            txtGlosa = new TextBoxX { MaxLength = 255, Width = 330 };
            txtRut = new IntegerInput { MinValue = 0, Width = 100 };
            txtRut.ButtonCustom.Visible = true;
            txtTipoDocto = new IntegerInput { MinValue = 0, Width = 100 };
            txtNumDocto = new IntegerInput { MinValue = 0, Width = 100 };
            dtpVencimiento = new DateTimeInput { Format = DateTimePickerFormat.Short, Width = 100 };
            txtTasa = new TextBoxX { TextAlign = HorizontalAlignment.Right, Width = 100 };
            cmbMoneda = new ComboBoxEx { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            var campos = new Panel { Dock = DockStyle.Fill };
            string[] textos = { "Número", "Forma de pago", "Emisión", "Rut factoring", "Cuenta", "Monto", "Glosa", "Rut cliente", "Tipo docto.",
                "N° docto.", "Vencimiento", "Tasa", "Moneda" };
            Control[] controles = { txtNumero, txtCodpago, dtpFechaEmision, txtRutcte, txtCuenta, txtMonto, txtGlosa, txtRut, txtTipoDocto,
                txtNumDocto, dtpVencimiento, txtTasa, cmbMoneda };
            for (int i = 0; i < controles.Length; i++)
            {
                campos.Controls.Add(new LabelX { Text = textos[i], Location = new Point(10, 13 + 28 * i), AutoSize = true });
                controles[i].Location = new Point(110, 10 + 28 * i);
                campos.Controls.Add(controles[i]);
            }

            BtnNuevo = new ButtonX { Text = "Nuevo", Location = new Point(10, 8), Size = new Size(85, 26) };
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(100, 8), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(365, 8), Size = new Size(85, 26) };
            var abajo = new Panel { Dock = DockStyle.Bottom, Height = 42 };
            abajo.Controls.AddRange(new Control[] { BtnNuevo, BtnGuardar, BtnSalir });

            Controls.Add(campos);
            Controls.Add(abajo);
            Name = "FrmFactoring";
            Text = "Factoring";
            ClientSize = new Size(460, 420);
            StartPosition = FormStartPosition.CenterScreen;

            txtNumero.Leave += (s, e) => Leer();
            txtCodpago.ButtonCustomClick += (s, e) =>
            {
                MdlVariables.codigopag = "";
                using (var ayuda = new AyuFormaPago()) ayuda.ShowDialog();
                if (!string.IsNullOrEmpty(MdlVariables.codigopag)) txtCodpago.Text = MdlVariables.codigopag;
            };
            txtRutcte.ButtonCustomClick += (s, e) => BuscarCliente(txtRutcte);
            txtRut.ButtonCustomClick += (s, e) => BuscarCliente(txtRut);
            BtnNuevo.Click += (s, e) => Nuevo();
            BtnGuardar.Click += (s, e) => Guardar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// Unparseable text gives 0, e.g. "abc" becomes 0, and "1.500" becomes 1500 where '.'
        /// groups digits.
        /// </summary>
        private static decimal Numero(string texto) => decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal n) ? n : 0m;

        /// <summary>
        /// Reads the company register for the lookup's title. The field changes only when a code
        /// was chosen.
        /// </summary>
        private static void BuscarCliente(IntegerInput campo)
        {
            var registro = new Registro(MdlVariables.StrCon);
            registro.Leer();
            var ayuda = new PrixusAyudantes.AyuClientes(MdlVariables.StrCon, (registro.nombrefantasia ?? "").ToUpper());
            ayuda.ShowDialog();
            if (ayuda.Codigo != "") campo.Text = ayuda.Codigo;
        }

        /// <summary>Empty fields and the number after the highest one used.</summary>
        private void Nuevo()
        {
            var ultimo = new ClsComprobante(MdlVariables.StrCon);
            ultimo.ultimoFactoring();
            // An empty or non-numeric last number counts as 0, so the first operation gets 1.
            txtNumero.Value = (int.TryParse(ultimo.numero, out int n) ? n : 0) + 1;
            // Setting Text to empty also clears the IntegerInput fields in the list.
            foreach (Control c in new Control[] { txtCodpago, txtRutcte, txtCuenta, txtMonto, txtGlosa, txtRut, txtTipoDocto, txtNumDocto, txtTasa }) c.Text = "";
            dtpFechaEmision.Value = dtpVencimiento.Value = DateTime.Today;
            cmbMoneda.SelectedIndex = cmbMoneda.Items.Count > 0 ? 0 : -1;
        }

        /// <summary>Shows the operation of the typed number, if there is one.</summary>
        private void Leer()
        {
            // Number 0 shows nothing.
            if (txtNumero.Value <= 0) return;
            var factoring = new ClsFactoring(MdlVariables.StrCon) { numero = txtNumero.Value.ToString() };
            // An unknown number leaves the fields as typed, so Guardar inserts them.
            if (!factoring.Leer()) return;
            txtCodpago.Text = factoring.codpago;
            // Dates before 1900 are treated as unset and shown as today.
            dtpFechaEmision.Value = factoring.fechaemision.Year < 1900 ? DateTime.Today : factoring.fechaemision;
            txtRutcte.Value = factoring.rutcte;
            txtCuenta.Text = factoring.cuenta;
            txtMonto.Text = factoring.monto.ToString("#,##0");
            txtGlosa.Text = factoring.glosa;
            txtRut.Value = factoring.rut;
            txtTipoDocto.Value = factoring.tipodocto;
            txtNumDocto.Value = factoring.numdocto;
            dtpVencimiento.Value = factoring.fvencimiento.Year < 1900 ? DateTime.Today : factoring.fvencimiento;
            txtTasa.Text = factoring.tasa.ToString();
            cmbMoneda.SelectedValue = (int)factoring.moneda;
        }

        private void Guardar()
        {
            decimal monto = Numero(txtMonto.Text);
            // The client RUT, document fields and rate are optional.
            if (txtNumero.Value <= 0 || txtCodpago.Value <= 0 || txtRutcte.Value <= 0 || txtCuenta.Text.Trim() == "" || monto <= 0m)
            {
                MdlVariables.Alerta_Msgbox("Complete número, forma de pago, rut del factoring, cuenta y monto", "Alerta");
                return;
            }
            var existente = new ClsFactoring(MdlVariables.StrCon) { numero = txtNumero.Value.ToString() };
            // Re-read at save time, so the update-or-insert decision does not depend on an earlier
            // Leer.
            bool existe = existente.Leer();
            var f = existe ? existente : new ClsFactoring(MdlVariables.StrCon);
            f.numero = txtNumero.Value.ToString();
            f.codpago = txtCodpago.Value.ToString();
            f.fechaemision = dtpFechaEmision.Value.Date;
            f.rutcte = txtRutcte.Value;
            f.cuenta = txtCuenta.Text.Trim();
            // The cast truncates, e.g. 1500.75 is stored as 1500. The same applies to tasa, so 2.5
            // becomes 2.
            f.monto = (long)monto;
            f.glosa = txtGlosa.Text;
            f.rut = txtRut.Value;
            f.tipodocto = txtTipoDocto.Value;
            f.numdocto = txtNumDocto.Value;
            f.fvencimiento = dtpVencimiento.Value.Date;
            f.tasa = (long)Numero(txtTasa.Text);
            // No currency selected stores 0.
            f.moneda = cmbMoneda.SelectedValue == null ? 0 : Convert.ToInt64(cmbMoneda.SelectedValue);
            bool ok;
            if (existe)
            {
                // An update keeps the stored balance and creation fields from the record just
                // read.
                f.logmod = MdlVariables.login_id;
                f.fecmod = DateTime.Now;
                ok = f.ActualizarFactoring();
            }
            else
            {
                // A new operation starts with its whole amount as balance.
                f.saldo = (long)monto;
                f.loging = f.logmod = MdlVariables.login_id;
                f.fecing = f.fecmod = DateTime.Now;
                ok = f.GrabarFactoring();
            }
            if (!ok)
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar el factoring", "Alerta");
                return;
            }
            // The number stays on screen after saving, so saving again updates the same operation.
            MdlVariables.Info_Msgbox("Factoring " + f.numero + " grabado", "Factoring");
        }
    }
}
