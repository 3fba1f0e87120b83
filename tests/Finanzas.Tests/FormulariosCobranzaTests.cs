using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>The collection forms as the main window and FrmRendicion open them, on rows of keys 84xxx.</summary>
[Collection("BaseDatos")]
public class FormulariosCobranzaTests : PruebaBD, IDisposable
{
    /// <summary>The program's classes each keep a pooled connection open (BD.obtenerDatos) until they are collected: the dialogs'
    /// default instances are let go and collected after each test, so later tests do not wait on a full pool.</summary>
    void IDisposable.Dispose()
    {
        // Runs PruebaBD's public Dispose first so the thread culture is restored too; xUnit calls
        // this explicit implementation instead.
        Dispose();
        var formularios = Finanzas.My.MyProject.Forms;
        formularios.FrmDatosPago.Dispose();
        formularios.FrmCuentasCorrientes.Dispose();
        formularios.FrmAgregarGestion.Dispose();
        // Collects and then waits for finalizers so the released objects are finalized before the
        // next test starts.
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    /// <summary>
    /// Reaches private designer fields and protected On... methods.
    /// </summary>
    private const BindingFlags Todo = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// Used for inserted document dates and for the statement year that FrmRendicion reads.
    /// </summary>
    private static readonly DateTime Hoy = DateTime.Today;

    /// <summary>Acts on the modal windows in the order given, one step per window as it shows (nested ones too); message boxes shown
    /// directly are recorded and closed.</summary>
    private sealed class Guion : IDisposable
    {
        /// <summary>
        /// One timer per step, all started at once; each waits for its turn.
        /// </summary>
        private readonly List<Timer> relojes = new List<Timer>();
        /// <summary>
        /// Titles of message-box forms closed by the timers; Verificar requires this list to be
        /// empty.
        /// </summary>
        public readonly List<string> Cuadros = new List<string>();
        /// <summary>
        /// Only the first exception from a step is kept; later ones are dropped.
        /// </summary>
        private Exception error;
        /// <summary>
        /// pasos counts the steps added and hechos the steps done. A step runs only when hechos
        /// equals its position.
        /// </summary>
        private int pasos, hechos;

        /// <summary>The next step: acts on the first visible form of that type once the steps before it have started.</summary>
        public Guion Paso(string tipo, Action<Form> accion)
        {
            // The step's position, fixed when it is added.
            int orden = pasos++;
            // A WinForms Timer ticks through the UI thread's message loop, which keeps running
            // inside a modal ShowDialog, so the step runs while the test's call is blocked.
            var reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                // Copied with ToList because closing a form inside the loop changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.IsDisposed || !f.Visible) continue;
                    // Any timer closes forms whose type name contains MessageBox and records their
                    // title, whatever step is due.
                    if (f.GetType().Name.Contains("MessageBox")) { Cuadros.Add(f.Text); f.Close(); }
                    else if (hechos == orden && f.GetType().Name == tipo)
                    {
                        // Counted before the action runs, so a nested dialog the action opens is
                        // matched by the next step's timer while this action is still blocked.
                        hechos++;
                        // Stopped so this step acts once, even if its form stays open.
                        reloj.Stop();
                        // An exception is stored instead of thrown, since it would otherwise
                        // escape from a timer tick inside the form's message loop.
                        try { accion(f); } catch (Exception ex) { error = error ?? ex; }
                        // If the action left the form open, it is closed. The handler added last
                        // clears any cancel set by the form's own FormClosing handlers, so its
                        // ShowDialog returns.
                        if (!f.IsDisposed && f.Visible) { f.FormClosing += (o, a) => a.Cancel = false; f.Close(); }
                        return;
                    }
                }
            };
            relojes.Add(reloj);
            reloj.Start();
            return this;
        }

        public void Verificar()
        {
            // Rethrows the step's exception with its original stack, then requires every step to
            // have run and no message-box form to have appeared.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.Equal(pasos, hechos);
            Assert.Empty(Cuadros);
        }

        /// <summary>
        /// Disposing the timers stops any step that never ran.
        /// </summary>
        public void Dispose() => relojes.ForEach(r => r.Dispose());
    }

    /// <summary>
    /// Searches from the object's type up through its base types, because GetProperty and GetField
    /// on a derived type do not return the private members of a base class. At each level a
    /// property is tried before a field.
    /// </summary>
    private static T M<T>(object o, string nombre)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
        {
            var p = t.GetProperty(nombre, Todo);
            if (p != null) return (T)p.GetValue(o);
            var c = t.GetField(nombre, Todo);
            if (c != null) return (T)c.GetValue(o);
        }
        // Reached only when no level has the member.
        throw new MissingMemberException(nombre);
    }

    private static void Clic(object o, string boton)
    {
        var c = M<object>(o, boton);
        // DotNetBar items are BaseItem and fire through RaiseClick; anything else is cast to a
        // WinForms Button.
        if (c is BaseItem b) b.RaiseClick(); else ((Button)c).PerformClick();
        // Lets messages queued by the click handler run before the test goes on.
        Application.DoEvents();
    }

    private static void Texto(object o, string caja, string texto)
    {
        var c = M<Control>(o, caja);
        c.Text = texto;
        // Calls the protected OnLeave so that handlers run on leaving the box, as when the user
        // tabs away.
        typeof(Control).GetMethod("OnLeave", Todo).Invoke(c, new object[] { EventArgs.Empty });
    }

    private static void Tildar(DataGridView g, DataGridViewRow fila, string columna)
    {
        // The cell is made current first so the value is set on it as the user's edit would be.
        g.CurrentCell = fila.Cells[columna];
        // Uses the check column's TrueValue when it has one, and true otherwise.
        g.CurrentCell.Value = ((DataGridViewCheckBoxColumn)g.Columns[columna]).TrueValue ?? true;
        Application.DoEvents();
    }

    /// <summary>
    /// Single throws unless exactly one row matches. Both sides are compared as strings, so an int
    /// argument such as 840001 matches a cell holding it in another type.
    /// </summary>
    private static DataGridViewRow Fila(DataGridView g, string columna, object valor) =>
        g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[columna].Value) == Convert.ToString(valor));

    private static decimal Dec(object v) => Convert.ToDecimal(v);

    /// <summary>One payment line entered in FrmDatosPago.</summary>
    private static Action<Form> DatosPago(int fpago, int banco, string serie, string monto) => d =>
    {
        // The payment code goes through Texto so the box's leave handler runs; the other boxes
        // only get Text.
        Texto(d, "txtFpago", fpago.ToString());
        // banco 0 leaves the bank box untouched, as for the cash line.
        if (banco > 0) M<Control>(d, "txtBanco").Text = banco.ToString();
        M<Control>(d, "txtSerie").Text = serie;
        M<Control>(d, "txtMonto").Text = monto;
        Clic(d, "btnAceptar");
    };

    /// <summary>The main window on the documents tab, listing the customer's documents.</summary>
    private static FrmMenuprincipal Documentos(int rut)
    {
        // Shows the main window, opens its documents list and types the rut, then lets queued
        // events run before the caller reads the grid.
        var frm = new FrmMenuprincipal();
        frm.Show();
        Application.DoEvents();
        Clic(frm, "BtnListaDocumentos");
        M<Control>(frm, "TxtRutClienteDoc").Text = rut.ToString();
        Application.DoEvents();
        return frm;
    }

    /// <summary>
    /// digcte is filled with MdlVariables.dv of the rut text.
    /// </summary>
    private static void Cliente(int rut, string nombre) =>
        Valor("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (@p0, @p1, @p2)", rut, MdlVariables.dv(rut.ToString()), nombre);

    private static void Documento(int rut, long numero, decimal monto) =>
        Valor("INSERT INTO cobDocumentos (rut, tipo, numero, dv, fechaemi, fechaven, debe, haber, saldo) VALUES (@p0, 33, @p1, @p2, @p3, @p3, @p4, 0, @p4)",
            rut, numero, MdlVariables.dv(rut.ToString()), Hoy, monto);

    [Fact]
    public void DosDocumentosPagadosEnEfectivoYChequeBajanSuSaldoEnLaLista()
    {
        // Two payment conditions: 84001 with tippag 1 and 84002 with tippag 2. The payment rows
        // later carry these tippag values.
        Valor("INSERT INTO venCondicionPago (codpag, nompag, tippag, dctoaFecha) VALUES (84001, 'EFECTIVO 84', 1, 0), (84002, 'CHEQUE 84', 2, 1)");
        Cliente(84000001, "PAGADOR COBRANZA");
        Documento(84000001, 840001, 100000m);
        Documento(84000001, 840002, 60000m);
        var frm = Documentos(84000001);
        try
        {
            var g = M<DataGridView>(frm, "DgvListaDocumentos");
            Assert.Equal(2, g.Rows.Count);
            Tildar(g, Fila(g, "numero", 840001), "check");
            Tildar(g, Fila(g, "numero", 840002), "check");
            using (var guion = new Guion())
            {
                guion.Paso("FrmCancelaciones", f =>
                {
                    Assert.Equal("84000001", M<Control>(f, "txtRutctes").Text);
                    var docs = M<DataGridView>(f, "dgvDocumentos");
                    // Both marked documents reach FrmCancelaciones with their full saldo, 100000
                    // and 60000.
                    Assert.Equal(new[] { "33 840001 100000", "33 840002 60000" }, docs.Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells["tipo"].Value + " " + r.Cells["numero"].Value + " " + Dec(r.Cells["saldo"].Value).ToString("0")).OrderBy(x => x));
                    // Only 30000 of the 60000 document is to be paid. With 70000 in cash and a
                    // 60000 cheque, the cash goes to 840001, and the cheque pays the remaining
                    // 30000 of 840001 and 30000 of 840002.
                    Fila(docs, "numero", 840002).Cells["pagar"].Value = 30000m;
                    // Each click opens one FrmDatosPago, handled by the next two steps: the cash
                    // line, whose glosa with an apostrophe must come back unchanged, and then the
                    // cheque line.
                    Clic(f, "btnAgregarPago");
                    Clic(f, "btnAgregarPago");
                    Clic(f, "btnGuardar");
                    Assert.True(f.IsDisposed || !f.Visible);
                })
                .Paso("FrmDatosPago", d => { M<Control>(d, "txtGlosa").Text = "ABONO DE O'HIGGINS"; DatosPago(84001, 0, "", "70000")(d); })
                .Paso("FrmDatosPago", DatosPago(84002, 12, "5551234", "60000"));
                Clic(frm, "btnPagos");
                guion.Verificar();
            }
            // Empty glosas read as empty text, which leaves the trailing space on the cheque rows.
            Assert.Equal(new[] { "840001 70000 84001 1 0 ABONO DE O'HIGGINS", "840001 30000 84002 2 5551234 ", "840002 30000 84002 2 5551234 " },
                Filas("SELECT ndcto, monto, fpago, tippag, serie, glosa FROM cobPagoDocumentos WHERE rut = 84000001 ORDER BY id"));
            // Each payment line its own idPago (the posting debits a payment once per idPago): cash one, the cheque's two parts the next.
            Assert.Equal(new[] { "0", "1", "1" }, Filas("SELECT idPago - (SELECT MIN(idPago) FROM cobPagoDocumentos WHERE rut = 84000001) FROM cobPagoDocumentos WHERE rut = 84000001 ORDER BY id"));
            g = M<DataGridView>(frm, "DgvListaDocumentos");
            // Only 840002 is still listed: 60000 minus 30000 leaves 30000. 840001 was paid in
            // full.
            Assert.Equal(new[] { 30000m }, g.Rows.Cast<DataGridViewRow>().Select(r => Dec(r.Cells["saldo"].Value)).ToArray());
            Assert.Equal(new[] { "Pago grabado" }, Nuevos());
        }
        finally
        {
            frm.Dispose();
        }
    }

    [Fact]
    public void PagarDocumentosConElPagoDelRibbonAbiertoParaElMismoRutLoMuestra()
    {
        Cliente(84000006, "CLIENTE RIBBON 84");
        Documento(84000006, 840061, 15000m);
        var frm = Documentos(84000006);
        try
        {
            // The ribbon button opens the payment window without blocking, so it is found among
            // the open forms.
            Clic(frm, "BtnPagarDocumentos");
            var abierto = Application.OpenForms.OfType<FrmCancelaciones>().Single();
            M<Control>(abierto, "txtRutctes").Text = "84000006";
            var g = M<DataGridView>(frm, "DgvListaDocumentos");
            Tildar(g, Fila(g, "numero", 840061), "check");
            Clic(frm, "btnPagos");
            // btnPagos must use the window already open for the same rut, not open a second one.
            Assert.Same(abierto, Application.OpenForms.OfType<FrmCancelaciones>().Single());
            Assert.True(abierto.Visible);
            abierto.Close();
        }
        finally
        {
            frm.Dispose();
        }
    }

    [Fact]
    public void PagoConAnticipoDelClienteSaldaElDocumento()
    {
        Cliente(84000002, "ANTICIPANTE COBRANZA");
        Documento(84000002, 840003, 45000m);
        // SCOPE_IDENTITY returns a decimal, hence Convert.ToInt32.
        int anticipo = Convert.ToInt32(Valor("INSERT INTO cobAnticipos (rut, monto, saldo, fechamov, tipo) VALUES (84000002, 50000, 50000, @p0, 1); SELECT SCOPE_IDENTITY()", Hoy));
        var frm = Documentos(84000002);
        try
        {
            var g = M<DataGridView>(frm, "DgvListaDocumentos");
            Tildar(g, Fila(g, "numero", 840003), "check");
            using (var guion = new Guion())
            {
                guion.Paso("FrmCancelaciones", f => Clic(f, "btnAnticipo"))
                    .Paso("ayuAnticipos", a =>
                    {
                        var ayuda = M<DataGridView>(a, "dgvAyuda");
                        Assert.Equal(anticipo, Convert.ToInt32(ayuda.Rows.Cast<DataGridViewRow>().Single().Cells["id_anticipo"].Value));
                        ayuda.CurrentCell = ayuda.Rows[0].Cells["id_anticipo"];
                        // Calls the protected OnCellDoubleClick so the lookup's own double-click
                        // handler takes the row.
                        typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(ayuda, new object[] { new DataGridViewCellEventArgs(0, 0) });
                    });
                Clic(frm, "btnPagos");
                guion.Verificar();
            }
            // tippag 3 and idanticipo tie the payment to the advance that covered it.
            Assert.Equal(new[] { "840003 45000 3 " + anticipo }, Filas("SELECT ndcto, monto, tippag, idanticipo FROM cobPagoDocumentos WHERE rut = 84000002"));
            // The advance's saldo: 50000 minus the 45000 applied leaves 5000.
            Assert.Equal(5000m, Dec(Valor("SELECT saldo FROM cobAnticipos WHERE id_anticipo = @p0", anticipo)));
            // The fully paid document drops out of the list.
            Assert.Equal(0, M<DataGridView>(frm, "DgvListaDocumentos").Rows.Count);
            Assert.Equal(new[] { "Anticipo aplicado a documento(s) 840003" }, Nuevos());
        }
        finally
        {
            frm.Dispose();
        }
    }

    [Fact]
    public void AnticipoGrabadoSeListaYSeElimina()
    {
        Cliente(84000003, "CLIENTE ANTICIPO");
        var frm = new FrmMenuprincipal();
        frm.Show();
        try
        {
            Clic(frm, "BtnAnticipos");
            var a = Application.OpenForms.OfType<FrmAnticipos>().Single();
            Texto(a, "txtRut", "84000003");
            Assert.Equal("CLIENTE ANTICIPO", M<Control>(a, "lblNombre").Text);
            Clic(a, "btnGuardar");
            // Saving with no amount gives only this message.
            Assert.Equal(new[] { "Ingrese el monto" }, Nuevos());
            M<Control>(a, "txtMonto").Text = "75000";
            M<Control>(a, "txtComentario").Text = "ABONO CONTRATO";
            Clic(a, "btnGuardar");
            // The id shown after saving is used to match the later messages and list row.
            int id = Convert.ToInt32(M<Control>(a, "txtId").Text);
            Assert.Equal(new[] { "Anticipo N° " + id + " grabado" }, Nuevos());

            Clic(frm, "BtnListarAnticipos");
            M<Control>(frm, "txtRutAnticipo").Text = "84000003";
            Clic(frm, "BtnFiltraAnticipos");
            var g = M<DataGridView>(frm, "DgvListaAnticipos");
            Assert.Equal(new[] { id + " ANTICIPO 75000 ABONO CONTRATO" }, g.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["id"].Value + " " + r.Cells["tipo_anticipo"].Value + " " + Dec(r.Cells["monto_anticipo"].Value).ToString("0") + " " + r.Cells["glosa"].Value));

            Clic(a, "btnNuevo");
            Texto(a, "txtRut", "84000003");
            using (var guion = new Guion())
            {
                guion.Paso("ayuAnticipos", d =>
                {
                    var ayuda = M<DataGridView>(d, "dgvAyuda");
                    ayuda.CurrentCell = ayuda.Rows[0].Cells["id_anticipo"];
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(ayuda, new object[] { new DataGridViewCellEventArgs(0, 0) });
                });
                // Raises the custom-button click of the id box, which opens the ayuAnticipos
                // lookup scripted above.
                typeof(DevComponents.Editors.VisualControlBase).GetMethod("OnButtonCustomClick", Todo).Invoke(M<object>(a, "txtId"), new object[] { EventArgs.Empty });
                guion.Verificar();
            }
            // Picking the row loads the saved advance back into the form.
            Assert.Equal("75000", M<Control>(a, "txtMonto").Text);
            Clic(a, "btnEliminar");
            // The fixture's hook answers Yes to this question, so the deletion goes ahead.
            Assert.Equal(new[] { "¿Desea eliminar el anticipo N° " + id + "?" }, Nuevos());
            Assert.Equal(0, Convert.ToInt32(Valor("SELECT COUNT(*) FROM cobAnticipos WHERE rut = 84000003")));
            // The form clears the id once the advance is deleted.
            Assert.Equal("", M<Control>(a, "txtId").Text);
            a.Close();
        }
        finally
        {
            frm.Dispose();
        }
    }

    /// <summary>The accounting period FrmRendicion works in, so the accounts are created where it reads them.</summary>
    private static int Periodo()
    {
        var c = new ClsParametrosCon(MdlVariables.StrCon);
        c.Leer();
        var p = new ClsParametro(MdlVariables.StrCon);
        p.Leer();
        // Takes the accounting parameters' period, then the general parameters' period, then the
        // current year, each only when it is positive.
        return c.Periodo > 0 ? c.Periodo : p.periodo > 0 ? p.periodo : Hoy.Year;
    }

    /// <summary>A January statement line of a new bank whose concept posts to the account; FrmCartola shows it selected and presses
    /// Rendición, the guion acting on FrmRendicion and on the windows it opens.</summary>
    private static void Rendicion(int concepto, string cuenta, Guion guion)
    {
        // A new bank for each call; its account number comes from the concept, so calls do not
        // collide.
        int banco = Convert.ToInt32(Valor("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (84, @p0, 'BANCO 84'); SELECT SCOPE_IDENTITY()", "84-" + concepto));
        // Concept of type 3 that posts to the given account.
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (3, @p0, 'ABONO 84', @p1)", concepto, cuenta);
        // A 10000 line in January of the current year, matching the month, year and bank selected
        // below.
        Valor("INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, rut, monto) VALUES (@p0, 1, @p1, @p2, 3, @p3, 'ABONO 84', 0, 10000)",
            banco, Hoy.Year, new DateTime(Hoy.Year, 1, 15), concepto);
        using (var cartola = new FrmCartola())
        {
            cartola.Show();
            M<ComboBox>(cartola, "cmbMes").SelectedIndex = 0;
            M<ComboBox>(cartola, "cmbAgno").Text = Hoy.Year.ToString();
            M<ComboBox>(cartola, "cmbMisBancos").SelectedValue = banco;
            Application.DoEvents();
            var g = M<DataGridView>(cartola, "DgvDetalle");
            // Setting a current cell in the first row selects the line for Rendición.
            g.CurrentCell = g.Rows[0].Cells["DgvColumnFecha"];
            Clic(cartola, "BtnRendicion");
            // Checks the steps once the window's call returns, before FrmCartola is disposed.
            guion.Verificar();
        }
    }

    /// <summary>F4 on a cell of the rendición grid; the keys FrmRendicion then sends (SendKeys) are taken by it before going on.</summary>
    private static void F4(DataGridView g, string columna)
    {
        // Activating the window gives it focus, so the keys that FrmRendicion sends reach it.
        g.FindForm().Activate();
        g.CurrentCell = g.Rows[0].Cells[columna];
        // Calls the protected OnKeyDown with F4, as if the grid had received the key.
        typeof(Control).GetMethod("OnKeyDown", Todo).Invoke(g, new object[] { new KeyEventArgs(Keys.F4) });
        // Flush makes the keys queued by SendKeys be handled before the test continues.
        SendKeys.Flush();
        Application.DoEvents();
    }

    /// <summary>Picks the row of a lookup whose cell holds the value, as a double-click does.</summary>
    private static void Elegir(Form ayuda, string columna, object valor)
    {
        var g = M<DataGridView>(ayuda, "dgvAyuda");
        var fila = Fila(g, columna, valor);
        g.CurrentCell = fila.Cells[columna];
        // The event is given the chosen cell's column and row, as a real double-click would.
        typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(g, new object[] { new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, fila.Index) });
    }

    [Fact]
    public void CuentaEItemSeEligenConF4EnLaRendicion()
    {
        int periodo = Periodo();
        // Both accounts are marked marcaItem in the period that FrmRendicion reads.
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaItem) VALUES (@p0, '840101', 'VENTAS 84', 1), (@p0, '840102', 'GASTOS 84', 1)", periodo);
        // Two active items on 840102, one on another account and one inactive. The lookup for
        // 840102 must list only 84001 and 84002.
        Valor("INSERT INTO ConItem (codigo, descripcion, cuenta, activo) VALUES (84001, 'FLETES 84', '840102', 1), (84002, 'VIATICOS 84', '840102', 1), " +
            "(84003, 'OTRA CUENTA 84', '840101', 1), (84004, 'INACTIVO 84', '840102', 0)");
        DataGridView g = null;
        using (var guion = new Guion())
        {
            guion.Paso("FrmRendicion", f =>
            {
                g = M<DataGridView>(f, "dgvRendicion");
                // Each F4 opens a lookup that a later step answers: the account lookup picks
                // 840102, then the item lookup picks 84002 for that account.
                F4(g, "cuenta");
                Assert.Equal("840102", g.Rows[0].Cells["cuenta"].Value);
                F4(g, "item");
                Assert.Equal(84002, Convert.ToInt32(g.Rows[0].Cells["item"].Value));
            })
            .Paso("ayuPlandeCuenta", a => Elegir(a, "cuenta", "840102"))
            .Paso("ayuitemCuenta", a =>
            {
                // Only the active items of the chosen account are offered.
                Assert.Equal(new[] { "84001", "84002" }, M<DataGridView>(a, "dgvAyuda").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["codigo"].Value)));
                Elegir(a, "codigo", 84002);
            });
            Rendicion(84101, "840101", guion);
        }
    }

    [Fact]
    public void ClienteInexistenteSeCreaDesdeLaRendicion()
    {
        // Account marked marcaCtacte in the period that FrmRendicion reads.
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaCtacte) VALUES (@p0, '840201', 'CLIENTES 84', 1)", Periodo());
        using (var guion = new Guion())
        {
            guion.Paso("FrmRendicion", f =>
            {
                var g = M<DataGridView>(f, "dgvRendicion");
                g.CurrentCell = g.Rows[0].Cells["ctacte"];
                // Each character goes through OnKeyPress on the editing box. A handler that sets
                // KeyChar to '\0' drops the key; otherwise the character is inserted as a
                // keystroke would be.
                Assert.True(g.BeginEdit(true));
                var caja = (TextBox)g.EditingControl;
                caja.Text = "";
                foreach (char c in "84000004")
                {
                    var e = new KeyPressEventArgs(c);
                    typeof(Control).GetMethod("OnKeyPress", Todo).Invoke(caja, new object[] { e });
                    if (e.KeyChar != '\0') caja.SelectedText = e.KeyChar.ToString();
                }
                // Ending the edit leads to the question about the unknown rut, which the fixture
                // answers Yes, and FrmCuentasCorrientes opens for the next step.
                g.EndEdit();
                Application.DoEvents();
                Assert.Equal("84000004", Convert.ToString(g.Rows[0].Cells["ctacte"].Value));
            })
            .Paso("FrmCuentasCorrientes", c =>
            {
                Assert.Equal("84000004", M<Control>(c, "txtRut").Text);
                M<Control>(c, "txtNombre").Text = "CLIENTE NUEVO 84";
                Clic(c, "btnGuardar");
                Assert.False(c.Visible);
            });
            Rendicion(84201, "840201", guion);
        }
        // The client row created from the rendición has bancopago 0.
        Assert.Equal(new[] { "CLIENTE NUEVO 84 " + MdlVariables.dv("84000004") + " 0" }, Filas("SELECT nomcte, digcte, bancopago FROM conCtacte WHERE rutcte = 84000004"));
        // The shared flags show that a new record was saved and that none is pending.
        Assert.True(MdlVariables.nuevo_registro_ok);
        Assert.False(MdlVariables.nuevo_registro);
        Assert.Equal(new[] { "Cuenta Corriente No Existe ¿Desea Crearla?", "Cuenta corriente grabada" }, Nuevos());
    }

    [Fact]
    public void ClienteGrabadoSeCambiaYSeGrabaDeNuevo()
    {
        var frm = new FrmMenuprincipal();
        try
        {
            frm.Show();
            Clic(frm, "BtnCuentasCorrientes");
            var c = Finanzas.My.MyProject.Forms.FrmCuentasCorrientes;
            // Leaving the rut box loads any client already stored for it, which is how the saved
            // city shows up again.
            Texto(c, "txtRut", "84000007");
            M<Control>(c, "txtNombre").Text = "CLIENTE CAMBIA 84";
            M<Control>(c, "txtCiudad").Text = "TALCA";
            Clic(c, "btnGuardar");
            Clic(c, "btnNuevo");
            Texto(c, "txtRut", "84000007");
            Assert.Equal("TALCA", M<Control>(c, "txtCiudad").Text);
            M<Control>(c, "txtCiudad").Text = "CURICO";
            Clic(c, "btnGuardar");
            // maxcred is changed outside the form, and the final row shows it kept after the form
            // saves again.
            Valor("UPDATE conCtacte SET maxcred = 1500000 WHERE rutcte = 84000007");
            Clic(c, "btnNuevo");
            Texto(c, "txtRut", "84000007");
            M<Control>(c, "txtCiudad").Text = "LINARES";
            Clic(c, "btnGuardar");
            Assert.Equal(new[] { "CLIENTE CAMBIA 84 LINARES 1500000" }, Filas("SELECT nomcte, ciudad, maxcred FROM conCtacte WHERE rutcte = 84000007"));
            Assert.Equal(new[] { "Cuenta corriente grabada", "Cuenta corriente grabada", "Cuenta corriente grabada" }, Nuevos());
        }
        finally
        {
            frm.Dispose();
        }
    }

    [Fact]
    public void GestionAgregadaALosDocumentosMarcadosSeEditaDesdeLaLista()
    {
        Cliente(84000005, "CLIENTE GESTION 84");
        Documento(84000005, 840051, 20000m);
        Valor("INSERT INTO cobTipoGestion (codigo, descripcion) VALUES (84, 'LLAMADA 84')");
        Valor("INSERT INTO cobGestion (rut, tipo, numero, glosa, fechages, estado) VALUES (84000005, 33, 840051, 'PRIMERA 84', @p0, 0)", Hoy);
        var frm = new FrmMenuprincipal();
        // The default instance is replaced by this window so that code using
        // My.MyProject.Forms.FrmMenuprincipal acts on it; finally restores it.
        var principal = Finanzas.My.MyProject.Forms.FrmMenuprincipal;
        Finanzas.My.MyProject.Forms.FrmMenuprincipal = frm;
        try
        {
            frm.Show();
            Clic(frm, "BtnListarGestiones");
            M<Control>(frm, "txtCliente").Text = "84000005";
            Clic(frm, "BtnFiltrarGestiones");
            var g = M<DataGridView>(frm, "DgvListaGestiones");
            // Marks the existing follow-up. Its document is the one that FrmAgregarGestion is
            // expected to list.
            Tildar(g, Fila(g, "glosa", "PRIMERA 84"), "CheckBox");
            using (var guion = new Guion())
            {
                guion.Paso("FrmAgregarGestion", a =>
                {
                    // The title is the rut with its check digit.
                    Assert.Equal("84000005-" + MdlVariables.dv("84000005"), a.Text);
                    Assert.Equal(new[] { "840051" }, M<DataGridView>(a, "dgvDocumentos").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["numero"].Value)));
                    M<Control>(a, "txtGlosa").Text = "SEGUNDA 84";
                    M<Control>(a, "txtTipoGestion").Text = "84";
                    Clic(a, "btnGrabar");
                    Assert.False(a.Visible);
                });
                Clic(frm, "btnAgregaGestion");
                guion.Verificar();
            }
            Clic(frm, "BtnFiltrarGestiones");
            g = M<DataGridView>(frm, "DgvListaGestiones");
            // The new follow-up is listed with the description of type code 84.
            Assert.Equal("LLAMADA 84", Fila(g, "glosa", "SEGUNDA 84").Cells["descripcion"].Value);

            g.CurrentCell = Fila(g, "glosa", "SEGUNDA 84").Cells["glosa"];
            // Calls the protected content double-click on the new row, which opens
            // FrmGestionCobranza without blocking.
            typeof(DataGridView).GetMethod("OnCellContentDoubleClick", Todo).Invoke(g, new object[] { new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, g.CurrentCell.RowIndex) });
            Application.DoEvents();
            var gc = Application.OpenForms.OfType<FrmGestionCobranza>().Single();
            Assert.Equal("84000005", M<Control>(gc, "txtRut").Text);
            Assert.Equal("SEGUNDA 84", M<Control>(gc, "txtGlosa").Text);
            M<Control>(gc, "txtGlosa").Text = "SEGUNDA 84 EDITADA";
            Clic(gc, "btnGuardar");
            // Saving closes and disposes the edit window.
            Assert.True(gc.IsDisposed);
            Clic(frm, "BtnFiltrarGestiones");
            Assert.Equal(new[] { "PRIMERA 84 ", "SEGUNDA 84 EDITADA LLAMADA 84" }, M<DataGridView>(frm, "DgvListaGestiones").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["glosa"].Value + " " + r.Cells["descripcion"].Value).OrderBy(x => x));
            Assert.Equal(new[] { "Gestión grabada", "Gestión grabada" }, Nuevos());
        }
        finally
        {
            Finanzas.My.MyProject.Forms.FrmMenuprincipal = principal;
            frm.Dispose();
        }
    }

    /// <summary>
    /// Starts at the log's count when the test object is built, like PruebaBD's baseline, and moves
    /// forward with each Nuevos call.
    /// </summary>
    private int visto = BaseDatosFixture.Mensajes.Count;

    /// <summary>Messages the code showed since the last call.</summary>
    private string[] Nuevos()
    {
        var r = BaseDatosFixture.Mensajes.Skip(visto).ToArray();
        // Moving the mark means each message is returned once.
        visto = BaseDatosFixture.Mensajes.Count;
        return r;
    }

    /// <summary>The rows of a query, each as its values joined by spaces (amounts without decimals).</summary>
    private static string[] Filas(string sql, params object[] valores)
    {
        var t = new System.Data.DataTable();
        using (var c = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon))
        using (var da = new System.Data.SqlClient.SqlDataAdapter(sql, c))
        {
            // Binds @p0, @p1 by position, as Valor does.
            for (int i = 0; i < valores.Length; i++) da.SelectCommand.Parameters.AddWithValue("@p" + i, valores[i]);
            da.Fill(t);
        }
        // Decimals are formatted with "0", which rounds to whole units, so 70000.00 prints 70000.
        // Other values go through Convert.ToString, which gives empty text for a NULL.
        return t.Rows.Cast<System.Data.DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v is decimal d ? d.ToString("0") : Convert.ToString(v)))).ToArray();
    }
}
