using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;

using PrixusAyudantes;



namespace Finanzas
{
    [DesignerGenerated()]
    public partial class FrmCobranzaAuto : Office2007RibbonForm
    {
        /// <summary>
        /// Holds the components created with this container so that disposing the form also
        /// disposes them.
        /// </summary>
        private IContainer components;
        private ButtonItem _ButtonItem1;
        private LabelX _LabelX1;
        private RibbonControl _RibbonControl1;
        private LabelX _LabelX6;
        /// <summary>
        /// Choice of rule type; a rule keeps its type together with its status and enabled flag.
        /// </summary>
        private ComboBox _CmbTipo;
        private Bar _Bar2;
        private LabelItem _lbNomFantasia;
        private DevComponents.DotNetBar.TabControl _TabControl2;
        private TabControlPanel _TabControlPanel1;
        /// <summary>
        /// The weekly tab, for scheduling a rule on chosen weekdays; the monthly tab below
        /// schedules it on chosen days of the month instead.
        /// </summary>
        private TabItem _TISemanal;
        private TabControlPanel _TabControlPanel3;
        private TabItem _TIMensual;
        /// <summary>
        /// Lists the existing rules the user can pick in order to save over them or delete them.
        /// </summary>
        private ComboBox _CmbRegla;
        private GroupPanel _GroupPanel4;
        private LabelX _LblDia;
        /// <summary>
        /// Collection day of the rule, kept apart from the weekday and day-of-month selections that
        /// decide when the rule applies.
        /// </summary>
        private DateTimeInput _DtiDiaCobranza;
        private GroupPanel _GroupPanel10;
        private GroupPanel _GroupPanel9;
        private GroupPanel _GroupPanel8;
        private GroupPanel _GroupPanel7;
        private GroupPanel _GroupPanel5;
        private GroupPanel _GroupPanel3;
        private GroupPanel _GroupPanel2;
        private GroupPanel _GroupPanel1;
        private GroupPanel _GroupPanel11;
        private GroupPanel _GroupPanel35;
        private LabelX _LabelX40;
        private GroupPanel _GroupPanel36;
        private LabelX _LabelX39;
        private GroupPanel _GroupPanel37;
        private LabelX _LabelX38;
        private GroupPanel _GroupPanel38;
        private LabelX _LabelX37;
        private GroupPanel _GroupPanel39;
        private LabelX _LabelX36;
        private GroupPanel _GroupPanel40;
        private LabelX _LabelX35;
        private GroupPanel _GroupPanel29;
        private LabelX _LabelX34;
        private GroupPanel _GroupPanel30;
        private LabelX _LabelX33;
        private GroupPanel _GroupPanel31;
        private LabelX _LabelX32;
        private GroupPanel _GroupPanel32;
        private LabelX _LabelX31;
        private GroupPanel _GroupPanel33;
        private LabelX _LabelX30;
        private GroupPanel _GroupPanel34;
        private LabelX _LabelX29;
        private GroupPanel _GroupPanel23;
        private LabelX _LabelX28;
        private GroupPanel _GroupPanel24;
        private LabelX _LabelX27;
        private GroupPanel _GroupPanel25;
        private LabelX _LabelX26;
        private GroupPanel _GroupPanel26;
        private LabelX _LabelX25;
        private GroupPanel _GroupPanel27;
        private LabelX _LabelX24;
        private GroupPanel _GroupPanel28;
        private LabelX _LabelX23;
        private GroupPanel _GroupPanel17;
        private LabelX _LabelX22;
        private GroupPanel _GroupPanel18;
        private LabelX _LabelX21;
        private GroupPanel _GroupPanel19;
        private LabelX _LabelX20;
        private GroupPanel _GroupPanel20;
        private LabelX _LabelX19;
        private GroupPanel _GroupPanel21;
        private LabelX _LabelX18;
        private GroupPanel _GroupPanel22;
        private LabelX _LabelX17;
        private GroupPanel _GroupPanel16;
        private LabelX _LabelX16;
        private GroupPanel _GroupPanel15;
        private LabelX _LabelX15;
        private GroupPanel _GroupPanel14;
        private LabelX _LabelX14;
        private GroupPanel _GroupPanel13;
        private LabelX _LabelX13;
        private GroupPanel _GroupPanel12;
        private LabelX _LabelX12;
        private GroupPanel _GroupPanel46;
        private LabelX _LabelX11;
        private LabelX _LabelX41;
        /// <summary>
        /// Identifier of the rule being edited.
        /// </summary>
        private TextBoxX _TxbIDRegla;
        /// <summary>
        /// Status of the rule, set separately from the enabled check box.
        /// </summary>
        private ComboBox _CmbEstado;
        private LabelX _LabelX43;
        private LabelX _LabelX42;
        private GroupPanel _GroupPanel6;
        private LabelX _LabelX9;
        private LabelX _LabelX8;
        private LabelX _LabelX7;
        private LabelX _LabelX5;
        private LabelX _LabelX4;
        private LabelX _LabelX3;
        private LabelX _LabelX2;
        private Office2007StartButton _Office2007StartButton1;
        private ItemContainer _ItemContainer1;
        private ItemContainer _ItemContainer2;
        private ItemContainer _ItemContainer3;
        /// <summary>
        /// Ribbon commands for creating, saving, deleting and clearing a rule; closing the screen
        /// is a separate command.
        /// </summary>
        private ButtonItem _BtnNuevo;
        private ButtonItem _BtnGuardar;
        private ButtonItem _BtnEliminar;
        private ItemContainer _ItemContainer4;
        private ButtonItem _BtnSalir;
        private ButtonItem _BtnLimpiar;
        /// <summary>
        /// Day-of-month check boxes, each named after the day number it stands for; their
        /// declaration order does not follow the numbers, so look them up by name.
        /// </summary>
        private CheckBox _Chk6;
        private CheckBox _Chk5;
        private CheckBox _Chk4;
        private CheckBox _Chk3;
        private CheckBox _Chk13;
        private CheckBox _Chk7;
        private CheckBox _Chk2;
        private CheckBox _Chk1;
        /// <summary>
        /// One check box per weekday, used when the rule is scheduled weekly.
        /// </summary>
        private CheckBox _ChkDomingoSemanal;
        private CheckBox _ChkSabadoSemanal;
        private CheckBox _ChkViernesSemanal;
        private CheckBox _ChkJuevesSemanal;
        private CheckBox _ChkMiercolesSemanal;
        private CheckBox _ChkMartesSemanal;
        private CheckBox _ChkLunesSemanal;
        /// <summary>
        /// Enabled flag of the rule, separate from its status.
        /// </summary>
        private CheckBox _ChkHabilitada;
        private CheckBox _Chk30;
        private CheckBox _Chk29;
        private CheckBox _Chk28;
        private CheckBox _Chk27;
        private CheckBox _Chk26;
        private CheckBox _Chk24;
        private CheckBox _Chk23;
        private CheckBox _Chk22;
        private CheckBox _Chk21;
        private CheckBox _Chk20;
        private CheckBox _Chk18;
        private CheckBox _Chk17;
        private CheckBox _Chk16;
        private CheckBox _Chk15;
        private CheckBox _Chk14;
        private CheckBox _Chk12;
        private CheckBox _Chk11;
        private CheckBox _Chk10;
        private CheckBox _Chk9;
        private CheckBox _Chk8;
        private CheckBox _Chk25;
        private CheckBox _Chk19;
        /// <summary>
        /// Rule object the screen works on.
        /// </summary>
        private ClsCobranzaAutomatica cobranzaAuto;
    }
}
