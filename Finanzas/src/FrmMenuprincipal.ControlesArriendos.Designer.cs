using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace Finanzas
{
public partial class FrmMenuprincipal
    {
    internal virtual DevComponents.DotNetBar.Controls.ComboBoxEx CmbUnidadNegMov
    {
        get
        {
            return _CmbUnidadNegMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _CmbUnidadNegMov = value;
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX LabelX57
    {
        get
        {
            return _LabelX57;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelX57 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.ComboBoxEx CmbSucursalMov
    {
        get
        {
            return _CmbSucursalMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _CmbSucursalMov = value;
        }
    }


    internal virtual DevComponents.Editors.IntegerInput TxbRutArrendatarioConts
    {
        get
        {
            return _TxbRutArrendatarioConts;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _TxbRutArrendatarioConts;
            if (withEventsField != null)
            {
                ((DevComponents.Editors.VisualControlBase)withEventsField).ButtonCustomClick -= IntegerInput2_ButtonCustomClick;
                ((Control)withEventsField).Leave -= TxbRutArrendatarioConts_Leave;
            }
            _TxbRutArrendatarioConts = value;
            withEventsField = _TxbRutArrendatarioConts;
            if (withEventsField != null)
            {
                ((DevComponents.Editors.VisualControlBase)withEventsField).ButtonCustomClick += IntegerInput2_ButtonCustomClick;
                ((Control)withEventsField).Leave += TxbRutArrendatarioConts_Leave;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX LabelX59
    {
        get
        {
            return _LabelX59;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelX59 = value;
        }
    }


    internal virtual System.Windows.Forms.ComboBox CmbEstadoConts
    {
        get
        {
            return _CmbEstadoConts;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _CmbEstadoConts = value;
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX LabelX60
    {
        get
        {
            return _LabelX60;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelX60 = value;
        }
    }


    internal virtual DevComponents.Editors.IntegerInput txbNumeroPropiedad
    {
        get
        {
            return _txbNumeroPropiedad;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _txbNumeroPropiedad;
            if (withEventsField != null)
            {
                ((DevComponents.Editors.VisualControlBase)withEventsField).ButtonCustomClick -= txbNumeroPropiedad_ButtonCustomClick;
            }
            _txbNumeroPropiedad = value;
            withEventsField = _txbNumeroPropiedad;
            if (withEventsField != null)
            {
                ((DevComponents.Editors.VisualControlBase)withEventsField).ButtonCustomClick += txbNumeroPropiedad_ButtonCustomClick;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel39
    {
        get
        {
            return _GroupPanel39;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupPanel39 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX lblinfomov
    {
        get
        {
            return _lblinfomov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblinfomov = value;
        }
    }


    internal virtual System.Windows.Forms.TextBox txbtotalMov
    {
        get
        {
            return _txbtotalMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txbtotalMov = value;
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX LabelX58
    {
        get
        {
            return _LabelX58;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelX58 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.TextBoxX txtTotalHaber
    {
        get
        {
            return _txtTotalHaber;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtTotalHaber = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.TextBoxX txtTotalDebe
    {
        get
        {
            return _txtTotalDebe;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtTotalDebe = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.TextBoxX txtDifHaber
    {
        get
        {
            return _txtDifHaber;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtDifHaber = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.TextBoxX txtDifDebe
    {
        get
        {
            return _txtDifDebe;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txtDifDebe = value;
        }
    }


    internal virtual DevComponents.DotNetBar.ButtonX BtnEliminarMov
    {
        get
        {
            return _BtnEliminarMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _BtnEliminarMov;
            if (withEventsField != null)
            {
                ((Control)withEventsField).Click -= BtnEliminarMov_Click;
            }
            _BtnEliminarMov = value;
            withEventsField = _BtnEliminarMov;
            if (withEventsField != null)
            {
                ((Control)withEventsField).Click += BtnEliminarMov_Click;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.ButtonX BtnContabilizarMov
    {
        get
        {
            return _BtnContabilizarMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _BtnContabilizarMov;
            if (withEventsField != null)
            {
                ((Control)withEventsField).Click -= BtnContabilizarMov_Click;
            }
            _BtnContabilizarMov = value;
            withEventsField = _BtnContabilizarMov;
            if (withEventsField != null)
            {
                ((Control)withEventsField).Click += BtnContabilizarMov_Click;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX LabelX53
    {
        get
        {
            return _LabelX53;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelX53 = value;
        }
    }


    internal virtual System.Windows.Forms.TextBox TextBox7
    {
        get
        {
            return _TextBox7;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _TextBox7 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel34
    {
        get
        {
            return _GroupPanel34;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupPanel34 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX lblinfocontrato
    {
        get
        {
            return _lblinfocontrato;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _lblinfocontrato = value;
        }
    }


    internal virtual DevComponents.DotNetBar.ButtonX BtnEliminaContrato
    {
        get
        {
            return _BtnEliminaContrato;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _BtnEliminaContrato;
            if (withEventsField != null)
            {
                ((Control)withEventsField).Click -= BtnEliminaContrato_Click;
            }
            _BtnEliminaContrato = value;
            withEventsField = _BtnEliminaContrato;
            if (withEventsField != null)
            {
                ((Control)withEventsField).Click += BtnEliminaContrato_Click;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.LabelX LabelX49
    {
        get
        {
            return _LabelX49;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _LabelX49 = value;
        }
    }


    internal virtual DevComponents.Editors.IntegerInput TxbFechaVencimientoCont
    {
        get
        {
            return _TxbFechaVencimientoCont;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _TxbFechaVencimientoCont = value;
        }
    }


    internal virtual System.Windows.Forms.TextBox txbtotalgrilla
    {
        get
        {
            return _txbtotalgrilla;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _txbtotalgrilla = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewX DgvComprobantes
    {
        get
        {
            return _DgvComprobantes;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _DgvComprobantes = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn periodo
    {
        get
        {
            return _periodo;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _periodo = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn tipoComprobante
    {
        get
        {
            return _tipoComprobante;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _tipoComprobante = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn linea
    {
        get
        {
            return _linea;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _linea = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn mes
    {
        get
        {
            return _mes;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _mes = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn clasificacion
    {
        get
        {
            return _clasificacion;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _clasificacion = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn fecha
    {
        get
        {
            return _fecha;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _fecha = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn glosa
    {
        get
        {
            return _glosa;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _glosa = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn cuenta
    {
        get
        {
            return _cuenta;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _cuenta = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn debe
    {
        get
        {
            return _debe;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _debe = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn haber
    {
        get
        {
            return _haber;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _haber = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn glosa_linea
    {
        get
        {
            return _glosa_linea;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _glosa_linea = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn ctacte
    {
        get
        {
            return _ctacte;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _ctacte = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn item
    {
        get
        {
            return _item;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _item = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn tipo_docto
    {
        get
        {
            return _tipo_docto;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _tipo_docto = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn num_docto
    {
        get
        {
            return _num_docto;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _num_docto = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn saldo_docto
    {
        get
        {
            return _saldo_docto;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _saldo_docto = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn vencimiento
    {
        get
        {
            return _vencimiento;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _vencimiento = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn analisis
    {
        get
        {
            return _analisis;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _analisis = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn uni_negocio
    {
        get
        {
            return _uni_negocio;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _uni_negocio = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn moneda
    {
        get
        {
            return _moneda;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _moneda = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn tasa_cambio
    {
        get
        {
            return _tasa_cambio;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _tasa_cambio = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn grupo
    {
        get
        {
            return _grupo;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _grupo = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn flujo
    {
        get
        {
            return _flujo;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _flujo = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn sistema
    {
        get
        {
            return _sistema;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _sistema = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn loging
    {
        get
        {
            return _loging;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _loging = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn fecing
    {
        get
        {
            return _fecing;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _fecing = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn logmod
    {
        get
        {
            return _logmod;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _logmod = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn fecmod
    {
        get
        {
            return _fecmod;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _fecmod = value;
        }
    }


    internal virtual System.Windows.Forms.DataGridViewTextBoxColumn fecha_emision
    {
        get
        {
            return _fecha_emision;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _fecha_emision = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel43
    {
        get
        {
            return _GroupPanel43;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupPanel43 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX ChkSoloContaMov
    {
        get
        {
            return _ChkSoloContaMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _ChkSoloContaMov;
            if (withEventsField != null)
            {
                withEventsField.CheckedChanged -= ChkSoloContaMov_CheckedChanged;
            }
            _ChkSoloContaMov = value;
            withEventsField = _ChkSoloContaMov;
            if (withEventsField != null)
            {
                withEventsField.CheckedChanged += ChkSoloContaMov_CheckedChanged;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX ChkNoContaMov
    {
        get
        {
            return _ChkNoContaMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _ChkNoContaMov;
            if (withEventsField != null)
            {
                withEventsField.CheckedChanged -= ChkNoContaMov_CheckedChanged;
            }
            _ChkNoContaMov = value;
            withEventsField = _ChkNoContaMov;
            if (withEventsField != null)
            {
                withEventsField.CheckedChanged += ChkNoContaMov_CheckedChanged;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.CheckBoxX ChkContaTodosMov
    {
        get
        {
            return _ChkContaTodosMov;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _ChkContaTodosMov;
            if (withEventsField != null)
            {
                withEventsField.CheckedChanged -= ChkContaTodosMov_CheckedChanged;
            }
            _ChkContaTodosMov = value;
            withEventsField = _ChkContaTodosMov;
            if (withEventsField != null)
            {
                withEventsField.CheckedChanged += ChkContaTodosMov_CheckedChanged;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel37
    {
        get
        {
            return _GroupPanel37;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupPanel37 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewX DgvMovimientos
    {
        get
        {
            return _DgvMovimientos;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _DgvMovimientos = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel42
    {
        get
        {
            return _GroupPanel42;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupPanel42 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewX DgvContratos
    {
        get
        {
            return _DgvContratos;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _DgvContratos;
            if (withEventsField != null)
            {
                withEventsField.CellContentDoubleClick -= DgvContratos_CellContentDoubleClick;
            }
            _DgvContratos = value;
            withEventsField = _DgvContratos;
            if (withEventsField != null)
            {
                withEventsField.CellContentDoubleClick += DgvContratos_CellContentDoubleClick;
            }
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel44
    {
        get
        {
            return _GroupPanel44;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            _GroupPanel44 = value;
        }
    }


    internal virtual DevComponents.DotNetBar.Controls.DataGridViewX DgvPropiedades
    {
        get
        {
            return _DgvPropiedades;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            var withEventsField = _DgvPropiedades;
            if (withEventsField != null)
            {
                withEventsField.CellContentDoubleClick -= DgvPropiedades_CellDoubleClick;
            }
            _DgvPropiedades = value;
            withEventsField = _DgvPropiedades;
            if (withEventsField != null)
            {
                withEventsField.CellContentDoubleClick += DgvPropiedades_CellDoubleClick;
            }
        }
    }
    }
}
