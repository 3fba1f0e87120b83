/*
 * Gives the program VB-style global access points: static Forms, Application and Computer objects,
 * each created once when MyProject is first touched. Forms hands out one shared instance per form
 * type. Instancia builds it lazily on first read and rebuilds it once the previous one is
 * disposed, so callers can write My.MyProject.Forms.X.Show() without tracking instances.
 * Application.Info.DirectoryPath yields the executable's folder without a trailing separator, and
 * Program uses it to find the ini file. Computer.Name reads the machine name from the environment
 * on every access.
 */
using System;
using System.Windows.Forms;

namespace Finanzas.My
{
    /// <summary>The VB "My" objects the code uses: default form instances, the program's folder and the machine name.</summary>
    public static class MyProject
    {
        /// <summary>
        /// These fields are readonly, so the holder objects are never replaced. What changes over
        /// time are the form instances kept inside MyForms.
        /// </summary>
        public static readonly MyForms Forms = new MyForms();
        public static readonly MyApplication Application = new MyApplication();
        public static readonly MyComputer Computer = new MyComputer();

        public class MyApplication
        {
            /// <summary>
            /// Each MyApplication gets one MyInfo, created together with it.
            /// </summary>
            public readonly MyInfo Info = new MyInfo();
        }

        public class MyInfo
        {
            /// <summary>
            /// BaseDirectory normally ends in a separator. Trimming both kinds gives C:\App rather
            /// than C:\App\, so callers can append a file name with Path.Combine or their own
            /// separator.
            /// </summary>
            public string DirectoryPath => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        }

        public class MyComputer
        {
            /// <summary>
            /// The name is read from Environment each time, not cached.
            /// </summary>
            public string Name => Environment.MachineName;
        }

        public partial class MyForms
        {
            /// <summary>The default instance; a new one once the last was closed and disposed.</summary>
            private static T Instancia<T>(ref T formulario) where T : Form, new()
            {
                // A form closed after Show is disposed by WinForms, so the next read builds a new
                // one. A form closed after ShowDialog, or only hidden, is not disposed and is
                // returned again with its earlier state.
                if (formulario == null || formulario.IsDisposed)
                    formulario = new T();
                // The ref parameter writes a new instance back into the caller's backing field, so
                // later reads get that same object.
                return formulario;
            }
            /// <summary>
            /// Each form follows this pattern: a backing field starts as null, so no form is
            /// constructed, and none of its constructor's queries run, until its property is first
            /// read.
            /// </summary>
            private BalloonAlert _BalloonAlert;
            /// <summary>
            /// The setter stores the value as given. Assigning null, or a disposed form, makes the
            /// next read build a fresh instance.
            /// </summary>
            public BalloonAlert BalloonAlert { get => Instancia(ref _BalloonAlert); set => _BalloonAlert = value; }

            private BalloonError _BalloonError;
            /// <summary>
            /// Because of the new() constraint on Instancia, every type exposed here must have a
            /// public parameterless constructor.
            /// </summary>
            public BalloonError BalloonError { get => Instancia(ref _BalloonError); set => _BalloonError = value; }

            private BalloonInfo _BalloonInfo;
            /// <summary>
            /// A second read while this window is still open returns the open window, not another
            /// one.
            /// </summary>
            public BalloonInfo BalloonInfo { get => Instancia(ref _BalloonInfo); set => _BalloonInfo = value; }

            private FrmAbreCierraMes _FrmAbreCierraMes;
            public FrmAbreCierraMes FrmAbreCierraMes { get => Instancia(ref _FrmAbreCierraMes); set => _FrmAbreCierraMes = value; }

            private FrmAgregarGestion _FrmAgregarGestion;
            public FrmAgregarGestion FrmAgregarGestion { get => Instancia(ref _FrmAgregarGestion); set => _FrmAgregarGestion = value; }

            private FrmAnticipos _FrmAnticipos;
            public FrmAnticipos FrmAnticipos { get => Instancia(ref _FrmAnticipos); set => _FrmAnticipos = value; }

            private FrmCancelaciones _FrmCancelaciones;
            public FrmCancelaciones FrmCancelaciones { get => Instancia(ref _FrmCancelaciones); set => _FrmCancelaciones = value; }

            private FrmCartola _FrmCartola;
            public FrmCartola FrmCartola { get => Instancia(ref _FrmCartola); set => _FrmCartola = value; }

            private FrmCentralizacionGrilla _FrmCentralizacionGrilla;
            public FrmCentralizacionGrilla FrmCentralizacionGrilla { get => Instancia(ref _FrmCentralizacionGrilla); set => _FrmCentralizacionGrilla = value; }

            private FrmCierreMes _FrmCierreMes;
            public FrmCierreMes FrmCierreMes { get => Instancia(ref _FrmCierreMes); set => _FrmCierreMes = value; }

            private FrmCobradores _FrmCobradores;
            public FrmCobradores FrmCobradores { get => Instancia(ref _FrmCobradores); set => _FrmCobradores = value; }

            private FrmCobranzaAuto _FrmCobranzaAuto;
            public FrmCobranzaAuto FrmCobranzaAuto { get => Instancia(ref _FrmCobranzaAuto); set => _FrmCobranzaAuto = value; }

            private FrmComprobanteArriendo _FrmComprobanteArriendo;
            public FrmComprobanteArriendo FrmComprobanteArriendo { get => Instancia(ref _FrmComprobanteArriendo); set => _FrmComprobanteArriendo = value; }

            private FrmConceptos _FrmConceptos;
            public FrmConceptos FrmConceptos { get => Instancia(ref _FrmConceptos); set => _FrmConceptos = value; }

            private FrmContabilizacion _FrmContabilizacion;
            public FrmContabilizacion FrmContabilizacion { get => Instancia(ref _FrmContabilizacion); set => _FrmContabilizacion = value; }

            private FrmCuentasCorrientes _FrmCuentasCorrientes;
            public FrmCuentasCorrientes FrmCuentasCorrientes { get => Instancia(ref _FrmCuentasCorrientes); set => _FrmCuentasCorrientes = value; }

            private FrmDatosPago _FrmDatosPago;
            public FrmDatosPago FrmDatosPago { get => Instancia(ref _FrmDatosPago); set => _FrmDatosPago = value; }

            private FrmDepositos _FrmDepositos;
            public FrmDepositos FrmDepositos { get => Instancia(ref _FrmDepositos); set => _FrmDepositos = value; }

            private FrmFactoring _FrmFactoring;
            public FrmFactoring FrmFactoring { get => Instancia(ref _FrmFactoring); set => _FrmFactoring = value; }

            private FrmFlujoVencimientos _FrmFlujoVencimientos;
            public FrmFlujoVencimientos FrmFlujoVencimientos { get => Instancia(ref _FrmFlujoVencimientos); set => _FrmFlujoVencimientos = value; }

            private FrmFormaPago _FrmFormaPago;
            public FrmFormaPago FrmFormaPago { get => Instancia(ref _FrmFormaPago); set => _FrmFormaPago = value; }

            private FrmGeneraCheques _FrmGeneraCheques;
            public FrmGeneraCheques FrmGeneraCheques { get => Instancia(ref _FrmGeneraCheques); set => _FrmGeneraCheques = value; }

            private FrmGenerarContrato _FrmGenerarContrato;
            public FrmGenerarContrato FrmGenerarContrato { get => Instancia(ref _FrmGenerarContrato); set => _FrmGenerarContrato = value; }

            private FrmGenerarDeuda _FrmGenerarDeuda;
            public FrmGenerarDeuda FrmGenerarDeuda { get => Instancia(ref _FrmGenerarDeuda); set => _FrmGenerarDeuda = value; }

            private FrmGestionCobranza _FrmGestionCobranza;
            public FrmGestionCobranza FrmGestionCobranza { get => Instancia(ref _FrmGestionCobranza); set => _FrmGestionCobranza = value; }

            private FrmGrupo1 _FrmGrupo1;
            public FrmGrupo1 FrmGrupo1 { get => Instancia(ref _FrmGrupo1); set => _FrmGrupo1 = value; }

            private FrmGrupo2 _FrmGrupo2;
            public FrmGrupo2 FrmGrupo2 { get => Instancia(ref _FrmGrupo2); set => _FrmGrupo2 = value; }

            private FrmGrupo3 _FrmGrupo3;
            public FrmGrupo3 FrmGrupo3 { get => Instancia(ref _FrmGrupo3); set => _FrmGrupo3 = value; }

            private FrmInformeGestiones _FrmInformeGestiones;
            public FrmInformeGestiones FrmInformeGestiones { get => Instancia(ref _FrmInformeGestiones); set => _FrmInformeGestiones = value; }

            private FrmIngresoPropiedad _FrmIngresoPropiedad;
            public FrmIngresoPropiedad FrmIngresoPropiedad { get => Instancia(ref _FrmIngresoPropiedad); set => _FrmIngresoPropiedad = value; }

            private FrmIngresoSocios _FrmIngresoSocios;
            public FrmIngresoSocios FrmIngresoSocios { get => Instancia(ref _FrmIngresoSocios); set => _FrmIngresoSocios = value; }

            private FrmMDocumentos _FrmMDocumentos;
            public FrmMDocumentos FrmMDocumentos { get => Instancia(ref _FrmMDocumentos); set => _FrmMDocumentos = value; }

            private FrmMenuprincipal _FrmMenuprincipal;
            /// <summary>
            /// Program.Main passes this instance to Application.Run, so it is built on first read
            /// there, and closing it ends the message loop.
            /// </summary>
            public FrmMenuprincipal FrmMenuprincipal { get => Instancia(ref _FrmMenuprincipal); set => _FrmMenuprincipal = value; }

            private FrmMisBancos _FrmMisBancos;
            public FrmMisBancos FrmMisBancos { get => Instancia(ref _FrmMisBancos); set => _FrmMisBancos = value; }

            private FrmNominaPagos _FrmNominaPagos;
            public FrmNominaPagos FrmNominaPagos { get => Instancia(ref _FrmNominaPagos); set => _FrmNominaPagos = value; }

            private FrmNumeroChequeRango _FrmNumeroChequeRango;
            public FrmNumeroChequeRango FrmNumeroChequeRango { get => Instancia(ref _FrmNumeroChequeRango); set => _FrmNumeroChequeRango = value; }

            private FrmNumeroComprobante _FrmNumeroComprobante;
            public FrmNumeroComprobante FrmNumeroComprobante { get => Instancia(ref _FrmNumeroComprobante); set => _FrmNumeroComprobante = value; }

            private FrmParametros _FrmParametros;
            public FrmParametros FrmParametros { get => Instancia(ref _FrmParametros); set => _FrmParametros = value; }

            private FrmPerfiles _FrmPerfiles;
            public FrmPerfiles FrmPerfiles { get => Instancia(ref _FrmPerfiles); set => _FrmPerfiles = value; }

            private FrmRecDesc _FrmRecDesc;
            public FrmRecDesc FrmRecDesc { get => Instancia(ref _FrmRecDesc); set => _FrmRecDesc = value; }

            private FrmRecargosDectosMaestro _FrmRecargosDectosMaestro;
            public FrmRecargosDectosMaestro FrmRecargosDectosMaestro { get => Instancia(ref _FrmRecargosDectosMaestro); set => _FrmRecargosDectosMaestro = value; }

            private FrmTipoCompromiso _FrmTipoCompromiso;
            public FrmTipoCompromiso FrmTipoCompromiso { get => Instancia(ref _FrmTipoCompromiso); set => _FrmTipoCompromiso = value; }

            private FrmTipoGestiones _FrmTipoGestiones;
            public FrmTipoGestiones FrmTipoGestiones { get => Instancia(ref _FrmTipoGestiones); set => _FrmTipoGestiones = value; }

            private InfDepBanco _InfDepBanco;
            public InfDepBanco InfDepBanco { get => Instancia(ref _InfDepBanco); set => _InfDepBanco = value; }

            private InfDepositos _InfDepositos;
            /// <summary>
            /// Creating this form runs its constructor's last-folio lookup. The folio shown is the
            /// one current when the instance was built, until the form is disposed and rebuilt.
            /// </summary>
            public InfDepositos InfDepositos { get => Instancia(ref _InfDepositos); set => _InfDepositos = value; }

            private InfPagos _InfPagos;
            /// <summary>
            /// Its constructor loads the collector and payment-form lists. A reused, undisposed
            /// instance keeps those lists and the filters last chosen.
            /// </summary>
            public InfPagos InfPagos { get => Instancia(ref _InfPagos); set => _InfPagos = value; }

            private InfRcheques _InfRcheques;
            /// <summary>
            /// Its constructor loads the bank and concept lists once per instance. A reused
            /// instance shows the same lists and selections as when it was last left.
            /// </summary>
            public InfRcheques InfRcheques { get => Instancia(ref _InfRcheques); set => _InfRcheques = value; }

            private ayuAnalisis _ayuAnalisis;
            public ayuAnalisis ayuAnalisis { get => Instancia(ref _ayuAnalisis); set => _ayuAnalisis = value; }

            private ayuCentroCosto _ayuCentroCosto;
            public ayuCentroCosto ayuCentroCosto { get => Instancia(ref _ayuCentroCosto); set => _ayuCentroCosto = value; }

            private ayuContratos _ayuContratos;
            public ayuContratos ayuContratos { get => Instancia(ref _ayuContratos); set => _ayuContratos = value; }

            private ayuNominas _ayuNominas;
            public ayuNominas ayuNominas { get => Instancia(ref _ayuNominas); set => _ayuNominas = value; }

            private ayuPlandeCuenta _ayuPlandeCuenta;
            public ayuPlandeCuenta ayuPlandeCuenta { get => Instancia(ref _ayuPlandeCuenta); set => _ayuPlandeCuenta = value; }

            private ayuPropiedad _ayuPropiedad;
            public ayuPropiedad ayuPropiedad { get => Instancia(ref _ayuPropiedad); set => _ayuPropiedad = value; }

            private ayuSocios _ayuSocios;
            public ayuSocios ayuSocios { get => Instancia(ref _ayuSocios); set => _ayuSocios = value; }

            private ayuitemCuenta _ayuitemCuenta;
            public ayuitemCuenta ayuitemCuenta { get => Instancia(ref _ayuitemCuenta); set => _ayuitemCuenta = value; }

            private frmInscripcionSocios _frmInscripcionSocios;
            public frmInscripcionSocios frmInscripcionSocios { get => Instancia(ref _frmInscripcionSocios); set => _frmInscripcionSocios = value; }
        }
    }
}
