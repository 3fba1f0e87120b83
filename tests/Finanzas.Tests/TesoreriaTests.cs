/*
 * Drives the treasury forms end to end, the way the main window opens them. Each test seeds rows
 * with 83xxx keys, clicks a ribbon entry, fills the form's private controls through reflection,
 * and then checks the recorded messages and the rows written. One main window is shared by the
 * whole class; each constructor shows it again and each Dispose hides it. A 100 ms timer polls the
 * open forms and runs the action registered in modales for any modal form the code shows, so
 * blocking calls return without a user. An action must be registered before the click that opens
 * its form, and it fires only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>The treasury forms as the main window opens them (keys 83xxx).</summary>
[Collection("BaseDatos")]
public class TesoreriaTests : IDisposable
{
    /// <summary>
    /// Static is included because ChequesTests' Plantilla field and TextoImpreso method are reached
    /// with a null target.
    /// </summary>
    private const BindingFlags Todo = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// Read once, when the class is first used, so every date column a test seeds and checks uses
    /// the same day.
    /// </summary>
    private static readonly DateTime Hoy = DateTime.Today;
    /// <summary>One main window for the class: each window shown starts a user-sensor worker that never ends and keeps a
    /// pooled connection, so one window per test would use up the pool for the tests that follow.</summary>
    private static FrmMenuprincipal principal;
    /// <summary>
    /// xUnit builds a new instance for every test. The first instance creates the window and stores
    /// it in the static, and later instances reuse it. The BaseDatos collection runs these tests
    /// one at a time, so the unguarded check-then-assign is never raced.
    /// </summary>
    private readonly FrmMenuprincipal frm = principal ?? (principal = new FrmMenuprincipal());
    /// <summary>Forms (by type name) the code opens modally: the action runs on the form, which is then closed.</summary>
    private readonly Dictionary<string, Action<Form>> modales = new Dictionary<string, Action<Form>>();
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread whenever messages are pumped, including inside
    /// a dialog's own modal loop. That is how a dialog opened by a blocking click gets handled
    /// while the click is still running.
    /// </summary>
    private readonly Timer cerrador = new Timer { Interval = 100 };

    public TesoreriaTests()
    {
        cerrador.Tick += (s, e) =>
        {
            // The open forms are copied first, because closing a form changes
            // Application.OpenForms while it is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.Visible && modales.TryGetValue(f.GetType().Name, out var accion))
                {
                    // The entry is removed before the action runs. The action itself pumps
                    // messages through Clic, so a re-entrant tick would otherwise run it again on
                    // the same form.
                    modales.Remove(f.GetType().Name);
                    accion(f);
                    // Some actions already close the form, for example by pressing its accept
                    // button, so only a form that is still showing is closed here.
                    if (f.Visible) f.Close();
                }
        };
        // The timer starts before the window is shown, so any dialog raised while the window loads
        // is already handled.
        cerrador.Start();
        frm.Show();
        // Pumping lets the window's load handlers finish. Clearing the messages afterwards leaves
        // only what the test itself causes.
        Application.DoEvents();
        BaseDatosFixture.Mensajes.Clear();
    }

    public void Dispose()
    {
        cerrador.Dispose();
        // One test fills the window's txtNomina through the nómina lookup. Emptying it keeps the
        // shared window's listings unfiltered for the tests that follow.
        M<TextBox>(frm, "txtNomina").Text = "";
        // The window is only hidden, never disposed, because the static field hands it to the next
        // test.
        frm.Hide();
    }

    private static object Sql(string sql, params object[] valores) => InformesTests.Sql(sql, valores);

    /// <summary>
    /// The member's value is cast to T, so naming a control of another type fails with an invalid
    /// cast rather than returning null.
    /// </summary>
    private static T M<T>(object o, string nombre) => (T)InformesTests.Miembro(o, nombre);

    private void Ribbon(string nombre)
    {
        // RaiseClick fires the DotNetBar item's click as a user would. The DoEvents that follows
        // lets the tab and grid refresh that the click queues run before the test reads them.
        M<BaseItem>(frm, nombre).RaiseClick();
        Application.DoEvents();
    }

    private static void Clic(Form f, string boton)
    {
        // PerformClick raises the button's Click only while the button is visible and enabled.
        // Pumping afterwards completes any refresh the handler queued.
        M<Button>(f, boton).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Answers the new row's identity, which is the value the bank combos bind to, not codban. The
    /// account is codban plus "-01", so 83002 gives "83002-01", the account the bank file test
    /// expects in its records.
    /// </summary>
    private static int Banco(int codban) => Convert.ToInt32(Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (@p0, @p1, 'BANCO TESORERIA'); SELECT SCOPE_IDENTITY()", codban, codban + "-01"));

    private static void Proveedor(int rut, string nombre) => Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (@p0, '7', @p1)", rut, nombre);

    [Fact]
    public void ChequeIngresadoSeListaPorEmitirSeImprimeYSeAnula()
    {
        int banco = Banco(83001);
        Proveedor(83000001, "PROVEEDORA TESORERIA");
        // A tipo 1 concept with this code gives cmbConcepto an entry to select.
        Sql("INSERT INTO finConceptos (tipo, codigo, descripcion) VALUES (1, 83001, 'PAGO PROVEEDORES')");
        Ribbon("BtnIngresodePagos");
        var f = Finanzas.My.MyProject.Forms.FrmGeneraCheques;
        Assert.True(f.Visible);
        M<ComboBox>(f, "cmbMisBancos").SelectedValue = banco;
        M<TextBox>(f, "txtRut").Text = "83000001";
        M<ComboBox>(f, "cmbConcepto").SelectedValue = 83001;
        M<TextBox>(f, "txtGlosa").Text = "FACTURA 83001";
        // The first save is made without an amount. The validation message must be the only
        // message, and no cheque row may exist; Sql answers null when the query finds no row.
        Clic(f, "BtnGuardar");
        Assert.Equal(new[] { "Complete banco, rut o girador, concepto y monto" }, BaseDatosFixture.Mensajes);
        Assert.Null(Sql("SELECT id_cheque FROM FinCheques WHERE id_misbancos = @p0", banco));

        // The amount is typed with a dot as thousands separator. The query below expects it stored
        // as 456789.
        M<TextBox>(f, "txtMonto").Text = "456.789";
        BaseDatosFixture.Mensajes.Clear();
        Clic(f, "BtnGuardar");
        Assert.Equal(new[] { "Cheque grabado, por emitir" }, BaseDatosFixture.Mensajes);
        Assert.Equal("PROVEEDORA TESORERIA", M<Label>(f, "lblNombre").Text);
        // A saved cheque is pending: estado 0 and Num_Cheque 0 until it is issued. Convert.ToInt32
        // throws if the filter matches no row.
        int id = Convert.ToInt32(Sql("SELECT id_cheque FROM FinCheques WHERE id_misbancos = @p0 AND estado = 0 AND Num_Cheque = 0 AND monto = 456789 AND rut = 83000001", banco));
        f.Close();

        // All banks: choosing one would hide Emitir (FrmMenuprincipal.Totales.cs, DgvComboMisBancos_SelectedIndexChanged).
        Ribbon("BtnPagosPorEmitir");
        var grilla = M<DataGridView>(frm, "DgvListaCheques");
        // The row is looked up again on every call, because each ribbon listing rebuilds the grid
        // and an earlier DataGridViewRow would no longer belong to it.
        Func<DataGridViewRow> cheque = () => grilla.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id_cheque"].Value) == id);
        var fila = cheque();
        Assert.Equal("PROVEEDORA TESORERIA", fila.Cells["nomcte"].Value);

        // Printed as ChequesTests prints: its template, the PDF queue, the number asked by FrmNumeroChequeRango.
        if (!(new CIniClass { Archivo = MdlVariables.dirini }.LeeIni("DEFAULT", "IMPRESORA_CHEQUE", "") is string i && i == "PDF"))
            File.AppendAllText(MdlVariables.dirini, "IMPRESORA_CHEQUE=PDF\n");
        // The old template row is deleted first, so only one plantillaCheque row exists. It is
        // then replaced with ChequesTests' Plantilla text, encoded as UTF-8 bytes.
        Sql("DELETE FROM VenFormatos WHERE nombre_archivo = 'plantillaCheque'");
        Sql("INSERT INTO VenFormatos (nombre_archivo, archivo) VALUES ('plantillaCheque', @p0)",
            System.Text.Encoding.UTF8.GetBytes((string)typeof(ChequesTests).GetField("Plantilla", Todo).GetValue(null)));
        // Only the new cheque is ticked ("1"), so the emission prints one cheque. The check column
        // holds strings here.
        foreach (DataGridViewRow r in grilla.Rows) r.Cells[0].Value = r == fila ? "1" : "0";
        // Registered before BtnEmitir. The number typed here, 830001, is the one expected in the
        // message and in the printed text.
        modales["FrmNumeroChequeRango"] = d => { M<TextBox>(d, "txtNumero").Text = "830001"; Clic(d, "BtnAceptar"); };
        // Taken a second before the click and passed to ChequesTests.TextoImpreso, which uses it
        // to bound the printed output it reads.
        var desde = DateTime.Now.AddSeconds(-1);
        BaseDatosFixture.Mensajes.Clear();
        // No DoEvents is needed here: the number dialog's modal loop pumps the timer while
        // PerformClick blocks.
        M<Button>(frm, "BtnEmitir").PerformClick();
        Assert.Equal(new[] { "Se Emitieron 1 Cheques Correctamente : 830001" }, BaseDatosFixture.Mensajes);
        string impreso = (string)typeof(ChequesTests).GetMethod("TextoImpreso", Todo).Invoke(null, new object[] { desde });
        Assert.Contains("CHEQUE 830001", impreso);
        Assert.Contains("PAGUESE A PROVEEDORA TESORERIA", impreso);

        Ribbon("BtnPagosEmitidos");
        fila = cheque();
        grilla.CurrentCell = fila.Cells["nomcte"];
        // OnCellContentDoubleClick is protected, so it is invoked through reflection to raise
        // CellContentDoubleClick on the name cell, as a user's double-click would. That opens a
        // FrmGeneraCheques for the cheque.
        typeof(DataGridView).GetMethod("OnCellContentDoubleClick", Todo).Invoke(grilla, new object[] { new DataGridViewCellEventArgs(grilla.CurrentCell.ColumnIndex, fila.Index) });
        Application.DoEvents();
        // Last picks the form just opened. The default instance used above was closed earlier.
        f = Application.OpenForms.OfType<FrmGeneraCheques>().Last();
        Assert.Equal("830001", M<TextBox>(f, "txtNumCheque").Text);
        Assert.Equal("EMITIDO", M<Label>(f, "lblEstado").Text);
        BaseDatosFixture.Mensajes.Clear();
        // The question is recorded, and the cheque is then voided, so the confirmation counts as
        // accepted.
        Clic(f, "BtnAnular");
        Assert.Equal(new[] { "¿Desea anular el cheque?" }, BaseDatosFixture.Mensajes);
        Assert.Equal("NULO", M<Label>(f, "lblEstado").Text);
        // Estado 2 is the void state, after 0 (to issue) and 1 (issued).
        Assert.Equal(2, Convert.ToInt32(Sql("SELECT estado FROM FinCheques WHERE id_cheque = @p0", id)));
        f.Close();
    }

    [Fact]
    public void NominaDeDosLineasSeGrabaSeListaYEscribeElArchivoDelBanco()
    {
        int banco = Banco(83002);
        Sql("INSERT INTO finConceptos (tipo, codigo, descripcion) VALUES (1, 83002, 'PAGO NOMINA')");
        // Besides name and rut, each payee carries the payment account, bank, account type and
        // email that the bank file is built from.
        const string payee = "INSERT INTO conCtacte (rutcte, digcte, nomcte, cuentapago, bancopago, tipocuenta, emacte) VALUES (@p0, '7', @p1, @p2, 1, 'CTD', @p3)";
        Sql(payee, 83000011, "PROVEEDOR UNO", "00012345", "uno@proveedor.cl");
        Sql(payee, 83000012, "PROVEEDOR DOS", "00067890", "dos@proveedor.cl");
        Ribbon("BtnNominadePago");
        var f = Finanzas.My.MyProject.Forms.FrmNominaPagos;
        M<TextBox>(f, "txtNomina").Text = "83001";
        M<ComboBox>(f, "cmbMisBancos").SelectedValue = banco;
        M<ComboBox>(f, "cmbConcepto").SelectedValue = 83002;
        var lineas = M<DataGridView>(f, "DgvLineas");
        // Each grid line holds rut, document type, number, date and amount. The two lines add up
        // to the 150000 checked in finNomina.
        lineas.Rows.Add("83000011", "33", "830011", Hoy, 100000m);
        lineas.Rows.Add("83000012", "33", "830012", Hoy, 50000m);
        Clic(f, "BtnGuardar");
        Assert.Equal(new[] { "Nómina 83001 grabada" }, BaseDatosFixture.Mensajes);
        // Concepto is stored as text, hence the quoted '83002'.
        Assert.Equal(150000m, Convert.ToDecimal(Sql("SELECT SUM(monto) FROM finNomina WHERE nomina = 83001 AND id_misbancos = @p0 AND concepto = '83002'", banco)));

        Ribbon("BtnMostrarNomina");
        // The listing shows one row per nómina, with the summed amount and the number of payments
        // (two lines, so 2).
        var fila = M<DataGridView>(frm, "dgvNominas").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["dgvNominasNomina"].Value) == 83001);
        Assert.Equal(150000m, Convert.ToDecimal(fila.Cells["dgvNominasMonto"].Value));
        Assert.Equal(2, Convert.ToInt32(fila.Cells["DgvNominasPagos"].Value));

        string carpeta = Path.Combine(Path.GetTempPath(), "Finanzas-Nomina-83001");
        Directory.CreateDirectory(carpeta);
        string antes = MdlVariables.uni_export;
        // uni_export is redirected to a temporary folder so the file lands where it can be read.
        // It is restored right after the click, before any assertion can fail and leave it
        // changed.
        MdlVariables.uni_export = carpeta;
        // The bank-file confirmation dialog is answered OK so that the file is written.
        modales["DialogForm"] = d => d.DialogResult = DialogResult.OK;
        BaseDatosFixture.Mensajes.Clear();
        Clic(f, "BtnArchivoBanco");
        MdlVariables.uni_export = antes;
        Assert.Equal(new[] { "Archivo generado en " + carpeta }, BaseDatosFixture.Mensajes);
        // The file is named after the nómina number, with a "_0" suffix, and holds one record per
        // payment.
        var registros = File.ReadAllLines(Path.Combine(carpeta, "Nomina83001_0.txt"));
        Assert.Equal(2, registros.Length);
        Assert.StartsWith("TEC", registros[0]);
        // The charged account (CuentaCargo, just before the payee's rut) is the bank's ctacorriente 83002-01, not zeros.
        Assert.Contains("000008300201" + "0830000117PROVEEDOR UNO", registros[0]);
        Assert.Contains("000008300201" + "0830000127PROVEEDOR DOS", registros[1]);
        // The first payment's 100000 appears padded with zeros to eleven digits.
        Assert.Contains("00000100000", registros[0]);
        f.Close();
    }

    [Fact]
    public void LaNominaElegidaEnAyuNominasFiltraLosCheques()
    {
        int banco = Banco(83003);
        // Both seeded cheques are issued (estado 1) on the new bank, with a fixed girador and no
        // rut.
        const string cheque = "INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, fecha_ingreso, fecha_cheque, estado, monto, girador) VALUES (@p0, @p1, 0, @p2, @p2, 1, 1000, 'NOMINA'); SELECT SCOPE_IDENTITY()";
        int pagado = Convert.ToInt32(Sql(cheque, 830031, banco, Hoy));
        Sql(cheque, 830032, banco, Hoy);
        // Only the first cheque is tied to nómina 83003, through id_cheque. This is the one the
        // filter must keep.
        Sql("INSERT INTO finNomina (id_misbancos, nomina, fecha_nomina, concepto, rut, monto, id_cheque) VALUES (@p0, 83003, @p1, '1', 0, 1000, @p2)", banco, Hoy, pagado);
        // Nómina de Pago's "..." shows a lookup of its own: under Application.Run the shared one it used to show kept the closed
        // window as owner, and the main window's "..." below then threw ObjectDisposedException (FrmNominaPagos).
        Ribbon("BtnNominadePago");
        var f = Finanzas.My.MyProject.Forms.FrmNominaPagos;
        Form propia = null;
        modales["ayuNominas"] = d => propia = d;
        var nomina = M<object>(f, "txtNomina");
        // OnButtonCustomClick is not public, so the text box's button event is raised through
        // reflection. The lookup it shows is only captured and closed.
        nomina.GetType().GetMethod("OnButtonCustomClick", Todo).Invoke(nomina, new object[] { EventArgs.Empty });
        f.Close();
        Assert.NotNull(propia);
        // The lookup must be a fresh instance, not the shared default form.
        Assert.NotSame(Finanzas.My.MyProject.Forms.ayuNominas, propia);
        Ribbon("BtnPagosEmitidos");
        // With no nómina chosen, the filter lists both cheques of the bank.
        M<Button>(frm, "BtnFiltrarOC").PerformClick();
        var grilla = M<DataGridView>(frm, "DgvListaCheques");
        Assert.Equal(2, grilla.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToInt32(r.Cells["id_misbancos"].Value) == banco));

        // The action selects the 83003 row of the lookup's grid and double-clicks it. The lookup
        // passes that choice back to the main window's txtNomina.
        modales["ayuNominas"] = d =>
        {
            var g = M<DataGridView>(d, "dgvAyuda");
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["Nomina"].Value) == 83003).Cells[0];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(g, new object[] { new DataGridViewCellEventArgs(0, g.CurrentCell.RowIndex) });
        };
        // The main window's handler is called directly. The null sender is fine, because the shown
        // result depends only on the lookup's choice.
        frm.GetType().GetMethod("txtNomina_ButtonCustomClick", Todo).Invoke(frm, new object[] { null, EventArgs.Empty });
        Assert.Equal("83003", M<TextBox>(frm, "txtNomina").Text);
        M<Button>(frm, "BtnFiltrarOC").PerformClick();
        // After filtering by nómina 83003, only cheque 830031, the one tied to it, remains.
        Assert.Equal(830031L, Convert.ToInt64(Assert.Single(grilla.Rows.Cast<DataGridViewRow>()).Cells["Num_Cheque"].Value));
    }

    [Fact]
    public void DepositoDeUnPagoYUnAnticipoMarcados()
    {
        int banco = Banco(83005);
        // The payment condition is marked depositable, so documents paid with it are offered for
        // deposit.
        Sql("INSERT INTO venCondicionPago (codpag, nompag, depositable) VALUES (83005, 'CHEQUE AL DIA', 1)");
        Sql("INSERT INTO finConceptos (tipo, codigo, descripcion) VALUES (3, 83005, 'DEPOSITOS')");
        // One payment and one advance share the same condition code, and both become pending
        // deposit rows.
        int pago = Convert.ToInt32(Sql("INSERT INTO cobPagoDocumentos (idPago, ndcto, tipondcto, fpago, monto, serie, banco, fecha, rut) VALUES (83005, 830051, 33, 83005, 70000, '830051', 1, @p0, 83000051); SELECT SCOPE_IDENTITY()", Hoy));
        int anticipo = Convert.ToInt32(Sql("INSERT INTO cobAnticipos (rut, monto, fechapago, codpag, numero) VALUES (83000052, 30000, @p0, 83005, 830052); SELECT SCOPE_IDENTITY()", Hoy));
        Ribbon("BtnPreparaDepositos");
        var f = Finanzas.My.MyProject.Forms.FrmDepositos;
        // The folio the form proposes is read before saving, because the success message and the
        // stored foliodep must both equal it.
        int folio = Convert.ToInt32(M<TextBox>(f, "txtFolio").Text);
        M<ComboBox>(f, "cmbMisBancos").SelectedValue = banco;
        M<TextBox>(f, "txtNumeroDep").Text = "DEP83005";
        M<ComboBox>(f, "cmbConcepto").SelectedValue = 83005;
        var g = M<DataGridView>(f, "DgvPendientes");
        foreach (DataGridViewRow r in g.Rows)
            r.Cells["CheckBox"].Value = (Convert.ToInt32(r.Cells["origen"].Value) == 1 ? pago : anticipo) == Convert.ToInt32(r.Cells["ID"].Value);
        Clic(f, "BtnDepositar");
        Assert.Equal(new[] { "Depósito folio " + folio + " grabado con 2 documentos" }, BaseDatosFixture.Mensajes);
        const string deposito = "|{0}|DEP83005|{1}|83005";
        // The columns are concatenated into one string. For example, folio 12 on bank 5 must read
        // "s|12|DEP83005|5|83005": deposited flag, folio, number, bank and concept.
        Assert.Equal(string.Format("s" + deposito, folio, banco), Sql("SELECT depositado + '|' + CONVERT(nvarchar(10), foliodep) + '|' + numerodep + '|' + CONVERT(nvarchar(10), bancodep) + '|' + CONVERT(nvarchar(10), conceptoDeposito) FROM cobPagoDocumentos WHERE id = @p0", pago));
        Assert.Equal(string.Format("s" + deposito, folio, banco), Sql("SELECT depositado + '|' + CONVERT(nvarchar(10), foliodep) + '|' + numerodep + '|' + CONVERT(nvarchar(10), bancodep) + '|' + CONVERT(nvarchar(10), conceptoDeposito) FROM cobAnticipos WHERE id_anticipo = @p0", anticipo));
        // Once deposited, the payment no longer appears among the pending rows.
        Assert.DoesNotContain(g.Rows.Cast<DataGridViewRow>(), r => Convert.ToInt32(r.Cells["ID"].Value) == pago && Convert.ToInt32(r.Cells["origen"].Value) == 1);
        f.Close();
    }

    [Fact]
    public void FactoringNumeradoDespuesDelUltimoSeGraba()
    {
        // A row is seeded so that MAX(numero) is at least 83040. The form proposes MAX + 1 as the
        // next number.
        Sql("INSERT INTO finFactoring (numero, monto) VALUES (83040, 1)");
        Ribbon("BtnFactory");
        var f = Finanzas.My.MyProject.Forms.FrmFactoring;
        Assert.Equal(Convert.ToInt64(Sql("SELECT MAX(numero) FROM finFactoring")) + 1, Convert.ToInt64(M<TextBox>(f, "txtNumero").Text));
        M<TextBox>(f, "txtNumero").Text = "83041";
        M<TextBox>(f, "txtCodpago").Text = "3";
        M<TextBox>(f, "txtRutcte").Text = "83000061";
        M<TextBox>(f, "txtCuenta").Text = "110501";
        // "500.000" uses a dot as thousands separator and is saved as 500000. A new factoring's
        // saldo starts equal to its monto.
        M<TextBox>(f, "txtMonto").Text = "500.000";
        M<TextBox>(f, "txtGlosa").Text = "FACTURA 830061";
        Clic(f, "BtnGuardar");
        Assert.Equal(new[] { "Factoring 83041 grabado" }, BaseDatosFixture.Mensajes);
        Assert.Equal("83000061|110501|500000|500000", Sql("SELECT CONVERT(nvarchar(10), rutcte) + '|' + cuenta + '|' + CONVERT(nvarchar(20), CONVERT(bigint, monto)) + '|' + CONVERT(nvarchar(20), CONVERT(bigint, saldo)) FROM finFactoring WHERE numero = 83041"));
        f.Close();
    }

    [Fact]
    public void EnLaCartolaElBotonDelNumeroTraeUnChequeDeAyuCheques2()
    {
        int banco = Banco(83007);
        Sql("INSERT INTO finConceptos (tipo, codigo, descripcion) VALUES (1, 83007, 'CHEQUES GIRADOS')");
        // The cheque is issued (estado 1), has rut 83000071 and amount 45000, and is the one the
        // lookup must return.
        Sql("INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, concepto_pago, fecha_ingreso, fecha_cheque, estado, monto) VALUES (830071, @p0, 83000071, 83007, @p1, @p1, 1, 45000)", banco, Hoy);
        // ayuCheques2 reads the company name from the main window's default instance.
        Finanzas.My.MyProject.Forms.FrmMenuprincipal = frm;
        Ribbon("BtnIngresoCartolas");
        var f = Finanzas.My.MyProject.Forms.FrmCartola;
        M<ComboBox>(f, "cmbMisBancos").SelectedValue = banco;
        // Concept type 1 is the cheque type, which makes the number box's button open the cheque
        // lookup.
        M<ComboBox>(f, "CmbTipoConcepto").SelectedValue = 1;
        modales["ayuCheques2"] = d =>
        {
            var g = M<DataGridView>(d, "dgvAyuda");
            // The row is found by cheque number and made current on that column before the
            // double-click selects it.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["Num_Cheque"].Value) == 830071).Cells["Num_Cheque"];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(g, new object[] { new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, g.CurrentCell.RowIndex) });
        };
        var numero = M<TextBox>(f, "TxtNumDoc");
        // The main window's default instance is cleared right after the lookup, before the
        // assertions, so a failure cannot leave it set for other tests.
        numero.GetType().GetMethod("OnButtonCustomClick", Todo).Invoke(numero, new object[] { EventArgs.Empty });
        Finanzas.My.MyProject.Forms.FrmMenuprincipal = null;
        Assert.Equal("830071", numero.Text);
        Assert.Equal("83000071", M<TextBox>(f, "TxtRut").Text);
        Assert.Equal(45000m, decimal.Parse(M<TextBox>(f, "TxtMonto").Text));
        // Fetching a cheque must raise no message.
        Assert.Empty(BaseDatosFixture.Mensajes);
        f.Close();
    }
}
