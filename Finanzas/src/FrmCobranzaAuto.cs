/*
 * Declares the controls of a designer-generated ribbon form for editing one ClsCobranzaAutomatica
 * rule: a ribbon with a button, a bar with a label item, a two-tab control with its panels, many
 * group panels with labels, two check boxes and a date input.
 */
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
        private Bar _Bar2;
        private LabelItem _lbNomFantasia;
        /// <summary>
        /// The name carries its namespace because System.Windows.Forms, also imported here,
        /// declares its own TabControl, and the short name would be ambiguous between the two.
        /// </summary>
        private DevComponents.DotNetBar.TabControl _TabControl2;
        private TabControlPanel _TabControlPanel1;
        /// <summary>
        /// The weekly tab, for scheduling a rule on chosen weekdays; the monthly tab below
        /// schedules it on chosen days of the month instead.
        /// </summary>
        private TabItem _TISemanal;
        private TabControlPanel _TabControlPanel3;
        private TabItem _TIMensual;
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
        /// <summary>
        /// From here the panels are declared in pairs with a LabelX. Panel numbers come in blocks
        /// of six (35–40, 29–34, 23–28, 17–22), and the label numbers run down from 40 to 17 beside
        /// them.
        /// </summary>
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
        /// <summary>
        /// These two are standard Windows Forms check boxes rather than DotNetBar controls, so they
        /// carry the platform's own appearance and property set.
        /// </summary>
        private CheckBox _Chk25;
        private CheckBox _Chk19;
        /// <summary>
        /// Rule object the screen works on.
        /// </summary>
        private ClsCobranzaAutomatica cobranzaAuto;
    }
}
