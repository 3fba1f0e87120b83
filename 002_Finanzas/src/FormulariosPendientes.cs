using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    // Forms that the main window opens and that this source does not hold. Each one carries only
    // the members its callers use, so that the program builds and the callers run.

    public class FrmCierreMes : Form { }
    public class FrmRecDesc : Form { }
    public class FrmRecargosDectosMaestro : Form { }
    public class InfDepBanco : Form { }
    public class InfDepositos : Form { }
    public class InfPagos : Form { }
    public class InfRcheques : Form { }

    public class FrmFlujoVencimientos : Form
    {
        internal DateTimePicker DTPFechaControl = new DateTimePicker();
        internal IntegerInput TxtClienteI = new IntegerInput();
        internal IntegerInput TxtClienteF = new IntegerInput();
        internal CheckBoxX CheckBoxX2 = new CheckBoxX();
        internal IntegerInput tramo1 = new IntegerInput();
        internal IntegerInput tramo2 = new IntegerInput();
        internal IntegerInput tramo3 = new IntegerInput();
        internal IntegerInput tramo4 = new IntegerInput();
        internal IntegerInput tramo5 = new IntegerInput();
        internal ComboBoxEx CmbCobrador = new ComboBoxEx();
    }

    public class FrmInformeGestiones : Form
    {
        internal IntegerInput TxtClienteI = new IntegerInput();
        internal DateTimePicker dtpFechaCompromisoD = new DateTimePicker();
        internal DateTimePicker dtpFechaCompromisoH = new DateTimePicker();
        internal ComboBoxEx cmbTipoCompromiso = new ComboBoxEx();
        internal ComboBoxEx cmbTipoGestion = new ComboBoxEx();
        internal ComboBoxEx cmbCobrador = new ComboBoxEx();
    }

}
