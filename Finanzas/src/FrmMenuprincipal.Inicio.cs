/*
 * Initializes the main form. The constructor creates every data helper object from the shared
 * connection string MdlVariables.StrCon and keeps them in fields that the form's other methods
 * use. It then hooks the Shown and FormClosing handlers and finally calls IniciarEstado.
 */
using System.Data;

namespace Finanzas
{
    public partial class FrmMenuprincipal
    {
        internal ClsParametro ParametrosFin;
        internal ClsParametrosCon ParametrosCon;
        internal Clscancelaciones uncheque;
        public Registro unRegistro;
        internal ClsUsuario unusuario;
        internal FormaPago unformapago;
        internal ClsComprobante Comprobante;
        internal ClsContrato contrato;
        internal BD myBD;
        internal ClsPlandeCuentas planCuentas;
        internal clsConceptos unconcepto;
        internal ClsSocios unsocios;
        internal ClsCartola Cartola;
        internal DataTable dt;
        internal bool DoubleClickOn, grid_ok, salir, contabilizaGridInscripciones;
        internal int rutDoc, rutCompara, lineas, valoresHeigh;
        internal string nomCliente;

        public FrmMenuprincipal()
        {
            InitializeComponent();
            string strCon = MdlVariables.StrCon;
            ParametrosFin = new ClsParametro(strCon);
            ParametrosCon = new ClsParametrosCon(strCon);
            uncheque = new Clscancelaciones(strCon);
            unRegistro = new Registro(strCon);
            unusuario = new ClsUsuario(strCon);
            unformapago = new FormaPago(strCon);
            Comprobante = new ClsComprobante(strCon);
            contrato = new ClsContrato(strCon);
            myBD = new BD(strCon);
            planCuentas = new ClsPlandeCuentas(strCon);
            unconcepto = new clsConceptos(strCon);
            unsocios = new ClsSocios(strCon);
            Cartola = new ClsCartola(strCon);
            // IniciarEstado runs last, after every helper field has been assigned, so the code it
            // calls finds them already set.
            Shown += FrmMenuprincipal_Shown;
            FormClosing += FrmMenuprincipal_FormClosing;
            IniciarEstado();
        }
    }
}
