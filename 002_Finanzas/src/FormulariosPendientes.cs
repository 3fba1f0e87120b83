using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Finanzas
{
    // Forms that the main window opens and that this source does not hold. Each one carries only
    // the members its callers use, so that the program builds and the callers run.

    public class FrmAbreCierraMes : Form { }
    public class FrmAgregarGestion : Form { }
    public class FrmAnticipos : Form { }
    public class FrmCierreMes : Form { }
    public class FrmComprobanteArriendo : Form { }
    public class FrmCuentasCorrientes : Form { }
    public class FrmDepositos : Form { }
    public class FrmFactoring : Form { }
    public class FrmGenerarDeuda : Form { }
    public class FrmGestionCobranza : Form { }
    public class FrmGrupo1 : Form { }
    public class FrmGrupo2 : Form { }
    public class FrmGrupo3 : Form { }
    public class FrmMDocumentos : Form { }
    public class FrmNominaPagos : Form { }
    public class FrmParametros : Form { }
    public class FrmPerfiles : Form { }
    public class FrmRecDesc : Form { }
    public class FrmRecargosDectosMaestro : Form { }
    public class ayuNominas : Form { }
    public class ayuPlandeCuenta : Form { }
    public class ayuPropiedad : Form { }
    public class ayuSocios : Form { }
    public class ayuitemCuenta : Form { }

    public class FrmCancelaciones : Form
    {
        internal TextBoxX txtRutctes = new TextBoxX();
    }

    public class FrmCobradores : Form
    {
        internal IntegerInput txtCodCob = new IntegerInput();
    }

    public class FrmConceptos : Form
    {
        internal IntegerInput txtCodigo = new IntegerInput();
    }

    public class FrmMisBancos : Form
    {
        internal IntegerInput txtCodban = new IntegerInput();
    }

    public class FrmTipoCompromiso : Form
    {
        internal IntegerInput txtCodcen = new IntegerInput();
    }

    public class FrmTipoGestiones : Form
    {
        internal IntegerInput txtCodpag = new IntegerInput();
    }

    public class FrmFormaPago : Form
    {
        internal IntegerInput txtCodpag = new IntegerInput();
        public int cmIni, cmFin, fgIni, fgFin;
    }

    public class FrmDatosPago : Form
    {
        public decimal saldoactual;
    }

    public class FrmGeneraCheques : Form
    {
        public int tipo;
    }

    public class FrmIngresoPropiedad : Form
    {
        internal TextBoxX TxbIdPropiedad = new TextBoxX();
    }

    public class FrmGenerarContrato : Form
    {
        internal TextBoxX txtNumCheque = new TextBoxX();
    }

    public class FrmIngresoSocios : Form
    {
        internal IntegerInput txtRut = new IntegerInput();
        internal TextBoxX txtDig = new TextBoxX();
        internal LabelX lblInscrito = new LabelX();
        internal LabelX lblestado = new LabelX();
        internal CheckBoxX CheckFallecido = new CheckBoxX();
        internal ButtonX btnInscripcion = new ButtonX();

        public void verificarPermisoAprobacion() { }
        public void activarConsulta() { }
    }

    public class frmInscripcionSocios : Form
    {
        internal IntegerInput TxtCorrelativo = new IntegerInput();
        internal IntegerInput txtRutSocio = new IntegerInput();
        internal TextBoxX txtDig = new TextBoxX();
        internal TextBoxX TxtNombres = new TextBoxX();
        public int docto, unineg, concepto;
        internal IntegerInput txtMonto = new IntegerInput();
        internal RibbonControl RibbonControl1 = new RibbonControl();
        internal LabelX lblcontabilizar = new LabelX();
        internal ButtonItem BtnContabilizar = new ButtonItem();
        internal ButtonItem BtnGuardar = new ButtonItem();
        internal ButtonItem BtnPagar = new ButtonItem();

        public void activaCantInscripciones() { }
    }
}
