using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;


namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {
        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckContabilizadosInscrip
        {
            get
            {
                return _CheckContabilizadosInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CheckContabilizadosInscrip_CheckedChanged);
                if (_CheckContabilizadosInscrip != null)
                {
                    _CheckContabilizadosInscrip.CheckedChanged -= value1;
                }

                _CheckContabilizadosInscrip = value;
                if (_CheckContabilizadosInscrip != null)
                {
                    _CheckContabilizadosInscrip.CheckedChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckContabilizadosTodosInscrip
        {
            get
            {
                return _CheckContabilizadosTodosInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CheckContabilizadosTodosInscrip_CheckedChanged);
                if (_CheckContabilizadosTodosInscrip != null)
                {
                    _CheckContabilizadosTodosInscrip.CheckedChanged -= value1;
                }

                _CheckContabilizadosTodosInscrip = value;
                if (_CheckContabilizadosTodosInscrip != null)
                {
                    _CheckContabilizadosTodosInscrip.CheckedChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CheckNoContabilizadoInscrip
        {
            get
            {
                return _CheckNoContabilizadoInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CheckNoContabilizadoInscrip_CheckedChanged);
                if (_CheckNoContabilizadoInscrip != null)
                {
                    _CheckNoContabilizadoInscrip.CheckedChanged -= value1;
                }

                _CheckNoContabilizadoInscrip = value;
                if (_CheckNoContabilizadoInscrip != null)
                {
                    _CheckNoContabilizadoInscrip.CheckedChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel16
        {
            get
            {
                return _GroupPanel16;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupPanel16 = value;
            }
        }

        internal virtual CheckBox CheckRangoInscrip
        {
            get
            {
                return _CheckRangoInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CheckRangoInscrip_CheckedChanged);
                if (_CheckRangoInscrip != null)
                {
                    _CheckRangoInscrip.CheckedChanged -= value1;
                }

                _CheckRangoInscrip = value;
                if (_CheckRangoInscrip != null)
                {
                    _CheckRangoInscrip.CheckedChanged += value1;
                }
            }
        }

        internal virtual DateTimePicker dtpFechaFinInscrip
        {
            get
            {
                return _dtpFechaFinInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dtpFechaFinInscrip = value;
            }
        }

        internal virtual DateTimePicker dtpFechaIniInscrip
        {
            get
            {
                return _dtpFechaIniInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dtpFechaIniInscrip = value;
            }
        }

        internal virtual DevComponents.Editors.IntegerInput txtRutInscrip
        {
            get
            {
                return _txtRutInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(txtRutInscrip_ButtonCustomClick);
                KeyEventHandler value2 = new KeyEventHandler(txtRutInscrip_KeyDown);
                EventHandler value3 = new EventHandler(txtRutInscrip_ValueChanged);
                var withBlock = _txtRutInscrip;
                if (withBlock != null)
                {
                    withBlock.ButtonCustomClick -= value1;
                    withBlock.KeyDown -= value2;
                    withBlock.ValueChanged -= value3;
                }

                _txtRutInscrip = value;
                withBlock = _txtRutInscrip;
                if (withBlock != null)
                {
                    withBlock.ButtonCustomClick += value1;
                    withBlock.KeyDown += value2;
                    withBlock.ValueChanged += value3;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX btnFiltrarInscrip
        {
            get
            {
                return _btnFiltrarInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(btnFiltrarInscrip_Click);
                if (_btnFiltrarInscrip != null)
                {
                    _btnFiltrarInscrip.Click -= value1;
                }

                _btnFiltrarInscrip = value;
                if (_btnFiltrarInscrip != null)
                {
                    _btnFiltrarInscrip.Click += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX BtnExportarInscrip
        {
            get
            {
                return _BtnExportarInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnExportarInscrip_Click);
                if (_BtnExportarInscrip != null)
                {
                    _BtnExportarInscrip.Click -= value1;
                }

                _BtnExportarInscrip = value;
                if (_BtnExportarInscrip != null)
                {
                    _BtnExportarInscrip.Click += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX BtnCerrarInscrip
        {
            get
            {
                return _BtnCerrarInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnCerrarInscrip_Click);
                if (_BtnCerrarInscrip != null)
                {
                    _BtnCerrarInscrip.Click -= value1;
                }

                _BtnCerrarInscrip = value;
                if (_BtnCerrarInscrip != null)
                {
                    _BtnCerrarInscrip.Click += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX25
        {
            get
            {
                return _LabelX25;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelX25 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.SuperTabItem SuperTabItemInscripciones
        {
            get
            {
                return _SuperTabItemInscripciones;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabItemInscripciones = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer4
        {
            get
            {
                return _ItemContainer4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ItemContainer4 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnListaSocios
        {
            get
            {
                return _BtnListaSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnListaSocios_Click);
                if (_BtnListaSocios != null)
                {
                    _BtnListaSocios.Click -= value1;
                }

                _BtnListaSocios = value;
                if (_BtnListaSocios != null)
                {
                    _BtnListaSocios.Click += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel15
        {
            get
            {
                return _GroupPanel15;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupPanel15 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX lblInfoInscrip
        {
            get
            {
                return _lblInfoInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblInfoInscrip = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX26
        {
            get
            {
                return _LabelX26;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelX26 = value;
            }
        }

        internal virtual TextBox txtTotalInscrip
        {
            get
            {
                return _txtTotalInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtTotalInscrip = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX BtnContabilizarInscrip
        {
            get
            {
                return _BtnContabilizarInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnContabilizarInscrip_Click);
                if (_BtnContabilizarInscrip != null)
                {
                    _BtnContabilizarInscrip.Click -= value1;
                }

                _BtnContabilizarInscrip = value;
                if (_BtnContabilizarInscrip != null)
                {
                    _BtnContabilizarInscrip.Click += value1;
                }
            }
        }

        internal virtual ComboBox CmbConceptosInscrip
        {
            get
            {
                return _CmbConceptosInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CmbConceptosInscrip_SelectedIndexChanged);
                if (_CmbConceptosInscrip != null)
                {
                    _CmbConceptosInscrip.SelectedIndexChanged -= value1;
                }

                _CmbConceptosInscrip = value;
                if (_CmbConceptosInscrip != null)
                {
                    _CmbConceptosInscrip.SelectedIndexChanged += value1;
                }
            }
        }

        internal virtual ComboBox CmbUniNegocioInscrip
        {
            get
            {
                return _CmbUniNegocioInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CmbUniNegocioInscrip_SelectedIndexChanged);
                if (_CmbUniNegocioInscrip != null)
                {
                    _CmbUniNegocioInscrip.SelectedIndexChanged -= value1;
                }

                _CmbUniNegocioInscrip = value;
                if (_CmbUniNegocioInscrip != null)
                {
                    _CmbUniNegocioInscrip.SelectedIndexChanged += value1;
                }
            }
        }

        internal virtual ComboBox CmbDoctosInscrip
        {
            get
            {
                return _CmbDoctosInscrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CmbDoctosInscrip_SelectedIndexChanged);
                if (_CmbDoctosInscrip != null)
                {
                    _CmbDoctosInscrip.SelectedIndexChanged -= value1;
                }

                _CmbDoctosInscrip = value;
                if (_CmbDoctosInscrip != null)
                {
                    _CmbDoctosInscrip.SelectedIndexChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel17
        {
            get
            {
                return _GroupPanel17;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupPanel17 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CkHoy
        {
            get
            {
                return _CkHoy;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CkHoy_CheckedChanged);
                if (_CkHoy != null)
                {
                    _CkHoy.CheckedChanged -= value1;
                }

                _CkHoy = value;
                if (_CkHoy != null)
                {
                    _CkHoy.CheckedChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CkMesActual
        {
            get
            {
                return _CkMesActual;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CkMesActual_CheckedChanged);
                if (_CkMesActual != null)
                {
                    _CkMesActual.CheckedChanged -= value1;
                }

                _CkMesActual = value;
                if (_CkMesActual != null)
                {
                    _CkMesActual.CheckedChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CkAñoActual
        {
            get
            {
                return _CkAñoActual;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CkAñoActual_CheckedChanged);
                if (_CkAñoActual != null)
                {
                    _CkAñoActual.CheckedChanged -= value1;
                }

                _CkAñoActual = value;
                if (_CkAñoActual != null)
                {
                    _CkAñoActual.CheckedChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX CkAñoAntes
        {
            get
            {
                return _CkAñoAntes;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CkAñoAntes_CheckedChanged);
                if (_CkAñoAntes != null)
                {
                    _CkAñoAntes.CheckedChanged -= value1;
                }

                _CkAñoAntes = value;
                if (_CkAñoAntes != null)
                {
                    _CkAñoAntes.CheckedChanged += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel18
        {
            get
            {
                return _GroupPanel18;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupPanel18 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnListaInscripciones
        {
            get
            {
                return _BtnListaInscripciones;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnListaInscripciones_Click);
                if (_BtnListaInscripciones != null)
                {
                    _BtnListaInscripciones.Click -= value1;
                }

                _BtnListaInscripciones = value;
                if (_BtnListaInscripciones != null)
                {
                    _BtnListaInscripciones.Click += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX29
        {
            get
            {
                return _LabelX29;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelX29 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX28
        {
            get
            {
                return _LabelX28;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelX28 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX23
        {
            get
            {
                return _LabelX23;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelX23 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel7
        {
            get
            {
                return _SuperTabControlPanel7;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabControlPanel7 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel19
        {
            get
            {
                return _GroupPanel19;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupPanel19 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX lblInfoSocios
        {
            get
            {
                return _lblInfoSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblInfoSocios = value;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.DataGridViewX DgvListaSocios
        {
            get
            {
                return _DgvListaSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DataGridViewCellEventHandler value1 = new DataGridViewCellEventHandler(DgvListaSocios_CellDoubleClick);
                if (_DgvListaSocios != null)
                {
                    _DgvListaSocios.CellDoubleClick -= value1;
                }

                _DgvListaSocios = value;
                if (_DgvListaSocios != null)
                {
                    _DgvListaSocios.CellDoubleClick += value1;
                }
            }
        }

        public virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel20
        {
            get
            {
                return _GroupPanel20;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupPanel20 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX32
        {
            get
            {
                return _LabelX32;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelX32 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX BtnFiltrarSocios
        {
            get
            {
                return _BtnFiltrarSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnFiltrarSocios_Click);
                if (_BtnFiltrarSocios != null)
                {
                    _BtnFiltrarSocios.Click -= value1;
                }

                _BtnFiltrarSocios = value;
                if (_BtnFiltrarSocios != null)
                {
                    _BtnFiltrarSocios.Click += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX BtnExportarSocios
        {
            get
            {
                return _BtnExportarSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnExportarSocios_Click);
                if (_BtnExportarSocios != null)
                {
                    _BtnExportarSocios.Click -= value1;
                }

                _BtnExportarSocios = value;
                if (_BtnExportarSocios != null)
                {
                    _BtnExportarSocios.Click += value1;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX BtnCerrarSocios
        {
            get
            {
                return _BtnCerrarSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(BtnCerrarSocios_Click);
                if (_BtnCerrarSocios != null)
                {
                    _BtnCerrarSocios.Click -= value1;
                }

                _BtnCerrarSocios = value;
                if (_BtnCerrarSocios != null)
                {
                    _BtnCerrarSocios.Click += value1;
                }
            }
        }

        internal virtual ComboBox CmbUniNegocioSocios
        {
            get
            {
                return _CmbUniNegocioSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _CmbUniNegocioSocios = value;
            }
        }

        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel23
        {
            get
            {
                return _GroupPanel23;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _GroupPanel23 = value;
            }
        }

        internal virtual CheckBox CkRangoFechasSocios
        {
            get
            {
                return _CkRangoFechasSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(CkRangoFechasSocios_CheckedChanged);
                if (_CkRangoFechasSocios != null)
                {
                    _CkRangoFechasSocios.CheckedChanged -= value1;
                }

                _CkRangoFechasSocios = value;
                if (_CkRangoFechasSocios != null)
                {
                    _CkRangoFechasSocios.CheckedChanged += value1;
                }
            }
        }

        internal virtual DateTimePicker dtpFechaFinSocios
        {
            get
            {
                return _dtpFechaFinSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dtpFechaFinSocios = value;
            }
        }

        internal virtual DateTimePicker dtpFechaIniSocios
        {
            get
            {
                return _dtpFechaIniSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _dtpFechaIniSocios = value;
            }
        }

        internal virtual DevComponents.Editors.IntegerInput txtRutSocios
        {
            get
            {
                return _txtRutSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(txtRutSocios_Click);
                KeyEventHandler value2 = new KeyEventHandler(txtRutSocios_KeyDown);
                EventHandler value3 = new EventHandler(txtRutSocios_ButtonCustomClick);
                var withBlock = _txtRutSocios;
                if (withBlock != null)
                {
                    withBlock.Click -= value1;
                    withBlock.KeyDown -= value2;
                    withBlock.ButtonCustomClick -= value3;
                }

                _txtRutSocios = value;
                withBlock = _txtRutSocios;
                if (withBlock != null)
                {
                    withBlock.Click += value1;
                    withBlock.KeyDown += value2;
                    withBlock.ButtonCustomClick += value3;
                }
            }
        }

        internal virtual DevComponents.DotNetBar.LabelX LabelX35
        {
            get
            {
                return _LabelX35;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _LabelX35 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.SuperTabItem SuperTabItemSocios
        {
            get
            {
                return _SuperTabItemSocios;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabItemSocios = value;
            }
        }
    }
}
