using System.Windows.Forms;

namespace Finanzas
{
    // Forms that the main window opens and that this source does not hold: nothing in it names a class,
    // table or procedure for them, so they stay empty windows.

    public class FrmCierreMes : Form { }
    public class FrmRecDesc : Form { }
    public class FrmRecargosDectosMaestro : Form { }
}
