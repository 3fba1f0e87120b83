/*
 * Shows a Crystal Reports viewer whose setup lives in InitializeComponent.
 */
namespace Finanzas
{
    using System.Windows.Forms;
    
    public partial class FrmCrystalReport : Form
    {
        public FrmCrystalReport()
        {
            InitializeComponent();
        }
    }
}
