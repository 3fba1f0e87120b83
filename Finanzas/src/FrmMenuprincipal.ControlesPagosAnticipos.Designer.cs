namespace Finanzas;

using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
{
    internal virtual System.Windows.Forms.ComboBox cmbConceptoPago
    {
        get => _cmbConceptoPago;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(cmbConceptoCheques_SelectedIndexChanged);
            if (_cmbConceptoPago is not null)
            {
                _cmbConceptoPago.SelectedIndexChanged -= EventHandler;
            }

            _cmbConceptoPago = value;
            if (_cmbConceptoPago is not null)
            {
                _cmbConceptoPago.SelectedIndexChanged += EventHandler;
            }
        }
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX61
    {
        get => _LabelX61;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX61 = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckPagosEnCartola
    {
        get => _CheckPagosEnCartola;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _CheckPagosEnCartola = value;
    }

    internal virtual DevComponents.DotNetBar.ButtonItem btnComprobanteArr
    {
        get => _btnComprobanteArr;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(btnComprobanteArr_Click);
            if (_btnComprobanteArr is not null)
                _btnComprobanteArr.Click -= EventHandler;
            _btnComprobanteArr = value;
            if (_btnComprobanteArr is not null)
                _btnComprobanteArr.Click += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel45
    {
        get => _GroupPanel45;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _GroupPanel45 = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX ChkContaPago
    {
        get => _ChkContaPago;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _ChkContaPago = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX ChkNoContaPago
    {
        get => _ChkNoContaPago;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _ChkNoContaPago = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX ChkTodosPago
    {
        get => _ChkTodosPago;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _ChkTodosPago = value;
    }

    internal virtual System.Windows.Forms.ComboBox cmbTipoPago
    {
        get => _cmbTipoPago;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(cmbTipoPago_SelectedIndexChanged);
            if (_cmbTipoPago is not null)
            {
                _cmbTipoPago.SelectedIndexChanged -= EventHandler;
            }

            _cmbTipoPago = value;
            if (_cmbTipoPago is not null)
            {
                _cmbTipoPago.SelectedIndexChanged += EventHandler;
            }
        }
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX62
    {
        get => _LabelX62;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX62 = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.DataGridViewX DgvListaPagosProv
    {
        get => _DgvListaPagosProv;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            System.Windows.Forms.DataGridViewCellEventHandler CellContentDoubleClick = new System.Windows.Forms.DataGridViewCellEventHandler(DgvListaPagosProv_CellContentDoubleClick);
            if (_DgvListaPagosProv is not null)
            {
                _DgvListaPagosProv.CellContentDoubleClick -= CellContentDoubleClick;
            }

            _DgvListaPagosProv = value;
            if (_DgvListaPagosProv is not null)
            {
                _DgvListaPagosProv.CellContentDoubleClick += CellContentDoubleClick;
            }
        }
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX1
    {
        get => _LabelX1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX1 = value;
    }

    internal virtual DevComponents.Editors.IntegerInput txtNomina
    {
        get => _txtNomina;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _txtNomina = value;
    }

    internal virtual DevComponents.DotNetBar.RibbonBar RbCobranzaAuto
    {
        get => _RbCobranzaAuto;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _RbCobranzaAuto = value;
    }

    internal virtual DevComponents.DotNetBar.ButtonItem BtnCobranzaAutomatica
    {
        get => _BtnCobranzaAutomatica;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(BtnCobranzaAutomatica_Click);
            if (_BtnCobranzaAutomatica is not null)
                _BtnCobranzaAutomatica.Click -= EventHandler;
            _BtnCobranzaAutomatica = value;
            if (_BtnCobranzaAutomatica is not null)
                _BtnCobranzaAutomatica.Click += EventHandler;
        }
    }

    internal virtual System.ComponentModel.BackgroundWorker BackgroundWorkerSensorUsuario
    {
        get => _BackgroundWorkerSensorUsuario;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            System.ComponentModel.DoWorkEventHandler DoWork = new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerSensorUsuario_DoWork);
            if (_BackgroundWorkerSensorUsuario is not null)
            {
                _BackgroundWorkerSensorUsuario.DoWork -= DoWork;
            }

            _BackgroundWorkerSensorUsuario = value;
            if (_BackgroundWorkerSensorUsuario is not null)
            {
                _BackgroundWorkerSensorUsuario.DoWork += DoWork;
            }
        }
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX63
    {
        get => _LabelX63;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX63 = value;
    }

    internal virtual System.Windows.Forms.ComboBox CmbFormaPagos
    {
        get => _CmbFormaPagos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(CmbFormaPagos_SelectedValueChanged);
            if (_CmbFormaPagos is not null)
            {
                _CmbFormaPagos.SelectedValueChanged -= EventHandler;
            }

            _CmbFormaPagos = value;
            if (_CmbFormaPagos is not null)
            {
                _CmbFormaPagos.SelectedValueChanged += EventHandler;
            }
        }
    }

    internal virtual DevComponents.Editors.IntegerInput TxtNDocPago
    {
        get => _TxtNDocPago;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _TxtNDocPago = value;
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX64
    {
        get => _LabelX64;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX64 = value;
    }

    internal virtual DevComponents.DotNetBar.LabelX LblTotalFacturas
    {
        get => _LblTotalFacturas;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LblTotalFacturas = value;
    }

    internal virtual System.Windows.Forms.TextBox TxtTotalFacturasGrilla
    {
        get => _TxtTotalFacturasGrilla;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _TxtTotalFacturasGrilla = value;
    }

    internal virtual DevComponents.DotNetBar.LabelX LblTotalSaldos
    {
        get => _LblTotalSaldos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LblTotalSaldos = value;
    }

    internal virtual System.Windows.Forms.TextBox TxtTotalSaldosGrilla
    {
        get => _TxtTotalSaldosGrilla;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _TxtTotalSaldosGrilla = value;
    }

    internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer7
    {
        get => _ItemContainer7;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _ItemContainer7 = value;
    }

    internal virtual DevComponents.DotNetBar.ButtonItem BtnListarAnticipos
    {
        get => _BtnListarAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(BtnListarAnticipos_Click);
            if (_BtnListarAnticipos is not null)
                _BtnListarAnticipos.Click -= EventHandler;
            _BtnListarAnticipos = value;
            if (_BtnListarAnticipos is not null)
                _BtnListarAnticipos.Click += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel12
    {
        get => _SuperTabControlPanel12;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _SuperTabControlPanel12 = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.DataGridViewX DgvListaAnticipos
    {
        get => _DgvListaAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(DgvListaAnticipos_CurrentCellDirtyStateChanged);
            if (_DgvListaAnticipos is not null)
                _DgvListaAnticipos.CurrentCellDirtyStateChanged -= EventHandler;
            _DgvListaAnticipos = value;
            if (_DgvListaAnticipos is not null)
                _DgvListaAnticipos.CurrentCellDirtyStateChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel46
    {
        get => _GroupPanel46;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _GroupPanel46 = value;
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX66
    {
        get => _LabelX66;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX66 = value;
    }

    internal virtual System.Windows.Forms.TextBox TxtTotalAnticipos
    {
        get => _TxtTotalAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _TxtTotalAnticipos = value;
    }

    internal virtual DevComponents.DotNetBar.ButtonX BtnContabilizarAnticipos
    {
        get => _BtnContabilizarAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(BtnContabilizarAnticipos_Click);
            if (_BtnContabilizarAnticipos is not null)
                _BtnContabilizarAnticipos.Click -= EventHandler;
            _BtnContabilizarAnticipos = value;
            if (_BtnContabilizarAnticipos is not null)
                _BtnContabilizarAnticipos.Click += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.LabelX LblInfoAnticipos
    {
        get => _LblInfoAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LblInfoAnticipos = value;
    }

    public virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel47
    {
        get => _GroupPanel47;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _GroupPanel47 = value;
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX70
    {
        get => _LabelX70;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX70 = value;
    }

    internal virtual System.Windows.Forms.ComboBox CmbFormaAnticipos
    {
        get => _CmbFormaAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(cmbAnticiposVendedor_SelectedIndexChanged);
            if (_CmbFormaAnticipos is not null)
            {
                _CmbFormaAnticipos.SelectedIndexChanged -= EventHandler;
            }

            _CmbFormaAnticipos = value;
            if (_CmbFormaAnticipos is not null)
            {
                _CmbFormaAnticipos.SelectedIndexChanged += EventHandler;
            }
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkAnticiposHoy
    {
        get => _chkAnticiposHoy;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(chkAnticiposHoy_CheckedChanged);
            if (_chkAnticiposHoy is not null)
                _chkAnticiposHoy.CheckedChanged -= EventHandler;
            _chkAnticiposHoy = value;
            if (_chkAnticiposHoy is not null)
                _chkAnticiposHoy.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkAnticiposMesActual
    {
        get => _chkAnticiposMesActual;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(chkAnticiposHoy_CheckedChanged);
            if (_chkAnticiposMesActual is not null)
                _chkAnticiposMesActual.CheckedChanged -= EventHandler;
            _chkAnticiposMesActual = value;
            if (_chkAnticiposMesActual is not null)
                _chkAnticiposMesActual.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkAnticiposAñoActual
    {
        get => _chkAnticiposAñoActual;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(chkAnticiposHoy_CheckedChanged);
            if (_chkAnticiposAñoActual is not null)
                _chkAnticiposAñoActual.CheckedChanged -= EventHandler;
            _chkAnticiposAñoActual = value;
            if (_chkAnticiposAñoActual is not null)
                _chkAnticiposAñoActual.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkAnticiposMesAnterior
    {
        get => _chkAnticiposMesAnterior;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(chkAnticiposHoy_CheckedChanged);
            if (_chkAnticiposMesAnterior is not null)
                _chkAnticiposMesAnterior.CheckedChanged -= EventHandler;
            _chkAnticiposMesAnterior = value;
            if (_chkAnticiposMesAnterior is not null)
                _chkAnticiposMesAnterior.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX chkAnticiposAñoAnterior
    {
        get => _chkAnticiposAñoAnterior;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(chkAnticiposHoy_CheckedChanged);
            if (_chkAnticiposAñoAnterior is not null)
                _chkAnticiposAñoAnterior.CheckedChanged -= EventHandler;
            _chkAnticiposAñoAnterior = value;
            if (_chkAnticiposAñoAnterior is not null)
                _chkAnticiposAñoAnterior.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel48
    {
        get => _GroupPanel48;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _GroupPanel48 = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckAnticiposEnCartola
    {
        get => _CheckAnticiposEnCartola;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(CheckAnticiposSoloContab_CheckedChanged);
            if (_CheckAnticiposEnCartola is not null)
                _CheckAnticiposEnCartola.CheckedChanged -= EventHandler;
            _CheckAnticiposEnCartola = value;
            if (_CheckAnticiposEnCartola is not null)
                _CheckAnticiposEnCartola.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckAnticiposSoloContab
    {
        get => _CheckAnticiposSoloContab;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(CheckAnticiposSoloContab_CheckedChanged);
            if (_CheckAnticiposSoloContab is not null)
                _CheckAnticiposSoloContab.CheckedChanged -= EventHandler;
            _CheckAnticiposSoloContab = value;
            if (_CheckAnticiposSoloContab is not null)
                _CheckAnticiposSoloContab.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckAnticiposNoContab
    {
        get => _CheckAnticiposNoContab;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(CheckAnticiposSoloContab_CheckedChanged);
            if (_CheckAnticiposNoContab is not null)
                _CheckAnticiposNoContab.CheckedChanged -= EventHandler;
            _CheckAnticiposNoContab = value;
            if (_CheckAnticiposNoContab is not null)
                _CheckAnticiposNoContab.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckAnticiposTodos
    {
        get => _CheckAnticiposTodos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(CheckAnticiposSoloContab_CheckedChanged);
            if (_CheckAnticiposTodos is not null)
                _CheckAnticiposTodos.CheckedChanged -= EventHandler;
            _CheckAnticiposTodos = value;
            if (_CheckAnticiposTodos is not null)
                _CheckAnticiposTodos.CheckedChanged += EventHandler;
        }
    }

    internal virtual DevComponents.DotNetBar.LabelX LabelX71
    {
        get => _LabelX71;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _LabelX71 = value;
    }

    internal virtual System.Windows.Forms.ComboBox cmbAnticiposCobrador
    {
        get => _cmbAnticiposCobrador;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _cmbAnticiposCobrador = value;
    }

    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel49
    {
        get => _GroupPanel49;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _GroupPanel49 = value;
    }

    internal virtual System.Windows.Forms.CheckBox CheckFechaAnticipos
    {
        get => _CheckFechaAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(CheckAnticiposSoloContab_CheckedChanged);
            if (_CheckFechaAnticipos is not null)
                _CheckFechaAnticipos.CheckedChanged -= EventHandler;
            _CheckFechaAnticipos = value;
            if (_CheckFechaAnticipos is not null)
                _CheckFechaAnticipos.CheckedChanged += EventHandler;
        }
    }

    internal virtual System.Windows.Forms.DateTimePicker fechaAnticiposHasta
    {
        get => _fechaAnticiposHasta;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _fechaAnticiposHasta = value;
    }

    internal virtual System.Windows.Forms.DateTimePicker fechaAnticiposDesde
    {
        get => _fechaAnticiposDesde;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _fechaAnticiposDesde = value;
    }

    internal virtual DevComponents.Editors.IntegerInput txtRutAnticipo
    {
        get => _txtRutAnticipo;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _txtRutAnticipo = value;
    }

    internal virtual DevComponents.DotNetBar.ButtonX BtnFiltraAnticipos
    {
        get => _BtnFiltraAnticipos;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler EventHandler = new EventHandler(BtnFiltraAnticipos_Click);
            if (_BtnFiltraAnticipos is not null)
                _BtnFiltraAnticipos.Click -= EventHandler;
            _BtnFiltraAnticipos = value;
            if (_BtnFiltraAnticipos is not null)
                _BtnFiltraAnticipos.Click += EventHandler;
        }
    }
}
