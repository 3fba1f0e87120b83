using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Finanzas
{
    public partial class FrmMenuprincipal : global::DevComponents.DotNetBar.Office2007RibbonForm
    {
        internal virtual DataGridViewTextBoxColumn DataGridViewTextBoxColumn9 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DataGridViewTextBoxColumn10 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DataGridViewTextBoxColumn11 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DataGridViewTextBoxColumn12 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DataGridViewTextBoxColumn13 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DataGridViewTextBoxColumn14 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DataGridViewTextBoxColumn15 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasNomina { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasFecha { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DgvNominasRun { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasConcepto { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasCtaContableConcepto { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasDescripcion { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasCtaContableBanco { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasCtaBanco { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasTipoDoc { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasNumdoc { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasNomDoc { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DgvNominasMonto { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn DgvNominasPagos { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasAPagar { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DataGridViewTextBoxColumn dgvNominasMora { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.LabelX LabelX40 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.LabelX LabelX39 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.LabelX LabelX31 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkPagosHoy
        {
            get => _chkPagosHoy;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = chkPagosHoy_CheckedChanged;
                DevComponents.DotNetBar.Controls.CheckBoxX chkPagosHoy = _chkPagosHoy;
                if (chkPagosHoy != null)
                    chkPagosHoy.CheckedChanged -= obj;
                _chkPagosHoy = value;
                chkPagosHoy = _chkPagosHoy;
                if (chkPagosHoy == null)
                    return;
                chkPagosHoy.CheckedChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkPagosMesActual
        {
            get => _chkPagosMesActual;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = chkPagosMesActual_CheckedChanged;
                DevComponents.DotNetBar.Controls.CheckBoxX chkPagosMesActual = _chkPagosMesActual;
                if (chkPagosMesActual != null)
                    chkPagosMesActual.CheckedChanged -= obj;
                _chkPagosMesActual = value;
                chkPagosMesActual = _chkPagosMesActual;
                if (chkPagosMesActual == null)
                    return;
                chkPagosMesActual.CheckedChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkPagosAñoActual
        {
            get => _chkPagosAñoActual;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = chkPagosAñoActual_CheckedChanged;
                DevComponents.DotNetBar.Controls.CheckBoxX chkPagosAñoActual = _chkPagosAñoActual;
                if (chkPagosAñoActual != null)
                    chkPagosAñoActual.CheckedChanged -= obj;
                _chkPagosAñoActual = value;
                chkPagosAñoActual = _chkPagosAñoActual;
                if (chkPagosAñoActual == null)
                    return;
                chkPagosAñoActual.CheckedChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkPagosMesAnterior
        {
            get => _chkPagosMesAnterior;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = chkPagosMesAnterior_CheckedChanged;
                DevComponents.DotNetBar.Controls.CheckBoxX chkPagosMesAnterior = _chkPagosMesAnterior;
                if (chkPagosMesAnterior != null)
                    chkPagosMesAnterior.CheckedChanged -= obj;
                _chkPagosMesAnterior = value;
                chkPagosMesAnterior = _chkPagosMesAnterior;
                if (chkPagosMesAnterior == null)
                    return;
                chkPagosMesAnterior.CheckedChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkPagosAñoAnterior
        {
            get => _chkPagosAñoAnterior;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = chkPagosAñoAnterior_CheckedChanged;
                DevComponents.DotNetBar.Controls.CheckBoxX chkPagosAñoAnterior = _chkPagosAñoAnterior;
                if (chkPagosAñoAnterior != null)
                    chkPagosAñoAnterior.CheckedChanged -= obj;
                _chkPagosAñoAnterior = value;
                chkPagosAñoAnterior = _chkPagosAñoAnterior;
                if (chkPagosAñoAnterior == null)
                    return;
                chkPagosAñoAnterior.CheckedChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel28 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.LabelX lbltxtTipo { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual ComboBox CmbTipo
        {
            get => _CmbTipo;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = CmbTipo_SelectedValueChanged;
                ComboBox cmbTipo = _CmbTipo;
                if (cmbTipo != null)
                    cmbTipo.SelectedValueChanged -= obj;
                _CmbTipo = value;
                cmbTipo = _CmbTipo;
                if (cmbTipo == null)
                    return;
                cmbTipo.SelectedValueChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LblInfoCartola { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.ButtonX btnEliminarCartolas
        {
            get => _btnEliminarCartolas;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = btnEliminarCartolas_Click;
                DevComponents.DotNetBar.ButtonX btnEliminarCartolas = _btnEliminarCartolas;
                if (btnEliminarCartolas != null)
                    ((Control)btnEliminarCartolas).Click -= obj;
                _btnEliminarCartolas = value;
                btnEliminarCartolas = _btnEliminarCartolas;
                if (btnEliminarCartolas == null)
                    return;
                ((Control)btnEliminarCartolas).Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX43 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.LabelX LabelX42 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.LabelX LabelX41 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual ComboBox cmbPagosCobrador
        {
            get => _cmbPagosCobrador;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = CmbTipoPagos_SelectedValueChanged;
                ComboBox cmbPagosCobrador = _cmbPagosCobrador;
                if (cmbPagosCobrador != null)
                    cmbPagosCobrador.SelectedValueChanged -= obj;
                _cmbPagosCobrador = value;
                cmbPagosCobrador = _cmbPagosCobrador;
                if (cmbPagosCobrador == null)
                    return;
                cmbPagosCobrador.SelectedValueChanged += obj;
            }
        }

        internal virtual ComboBox cmbPagosVendedor
        {
            get => _cmbPagosVendedor;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = CmbTipoPagos_SelectedValueChanged;
                ComboBox cmbPagosVendedor = _cmbPagosVendedor;
                if (cmbPagosVendedor != null)
                    cmbPagosVendedor.SelectedValueChanged -= obj;
                _cmbPagosVendedor = value;
                cmbPagosVendedor = _cmbPagosVendedor;
                if (cmbPagosVendedor == null)
                    return;
                cmbPagosVendedor.SelectedValueChanged += obj;
            }
        }

        internal virtual ComboBox cmbPagosSucursal
        {
            get => _cmbPagosSucursal;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = CmbTipoPagos_SelectedValueChanged;
                ComboBox cmbPagosSucursal = _cmbPagosSucursal;
                if (cmbPagosSucursal != null)
                    cmbPagosSucursal.SelectedValueChanged -= obj;
                _cmbPagosSucursal = value;
                cmbPagosSucursal = _cmbPagosSucursal;
                if (cmbPagosSucursal == null)
                    return;
                cmbPagosSucursal.SelectedValueChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX45 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.LabelX LabelX44 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DateTimePicker dtpFechaFinal
        {
            get => _dtpFechaFinal;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = dtpFechaFinal_Leave;
                DateTimePicker dtpFechaFinal = _dtpFechaFinal;
                if (dtpFechaFinal != null)
                    dtpFechaFinal.Leave -= obj;
                _dtpFechaFinal = value;
                dtpFechaFinal = _dtpFechaFinal;
                if (dtpFechaFinal == null)
                    return;
                dtpFechaFinal.Leave += obj;
            }
        }

        internal virtual DateTimePicker dtpFechaInicial
        {
            get => _dtpFechaInicial;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = dtpFechaInicial_Leave;
                DateTimePicker dtpFechaInicial = _dtpFechaInicial;
                if (dtpFechaInicial != null)
                    dtpFechaInicial.Leave -= obj;
                _dtpFechaInicial = value;
                dtpFechaInicial = _dtpFechaInicial;
                if (dtpFechaInicial == null)
                    return;
                dtpFechaInicial.Leave += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chbRango
        {
            get => _chbRango;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = chbRango_CheckedChanged;
                DevComponents.DotNetBar.Controls.CheckBoxX chbRango = _chbRango;
                if (chbRango != null)
                    chbRango.CheckedChanged -= obj;
                _chbRango = value;
                chbRango = _chbRango;
                if (chbRango == null)
                    return;
                chbRango.CheckedChanged += obj;
            }
        }

        internal virtual DevComponents.Editors.IntegerInput txtNumDoc
        {
            get => _txtNumDoc;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                KeyPressEventHandler obj = txtNumDoc_KeyPress;
                DevComponents.Editors.IntegerInput txtNumDoc = _txtNumDoc;
                if (txtNumDoc != null)
                    ((Control)txtNumDoc).KeyPress -= obj;
                _txtNumDoc = value;
                txtNumDoc = _txtNumDoc;
                if (txtNumDoc == null)
                    return;
                ((Control)txtNumDoc).KeyPress += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX20 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual ComboBox CmbTipoPagos
        {
            get => _CmbTipoPagos;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = CmbTipoPagos_SelectedValueChanged;
                ComboBox cmbTipoPagos = _CmbTipoPagos;
                if (cmbTipoPagos != null)
                    cmbTipoPagos.SelectedValueChanged -= obj;
                _CmbTipoPagos = value;
                cmbTipoPagos = _CmbTipoPagos;
                if (cmbTipoPagos == null)
                    return;
                cmbTipoPagos.SelectedValueChanged += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonPanel RibbonPanel4 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.RibbonBar RbaArriendos { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnAgregarPropiedad
        {
            get => _BtnAgregarPropiedad;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = BtnAgregarPropiedad_Click;
                DevComponents.DotNetBar.ButtonItem btnAgregarPropiedad = _BtnAgregarPropiedad;
                if (btnAgregarPropiedad != null)
                    ((DevComponents.DotNetBar.BaseItem)btnAgregarPropiedad).Click -= obj;
                _BtnAgregarPropiedad = value;
                btnAgregarPropiedad = _BtnAgregarPropiedad;
                if (btnAgregarPropiedad == null)
                    return;
                ((DevComponents.DotNetBar.BaseItem)btnAgregarPropiedad).Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonTabItem RibbonTabItem1 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnGenerarContrato
        {
            get => _BtnGenerarContrato;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = BtnGenerarContrato_Click;
                DevComponents.DotNetBar.ButtonItem btnGenerarContrato = _BtnGenerarContrato;
                if (btnGenerarContrato != null)
                    ((DevComponents.DotNetBar.BaseItem)btnGenerarContrato).Click -= obj;
                _BtnGenerarContrato = value;
                btnGenerarContrato = _BtnGenerarContrato;
                if (btnGenerarContrato == null)
                    return;
                ((DevComponents.DotNetBar.BaseItem)btnGenerarContrato).Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnGenerarfDeuda
        {
            get => _BtnGenerarfDeuda;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = BtnGenerarfDeuda_Click;
                DevComponents.DotNetBar.ButtonItem btnGenerarfDeuda = _BtnGenerarfDeuda;
                if (btnGenerarfDeuda != null)
                    ((DevComponents.DotNetBar.BaseItem)btnGenerarfDeuda).Click -= obj;
                _BtnGenerarfDeuda = value;
                btnGenerarfDeuda = _BtnGenerarfDeuda;
                if (btnGenerarfDeuda == null)
                    return;
                ((DevComponents.DotNetBar.BaseItem)btnGenerarfDeuda).Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer3 { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnGrillaPropiedade
        {
            get => _BtnGrillaPropiedade;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = BtnGrillaPropiedade_Click;
                DevComponents.DotNetBar.ButtonItem btnGrillaPropiedade = _BtnGrillaPropiedade;
                if (btnGrillaPropiedade != null)
                    ((DevComponents.DotNetBar.BaseItem)btnGrillaPropiedade).Click -= obj;
                _BtnGrillaPropiedade = value;
                btnGrillaPropiedade = _BtnGrillaPropiedade;
                if (btnGrillaPropiedade == null)
                    return;
                ((DevComponents.DotNetBar.BaseItem)btnGrillaPropiedade).Click += obj;
            }
        }
    }
}
