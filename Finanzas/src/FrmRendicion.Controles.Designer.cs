using Microsoft.VisualBasic.CompilerServices;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace Finanzas
{
    public partial class FrmRendicion : Office2007RibbonForm
    {
        /// <summary>
        /// Enter-key navigation in ProcessCmdKey moves through this grid's cells by column name.
        /// </summary>
        internal virtual DataGridViewX dgvRendicion { get; set; }
        internal virtual ButtonX ButtonX2 { get; set; }
        /// <summary>
        /// Its text is the total: per-row payment amount and payment header total.
        /// </summary>
        internal virtual TextBoxX TxtTotal { get; set; }
    }
}
