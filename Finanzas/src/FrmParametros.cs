/*
 * A settings form that places thirty-two inputs in a grid of two columns by sixteen rows, fills
 * them from one ClsParametro in its constructor, and copies every control back into that same
 * object before Grabar. Because Guardar reuses the instance that Leer read, fields that have no
 * control keep the values they were read with. Some settings are strings on ClsParametro: they are
 * loaded through Text and saved as Value.ToString(). Others are ints, set directly. The date is
 * saved as yyyyMMdd text, or empty when it is unchecked. The check boxes are saved as 1/0, except
 * PermitirDecimales, which is a bool.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace Finanzas
{
    /// <summary>
    /// The finance settings (the cobParametros row) over ClsParametro: Leer fills the controls when the form opens and
    /// Guardar writes them back through Grabar. The e-mail settings are not shown (this program sends no e-mail); Grabar
    /// keeps the e-mail flag as Leer read it.
    /// </summary>
    public class FrmParametros : Office2007Form
    {
        /// <summary>
        /// The order of declaration here does not matter; each field's position on screen comes
        /// from the order of the Entero calls in InitializeComponent.
        /// </summary>
        internal IntegerInput txtAgno, txtPeriodo, txtMes, txtCodconciliacion, txtCtaexcedentes, txtCtaanticipo, txtCtacliente, txtCtaEfectivo,
            txtCtaArrPercibido, txtCtaArrPorCobrar, txtCorredeposito, txtComprasnocon, txtVentasnocon, txtTipoCorreNomina, txtSiempreafecha,
            txtMaxdocscheque, txtTipoContabilizacion, txtCheque, txtAnticipo, txtConceptoAnticipo, txtCenxdetalle, txtGrupocobranza,
            txtPagonotacredito, txtAprobaciones, txtRefdocoriginal, txtTipodocrrhh, txtUninegImpMovBancos, txtItemImpMovBancos;
        internal DateTimeInput dtpFechaincorp;
        internal CheckBoxX chkPermitirDecimales, chkCheckconceptos, chkContaAutomatico;
        internal ButtonX BtnGuardar;
        internal ButtonX BtnSalir;
        private ClsParametro parametro;
        /// <summary>
        /// Counts the controls placed so far; Campo derives each position from it.
        /// </summary>
        private int fila;

        public FrmParametros()
        {
            // Must run before Leer, which writes into the controls it creates.
            InitializeComponent();
            Leer();
        }

        /// <summary>
        /// The order of the calls decides the layout. 29 Entero fields, the date and 3 check boxes
        /// make 32 placements, which fill both columns exactly. The check boxes take the last three
        /// rows on the right, and the buttons sit at y 452, below the last row at y 417.
        /// </summary>
        private void InitializeComponent()
        {
            txtAgno = Entero("Año");
            txtPeriodo = Entero("Período");
            txtMes = Entero("Mes");
            dtpFechaincorp = new DateTimeInput { Format = DateTimePickerFormat.Short, ShowCheckBox = true };
            Campo("Fecha incorporación", dtpFechaincorp);
            txtCodconciliacion = Entero("Código conciliación");
            txtCtaexcedentes = Entero("Cuenta excedentes");
            txtCtaanticipo = Entero("Cuenta anticipos");
            txtCtacliente = Entero("Cuenta clientes");
            txtCtaEfectivo = Entero("Cuenta efectivo");
            txtCtaArrPercibido = Entero("Cuenta arriendo percibido");
            txtCtaArrPorCobrar = Entero("Cuenta arriendo por cobrar");
            txtCorredeposito = Entero("Correlativo depósito");
            txtComprasnocon = Entero("Compras no con.");
            txtVentasnocon = Entero("Ventas no con.");
            txtTipoCorreNomina = Entero("Tipo correlativo nómina");
            txtSiempreafecha = Entero("Siempre a fecha");
            txtMaxdocscheque = Entero("Máx. documentos por cheque");
            txtTipoContabilizacion = Entero("Tipo contabilización");
            txtCheque = Entero("Tipo documento cheque");
            txtAnticipo = Entero("Tipo documento anticipo");
            txtConceptoAnticipo = Entero("Concepto anticipo");
            txtCenxdetalle = Entero("Centralización por detalle");
            txtGrupocobranza = Entero("Grupo cobranza");
            txtPagonotacredito = Entero("Pago nota de crédito");
            txtAprobaciones = Entero("Aprobaciones");
            txtRefdocoriginal = Entero("Ref. documento original");
            txtTipodocrrhh = Entero("Tipo documento RRHH");
            txtUninegImpMovBancos = Entero("Unidad negocio mov. bancos");
            txtItemImpMovBancos = Entero("Análisis mov. bancos");
            chkPermitirDecimales = new CheckBoxX { Text = "Permitir decimales", AutoSize = true };
            Campo("", chkPermitirDecimales);
            chkCheckconceptos = new CheckBoxX { Text = "Revisar conceptos", AutoSize = true };
            Campo("", chkCheckconceptos);
            chkContaAutomatico = new CheckBoxX { Text = "Contabilización automática", AutoSize = true };
            Campo("", chkContaAutomatico);
            BtnGuardar = new ButtonX { Text = "Guardar", Location = new Point(420, 16 * 27 + 20), Size = new Size(85, 26) };
            BtnSalir = new ButtonX { Text = "Salir", Location = new Point(510, 16 * 27 + 20), Size = new Size(85, 26) };
            Controls.AddRange(new Control[] { BtnGuardar, BtnSalir });
            Name = "FrmParametros";
            Text = "Parámetros";
            ClientSize = new Size(610, 16 * 27 + 58);
            StartPosition = FormStartPosition.CenterScreen;

            BtnGuardar.Click += (s, e) => Guardar();
            BtnSalir.Click += (s, e) => Close();
        }

        /// <summary>Places a label and its control in the next place of two columns of sixteen.</summary>
        private void Campo(string texto, Control control)
        {
            // Example: fila 20 gives x 310 and y 12 + 4 × 27 = 120. Any fila from 16 up goes to
            // the right column, so a 33rd placement would land on the right column's first row.
            int x = fila < 16 ? 10 : 310, y = 12 + fila % 16 * 27;
            if (texto != "") Controls.Add(new LabelX { Text = texto, Location = new Point(x, y + 3), AutoSize = true });
            // A labelled control sits 175 pixels right of its label's column; an unlabelled one (a
            // check box) starts at the column edge.
            control.Location = new Point(texto != "" ? x + 175 : x, y);
            // Only labelled controls get a fixed width; the check boxes keep their AutoSize width.
            if (texto != "") control.Width = 105;
            Controls.Add(control);
            fila++;
        }

        private IntegerInput Entero(string texto)
        {
            // Every numeric setting has a lower bound of 0.
            var c = new IntegerInput { MinValue = 0 };
            Campo(texto, c);
            return c;
        }

        private void Leer()
        {
            // A fresh instance is read each time the form is built. It is kept in the field so
            // Guardar writes onto the same object.
            parametro = new ClsParametro(MdlVariables.StrCon);
            parametro.Leer();
            // String settings go in through Text and int settings through Value; the Text path
            // leaves the parsing to the control.
            txtAgno.Text = parametro.agno;
            txtPeriodo.Value = parametro.periodo;
            txtMes.Value = parametro.mes;
            DateTime fecha;
            // The date box is checked only if the stored text parses as a date. Otherwise it stays
            // unchecked and its value is not touched.
            dtpFechaincorp.Checked = DateTime.TryParse(parametro.fechaincorp, out fecha);
            if (dtpFechaincorp.Checked) dtpFechaincorp.Value = fecha;
            txtCodconciliacion.Value = parametro.codconciliacion;
            txtCtaexcedentes.Value = parametro.ctaexcedentes;
            txtCtaanticipo.Value = parametro.ctaanticipo;
            txtCtacliente.Value = parametro.ctacliente;
            txtCtaEfectivo.Value = parametro.ctaEfectivo;
            txtCtaArrPercibido.Value = parametro.CtaArrPercibido;
            txtCtaArrPorCobrar.Value = parametro.CtaArrPorCobrar;
            txtCorredeposito.Value = parametro.corredeposito;
            txtComprasnocon.Text = parametro.comprasnocon;
            txtVentasnocon.Text = parametro.ventasnocon;
            txtTipoCorreNomina.Text = parametro.tipoCorreNomina;
            txtSiempreafecha.Text = parametro.siempreafecha;
            txtMaxdocscheque.Text = parametro.maxdocscheque;
            txtTipoContabilizacion.Text = parametro.tipoContabilizacion;
            txtCheque.Value = parametro.cheque;
            txtAnticipo.Value = parametro.anticipo;
            txtConceptoAnticipo.Value = parametro.conceptoAnticipo;
            txtCenxdetalle.Text = parametro.cenxdetalle;
            txtGrupocobranza.Text = parametro.grupocobranza;
            txtPagonotacredito.Text = parametro.pagonotacredito;
            txtAprobaciones.Text = parametro.aprobaciones;
            txtRefdocoriginal.Text = parametro.refdocoriginal;
            txtTipodocrrhh.Value = parametro.tipodocrrhh;
            txtUninegImpMovBancos.Value = parametro.uninegImpMovBancos;
            txtItemImpMovBancos.Value = parametro.itemImpMovBancos;
            chkPermitirDecimales.Checked = parametro.PermitirDecimales;
            // Any nonzero value checks the box.
            chkCheckconceptos.Checked = parametro.checkconceptos != 0;
            chkContaAutomatico.Checked = parametro.contaAutomatico != 0;
        }

        private void Guardar()
        {
            // Value.ToString() turns the int back into the digits that the string settings hold.
            parametro.agno = txtAgno.Value.ToString();
            parametro.periodo = txtPeriodo.Value;
            parametro.mes = txtMes.Value;
            // An unchecked date is saved as an empty string; a checked one as eight digits in
            // yyyyMMdd.
            parametro.fechaincorp = dtpFechaincorp.Checked ? dtpFechaincorp.Value.ToString("yyyyMMdd") : "";
            parametro.codconciliacion = txtCodconciliacion.Value;
            parametro.ctaexcedentes = txtCtaexcedentes.Value;
            parametro.ctaanticipo = txtCtaanticipo.Value;
            parametro.ctacliente = txtCtacliente.Value;
            parametro.ctaEfectivo = txtCtaEfectivo.Value;
            parametro.CtaArrPercibido = txtCtaArrPercibido.Value;
            parametro.CtaArrPorCobrar = txtCtaArrPorCobrar.Value;
            parametro.corredeposito = txtCorredeposito.Value;
            parametro.comprasnocon = txtComprasnocon.Value.ToString();
            parametro.ventasnocon = txtVentasnocon.Value.ToString();
            parametro.tipoCorreNomina = txtTipoCorreNomina.Value.ToString();
            parametro.siempreafecha = txtSiempreafecha.Value.ToString();
            parametro.maxdocscheque = txtMaxdocscheque.Value.ToString();
            parametro.tipoContabilizacion = txtTipoContabilizacion.Value.ToString();
            parametro.cheque = txtCheque.Value;
            parametro.anticipo = txtAnticipo.Value;
            parametro.conceptoAnticipo = txtConceptoAnticipo.Value;
            parametro.cenxdetalle = txtCenxdetalle.Value.ToString();
            parametro.grupocobranza = txtGrupocobranza.Value.ToString();
            parametro.pagonotacredito = txtPagonotacredito.Value.ToString();
            parametro.aprobaciones = txtAprobaciones.Value.ToString();
            parametro.refdocoriginal = txtRefdocoriginal.Value.ToString();
            parametro.tipodocrrhh = txtTipodocrrhh.Value;
            parametro.uninegImpMovBancos = txtUninegImpMovBancos.Value;
            parametro.itemImpMovBancos = txtItemImpMovBancos.Value;
            parametro.PermitirDecimales = chkPermitirDecimales.Checked;
            // The ints are written back as 1 or 0, so values other than 1 that Leer read as
            // checked are normalised to 1.
            parametro.checkconceptos = chkCheckconceptos.Checked ? 1 : 0;
            parametro.contaAutomatico = chkContaAutomatico.Checked ? 1 : 0;
            // The message shown depends on Grabar's result. The form stays open either way.
            if (parametro.Grabar()) MdlVariables.Info_Msgbox("Grabado Correctamente", "Información");
            else MdlVariables.Alerta_Msgbox("No se pudo grabar los parámetros", "Alerta");
        }
    }
}
