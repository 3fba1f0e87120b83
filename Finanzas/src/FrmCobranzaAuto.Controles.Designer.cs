using DevComponents.DotNetBar;

namespace Finanzas
{
    public partial class FrmCobranzaAuto : DevComponents.DotNetBar.Office2007RibbonForm
    {
        private DevComponents.DotNetBar.LabelX _LabelX16;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX16
        {
            get
            {
                return this._LabelX16;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX16 = value;
            }
        }
    
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel15;
    
        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel15
        {
            get
            {
                return this._GroupPanel15;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._GroupPanel15 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX15;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX15
        {
            get
            {
                return this._LabelX15;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX15 = value;
            }
        }
    
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel14;
    
        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel14
        {
            get
            {
                return this._GroupPanel14;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._GroupPanel14 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX14;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX14
        {
            get
            {
                return this._LabelX14;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX14 = value;
            }
        }
    
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel13;
    
        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel13
        {
            get
            {
                return this._GroupPanel13;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._GroupPanel13 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX13;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX13
        {
            get
            {
                return this._LabelX13;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX13 = value;
            }
        }
    
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel12;
    
        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel12
        {
            get
            {
                return this._GroupPanel12;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._GroupPanel12 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX12;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX12
        {
            get
            {
                return this._LabelX12;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX12 = value;
            }
        }
    
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel46;
    
        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel46
        {
            get
            {
                return this._GroupPanel46;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._GroupPanel46 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX11;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX11
        {
            get
            {
                return this._LabelX11;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX11 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX41;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX41
        {
            get
            {
                return this._LabelX41;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX41 = value;
            }
        }
    
        private DevComponents.DotNetBar.Controls.TextBoxX _TxbIDRegla;
    
        internal virtual DevComponents.DotNetBar.Controls.TextBoxX TxbIDRegla
        {
            get
            {
                return this._TxbIDRegla;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.KeyPressEventHandler obj0 = this.TxbIDRegla_KeyPress;
                System.EventHandler obj1 = this.TxbIDRegla_Leave;
                System.EventHandler obj2 = this.TxbIDRegla_ButtonCustomClick;
                DevComponents.DotNetBar.Controls.TextBoxX obj3 = this._TxbIDRegla;
                if (object.ReferenceEquals(obj3, null) == false)
                {
                    obj3.KeyPress -= obj0;
                    obj3.Leave -= obj1;
                    obj3.ButtonCustomClick -= obj2;
                }
    
                this._TxbIDRegla = value;
                obj3 = this._TxbIDRegla;
                if (object.ReferenceEquals(obj3, null) == false)
                {
                    obj3.KeyPress += obj0;
                    obj3.Leave += obj1;
                    obj3.ButtonCustomClick += obj2;
                }
            }
        }
    
        private System.Windows.Forms.ComboBox _CmbEstado;
    
        internal virtual System.Windows.Forms.ComboBox CmbEstado
        {
            get
            {
                return this._CmbEstado;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.KeyPressEventHandler obj0 = this.CmbEstado_KeyPress;
                System.Windows.Forms.ComboBox obj1 = this._CmbEstado;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.KeyPress -= obj0;
                }
    
                this._CmbEstado = value;
                obj1 = this._CmbEstado;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.KeyPress += obj0;
                }
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX43;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX43
        {
            get
            {
                return this._LabelX43;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX43 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX42;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX42
        {
            get
            {
                return this._LabelX42;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX42 = value;
            }
        }
    
        private DevComponents.DotNetBar.Controls.GroupPanel _GroupPanel6;
    
        internal virtual DevComponents.DotNetBar.Controls.GroupPanel GroupPanel6
        {
            get
            {
                return this._GroupPanel6;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._GroupPanel6 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX9;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX9
        {
            get
            {
                return this._LabelX9;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX9 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX8;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX8
        {
            get
            {
                return this._LabelX8;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX8 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX7;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX7
        {
            get
            {
                return this._LabelX7;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX7 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX5;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX5
        {
            get
            {
                return this._LabelX5;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX5 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX4;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX4
        {
            get
            {
                return this._LabelX4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX4 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX3;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX3
        {
            get
            {
                return this._LabelX3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX3 = value;
            }
        }
    
        private DevComponents.DotNetBar.LabelX _LabelX2;
    
        internal virtual DevComponents.DotNetBar.LabelX LabelX2
        {
            get
            {
                return this._LabelX2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._LabelX2 = value;
            }
        }
    
        private DevComponents.DotNetBar.Office2007StartButton _Office2007StartButton1;
    
        internal virtual DevComponents.DotNetBar.Office2007StartButton Office2007StartButton1
        {
            get
            {
                return this._Office2007StartButton1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Office2007StartButton1 = value;
            }
        }
    
        private DevComponents.DotNetBar.ItemContainer _ItemContainer1;
    
        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer1
        {
            get
            {
                return this._ItemContainer1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ItemContainer1 = value;
            }
        }
    
        private DevComponents.DotNetBar.ItemContainer _ItemContainer2;
    
        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer2
        {
            get
            {
                return this._ItemContainer2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ItemContainer2 = value;
            }
        }
    
        private DevComponents.DotNetBar.ItemContainer _ItemContainer3;
    
        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer3
        {
            get
            {
                return this._ItemContainer3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ItemContainer3 = value;
            }
        }
    
        private DevComponents.DotNetBar.ButtonItem _BtnNuevo;
    
        internal virtual DevComponents.DotNetBar.ButtonItem BtnNuevo
        {
            get
            {
                return this._BtnNuevo;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj0 = this.BtnNuevo_Click;
                DevComponents.DotNetBar.ButtonItem obj1 = this._BtnNuevo;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click -= obj0;
                }
    
                this._BtnNuevo = value;
                obj1 = this._BtnNuevo;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click += obj0;
                }
            }
        }
    
        private DevComponents.DotNetBar.ButtonItem _BtnGuardar;
    
        internal virtual DevComponents.DotNetBar.ButtonItem BtnGuardar
        {
            get
            {
                return this._BtnGuardar;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj0 = this.BtnGuardar_Click;
                DevComponents.DotNetBar.ButtonItem obj1 = this._BtnGuardar;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click -= obj0;
                }
    
                this._BtnGuardar = value;
                obj1 = this._BtnGuardar;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click += obj0;
                }
            }
        }
    
        private DevComponents.DotNetBar.ButtonItem _BtnEliminar;
    
        internal virtual DevComponents.DotNetBar.ButtonItem BtnEliminar
        {
            get
            {
                return this._BtnEliminar;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj0 = this.BtnEliminar_Click;
                DevComponents.DotNetBar.ButtonItem obj1 = this._BtnEliminar;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click -= obj0;
                }
    
                this._BtnEliminar = value;
                obj1 = this._BtnEliminar;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click += obj0;
                }
            }
        }
    
        private DevComponents.DotNetBar.ItemContainer _ItemContainer4;
    
        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer4
        {
            get
            {
                return this._ItemContainer4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ItemContainer4 = value;
            }
        }
    
        private DevComponents.DotNetBar.ButtonItem _BtnSalir;
    
        internal virtual DevComponents.DotNetBar.ButtonItem BtnSalir
        {
            get
            {
                return this._BtnSalir;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj0 = this.BtnSalir_Click;
                DevComponents.DotNetBar.ButtonItem obj1 = this._BtnSalir;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click -= obj0;
                }
    
                this._BtnSalir = value;
                obj1 = this._BtnSalir;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click += obj0;
                }
            }
        }
    
        private DevComponents.DotNetBar.ButtonItem _BtnLimpiar;
    
        internal virtual DevComponents.DotNetBar.ButtonItem BtnLimpiar
        {
            get
            {
                return this._BtnLimpiar;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj0 = this.BtnLimpiar_Click;
                DevComponents.DotNetBar.ButtonItem obj1 = this._BtnLimpiar;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click -= obj0;
                }
    
                this._BtnLimpiar = value;
                obj1 = this._BtnLimpiar;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.Click += obj0;
                }
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk6;
    
        internal virtual System.Windows.Forms.CheckBox Chk6
        {
            get
            {
                return this._Chk6;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk6 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk5;
    
        internal virtual System.Windows.Forms.CheckBox Chk5
        {
            get
            {
                return this._Chk5;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk5 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk4;
    
        internal virtual System.Windows.Forms.CheckBox Chk4
        {
            get
            {
                return this._Chk4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk4 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk3;
    
        internal virtual System.Windows.Forms.CheckBox Chk3
        {
            get
            {
                return this._Chk3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk3 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk13;
    
        internal virtual System.Windows.Forms.CheckBox Chk13
        {
            get
            {
                return this._Chk13;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk13 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk7;
    
        internal virtual System.Windows.Forms.CheckBox Chk7
        {
            get
            {
                return this._Chk7;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk7 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk2;
    
        internal virtual System.Windows.Forms.CheckBox Chk2
        {
            get
            {
                return this._Chk2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk2 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk1;
    
        internal virtual System.Windows.Forms.CheckBox Chk1
        {
            get
            {
                return this._Chk1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk1 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkDomingoSemanal;
    
        internal virtual System.Windows.Forms.CheckBox ChkDomingoSemanal
        {
            get
            {
                return this._ChkDomingoSemanal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ChkDomingoSemanal = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkSabadoSemanal;
    
        internal virtual System.Windows.Forms.CheckBox ChkSabadoSemanal
        {
            get
            {
                return this._ChkSabadoSemanal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ChkSabadoSemanal = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkViernesSemanal;
    
        internal virtual System.Windows.Forms.CheckBox ChkViernesSemanal
        {
            get
            {
                return this._ChkViernesSemanal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ChkViernesSemanal = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkJuevesSemanal;
    
        internal virtual System.Windows.Forms.CheckBox ChkJuevesSemanal
        {
            get
            {
                return this._ChkJuevesSemanal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ChkJuevesSemanal = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkMiercolesSemanal;
    
        internal virtual System.Windows.Forms.CheckBox ChkMiercolesSemanal
        {
            get
            {
                return this._ChkMiercolesSemanal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ChkMiercolesSemanal = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkMartesSemanal;
    
        internal virtual System.Windows.Forms.CheckBox ChkMartesSemanal
        {
            get
            {
                return this._ChkMartesSemanal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ChkMartesSemanal = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkLunesSemanal;
    
        internal virtual System.Windows.Forms.CheckBox ChkLunesSemanal
        {
            get
            {
                return this._ChkLunesSemanal;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._ChkLunesSemanal = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _ChkHabilitada;
    
        internal virtual System.Windows.Forms.CheckBox ChkHabilitada
        {
            get
            {
                return this._ChkHabilitada;
            }
    
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.KeyPressEventHandler obj0 = this.ChkHabilitada_KeyPress;
                System.Windows.Forms.CheckBox obj1 = this._ChkHabilitada;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.KeyPress -= obj0;
                }
    
                this._ChkHabilitada = value;
                obj1 = this._ChkHabilitada;
                if (object.ReferenceEquals(obj1, null) == false)
                {
                    obj1.KeyPress += obj0;
                }
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk30;
    
        internal virtual System.Windows.Forms.CheckBox Chk30
        {
            get
            {
                return this._Chk30;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk30 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk29;
    
        internal virtual System.Windows.Forms.CheckBox Chk29
        {
            get
            {
                return this._Chk29;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk29 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk28;
    
        internal virtual System.Windows.Forms.CheckBox Chk28
        {
            get
            {
                return this._Chk28;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk28 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk27;
    
        internal virtual System.Windows.Forms.CheckBox Chk27
        {
            get
            {
                return this._Chk27;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk27 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk26;
    
        internal virtual System.Windows.Forms.CheckBox Chk26
        {
            get
            {
                return this._Chk26;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk26 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk24;
    
        internal virtual System.Windows.Forms.CheckBox Chk24
        {
            get
            {
                return this._Chk24;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk24 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk23;
    
        internal virtual System.Windows.Forms.CheckBox Chk23
        {
            get
            {
                return this._Chk23;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk23 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk22;
    
        internal virtual System.Windows.Forms.CheckBox Chk22
        {
            get
            {
                return this._Chk22;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk22 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk21;
    
        internal virtual System.Windows.Forms.CheckBox Chk21
        {
            get
            {
                return this._Chk21;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk21 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk20;
    
        internal virtual System.Windows.Forms.CheckBox Chk20
        {
            get
            {
                return this._Chk20;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk20 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk18;
    
        internal virtual System.Windows.Forms.CheckBox Chk18
        {
            get
            {
                return this._Chk18;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk18 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk17;
    
        internal virtual System.Windows.Forms.CheckBox Chk17
        {
            get
            {
                return this._Chk17;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk17 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk16;
    
        internal virtual System.Windows.Forms.CheckBox Chk16
        {
            get
            {
                return this._Chk16;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk16 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk15;
    
        internal virtual System.Windows.Forms.CheckBox Chk15
        {
            get
            {
                return this._Chk15;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk15 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk14;
    
        internal virtual System.Windows.Forms.CheckBox Chk14
        {
            get
            {
                return this._Chk14;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk14 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk12;
    
        internal virtual System.Windows.Forms.CheckBox Chk12
        {
            get
            {
                return this._Chk12;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk12 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk11;
    
        internal virtual System.Windows.Forms.CheckBox Chk11
        {
            get
            {
                return this._Chk11;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk11 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk10;
    
        internal virtual System.Windows.Forms.CheckBox Chk10
        {
            get
            {
                return this._Chk10;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk10 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk9;
    
        internal virtual System.Windows.Forms.CheckBox Chk9
        {
            get
            {
                return this._Chk9;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk9 = value;
            }
        }
    
        private System.Windows.Forms.CheckBox _Chk8;
    
        internal virtual System.Windows.Forms.CheckBox Chk8
        {
            get
            {
                return this._Chk8;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                this._Chk8 = value;
            }
        }
    }
}
