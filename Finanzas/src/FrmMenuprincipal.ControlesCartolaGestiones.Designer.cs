using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Finanzas
{
    public partial class FrmMenuprincipal : global::DevComponents.DotNetBar.Office2007RibbonForm
    {
        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckMesActualMovimientos
        {
            get => this._CheckMesActualMovimientos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckMesActualMovimientos_CheckedChanged; CheckBoxX checkMesActualMovimientos = this._CheckMesActualMovimientos;
                if (checkMesActualMovimientos != null)
                {
                    checkMesActualMovimientos.CheckedChanged -= value2;
                }

                this._CheckMesActualMovimientos = value; checkMesActualMovimientos = this._CheckMesActualMovimientos;
                if (checkMesActualMovimientos != null)
                {
                    checkMesActualMovimientos.CheckedChanged += value2;
                }
            }
        }
        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckHoyMovimientos
        {
            get => this._CheckHoyMovimientos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckHoyMovimientos_CheckedChanged; CheckBoxX CheckHoyMovimientos = this._CheckHoyMovimientos;
                if (CheckHoyMovimientos != null)
                {
                    CheckHoyMovimientos.CheckedChanged -= value2;
                }

                this._CheckHoyMovimientos = value; CheckHoyMovimientos = this._CheckHoyMovimientos;
                if (CheckHoyMovimientos != null)
                {
                    CheckHoyMovimientos.CheckedChanged += value2;
                }
            }
        }
        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckMesAnteriorMovimientos
        {
            get => this._CheckMesAnteriorMovimientos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckMesAnteriorMovimientos_CheckedChanged; CheckBoxX CheckMesAnteriorMovimientos = this._CheckMesAnteriorMovimientos;
                if (CheckMesAnteriorMovimientos != null)
                {
                    CheckMesAnteriorMovimientos.CheckedChanged -= value2;
                }

                this._CheckMesAnteriorMovimientos = value; CheckMesAnteriorMovimientos = this._CheckMesAnteriorMovimientos;
                if (CheckMesAnteriorMovimientos != null)
                {
                    CheckMesAnteriorMovimientos.CheckedChanged += value2;
                }
            }
        }
        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckTodasMovimientos
        {
            get => this._CheckTodasMovimientos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckTodasMovimientos_CheckedChanged; CheckBoxX CheckTodasMovimientos = this._CheckTodasMovimientos;
                if (CheckTodasMovimientos != null)
                {
                    CheckTodasMovimientos.CheckedChanged -= value2;
                }

                this._CheckTodasMovimientos = value; CheckTodasMovimientos = this._CheckTodasMovimientos;
                if (CheckTodasMovimientos != null)
                {
                    CheckTodasMovimientos.CheckedChanged += value2;
                }
            }
        }
        internal virtual global::DevComponents.DotNetBar.SuperTabItem SuperTabItemCartola
        {
            get => this._SuperTabItemCartola;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._SuperTabItemCartola = value;
        }

        internal virtual global::System.Windows.Forms.ContextMenuStrip ContextMenuGrillas
        {
            get => this._ContextMenuGrillas;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._ContextMenuGrillas = value;
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem SeleccionarTodosToolStripMenuItem
        {
            get => this._SeleccionarTodosToolStripMenuItem;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = SeleccionarTodosToolStripMenuItem_Click; var seleccionarTodosToolStripMenuItem = this._SeleccionarTodosToolStripMenuItem;
                if (seleccionarTodosToolStripMenuItem != null)
                {
                    seleccionarTodosToolStripMenuItem.Click -= value2;
                }

                this._SeleccionarTodosToolStripMenuItem = value; seleccionarTodosToolStripMenuItem = this._SeleccionarTodosToolStripMenuItem;
                if (seleccionarTodosToolStripMenuItem != null)
                {
                    seleccionarTodosToolStripMenuItem.Click += value2;
                }
            }
        }

        internal virtual global::System.Windows.Forms.ToolStripMenuItem DesmarcarTodosToolStripMenuItem
        {
            get => this._DesmarcarTodosToolStripMenuItem;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = DesmarcarTodosToolStripMenuItem_Click; var desmarcarTodosToolStripMenuItem = this._DesmarcarTodosToolStripMenuItem;
                if (desmarcarTodosToolStripMenuItem != null)
                {
                    desmarcarTodosToolStripMenuItem.Click -= value2;
                }

                this._DesmarcarTodosToolStripMenuItem = value; desmarcarTodosToolStripMenuItem = this._DesmarcarTodosToolStripMenuItem;
                if (desmarcarTodosToolStripMenuItem != null)
                {
                    desmarcarTodosToolStripMenuItem.Click += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.DataGridViewX DgvListaCheques
        {
            get => this._DgvListaCheques;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = DgvListaCheques_CurrentCellDirtyStateChanged;
                DataGridViewCellEventHandler value3 = DgvListaCheques_CellContentDoubleClick; DataGridViewX DgvListaCheques = this._DgvListaCheques;
                if (DgvListaCheques != null)
                {
                    DgvListaCheques.CurrentCellDirtyStateChanged -= value2;
                    DgvListaCheques.CellContentDoubleClick -= value3;
                }

                this._DgvListaCheques = value; DgvListaCheques = this._DgvListaCheques;
                if (DgvListaCheques != null)
                {
                    DgvListaCheques.CurrentCellDirtyStateChanged += value2;
                    DgvListaCheques.CellContentDoubleClick += value3;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.DataGridViewX DgvListaCartola
        {
            get => this._DgvListaCartola;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = DgvListaCartola_CurrentCellDirtyStateChanged;
                DataGridViewCellEventHandler value3 = DgvListaCartola_CellClick;
                DataGridViewCellEventHandler value4 = DgvListaCartola_CellContentDoubleClick;
                DataGridViewCellEventHandler value5 = DgvListaCartola_CellDoubleClick; DataGridViewX DgvListaCartola = this._DgvListaCartola;
                if (DgvListaCartola != null)
                {
                    DgvListaCartola.CurrentCellDirtyStateChanged -= value2;
                    DgvListaCartola.CellClick -= value3;
                    DgvListaCartola.CellContentDoubleClick -= value4;
                    DgvListaCartola.CellDoubleClick -= value5;
                }

                this._DgvListaCartola = value; DgvListaCartola = this._DgvListaCartola;
                if (DgvListaCartola != null)
                {
                    DgvListaCartola.CurrentCellDirtyStateChanged += value2;
                    DgvListaCartola.CellClick += value3;
                    DgvListaCartola.CellContentDoubleClick += value4;
                    DgvListaCartola.CellDoubleClick += value5;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckaFecha
        {
            get => this._CheckaFecha;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckaFecha_CheckedChanged; CheckBoxX CheckaFecha = this._CheckaFecha;
                if (CheckaFecha != null)
                {
                    CheckaFecha.CheckedChanged -= value2;
                }

                this._CheckaFecha = value; CheckaFecha = this._CheckaFecha;
                if (CheckaFecha != null)
                {
                    CheckaFecha.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckContabilizado
        {
            get => this._CheckContabilizado;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckContabilizado_CheckedChanged_1; CheckBoxX CheckContabilizado = this._CheckContabilizado;
                if (CheckContabilizado != null)
                {
                    CheckContabilizado.CheckedChanged -= value2;
                }

                this._CheckContabilizado = value; CheckContabilizado = this._CheckContabilizado;
                if (CheckContabilizado != null)
                {
                    CheckContabilizado.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckTodos
        {
            get => this._CheckTodos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckTodos_CheckedChanged; CheckBoxX CheckTodos = this._CheckTodos;
                if (CheckTodos != null)
                {
                    CheckTodos.CheckedChanged -= value2;
                }

                this._CheckTodos = value; CheckTodos = this._CheckTodos;
                if (CheckTodos != null)
                {
                    CheckTodos.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckNoContab
        {
            get => this._CheckNoContab;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckNoContab_CheckedChanged; CheckBoxX CheckNoContab = this._CheckNoContab;
                if (CheckNoContab != null)
                {
                    CheckNoContab.CheckedChanged -= value2;
                }

                this._CheckNoContab = value; CheckNoContab = this._CheckNoContab;
                if (CheckNoContab != null)
                {
                    CheckNoContab.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.GroupPanel GroupPanel5
        {
            get => this._GroupPanel5;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._GroupPanel5 = value;
        }

        internal virtual global::DevComponents.DotNetBar.BalloonTip BalloonTip1
        {
            get => this._BalloonTip1;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._BalloonTip1 = value;
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckNulos
        {
            get => this._CheckNulos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckBoxX1_CheckedChanged; CheckBoxX CheckNulos = this._CheckNulos;
                if (CheckNulos != null)
                {
                    CheckNulos.CheckedChanged -= value2;
                }

                this._CheckNulos = value; CheckNulos = this._CheckNulos;
                if (CheckNulos != null)
                {
                    CheckNulos.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.LabelX LabelX3
        {
            get => this._LabelX3;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._LabelX3 = value;
        }

        internal virtual global::System.Windows.Forms.TextBox TxtTotalMovimientosSel
        {
            get => this._TxtTotalMovimientosSel;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._TxtTotalMovimientosSel = value;
        }

        internal virtual global::DevComponents.DotNetBar.ButtonItem BtnInfPAgos
        {
            get => this._BtnInfPAgos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonItem39_Click_1; var btnInfPAgos = this._BtnInfPAgos;
                if (btnInfPAgos != null)
                {
                    btnInfPAgos.Click -= value2;
                }

                this._BtnInfPAgos = value; btnInfPAgos = this._BtnInfPAgos;
                if (btnInfPAgos != null)
                {
                    btnInfPAgos.Click += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel2
        {
            get => this._SuperTabControlPanel2;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._SuperTabControlPanel2 = value;
        }

        internal virtual global::DevComponents.DotNetBar.Controls.DataGridViewX DgvListaGestiones
        {
            get => this._DgvListaGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = dataGridView1_CurrentCellDirtyStateChanged;
                DataGridViewCellEventHandler value3 = DgvListaGestiones_CellContentClick;
                DataGridViewCellEventHandler value4 = DgvListaGestiones_CellContentDoubleClick;
                DataGridViewCellEventHandler value5 = DgvListaGestiones_CellValueChanged; DataGridViewX DgvListaGestiones = this._DgvListaGestiones;
                if (DgvListaGestiones != null)
                {
                    DgvListaGestiones.CurrentCellDirtyStateChanged -= value2;
                    DgvListaGestiones.CellContentClick -= value3;
                    DgvListaGestiones.CellContentDoubleClick -= value4;
                    DgvListaGestiones.CellValueChanged -= value5;
                }

                this._DgvListaGestiones = value; DgvListaGestiones = this._DgvListaGestiones;
                if (DgvListaGestiones != null)
                {
                    DgvListaGestiones.CurrentCellDirtyStateChanged += value2;
                    DgvListaGestiones.CellContentClick += value3;
                    DgvListaGestiones.CellContentDoubleClick += value4;
                    DgvListaGestiones.CellValueChanged += value5;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.GroupPanel GroupPanel6
        {
            get => this._GroupPanel6;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._GroupPanel6 = value;
        }

        internal virtual global::DevComponents.DotNetBar.LabelX LabelX4
        {
            get => this._LabelX4;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._LabelX4 = value;
        }

        internal virtual global::System.Windows.Forms.TextBox TextBox1
        {
            get => this._TextBox1;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._TextBox1 = value;
        }

        internal virtual global::DevComponents.DotNetBar.LabelX LabelX6
        {
            get => this._LabelX6;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._LabelX6 = value;
        }

        internal virtual global::System.Windows.Forms.TextBox TextBox2
        {
            get => this._TextBox2;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._TextBox2 = value;
        }

        internal virtual global::DevComponents.DotNetBar.ButtonX btnAgregaGestion
        {
            get => this._btnAgregaGestion;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = btnAgregaGestion_Click; ButtonX btnAgregaGestion = this._btnAgregaGestion;
                if (btnAgregaGestion != null)
                {
                    btnAgregaGestion.Click -= value2;
                }

                this._btnAgregaGestion = value; btnAgregaGestion = this._btnAgregaGestion;
                if (btnAgregaGestion != null)
                {
                    btnAgregaGestion.Click += value2;
                }
            }
        }

        public virtual global::DevComponents.DotNetBar.Controls.GroupPanel GroupPanel7
        {
            get => this._GroupPanel7;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._GroupPanel7 = value;
        }

        internal virtual global::DevComponents.DotNetBar.Controls.GroupPanel GroupPanel8
        {
            get => this._GroupPanel8;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._GroupPanel8 = value;
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckGesPendientes
        {
            get => this._CheckGesPendientes;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckGesPendientes_CheckedChanged; CheckBoxX CheckGesPendientes = this._CheckGesPendientes;
                if (CheckGesPendientes != null)
                {
                    CheckGesPendientes.CheckedChanged -= value2;
                }

                this._CheckGesPendientes = value; CheckGesPendientes = this._CheckGesPendientes;
                if (CheckGesPendientes != null)
                {
                    CheckGesPendientes.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckGestionesTodos
        {
            get => this._CheckGestionesTodos;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckGestionesTodos_CheckedChanged; CheckBoxX CheckGestionesTodos = this._CheckGestionesTodos;
                if (CheckGestionesTodos != null)
                {
                    CheckGestionesTodos.CheckedChanged -= value2;
                }

                this._CheckGestionesTodos = value; CheckGestionesTodos = this._CheckGestionesTodos;
                if (CheckGestionesTodos != null)
                {
                    CheckGestionesTodos.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckGesRealizados
        {
            get => this._CheckGesRealizados;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckGesRealizados_CheckedChanged; CheckBoxX CheckGesRealizados = this._CheckGesRealizados;
                if (CheckGesRealizados != null)
                {
                    CheckGesRealizados.CheckedChanged -= value2;
                }

                this._CheckGesRealizados = value; CheckGesRealizados = this._CheckGesRealizados;
                if (CheckGesRealizados != null)
                {
                    CheckGesRealizados.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::System.Windows.Forms.ComboBox ComboCobradores
        {
            get => this._ComboCobradores;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ComboCobradores_SelectedValueChanged; var comboCobradores = this._ComboCobradores;
                if (comboCobradores != null)
                {
                    comboCobradores.SelectedValueChanged -= value2;
                }

                this._ComboCobradores = value; comboCobradores = this._ComboCobradores;
                if (comboCobradores != null)
                {
                    comboCobradores.SelectedValueChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.ButtonX BtnFiltrarGestiones
        {
            get => this._BtnFiltrarGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = BtnFiltrarGestiones_Click; ButtonX btnFiltrarGestiones = this._BtnFiltrarGestiones;
                if (btnFiltrarGestiones != null)
                {
                    btnFiltrarGestiones.Click -= value2;
                }

                this._BtnFiltrarGestiones = value; btnFiltrarGestiones = this._BtnFiltrarGestiones;
                if (btnFiltrarGestiones != null)
                {
                    btnFiltrarGestiones.Click += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.ButtonX ButtonX7
        {
            get => this._ButtonX7;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._ButtonX7 = value;
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckRangoGestiones
        {
            get => this._CheckRangoGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._CheckRangoGestiones = value;
        }

        internal virtual global::System.Windows.Forms.DateTimePicker dtpFecFinGestiones
        {
            get => this._dtpFecFinGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._dtpFecFinGestiones = value;
        }

        internal virtual global::DevComponents.DotNetBar.ButtonX ButtonX8
        {
            get => this._ButtonX8;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = ButtonX8_Click; ButtonX ButtonX8 = this._ButtonX8;
                if (ButtonX8 != null)
                {
                    ButtonX8.Click -= value2;
                }

                this._ButtonX8 = value; ButtonX8 = this._ButtonX8;
                if (ButtonX8 != null)
                {
                    ButtonX8.Click += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckMesActualGestiones
        {
            get => this._CheckMesActualGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckMesActualGestiones_CheckedChanged; CheckBoxX CheckMesActualGestiones = this._CheckMesActualGestiones;
                if (CheckMesActualGestiones != null)
                {
                    CheckMesActualGestiones.CheckedChanged -= value2;
                }

                this._CheckMesActualGestiones = value; CheckMesActualGestiones = this._CheckMesActualGestiones;
                if (CheckMesActualGestiones != null)
                {
                    CheckMesActualGestiones.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckHoyGestiones
        {
            get => this._CheckHoyGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckMesActualGestiones_CheckedChanged; CheckBoxX CheckHoyGestiones = this._CheckHoyGestiones;
                if (CheckHoyGestiones != null)
                {
                    CheckHoyGestiones.CheckedChanged -= value2;
                }

                this._CheckHoyGestiones = value; CheckHoyGestiones = this._CheckHoyGestiones;
                if (CheckHoyGestiones != null)
                {
                    CheckHoyGestiones.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckMesAnteriorGestiones
        {
            get => this._CheckMesAnteriorGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckMesActualGestiones_CheckedChanged; CheckBoxX CheckMesAnteriorGestiones = this._CheckMesAnteriorGestiones;
                if (CheckMesAnteriorGestiones != null)
                {
                    CheckMesAnteriorGestiones.CheckedChanged -= value2;
                }

                this._CheckMesAnteriorGestiones = value; CheckMesAnteriorGestiones = this._CheckMesAnteriorGestiones;
                if (CheckMesAnteriorGestiones != null)
                {
                    CheckMesAnteriorGestiones.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.Controls.CheckBoxX CheckTodasGestiones
        {
            get => this._CheckTodasGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = CheckMesActualGestiones_CheckedChanged; CheckBoxX CheckTodasGestiones = this._CheckTodasGestiones;
                if (CheckTodasGestiones != null)
                {
                    CheckTodasGestiones.CheckedChanged -= value2;
                }

                this._CheckTodasGestiones = value; CheckTodasGestiones = this._CheckTodasGestiones;
                if (CheckTodasGestiones != null)
                {
                    CheckTodasGestiones.CheckedChanged += value2;
                }
            }
        }

        internal virtual global::DevComponents.DotNetBar.SuperTabItem SuperTabItemGestiones
        {
            get => this._SuperTabItemGestiones;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set => this._SuperTabItemGestiones = value;
        }
    }
}
