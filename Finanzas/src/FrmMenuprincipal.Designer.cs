namespace Finanzas
{
    public partial class FrmMenuprincipal : DevComponents.DotNetBar.Office2007RibbonForm
    {
        internal virtual DevComponents.DotNetBar.ButtonItem ButtonItem15
        {
            get
            {
                return _ButtonItem15;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ButtonItem15 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.Bar Bar1
        {
            get
            {
                return _Bar1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Bar1 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelItem LblVersion
        {
            get
            {
                return _LblVersion;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LblVersion = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelItem LblServidor
        {
            get
            {
                return _LblServidor;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LblServidor = value;
            }
        }

        internal virtual DevComponents.DotNetBar.LabelItem LabelItem4
        {
            get
            {
                return _LabelItem4;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LabelItem4 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem bd_ON
        {
            get
            {
                return _bd_ON;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _bd_ON = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem bd_OFF
        {
            get
            {
                return _bd_OFF;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _bd_OFF = value;
            }
        }

        internal virtual System.ComponentModel.BackgroundWorker BackgroundWorkerSensor
        {
            get
            {
                return _BackgroundWorkerSensor;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BackgroundWorkerSensor = value;
            }
        }

        internal virtual System.Windows.Forms.ContextMenuStrip ContextMenuStrip1
        {
            get
            {
                return _ContextMenuStrip1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ContextMenuStrip1 = value;
            }
        }

        internal virtual System.Windows.Forms.ToolStripMenuItem AbrirEnNuevaVentanaToolStripMenuItem
        {
            get
            {
                return _AbrirEnNuevaVentanaToolStripMenuItem;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _AbrirEnNuevaVentanaToolStripMenuItem = value;
            }
        }

        internal virtual System.ComponentModel.BackgroundWorker BackgroundWorkerInicio
        {
            get
            {
                return _BackgroundWorkerInicio;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BackgroundWorkerInicio = value;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonControl RibbonControl1
        {
            get
            {
                return _RibbonControl1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonControl1 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonPanel RibbonPanel3
        {
            get
            {
                return _RibbonPanel3;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonPanel3 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar6
        {
            get
            {
                return _RibbonBar6;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonBar6 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnLibroBancos
        {
            get
            {
                return _BtnLibroBancos;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem14_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnLibroBancos;
                if (temp != null)
                    temp.Click -= obj;
                _BtnLibroBancos = value;
                temp = _BtnLibroBancos;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnCartolaBancaria
        {
            get
            {
                return _BtnCartolaBancaria;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem16_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnCartolaBancaria;
                if (temp != null)
                    temp.Click -= obj;
                _BtnCartolaBancaria = value;
                temp = _BtnCartolaBancaria;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnConciliacionBancaria
        {
            get
            {
                return _BtnConciliacionBancaria;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem17_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnConciliacionBancaria;
                if (temp != null)
                    temp.Click -= obj;
                _BtnConciliacionBancaria = value;
                temp = _BtnConciliacionBancaria;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnVencimientoPagos
        {
            get
            {
                return _BtnVencimientoPagos;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem20_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnVencimientoPagos;
                if (temp != null)
                    temp.Click -= obj;
                _BtnVencimientoPagos = value;
                temp = _BtnVencimientoPagos;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar3
        {
            get
            {
                return _RibbonBar3;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonBar3 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnNominadePago
        {
            get
            {
                return _BtnNominadePago;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem18_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnNominadePago;
                if (temp != null)
                    temp.Click -= obj;
                _BtnNominadePago = value;
                temp = _BtnNominadePago;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer5
        {
            get
            {
                return _ItemContainer5;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ItemContainer5 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnMostrarNomina
        {
            get
            {
                return _BtnMostrarNomina;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(BtnNominadePagoEmitidas_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnMostrarNomina;
                if (temp != null)
                    temp.Click -= obj;
                _BtnMostrarNomina = value;
                temp = _BtnMostrarNomina;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnMostrarDetNomina
        {
            get
            {
                return _BtnMostrarDetNomina;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(BtnNominadePagoEmitidas_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnMostrarDetNomina;
                if (temp != null)
                    temp.Click -= obj;
                _BtnMostrarDetNomina = value;
                temp = _BtnMostrarDetNomina;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar1
        {
            get
            {
                return _RibbonBar1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonBar1 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnIngresodePagos
        {
            get
            {
                return _BtnIngresodePagos;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem19_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnIngresodePagos;
                if (temp != null)
                    temp.Click -= obj;
                _BtnIngresodePagos = value;
                temp = _BtnIngresodePagos;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer6
        {
            get
            {
                return _ItemContainer6;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ItemContainer6 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnPagosEmitidos
        {
            get
            {
                return _BtnPagosEmitidos;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem33_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnPagosEmitidos;
                if (temp != null)
                    temp.Click -= obj;
                _BtnPagosEmitidos = value;
                temp = _BtnPagosEmitidos;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnPagosPorEmitir
        {
            get
            {
                return _BtnPagosPorEmitir;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem34_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnPagosPorEmitir;
                if (temp != null)
                    temp.Click -= obj;
                _BtnPagosPorEmitir = value;
                temp = _BtnPagosPorEmitir;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnCartolaCheqConsiliados
        {
            get
            {
                return _BtnCartolaCheqConsiliados;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem35_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnCartolaCheqConsiliados;
                if (temp != null)
                    temp.Click -= obj;
                _BtnCartolaCheqConsiliados = value;
                temp = _BtnCartolaCheqConsiliados;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnIngresoCartolas
        {
            get
            {
                return _BtnIngresoCartolas;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem21_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnIngresoCartolas;
                if (temp != null)
                    temp.Click -= obj;
                _BtnIngresoCartolas = value;
                temp = _BtnIngresoCartolas;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonPanel RibbonPanel8
        {
            get
            {
                return _RibbonPanel8;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonPanel8 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar5
        {
            get
            {
                return _RibbonBar5;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonBar5 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnInfGestiones
        {
            get
            {
                return _BtnInfGestiones;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem44_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnInfGestiones;
                if (temp != null)
                    temp.Click -= obj;
                _BtnInfGestiones = value;
                temp = _BtnInfGestiones;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnInfFlujoVencimiento
        {
            get
            {
                return _BtnInfFlujoVencimiento;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem22_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnInfFlujoVencimiento;
                if (temp != null)
                    temp.Click -= obj;
                _BtnInfFlujoVencimiento = value;
                temp = _BtnInfFlujoVencimiento;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnInfAntExce
        {
            get
            {
                return _BtnInfAntExce;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem25_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnInfAntExce;
                if (temp != null)
                    temp.Click -= obj;
                _BtnInfAntExce = value;
                temp = _BtnInfAntExce;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnInfComisiones
        {
            get
            {
                return _BtnInfComisiones;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BtnInfComisiones = value;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar27
        {
            get
            {
                return _RibbonBar27;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonBar27 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnPreparaDepositos
        {
            get
            {
                return _BtnPreparaDepositos;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem31_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnPreparaDepositos;
                if (temp != null)
                    temp.Click -= obj;
                _BtnPreparaDepositos = value;
                temp = _BtnPreparaDepositos;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnInformeDepositos
        {
            get
            {
                return _BtnInformeDepositos;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem23_Click_1);
                DevComponents.DotNetBar.ButtonItem temp = _BtnInformeDepositos;
                if (temp != null)
                    temp.Click -= obj;
                _BtnInformeDepositos = value;
                temp = _BtnInformeDepositos;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar17
        {
            get
            {
                return _RibbonBar17;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonBar17 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnGestionCob
        {
            get
            {
                return _BtnGestionCob;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem26_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnGestionCob;
                if (temp != null)
                    temp.Click -= obj;
                _BtnGestionCob = value;
                temp = _BtnGestionCob;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer8
        {
            get
            {
                return _ItemContainer8;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ItemContainer8 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnListarGestiones
        {
            get
            {
                return _BtnListarGestiones;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem27_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnListarGestiones;
                if (temp != null)
                    temp.Click -= obj;
                _BtnListarGestiones = value;
                temp = _BtnListarGestiones;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonPanel RibbonPanel1
        {
            get
            {
                return _RibbonPanel1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonPanel1 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.RibbonBar RibbonBar2
        {
            get
            {
                return _RibbonBar2;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _RibbonBar2 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnCuentasCorrientes
        {
            get
            {
                return _BtnCuentasCorrientes;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem29_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnCuentasCorrientes;
                if (temp != null)
                    temp.Click -= obj;
                _BtnCuentasCorrientes = value;
                temp = _BtnCuentasCorrientes;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ItemContainer ItemContainer9
        {
            get
            {
                return _ItemContainer9;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ItemContainer9 = value;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnCobradores
        {
            get
            {
                return _BtnCobradores;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem75_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnCobradores;
                if (temp != null)
                    temp.Click -= obj;
                _BtnCobradores = value;
                temp = _BtnCobradores;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnCondiciondepago
        {
            get
            {
                return _BtnCondiciondepago;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem71_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnCondiciondepago;
                if (temp != null)
                    temp.Click -= obj;
                _BtnCondiciondepago = value;
                temp = _BtnCondiciondepago;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem btnDocumentos
        {
            get
            {
                return _btnDocumentos;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem32_Click);
                DevComponents.DotNetBar.ButtonItem temp = _btnDocumentos;
                if (temp != null)
                    temp.Click -= obj;
                _btnDocumentos = value;
                temp = _btnDocumentos;
                if (temp != null)
                    temp.Click += obj;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonItem BtnTipoGEstion
        {
            get
            {
                return _BtnTipoGEstion;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = new System.EventHandler(ButtonItem41_Click);
                DevComponents.DotNetBar.ButtonItem temp = _BtnTipoGEstion;
                if (temp != null)
                    temp.Click -= obj;
                _BtnTipoGEstion = value;
                temp = _BtnTipoGEstion;
                if (temp != null)
                    temp.Click += obj;
            }
        }
    }
}
