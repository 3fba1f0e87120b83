/*
 * Drives the member, inscription, property, contract, debt and voucher forms from the main window.
 * Tests click its private ribbon items or buttons by field name, fill private controls, and check
 * messages, grids and rows. Dialogs opened modally are answered by timers registered before the
 * click that opens them; a modal loop then processes their ticks. The constructor gives each test
 * a connection string with its own Application Name and reuses one main window. Dispose restores
 * the string, disposes the timers and the other forms, and hides the main window. Every test
 * deletes what it saved in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>The members and rental forms opened from the main window as it opens them, on rows each test puts in
/// (keys 85xxx); new numbers are the form's MAX + 1, so each test deletes what it saved.</summary>
[Collection("BaseDatos")]
public class SociosArriendosTests : PruebaBD, IDisposable
{
    /// <summary>
    /// Only used for the inscription year; other tests use fixed periods.
    /// </summary>
    private static readonly DateTime Hoy = DateTime.Today;
    /// <summary>
    /// Field initializers run before the constructor. This count lets Mensajes return only the
    /// messages raised during this test.
    /// </summary>
    private readonly int mensajes = BaseDatosFixture.Mensajes.Count;
    /// <summary>
    /// Every timer that Modal creates is kept here, so Dispose stops it even if its dialog never
    /// appeared.
    /// </summary>
    private readonly List<Timer> relojes = new List<Timer>();
    /// <summary>One main window for the class: each one built holds connections the classes' readers leave open. Those
    /// connections go to a pool of this class's own (another Application Name), so they leave the other tests' pool alone.</summary>
    private static FrmMenuprincipal principal;
    private readonly FrmMenuprincipal f;
    /// <summary>
    /// Captured before the constructor body changes StrCon, so it always holds the unsuffixed
    /// string.
    /// </summary>
    private readonly string cadena = MdlVariables.StrCon;

    public SociosArriendosTests()
    {
        // The suffix is added to the saved string, not to the current StrCon, so it never
        // accumulates across tests.
        MdlVariables.StrCon = cadena + ";Application Name=SociosArriendosTests";
        // A new main window is built only on first use or after it has been disposed.
        if (principal == null || principal.IsDisposed) principal = new FrmMenuprincipal();
        f = principal;
        f.Show();
        Application.DoEvents();
    }

    /// <summary>
    /// Re-implements IDisposable, so xUnit calls this method. The ToList copy is needed because
    /// disposing a form changes OpenForms. Then the main window is hidden, StrCon is restored, and
    /// the base cleanup runs last.
    /// </summary>
    public new void Dispose()
    {
        relojes.ForEach(r => r.Dispose());
        foreach (Form abierto in Application.OpenForms.Cast<Form>().Where(a => !(a is FrmMenuprincipal)).ToList()) abierto.Dispose();
        f.Hide();
        MdlVariables.StrCon = cadena;
        base.Dispose();
    }

    private static T M<T>(object o, string nombre) => (T)InformesTests.Miembro(o, nombre);

    private static int Entero(string sql, params object[] v) => Convert.ToInt32(Valor(sql, v));

    /// <summary>
    /// Skips the messages that existed when the test instance was built.
    /// </summary>
    private string[] Mensajes() => BaseDatosFixture.Mensajes.Skip(mensajes).ToArray();

    /// <summary>Clicks a ribbon entry of the main window, or a form's ribbon item or button.</summary>
    private static void Clic(object o, string nombre)
    {
        // Ribbon items are clicked through RaiseClick. Anything that is not a BaseItem must be a
        // Button, or the cast throws. DoEvents lets the form's handlers and repaints run.
        object c = InformesTests.Miembro(o, nombre);
        if (c is BaseItem b) b.RaiseClick();
        else ((Button)c).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Returns the most recently opened form of type T, and throws if none is open.
    /// </summary>
    private static T Abierto<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

    /// <summary>
    /// Calls the protected OnLeave to raise Leave without moving focus. The forms react to Leave,
    /// for example by filling the name from a rut.
    /// </summary>
    private static void Salir(Control c) => typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

    /// <summary>Acts once, from a timer, on the first visible modal form of type T, then closes it if the action left it open.</summary>
    private Func<bool> Modal<T>(Action<T> accion) where T : Form
    {
        // The timer keeps ticking after it acts. hecho is set before the action runs, so ticks
        // that come during a nested modal loop the action opens (such as a follow-up dialog) never
        // act twice on the same dialog.
        bool hecho = false;
        var reloj = new Timer { Interval = 100 };
        reloj.Tick += (s, e) =>
        {
            var modal = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal);
            if (hecho || modal == null) return;
            hecho = true;
            try { accion(modal); }
            finally { if (!modal.IsDisposed && modal.Visible) modal.Close(); }
        };
        relojes.Add(reloj);
        reloj.Start();
        // The caller checks this after the click to prove the dialog appeared and was answered.
        return () => hecho;
    }

    private static void DobleClic(DataGridView g, int fila, string columna)
    {
        // The current cell is set first, because the handlers read the grid's selection.
        g.CurrentCell = g.Rows[fila].Cells[columna];
        var e = new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, fila);
        // Both protected handlers are invoked, so the test works whether the form listens to
        // CellDoubleClick or to CellContentDoubleClick.
        foreach (string evento in new[] { "OnCellDoubleClick", "OnCellContentDoubleClick" })
            typeof(DataGridView).GetMethod(evento, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { e });
        Application.DoEvents();
    }

    [Fact]
    public void SocioGrabadoYLeidoDesdeLaGrillaDeSocios()
    {
        // The form proposes MAX + 1 as the new member number, so the expected number is read
        // before the form opens.
        int numero = Entero("SELECT ISNULL(MAX(numsocio), 0) + 1 FROM cobSocios");
        try
        {
            Clic(f, "BtnIngSocios");
            var s = Abierto<FrmIngresoSocios>();
            Assert.Equal(numero.ToString(), M<Control>(s, "txtNumSocio").Text);
            M<Control>(s, "txtRut").Text = "85000001";
            M<Control>(s, "txtDig").Text = "K";
            M<Control>(s, "txtNombres").Text = "ANA";
            M<Control>(s, "txtApepat").Text = "PEREZ";
            M<Control>(s, "txtApemat").Text = "SOTO";
            M<ComboBox>(s, "cmbTipoPago").SelectedIndex = 1;
            Clic(s, "btnGuardar");
            // Only the save message appears; the validation message did not.
            Assert.Equal(new[] { "Socio N° " + numero + " grabado" }, Mensajes());
            Assert.Equal("INGRESADO", M<Control>(s, "lblestado").Text);
            s.Close();

            M<Control>(f, "txtRutSocios").Text = "85000001";
            Clic(f, "BtnListaSocios");
            var g = M<DataGridView>(f, "DgvListaSocios");
            Assert.Equal("85000001-K ANA PEREZ SOTO", g.Rows[0].Cells["rutdv"].Value + " " + g.Rows[0].Cells["nombrecompleto"].Value);
            // Double-clicking the grid row opens a fresh FrmIngresoSocios loaded from the
            // database; the next assertion checks it is not the closed one.
            DobleClic(g, 0, "rutdv");
            var leido = Abierto<FrmIngresoSocios>();
            Assert.NotSame(s, leido);
            // Payment type index 1 comes back as 1, showing that the index was stored and read
            // back.
            Assert.Equal("ANA PEREZ SOTO " + numero + " 1", M<Control>(leido, "txtNombres").Text + " " + M<Control>(leido, "txtApepat").Text + " " +
                M<Control>(leido, "txtApemat").Text + " " + M<Control>(leido, "txtNumSocio").Text + " " + M<ComboBox>(leido, "cmbTipoPago").SelectedIndex);
            Assert.Equal("INGRESADO SIN INCRIPCIONES", M<Control>(leido, "lblestado").Text + " " + M<Control>(leido, "lblInscrito").Text);
        }
        finally
        {
            Valor("DELETE FROM cobSocios WHERE rutsoc = 85000001");
        }
    }

    /// <summary>
    /// Apepat is given but the first names are left empty, so saving must fail.
    /// </summary>
    [Fact]
    public void SocioSinNombreNoSeGraba()
    {
        Clic(f, "BtnIngSocios");
        var s = Abierto<FrmIngresoSocios>();
        M<Control>(s, "txtRut").Text = "85000003";
        M<Control>(s, "txtDig").Text = "3";
        M<Control>(s, "txtApepat").Text = "ROJAS";
        Clic(s, "btnGuardar");
        Assert.Equal(new[] { "Complete rut, dígito, nombres y apellido paterno" }, Mensajes());
        // The validation stops the save before any row is written.
        Assert.Equal(0, Entero("SELECT COUNT(*) FROM cobSocios WHERE rutsoc = 85000003"));
    }

    [Fact]
    public void InscripcionGrabadaContabilizadaYAbiertaParaPagar()
    {
        int año = Hoy.Year;
        // The concept posts to 850101 (marked for current account and document), and the document
        // type posts to 850102 and is marked for members. Together they give the two voucher lines
        // checked below.
        Valor("INSERT INTO conTipoComprobante (codigo, descripcion) VALUES (851, 'INSCRIPCIONES 85')");
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaCtacte, marcaDocumento) VALUES (@p0, '850101', 'SOCIOS 85', 1, 1)", año);
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion) VALUES (@p0, '850102', 'INGRESOS 85')", año);
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (4, 8501, 'CUOTA 85', '850101')");
        Valor("INSERT INTO venDocumentosSii (codsii, Desdocsii, cuentacontable, marcasocio) VALUES (850, 'BOLETA SOCIO 85', '850102', 1)");
        Valor("INSERT INTO cobSocios (numsocio, rutsoc, digsoc, nombres, apepat, apemat, estado) VALUES (85002, 85000002, '2', 'LUIS', 'DIAZ', 'MORA', 0)");
        // As with members, the next correlative is MAX + 1, read before the form opens.
        int correlativo = Entero("SELECT ISNULL(MAX(correlativo), 0) + 1 FROM cobInscripcionSocios");
        try
        {
            Clic(f, "BtnInscripcionesSocios");
            var i = Abierto<frmInscripcionSocios>();
            Assert.Equal(correlativo, int.Parse(M<Control>(i, "TxtCorrelativo").Text));
            M<Control>(i, "txtRutSocio").Text = "85000002";
            Salir(M<Control>(i, "txtRutSocio"));
            Assert.Equal("LUIS DIAZ MORA", M<Control>(i, "TxtNombres").Text);
            M<ComboBox>(i, "cmbDocto").SelectedValue = 850;
            M<ComboBox>(i, "cmbConcepto").SelectedValue = 8501;
            M<Control>(i, "txtMonto").Text = "40000";
            Clic(i, "BtnGuardar");
            Assert.Equal(new[] { "Inscripción N° " + correlativo + " grabada" }, Mensajes());
            Assert.Equal("85002 40000", Valor("SELECT numsocio FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo) + " " +
                Convert.ToDecimal(Valor("SELECT monto FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo)).ToString("0"));

            var lineas = 0;
            // Both timers are registered before BtnContabilizar. Accepting FrmCentralizacionSocios
            // then opens FrmNumeroComprobante, which the second timer answers with 85001.
            var contabilizado = Modal<FrmCentralizacionSocios>(c =>
            {
                lineas = M<DataGridView>(c, "dgvComprobante").Rows.Count;
                M<ComboBox>(c, "cmbTipoComprobante").SelectedValue = 851;
                M<Control>(c, "txtGlosa").Text = "INSCRIPCION 85";
                M<Button>(c, "BtnAceptar").PerformClick();
            });
            Modal<FrmNumeroComprobante>(n => { M<Control>(n, "txtNumero").Text = "85001"; M<Button>(n, "BtnAceptar").PerformClick(); });
            Clic(i, "BtnContabilizar");
            Assert.True(contabilizado());
            // The voucher grid held two lines, one per account configured above.
            Assert.Equal(2, lineas);
            // contabilizado 1, voucher type 851 and voucher number 85001 are stored on the
            // inscription.
            Assert.Equal("1 851 85001", string.Join(" ", Valor("SELECT contabilizado FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo),
                Valor("SELECT tipo FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo), Valor("SELECT correlativocontab FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo)));
            Assert.Equal(2, Entero("SELECT COUNT(*) FROM conComprobantes WHERE tipo = 851 AND numero = 85001"));
            // After posting, Pagar is enabled and Contabilizar is disabled.
            Assert.Equal("CONTABILIZADO    INSCRIPCIONES 85", M<Control>(i, "lblcontabilizar").Text);
            Assert.True(M<BaseItem>(i, "BtnPagar").Enabled && !M<BaseItem>(i, "BtnContabilizar").Enabled);

            // The posted inscription is the member's open document: Pagar lists it, and paying it in cash leaves saldo 0.
            Valor("INSERT INTO venCondicionPago (codpag, nompag, tippag, dctoaFecha) VALUES (85001, 'EFECTIVO 85', 1, 0)");
            string[] tag = null;
            string documentos = null;
            // Registered before BtnPagar opens FrmCancelaciones. Its btnAgregarPago then opens
            // FrmDatosPago, which this timer answers inside that nested loop.
            Modal<FrmDatosPago>(d =>
            {
                M<Control>(d, "txtFpago").Text = "85001";
                Salir(M<Control>(d, "txtFpago"));
                M<Control>(d, "txtMonto").Text = "40000";
                M<Button>(d, "btnAceptar").PerformClick();
            });
            var pagado = Modal<FrmCancelaciones>(c =>
            {
                tag = (string[])c.Tag;
                documentos = string.Join(" ", M<DataGridView>(c, "dgvDocumentos").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["numero"].Value + " " + Convert.ToDecimal(r.Cells["pagar"].Value).ToString("0")));
                Clic(c, "btnAgregarPago");
                Clic(c, "btnGuardar");
            });
            Clic(i, "BtnPagar");
            Assert.True(pagado());
            // The first five Tag items are the rut, the name, the correlative as document number,
            // a null, and "False".
            Assert.Equal(new[] { "85000002", "LUIS DIAZ MORA", correlativo.ToString(), null, "False" }, tag.Take(5));
            // The one open document is the inscription, with 40000 to pay.
            Assert.Equal(correlativo + " 40000", documentos);
            // Debe keeps the 40000 posted, and saldo drops to 0 after the full cash payment.
            Assert.Equal("40000 0", string.Join(" ", Convert.ToDecimal(Valor("SELECT debe FROM cobDocumentos WHERE rut = 85000002 AND tipo = 850 AND numero = @p0", correlativo)).ToString("0"),
                Convert.ToDecimal(Valor("SELECT saldo FROM cobDocumentos WHERE rut = 85000002 AND tipo = 850 AND numero = @p0", correlativo)).ToString("0")));
        }
        finally
        {
            // Payments are deleted before the documents they reference.
            Valor("DELETE FROM cobInscripcionSocios WHERE rutsoc = 85000002");
            Valor("DELETE FROM cobPagoDocumentos WHERE rut = 85000002");
            Valor("DELETE FROM cobDocumentos WHERE rut = 85000002");
            Valor("DELETE FROM venCondicionPago WHERE codpag = 85001");
        }
    }

    /// <summary>Picks the row of the property in the ayuPropiedad the form opens, with a double-click.</summary>
    private Func<bool> Propiedad(int id) => Modal<ayuPropiedad>(a =>
    {
        var g = M<DataGridView>(a, "dgvAyuda");
        // Single throws unless exactly one row has that id, so a duplicated or missing property
        // fails the test.
        DobleClic(g, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == id).Index, "descripcion");
    });

    [Fact]
    public void PropiedadYContratoConDosPropiedadesGrabadosYListados()
    {
        Valor("INSERT INTO acfTipoBien (id, descripcion) VALUES (850, 'DEPTO 85')");
        Valor("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (85000010, '1', 'ARRENDATARIO 85')");
        Valor("INSERT INTO acfBienes (id, descripcion, idTipoBien, direccion, valorArriendo, estado) VALUES (85001, 'BODEGA 85', 850, 'CALLE 85', 200000, 0)");
        // Both numbers are read after property 85001 is inserted, so the new property id is at
        // least 85002.
        int id = Entero("SELECT ISNULL(MAX(id), 0) + 1 FROM acfBienes"), numero = Entero("SELECT ISNULL(MAX(numeroContrato), 0) + 1 FROM arrContratos");
        try
        {
            Clic(f, "BtnAgregarPropiedad");
            var p = Abierto<FrmIngresoPropiedad>();
            Assert.Equal(id.ToString(), M<Control>(p, "TxbIdPropiedad").Text);
            M<Control>(p, "txtDescripcion").Text = "DEPTO 85-A";
            M<ComboBox>(p, "cmbTipoBien").SelectedValue = 850;
            M<Control>(p, "txtDireccion").Text = "AVENIDA 85";
            // Typed with a dot as thousands separator. The grid and the reloaded form show 350000.
            M<Control>(p, "txtValorArriendo").Text = "350.000";
            Clic(p, "BtnGuardar");
            Assert.Equal(new[] { "Propiedad N° " + id + " grabada" }, Mensajes());
            p.Close();

            Clic(f, "BtnGrillaPropiedade");
            var g = M<DataGridView>(f, "DgvPropiedades");
            var fila = g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == id);
            Assert.Equal("DEPTO 85-A 350000", fila.Cells["descripcion"].Value + " " + Convert.ToDecimal(fila.Cells["valorArriendo"].Value).ToString("0"));
            // Double-clicked twice; the Single below proves the second double-click did not open
            // another form.
            DobleClic(g, fila.Index, "descripcion");
            DobleClic(g, fila.Index, "descripcion");
            var leida = Application.OpenForms.OfType<FrmIngresoPropiedad>().Single();
            Assert.Equal("DEPTO 85-A AVENIDA 85 350000", M<Control>(leida, "txtDescripcion").Text + " " + M<Control>(leida, "txtDireccion").Text + " " + M<Control>(leida, "txtValorArriendo").Text);
            leida.Close();

            Clic(f, "BtnGenerarContrato");
            var c = Abierto<FrmGenerarContrato>();
            // The next contract number is shown in txtNumCheque.
            Assert.Equal(numero.ToString(), M<Control>(c, "txtNumCheque").Text);
            M<Control>(c, "txtDescripcion").Text = "CONTRATO 85";
            M<Control>(c, "txtRutArrendatario").Text = "85000010";
            Salir(M<Control>(c, "txtRutArrendatario"));
            Assert.Equal("ARRENDATARIO 85", M<Control>(c, "txtNombreArrendatario").Text);
            M<Control>(c, "txtDiaVencimiento").Text = "5";
            // For each property, a picker timer is armed and then BtnAgregar opens the picker; the
            // timer then double-clicks the wanted row.
            foreach (int bien in new[] { id, 85001 })
            {
                var elegida = Propiedad(bien);
                Clic(c, "BtnAgregar");
                Assert.True(elegida());
            }
            // 350000 plus 200000 gives 550000, formatted with dot thousands and a comma decimal.
            Assert.Equal("550.000,00", M<Control>(c, "txtTotalCanon").Text);
            Clic(c, "BtnGuardar");
            // The earlier property message is still present, because Mensajes counts from the
            // start of the test.
            Assert.Equal(new[] { "Propiedad N° " + id + " grabada", "Contrato N° " + numero + " grabado" }, Mensajes());
            // fechaVencimiento stores the payment day 5, and activo is 1.
            Assert.Equal("550000 5 1", Convert.ToDecimal(Valor("SELECT totalCanon FROM arrContratos WHERE numeroContrato = @p0", numero)).ToString("0") + " " +
                Valor("SELECT fechaVencimiento FROM arrContratos WHERE numeroContrato = @p0", numero) + " " + Valor("SELECT activo FROM arrContratos WHERE numeroContrato = @p0", numero));
            // Both properties were inserted with estado 0 and are now marked 1 by the contract.
            Assert.Equal(2, Entero("SELECT COUNT(*) FROM acfBienes WHERE id IN (@p0, 85001) AND estado = 1", id));
            c.Close();

            Clic(f, "BtnGrillaContratos");
            var gc = M<DataGridView>(f, "DgvContratos");
            var contrato = gc.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["numeroContrato"].Value) == numero);
            Assert.Equal("CONTRATO 85 ARRENDATARIO 85", contrato.Cells["descripcion"].Value + " " + contrato.Cells["nombreArrendatario"].Value);
            DobleClic(gc, contrato.Index, "descripcion");
            var leido = Application.OpenForms.OfType<FrmGenerarContrato>().Single();
            // Lines come back in the order they were added, each with its own rent.
            Assert.Equal(new[] { id + " 350000", "85001 200000" }, M<DataGridView>(leido, "dgvLineas").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["idBien"].Value + " " + Convert.ToDecimal(r.Cells["valorArriendo"].Value).ToString("0")));
        }
        finally
        {
            // Contract lines are deleted before their contract.
            Valor("DELETE FROM arrContratosRef WHERE numeroContrato = @p0", numero);
            Valor("DELETE FROM arrContratos WHERE numeroContrato = @p0", numero);
            Valor("DELETE FROM acfBienes WHERE id IN (@p0, 85001)", id);
        }
    }

    /// <summary>An active contract with one property: canon 300000, payment day 10.</summary>
    private static void Contrato(int numero)
    {
        Valor("INSERT INTO arrContratos (numeroContrato, descripcion, rutArrendatario, nombreArrendatario, activo, totalCanon, paridad, fechaVencimiento, idUniNeg) " +
            "VALUES (@p0, 'LOCAL 85', '85000020', 'ARRENDATARIO 85', 1, 300000, 1, 10, 0)", numero);
        // The single line's montoTotal equals the contract's totalCanon of 300000.
        Valor("INSERT INTO arrContratosRef (numeroContrato, idLinea, idbien, valorArriendo, paridad, montoTotal) VALUES (@p0, 1, 85002, 300000, 1, 300000)", numero);
    }

    [Fact]
    public void DeudaDelMesGeneradaYVistaEnMovimientos()
    {
        Contrato(85101);
        try
        {
            Clic(f, "BtnGenerarfDeuda");
            var d = Abierto<FrmGenerarDeuda>();
            M<Control>(d, "txtPeriodo").Text = "2085";
            // Index 2 is March, which the form reflects by setting the concept to "ARRIENDO
            // MARZO".
            M<ComboBox>(d, "cmbMes").SelectedIndex = 2;
            Assert.Equal("ARRIENDO MARZO", M<Control>(d, "txtConcepto").Text);
            var g = M<DataGridView>(d, "dgvContratos");
            // Only this contract is checked, so other active contracts in the database are not
            // charged.
            g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["numeroContrato"].Value) == 85101).Cells["check"].Value = true;
            Clic(d, "BtnGenerar");
            Assert.Equal(new[] { "Deuda generada para 1 contratos" }, Mensajes());
            // Again: the procedure skips the contract already charged this month, and the count says so.
            Clic(d, "BtnGenerar");
            Assert.Equal(new[] { "Deuda generada para 1 contratos", "Deuda generada para 0 contratos" }, Mensajes());

            M<Control>(f, "TxbNumContratoMov").Text = "85101";
            M<Control>(f, "TxbPeriodoMov").Text = "2085";
            Clic(f, "BtnGrillaMovimientos");
            var m = M<DataGridView>(f, "DgvMovimientos");
            // One movement: month 3, dated on the contract's payment day 10, with the concept and
            // the 300000 canon.
            Assert.Equal("3 10-03-2085 ARRIENDO MARZO 300000", string.Join(" ", m.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["mes"].Value + " " +
                Convert.ToDateTime(r.Cells["fecha"].Value).ToString("dd-MM-yyyy") + " " + r.Cells["concepto"].Value + " " + Convert.ToDecimal(r.Cells["valor"].Value).ToString("0"))));
        }
        finally
        {
            // Movements and lines are deleted before the contract itself.
            Valor("DELETE FROM arrMovimientos WHERE numeroContrato = 85101");
            Valor("DELETE FROM arrContratosRef WHERE numeroContrato = 85101");
            Valor("DELETE FROM arrContratos WHERE numeroContrato = 85101");
        }
    }

    [Fact]
    public void ComprobanteDeArriendoDelMes()
    {
        Contrato(85201);
        // A single April movement of 300000 for period 2085, on the contract's payment day.
        Valor("INSERT INTO arrMovimientos (numeroContrato, periodo, mes, fecha, idBien, concepto, tipoConcepto, valor, paridad) VALUES (85201, 2085, 4, @p0, 85002, 'ARRIENDO ABRIL', 1, 300000, 1)", new DateTime(2085, 4, 10));
        try
        {
            Clic(f, "btnComprobanteArr");
            var v = Abierto<FrmComprobanteArriendo>();
            M<Control>(v, "txtContrato").Text = "85201";
            // A date in April selects that month's movements.
            M<DateTimePicker>(v, "dtpFecha").Value = new DateTime(2085, 4, 1);
            Clic(v, "BtnMostrar");
            Assert.Equal(new[] { "85201 ARRENDATARIO 85 ARRIENDO ABRIL 300000" }, M<DataGridView>(v, "dgvComprobante").Rows.Cast<DataGridViewRow>().Select(r =>
                r.Cells["numeroContrato"].Value + " " + r.Cells["nombreArrendatario"].Value + " " + r.Cells["concepto"].Value + " " + Convert.ToDecimal(r.Cells["valor"].Value).ToString("0")));
            // May has no movement, so the form shows only the message and no grid rows are
            // checked.
            M<DateTimePicker>(v, "dtpFecha").Value = new DateTime(2085, 5, 1);
            Clic(v, "BtnMostrar");
            Assert.Equal(new[] { "No hay movimientos de arriendo para el comprobante" }, Mensajes());
        }
        finally
        {
            // Deleted children-first, as in the other rental tests.
            Valor("DELETE FROM arrMovimientos WHERE numeroContrato = 85201");
            Valor("DELETE FROM arrContratosRef WHERE numeroContrato = 85201");
            Valor("DELETE FROM arrContratos WHERE numeroContrato = 85201");
        }
    }
}
