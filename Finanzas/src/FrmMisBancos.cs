/*
 * Edits one company bank account, keyed by bank code and current account. Leaving either key box,
 * or picking a bank in the help dialog, reads the stored record into the form. Guardar, Eliminar,
 * AplicarDefault and Vincular each build a fresh ClsMisBancos from the two key boxes through
 * Cuenta, so no loaded object is kept between actions. The cargando flag is shared state: it is
 * true while code itself sets chkDefault, so only a user click on the box runs AplicarDefault
 * straight away. Saving writes the record with its default off, then applies the box as a separate
 * step.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    /// <summary>
    /// The company's own bank accounts (cobMisBancos) over ClsMisBancos: bank code (ayuBancos, name from Bancos) and
    /// current account make the key; the default box goes through the class's per-bank default calls.
    /// </summary>
    public class FrmMisBancos : Office2007Form
    {
        internal IntegerInput txtCodban;
        internal TextBoxX txtCtacorriente;
        internal TextBoxX txtNomban;
        internal TextBoxX txtNomejecutivo;
        internal TextBoxX txtFonoejecutivo;
        internal IntegerInput txtCuenta;
        internal IntegerInput txtCuentaafecha;
        internal IntegerInput txtItemgasto;
        internal IntegerInput txtTipodocto;
        internal IntegerInput txtUnineg;
        internal IntegerInput txtNdepositos;
        internal IntegerInput txtMes;
        internal IntegerInput txtAgno;
        internal TextBoxX txtSaldoInicial;
        internal CheckBoxX chkDefault;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnEliminar;
        internal ButtonX BtnImprimir;
        internal ButtonX BtnLimpiar;
        internal ButtonX BtnVincular;
        internal ButtonX BtnSalir;
        /// <summary>
        /// True while code fills or clears the form, so the CheckedChanged handler skips
        /// AplicarDefault; every place that sets chkDefault.Checked wraps that in true and false.
        /// </summary>
        private bool cargando;

        public FrmMisBancos()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtCodban = new IntegerInput();
            txtCodban.ButtonCustom.Visible = true;
            txtCtacorriente = new TextBoxX { MaxLength = 30 };
            txtNomban = new TextBoxX { MaxLength = 100 };
            txtNomejecutivo = new TextBoxX { MaxLength = 100 };
            txtFonoejecutivo = new TextBoxX { MaxLength = 30 };
            txtCuenta = new IntegerInput();
            txtCuentaafecha = new IntegerInput();
            txtItemgasto = new IntegerInput();
            txtTipodocto = new IntegerInput();
            txtUnineg = new IntegerInput();
            txtNdepositos = new IntegerInput();
            txtMes = new IntegerInput();
            txtAgno = new IntegerInput();
            txtSaldoInicial = new TextBoxX { TextAlign = HorizontalAlignment.Right };
            chkDefault = new CheckBoxX { Text = "Cuenta por defecto del banco", AutoSize = true };
            var campos = new[] {
                Tuple.Create((Control)txtCodban, "Banco", 0, 0, 100), Tuple.Create((Control)txtCtacorriente, "Cta. corriente", 1, 0, 150),
                Tuple.Create((Control)txtNomban, "Nombre", 0, 1, 420),
                Tuple.Create((Control)txtNomejecutivo, "Ejecutivo", 0, 2, 150), Tuple.Create((Control)txtFonoejecutivo, "Fono ejecutivo", 1, 2, 150),
                Tuple.Create((Control)txtCuenta, "Cuenta contable", 0, 3, 100), Tuple.Create((Control)txtCuentaafecha, "Cuenta a fecha", 1, 3, 100),
                Tuple.Create((Control)txtItemgasto, "Ítem gasto", 0, 4, 100), Tuple.Create((Control)txtTipodocto, "Tipo docto.", 1, 4, 100),
                Tuple.Create((Control)txtUnineg, "Unidad negocio", 0, 5, 100), Tuple.Create((Control)txtNdepositos, "N° depósitos", 1, 5, 100),
                Tuple.Create((Control)txtMes, "Mes saldo", 0, 6, 60), Tuple.Create((Control)txtAgno, "Año saldo", 1, 6, 60),
                Tuple.Create((Control)txtSaldoInicial, "Saldo inicial", 0, 7, 120) };
            foreach (var c in campos)
            {
                int x = 10 + c.Item3 * 280, y = 12 + c.Item4 * 30;
                Controls.Add(new LabelX { Text = c.Item2, Location = new Point(x, y + 3), AutoSize = true });
                c.Item1.Location = new Point(x + 110, y);
                c.Item1.Width = c.Item5;
                Controls.Add(c.Item1);
            }
            chkDefault.Location = new Point(290, 12 + 7 * 30);
            Controls.Add(chkDefault);

            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(10, 270), Size = new Size(85, 26) };
            BtnEliminar = new ButtonX { Text = "Eliminar", Location = new Point(100, 270), Size = new Size(85, 26) };
            BtnImprimir = new ButtonX { Text = "Imprimir", Location = new Point(190, 270), Size = new Size(85, 26) };
            BtnLimpiar = new ButtonX { Text = "Limpiar", Location = new Point(280, 270), Size = new Size(85, 26) };
            BtnVincular = new ButtonX { Text = "Vincular", Location = new Point(370, 270), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(460, 270), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] { BtnGuardar, BtnEliminar, BtnImprimir, BtnLimpiar, BtnVincular, BtnSalir });
            Name = "FrmMisBancos";
            Text = "Mis Bancos";
            ClientSize = new Size(560, 308);
            StartPosition = FormStartPosition.CenterScreen;

            txtCodban.ButtonCustomClick += (s, e) => Buscar();
            txtCodban.Leave += (s, e) => { NombreBanco(); Leer(); };
            txtCtacorriente.Leave += (s, e) => Leer();
            chkDefault.CheckedChanged += (s, e) => { if (!cargando) AplicarDefault(); };
            BtnGuardar.Click += (s, e) => Guardar();
            BtnEliminar.Click += (s, e) => Eliminar();
            BtnImprimir.Click += (s, e) => My.MyProject.Forms.FrmMenuprincipal.Informe(13, this);
            BtnLimpiar.Click += (s, e) => Limpiar();
            BtnVincular.Click += (s, e) => Vincular();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>
        /// Built from the two key boxes only: the bank code goes as typed and the current account
        /// trimmed, so "  123 " and "123" reach the same record.
        /// </summary>
        private ClsMisBancos Cuenta() => new ClsMisBancos(MdlVariables.StrCon) { codban = txtCodban.Text, ctacorriente = txtCtacorriente.Text.Trim() };

        private void Buscar()
        {
            // Cleared first so a dialog closed without a choice leaves 0 and the method stops,
            // instead of reusing a code from an earlier search.
            MdlVariables.retornoInteger = 0;
            using (var ayuda = new ayuBancos()) ayuda.ShowDialog(this);
            if (MdlVariables.retornoInteger == 0) return;
            txtCodban.Value = MdlVariables.retornoInteger;
            NombreBanco();
            Leer();
        }

        /// <summary>A new account takes the bank's name from conBancos.</summary>
        private void NombreBanco()
        {
            // Runs only when the name box is empty and a bank code is typed, so a name already
            // loaded or typed by the user is never overwritten.
            if (txtNomban.Text != "" || txtCodban.Text == "") return;
            var banco = new Bancos(MdlVariables.StrCon) { idBanco = txtCodban.Text };
            if (banco.Leer()) txtNomban.Text = banco.nombre;
        }

        /// <summary>Reads the account of the bank and current account typed; an unknown one is a new account.</summary>
        private void Leer()
        {
            // Both key parts are needed; with either one blank nothing is read and the boxes keep
            // what they hold.
            if (txtCodban.Text == "" || txtCtacorriente.Text.Trim() == "") return;
            var cuenta = Cuenta();
            // An account that is not found leaves every box as typed, which is how a new account
            // is entered.
            if (!cuenta.Leer()) return;
            cargando = true;
            txtNomban.Text = cuenta.nomban;
            txtNomejecutivo.Text = cuenta.nomejecutivo;
            txtFonoejecutivo.Text = cuenta.fonoejecutivo;
            txtCuenta.Text = cuenta.cuenta;
            txtCuentaafecha.Text = cuenta.cuentaafecha;
            txtItemgasto.Text = cuenta.itemgasto;
            txtTipodocto.Text = cuenta.tipodocto;
            txtUnineg.Value = cuenta.unineg;
            txtNdepositos.Value = cuenta.ndepositos;
            txtMes.Text = cuenta.mes;
            txtAgno.Text = cuenta.agno;
            // Shown with N2, e.g. 1500 as "1,500.00" in an en-US culture; Guardar parses it back
            // with the same culture and NumberStyles.Number, which accepts the group separators.
            txtSaldoInicial.Text = cuenta.SaldoInicial.ToString("N2");
            chkDefault.Checked = cuenta.Default;
            cargando = false;
        }

        private void Guardar()
        {
            var cuenta = Cuenta();
            // Loads the stored record, if there is one, so members this method doesn't assign keep
            // their read values; for a new account the result is ignored.
            cuenta.Leer();
            // Text that won't parse, including an empty box, saves a balance of 0.
            decimal.TryParse(txtSaldoInicial.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal saldo);
            cuenta.nomban = txtNomban.Text;
            cuenta.nomejecutivo = txtNomejecutivo.Text;
            cuenta.fonoejecutivo = txtFonoejecutivo.Text;
            cuenta.cuenta = txtCuenta.Text;
            cuenta.cuentaafecha = txtCuentaafecha.Text;
            cuenta.itemgasto = txtItemgasto.Text;
            cuenta.tipodocto = txtTipodocto.Text;
            cuenta.unineg = txtUnineg.Value;
            cuenta.ndepositos = txtNdepositos.Value;
            cuenta.mes = txtMes.Text;
            cuenta.agno = txtAgno.Text;
            cuenta.SaldoInicial = saldo;
            // Grabar with Default set would clear the default of every bank; the box goes through AplicarDefault.
            cuenta.Default = false;
            if (!cuenta.Grabar())
            {
                MdlVariables.Alerta_Msgbox("No se pudo grabar la cuenta: ingrese banco, cuenta corriente, cuentas, ítem, tipo de documento, mes y año", "Alerta");
                return;
            }
            // Runs only after a successful Grabar, because AplicarDefault reads the account first
            // and acts only when that read succeeds; a box ticked before the account existed is
            // applied here.
            AplicarDefault();
            MdlVariables.Info_Msgbox("Cuenta grabada", "Mis Bancos");
        }

        /// <summary>Makes the saved account its bank's default (after asking if the bank has another) or takes the mark off.</summary>
        private void AplicarDefault()
        {
            var cuenta = Cuenta();
            // With no bank code, or an account that can't be read yet, nothing changes; Guardar
            // calls this again after saving.
            if (txtCodban.Text == "" || !cuenta.Leer(false, true)) return;
            if (!chkDefault.Checked)
                cuenta.QuitarDefault();
            else if (!cuenta.ExisteOtroDefault() || MdlVariables.PreguntaSimple_Msgbox("El banco ya tiene otra cuenta por defecto. ¿Desea reemplazarla?", "Confirmación") == (int)DialogResult.Yes)
                cuenta.EstablecerComoDefault();
            else
            {
                // The user declined to replace the other default, so the box is unticked without
                // re-entering this method, and the account is made sure not to be default.
                cargando = true;
                chkDefault.Checked = false;
                cargando = false;
                cuenta.QuitarDefault();
            }
        }

        private void Eliminar()
        {
            var cuenta = Cuenta();
            if (!cuenta.Leer())
            {
                MdlVariables.Alerta_Msgbox("La cuenta no existe", "Alerta");
                return;
            }
            // The account and name in the question come from the stored record just read, not from
            // the boxes.
            if (MdlVariables.PreguntaSimple_Msgbox("¿Desea eliminar la cuenta " + cuenta.ctacorriente + " de " + cuenta.nomban + "?", "Confirmación") != (int)DialogResult.Yes) return;
            cuenta.Borrar();
            Limpiar();
        }

        /// <summary>Links the account shown with the bank API: asks the bank user and password (and Santander's role) and calls
        /// the link method of the bank's kind, by the SBIF code of conBancos; shows the status and answer.</summary>
        private void Vincular()
        {
            if (txtCodban.Text == "" || txtCtacorriente.Text.Trim() == "") return;
            var banco = new Bancos(MdlVariables.StrCon) { idBanco = txtCodban.Text };
            banco.Leer();
            // A code that isn't a number parses to 0 and falls into the refusal below.
            int.TryParse(banco.codsbif, out int sbif);
            if (sbif != 1 && sbif != 9 && sbif != 14 && sbif != 37)
            {
                MdlVariables.Alerta_Msgbox("El banco no tiene vínculo con la API de bancos", "Vincular");
                return;
            }
            var usuario = new TextBoxX { Location = new Point(80, 12), Width = 180 };
            var clave = new TextBoxX { Location = new Point(80, 42), Width = 180, UseSystemPasswordChar = true };
            // The role box is enabled only for code 37, the only case whose link call takes a
            // role.
            var rol = new TextBoxX { Location = new Point(80, 72), Width = 180, Enabled = sbif == 37 };
            var aceptar = new ButtonX { Text = "Aceptar", Location = new Point(90, 105), Size = new Size(80, 26), DialogResult = DialogResult.OK };
            using (var dialogo = new Office2007Form { Text = "Vincular cuenta " + txtCtacorriente.Text.Trim(), ClientSize = new Size(275, 140), StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, AcceptButton = aceptar })
            {
                dialogo.Controls.AddRange(new Control[] { new LabelX { Text = "Usuario", Location = new Point(10, 15), AutoSize = true }, usuario,
                    new LabelX { Text = "Clave", Location = new Point(10, 45), AutoSize = true }, clave,
                    new LabelX { Text = "Rol", Location = new Point(10, 75), AutoSize = true }, rol, aceptar,
                    new ButtonX { Text = "Cancelar", Location = new Point(180, 105), Size = new Size(80, 26), DialogResult = DialogResult.Cancel } });
                // Cancel, or closing the dialog, stops here before any call is made.
                if (dialogo.ShowDialog(this) != DialogResult.OK) return;
            }
            var link = new KhipuAccountLink();
            string cuenta = txtCtacorriente.Text.Trim(), respuesta;
            try
            {
                // Codes 37, 14 and 9 each have their own link method; the remaining accepted code,
                // 1, takes CreaAccountLinkKhipu. All of them pass MdlVariables.rutempresa and the
                // trimmed current account.
                switch (sbif)
                {
                    case 37: respuesta = link.CreaAccountLinkKhipuSantander(usuario.Text, clave.Text, MdlVariables.rutempresa, cuenta, rol.Text); break;
                    case 14: respuesta = link.CreaAccountLinkKhipuScotiabank(usuario.Text, clave.Text, MdlVariables.rutempresa, cuenta); break;
                    case 9: respuesta = link.CreaAccountLinkKhipuInternacional(usuario.Text, clave.Text, MdlVariables.rutempresa, cuenta); break;
                    default: respuesta = link.CreaAccountLinkKhipu(usuario.Text, clave.Text, MdlVariables.rutempresa, cuenta); break;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException reports the innermost exception's message rather than that of
                // an outer wrapper.
                MdlVariables.Alerta_Msgbox(ex.GetBaseException().Message, "Vincular");
                return;
            }
            // The status appears as both number and name, e.g. "Estado 200 OK: " followed by the
            // answer; any status other than OK is shown as an alert, still with the answer.
            string texto = "Estado " + (int)link.responseStatusCode + " " + link.responseStatusCode + ": " + respuesta;
            if (link.responseStatusCode == System.Net.HttpStatusCode.OK) MdlVariables.Info_Msgbox(texto, "Vincular");
            else MdlVariables.Alerta_Msgbox(texto, "Vincular");
        }

        private void Limpiar()
        {
            // cargando stays true while the box is unticked, so clearing the form doesn't take the
            // default mark off the stored account.
            cargando = true;
            foreach (Control c in Controls)
                if (c is TextBox) c.Text = "";
            chkDefault.Checked = false;
            cargando = false;
            txtCodban.Focus();
        }
    }
}
