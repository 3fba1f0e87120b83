/*
 * Runs each posting job from the main window: customer payments, advances, bank statement charges,
 * issued cheques, member registrations and lease movements. Each test first inserts its own
 * accounts, customers and source rows. It lists and ticks grid rows with real mouse events, then
 * presses the posting button. Dialogos timers answer the posting and voucher-number dialogs that
 * open modally meanwhile. Afterwards the test reads the voucher back with Lineas, checks that the
 * source rows are marked with the voucher's type and number, and compares the messages recorded
 * since it began. ConParametros sets the cobParametros accounts a job needs and resets them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>The posting jobs run from the main window (as Program starts it) down to the voucher saved in conComprobantes
/// and the posted rows marked, on rows each test puts in; the posting dialogs are answered from timers.</summary>
[Collection("BaseDatos")]
public class ContabilizacionTests : PruebaBD
{
    /// <summary>
    /// The voucher type every posting form is given through Aceptar, except the lease job, which
    /// the last test reads under type 3.
    /// </summary>
    private const int Tipo = 971;
    private static readonly DateTime Hoy = DateTime.Today;
    /// <summary>
    /// Accounts are inserted for this year and vouchers are read under it, so the test rows must
    /// all be dated today.
    /// </summary>
    private static readonly int Año = Hoy.Year;
    private readonly int mensajes = BaseDatosFixture.Mensajes.Count;

    public ContabilizacionTests()
    {
        // Checks before inserting, so the type row is added once and later test instances find it
        // already there.
        if (Entero("SELECT COUNT(*) FROM conTipoComprobante WHERE codigo = @p0", Tipo) == 0)
            Valor("INSERT INTO conTipoComprobante (codigo, descripcion) VALUES (@p0, 'CENTRALIZACION 97')", Tipo);
    }

    /// <summary>
    /// Used with "SELECT SCOPE_IDENTITY()" to get the identity of a row just inserted, and with
    /// COUNT queries.
    /// </summary>
    private static int Entero(string sql, params object[] v) => Convert.ToInt32(Valor(sql, v));

    private static object M(object o, string nombre) => InformesTests.Miembro(o, nombre);

    private static void Cuenta(string cuenta, int ctacteYDocumento = 0) =>
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaCtacte, marcaDocumento) VALUES (@p0, @p1, @p2, @p3, @p3)", Año, cuenta, "CUENTA " + cuenta, ctacteYDocumento);

    /// <summary>Messages shown through MdlVariables since the test began.</summary>
    private string[] Mensajes() => BaseDatosFixture.Mensajes.Skip(mensajes).ToArray();

    /// <summary>
    /// The success message expected after a voucher is saved, for example "Comprobante N° 97001
    /// Creado Correctamente".
    /// </summary>
    private static string Creado(int numero) => "Comprobante N° " + numero + " Creado Correctamente";

    /// <summary>The voucher's lines as "cuenta debe haber ctacte tipo_docto num_docto", in line order.</summary>
    private static string[] Lineas(int tipo, int numero)
    {
        var l = new List<string>();
        // Uses its own connection from MdlVariables.StrCon. This reads what has already been
        // committed, not whatever state the form's connection holds.
        using (var c = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon))
        using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT cuenta, debe, haber, ctacte, tipo_docto, num_docto FROM conComprobantes WHERE periodo = @p0 AND tipo = @p1 AND numero = @p2 ORDER BY linea", c))
        {
            cmd.Parameters.AddWithValue("@p0", Año);
            cmd.Parameters.AddWithValue("@p1", tipo);
            cmd.Parameters.AddWithValue("@p2", numero);
            c.Open();
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    l.Add(r["cuenta"] + " " + Convert.ToDecimal(r["debe"]).ToString("0") + " " + Convert.ToDecimal(r["haber"]).ToString("0") + " " + r["ctacte"] + " " + r["tipo_docto"] + " " + r["num_docto"]);
        }
        return l.ToArray();
    }

    /// <summary>The main window as Program runs it (the default instance), shown.</summary>
    private static FrmMenuprincipal Principal()
    {
        var f = Finanzas.My.MyProject.Forms.FrmMenuprincipal;
        f.Show();
        Application.DoEvents();
        return f;
    }

    private static void Ribbon(FrmMenuprincipal f, string boton)
    {
        ((BaseItem)M(f, boton)).RaiseClick();
        Application.DoEvents();
    }

    /// <summary>Ticks a row's check cell with a mouse click, as the user does.</summary>
    private static void Marcar(DataGridView g, DataGridViewRow fila, string columna)
    {
        g.Focus();
        // An empty rectangle means the cell is scrolled out of view. A click computed from it
        // would land elsewhere, so the test stops here.
        var r = g.GetCellDisplayRectangle(g.Columns[columna].Index, fila.Index, false);
        Assert.False(r.IsEmpty, "celda no visible");
        var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
        // Invoking the Control methods through reflection still dispatches to DataGridView's
        // overrides. The grid sees a full press, release and click at the cell's center, the same
        // as a real mouse.
        foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
            typeof(Control).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { e });
        Application.DoEvents();
    }

    /// <summary>Clicks a button: focus moves to it (which ends the grid's edit), then the click.</summary>
    private static void Pulsar(FrmMenuprincipal f, string boton)
    {
        var b = (Button)M(f, boton);
        // PerformClick does nothing on a hidden or disabled button. Without this check the test
        // would go on silently and fail later with a less clear message.
        Assert.True(b.Visible && b.Enabled, boton + " no disponible");
        // Moving focus off the grid commits the last ticked check cell before the button handler
        // reads the rows.
        b.Focus();
        Application.DoEvents();
        b.PerformClick();
        Application.DoEvents();
    }

    /// <summary>Acts on modal windows from timers, each step once on the first visible form it matches; message boxes are
    /// recorded and closed, and after 30 s any other window left open is closed and recorded, so a test fails instead of hanging.</summary>
    private sealed class Dialogos : IDisposable
    {
        private readonly List<Timer> relojes = new List<Timer>();
        public readonly List<string> Cuadros = new List<string>();
        private Exception error;
        private int pendientes;
        private readonly System.Diagnostics.Stopwatch tiempo = System.Diagnostics.Stopwatch.StartNew();

        public Dialogos Paso(Func<Form, bool> es, Action<Form> accion)
        {
            var reloj = new Timer { Interval = 100 };
            bool hecho = false;
            // Each step counts as pending until its action runs. Verificar fails while any step
            // has not run, meaning its dialog never appeared.
            pendientes++;
            reloj.Tick += (s, e) =>
            {
                // The list is copied because closing forms inside the loop changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.IsDisposed || !f.Visible) continue;
                    // The 30-second limit runs from the moment the Dialogos instance is built.
                    // After that, every visible window except the main one is closed and recorded
                    // as "sin respuesta", so the dialog loop returns and Verificar fails.
                    if (tiempo.Elapsed.TotalSeconds > 30 && !(f is FrmMenuprincipal)) { Cuadros.Add("sin respuesta: " + f.GetType().Name); f.Close(); continue; }
                    // Message boxes are recognised by their type name. The text comes from a
                    // non-public msgbox_text field when that field exists, and from the caption
                    // otherwise. Any step's timer records and closes them.
                    if (f.GetType().Name.Contains("MessageBox")) { Cuadros.Add(Convert.ToString(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) ?? f.Text)); f.Close(); }
                    else if (!hecho && es(f))
                    {
                        // hecho makes the action run only once, even though the timer keeps
                        // ticking and the form may still be open on the next tick.
                        hecho = true;
                        pendientes--;
                        // Only the first exception is kept. The form is closed so its modal loop
                        // ends and the test thread can move on to Verificar.
                        try { accion(f); } catch (Exception ex) { error = error ?? ex; f.Close(); }
                    }
                }
            };
            relojes.Add(reloj);
            reloj.Start();
            return this;
        }

        /// <summary>Fills the posting form's header and accepts it, then gives the voucher number asked for.</summary>
        public Dialogos Contabilizar<T>(string glosa, int numero, Action<DataGridView> ver = null) where T : Form =>
            Paso(f => f is T, f => { ver?.Invoke((DataGridView)M(f, "dgvComprobante")); Aceptar(f, glosa); }).Numero(numero);

        public Dialogos Numero(int numero) => Paso(f => f is FrmNumeroComprobante, f =>
        {
            ((Control)M(f, "txtNumero")).Text = numero.ToString();
            ((Button)M(f, "BtnAceptar")).PerformClick();
        });

        public void Verificar(params string[] cuadros)
        {
            // ExceptionDispatchInfo rethrows the exception raised inside a tick with its original
            // stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            // The failure message includes the last three recorded messages, which usually explain
            // why a dialog never opened. With fewer than three, Skip gets a negative count and
            // returns all of them.
            Assert.True(pendientes == 0, "sin diálogo; mensajes: " + string.Join(" / ", BaseDatosFixture.Mensajes.Skip(BaseDatosFixture.Mensajes.Count - 3)));
            // Only message boxes are compared here. Messages shown through MdlVariables go to
            // BaseDatosFixture.Mensajes, and the caller checks those separately.
            Assert.Equal(cuadros, Cuadros.ToArray());
        }

        /// <summary>
        /// Disposing the timers stops their ticks, so no step leaks into the next test.
        /// </summary>
        public void Dispose() => relojes.ForEach(r => r.Dispose());
    }

    private static void Aceptar(Form f, string glosa)
    {
        ((ComboBox)M(f, "cmbTipoComprobante")).SelectedValue = Tipo;
        ((ComboBox)M(f, "CmbClasificacion")).SelectedValue = 1;
        ((Control)M(f, "txtGlosa")).Text = glosa;
        ((Button)M(f, "BtnAceptar")).PerformClick();
    }

    /// <summary>Runs the test with the cobParametros accounts it needs set, and clears them after.</summary>
    private static void ConParametros(string asignacion, Action prueba)
    {
        // The assignment is pasted into the SQL text, so callers pass only constants, for example
        // "ctacliente = 970101".
        Valor("UPDATE cobParametros SET " + asignacion);
        try { prueba(); }
        finally { Valor("UPDATE cobParametros SET ctacliente = 0, ctaanticipo = 0, anticipo = 0, cheque = 0, cuentaArrPorCobrar = 0, cuentaArrPercibido = 0, permitirDecimales = 0"); }
    }

    /// <summary>A customer, a payment method debiting cuentaPago, and payment idPago over its documents (numero, monto...) dated today.</summary>
    private static void Pago(int rut, int codpag, string cuentaPago, int idPago, params int[] numeroYMonto)
    {
        Valor("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (@p0, '1', @p1)", rut, "CLIENTE " + rut);
        Valor("INSERT INTO venCondicionPago (codpag, nompag, cuentacontable, dctoaFecha) VALUES (@p0, @p1, @p2, 0)", codpag, "TRANSFERENCIA " + codpag, cuentaPago);
        // The amounts come in pairs (number, amount). An odd count would index past the end.
        for (int i = 0; i < numeroYMonto.Length; i += 2)
        {
            Valor("INSERT INTO cobDocumentos (rut, tipo, numero, dv, fechaemi, fechaven, debe, saldo) VALUES (@p0, 33, @p1, '1', @p2, @p2, @p3, 0)", rut, numeroYMonto[i], Hoy, numeroYMonto[i + 1]);
            // totpag is the total of all pairs, the same on every line. For 50000 and 30000 each
            // line gets 80000.
            Valor("INSERT INTO cobPagoDocumentos (idPago, ndcto, tipondcto, fpago, monto, serie, banco, fecha, rut, dv, totpag) VALUES (@p0, @p1, 33, @p2, @p3, '', 1, @p4, @p5, '1', @p6)",
                idPago, numeroYMonto[i], codpag, numeroYMonto[i + 1], Hoy, rut, Enumerable.Range(0, numeroYMonto.Length / 2).Sum(j => numeroYMonto[2 * j + 1]));
        }
    }

    /// <summary>Opens Pagos Recibidos on the customer's unposted payments.</summary>
    private static DataGridView ListarPagos(FrmMenuprincipal f, int rut, int filas)
    {
        ((Control)M(f, "txtRutPago")).Text = rut.ToString();
        Ribbon(f, "BtnListarPagos");
        var g = (DataGridView)M(f, "DgvListaPagos");
        // The row count is checked right after listing, so a stray row from another test fails
        // here.
        Assert.Equal(filas, g.Rows.Count);
        return g;
    }

    [Fact]
    public void PagosDeClientesDesdeLaVentanaPrincipal()
    {
        Cuenta("970101", 1);
        Cuenta("970102");
        Pago(97000001, 97, "970102", 97001, 97001, 50000, 97002, 30000);
        ConParametros("ctacliente = 970101", () =>
        {
            var f = Principal();
            try
            {
                var g = ListarPagos(f, 97000001, 2);
                // Only the first of the payment's two documents is ticked. The first press must
                // refuse to post it, with the message below.
                Marcar(g, g.Rows[0], "CheckBox");
                Pulsar(f, "BtnContabilizarPagos");
                Assert.Equal(new[] { "Pago posee mas de 1 documento, debe contabilizar todos los documentos del pago." }, Mensajes());
                using (var d = new Dialogos().Contabilizar<FrmContabilizacion>("PAGOS 97", 97001))
                {
                    // The second press posts both documents of the payment, as the voucher lines
                    // show, even though the test ticked only the first row.
                    Pulsar(f, "BtnContabilizarPagos");
                    d.Verificar();
                }
                // Each document gets a debit to the payment method's account 970102, then a credit
                // to the customer account 970101. The credit carries the rut, document type 33 and
                // document number.
                Assert.Equal(new[] { "970102 50000 0 0 0 0", "970101 0 50000 97000001 33 97001", "970102 30000 0 0 0 0", "970101 0 30000 97000001 33 97002" }, Lineas(Tipo, 97001));
                Assert.Equal(2, Entero("SELECT COUNT(*) FROM cobPagoDocumentos WHERE idPago = 97001 AND tipocontable = @p0 AND comprocontable = 97001", Tipo));
                // Posted payments leave the list.
                Assert.Equal(0, g.Rows.Count);
            }
            finally
            {
                f.Dispose();
            }
        });
        Assert.Equal(new[] { "Pago posee mas de 1 documento, debe contabilizar todos los documentos del pago.", Creado(97001) }, Mensajes());
    }

    [Fact]
    public void PagosConContabilizacionAbiertaDesdeLaCinta()
    {
        Cuenta("880601", 1);
        Cuenta("880602");
        Pago(88000006, 886, "880602", 88601, 88601, 50000);
        ConParametros("ctacliente = 880601", () =>
        {
            var f = Principal();
            try
            {
                // The ribbon button opens a posting screen of its own first. The step below
                // matches only a modal FrmContabilizacion, so that already open screen is never
                // the one answered.
                Ribbon(f, "BtnContabilizacion");
                var g = ListarPagos(f, 88000006, 1);
                Marcar(g, g.Rows[0], "CheckBox");
                using (var d = new Dialogos().Paso(c => c is FrmContabilizacion && c.Modal, c => Aceptar(c, "PAGOS 88")).Numero(88601))
                {
                    Pulsar(f, "BtnContabilizarPagos");
                    d.Verificar();
                }
                Assert.Equal(new[] { "880602 50000 0 0 0 0", "880601 0 50000 88000006 33 88601" }, Lineas(Tipo, 88601));
            }
            finally
            {
                f.Dispose();
            }
        });
        Assert.Equal(new[] { Creado(88601) }, Mensajes());
    }

    [Fact]
    public void AnticiposYLuegoUnPagoDesdeLaVentanaPrincipal()
    {
        const int rut = 97000002;
        Cuenta("970201", 1);
        Cuenta("970202");
        Cuenta("970203", 1);
        Pago(rut, 972, "970202", 97201, 97201, 25000);
        // The identity of the new advance is kept so its row can be checked after both postings.
        int anticipo = Entero("INSERT INTO cobAnticipos (rut, monto, saldo, fechamov, vencimiento, tipo, codpag, numero, numDocto) VALUES (@p0, 40000, 40000, @p1, @p2, 1, 972, 97211, 97212); SELECT SCOPE_IDENTITY()",
            rut, Hoy, Hoy.AddDays(30));
        ConParametros("ctaanticipo = 970201, anticipo = 97, ctacliente = 970203", () =>
        {
            var f = Principal();
            try
            {
                ((Control)M(f, "txtRutAnticipo")).Text = rut.ToString();
                Ribbon(f, "BtnListarAnticipos");
                var g = (DataGridView)M(f, "DgvListaAnticipos");
                Assert.Equal(1, g.Rows.Count);
                Marcar(g, g.Rows[0], "CheckBox");
                using (var d = new Dialogos().Contabilizar<FrmContabilizacion>("ANTICIPOS 97", 97201))
                {
                    Pulsar(f, "BtnContabilizarAnticipos");
                    d.Verificar();
                }
                // The debit goes to 970202, the account of payment method 972. The credit goes to
                // ctaanticipo 970201 with the rut, the anticipo parameter 97 as document type, and
                // numDocto 97212.
                Assert.Equal(new[] { "970202 40000 0 0 0 0", "970201 0 40000 97000002 97 97212" }, Lineas(Tipo, 97201));
                // The advance must carry type 971, voucher 97201 and the centralizado mark "s".
                Assert.Equal("971 97201 s", string.Join(" ", Valor("SELECT tipocontable FROM cobAnticipos WHERE id_anticipo = @p0", anticipo),
                    Valor("SELECT comprocontable FROM cobAnticipos WHERE id_anticipo = @p0", anticipo), Valor("SELECT centralizado FROM cobAnticipos WHERE id_anticipo = @p0", anticipo)));
                Assert.Equal(0, g.Rows.Count);

                // A payment posted next in the same session is marked as a payment, not as an advance.
                var p = ListarPagos(f, rut, 1);
                Marcar(p, p.Rows[0], "CheckBox");
                using (var d = new Dialogos().Contabilizar<FrmContabilizacion>("PAGOS 97", 97202))
                {
                    Pulsar(f, "BtnContabilizarPagos");
                    d.Verificar();
                }
                Assert.Equal(new[] { "970202 25000 0 0 0 0", "970203 0 25000 97000002 33 97201" }, Lineas(Tipo, 97202));
                // The payment row gets the second voucher number, and the next line checks that
                // the advance still holds the first.
                Assert.Equal(97202, Entero("SELECT comprocontable FROM cobPagoDocumentos WHERE idPago = 97201"));
                Assert.Equal(97201, Entero("SELECT comprocontable FROM cobAnticipos WHERE id_anticipo = @p0", anticipo));
                Assert.Equal(new[] { Creado(97201), Creado(97202) }, Mensajes());
            }
            finally
            {
                f.Dispose();
            }
        });
    }

    /// <summary>A statement line of the bank dated today with its rendición (one detail line); answers the line id.</summary>
    private static int LineaCartola(int banco, decimal monto, string descripcion, string cuenta, int ctacte)
    {
        // The Cargos list (sp_finListadoCartola, Estado 2) shows tipoConcepto 2, as FrmCartola writes a cargo.
        int linea = Entero("INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, monto) VALUES (@p0, @p1, @p2, @p3, 2, 0, @p4, @p5); SELECT SCOPE_IDENTITY()",
            banco, Hoy.Month, Año, Hoy, descripcion, monto);
        int rendicion = Entero("INSERT INTO finEncRendiciones (tipo_ingreso, numero, mes, periodo) VALUES (2, @p0, @p1, @p2); SELECT SCOPE_IDENTITY()", linea, Hoy.Month, Año);
        Valor("INSERT INTO finDetRendiciones (id_rendicion, linea, cuenta, monto, glosa_linea, ctacte, tipo_docto, num_docto, vencimiento) VALUES (@p0, 1, @p1, @p2, @p3, @p4, 0, 0, @p5)",
            rendicion, cuenta, monto, descripcion, ctacte, Hoy);
        Valor("UPDATE finCartola SET id_rendicion = @p0 WHERE id = @p1", rendicion, linea);
        return linea;
    }

    [Fact]
    public void CargosDeLaCartolaDesdeLaVentanaPrincipal()
    {
        Cuenta("970301");
        Cuenta("970302");
        Cuenta("970303", 1);
        int banco = Entero("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, ctacontable) VALUES (97, '97-0301', 'BANCO 97', '970301'); SELECT SCOPE_IDENTITY()");
        // The detail's own account 970302 is the counterpart for this line.
        int comision = LineaCartola(banco, 15000m, "COMISION 97", "970302", 0);
        // The supplier's account asks for a customer, which the rendición lacks.
        int proveedor = LineaCartola(banco, 8000m, "PROVEEDOR 97", "970303", 0);
        var f = Principal();
        try
        {
            Ribbon(f, "ButtonItem2");
            ((ComboBox)M(f, "ComboMisBancosCartola")).SelectedValue = banco;
            Application.DoEvents();
            var g = (DataGridView)M(f, "DgvListaCartola");
            Assert.Equal(2, g.Rows.Count);
            foreach (DataGridViewRow r in g.Rows) Marcar(g, r, "CheckBox");
            Pulsar(f, "BtnContabilizarCartola");
            // Because 970303 requires a customer, the whole batch is refused. The other line is
            // not posted alone either, as the voucher checked later still holds both.
            Assert.Equal(new[] { "Revisar en bancos, opción movimientos bancarios y corregir detalle contable." }, Mensajes());

            // Giving the detail a customer, a type and a document lets the same two ticked rows
            // post.
            Valor("UPDATE finDetRendiciones SET ctacte = 97000003, tipo_docto = 33, num_docto = 97301 WHERE cuenta = '970303'");
            // The voucher shows the lines once, though the stopped run had already added its columns.
            using (var d = new Dialogos().Contabilizar<FrmCentralizacionGrilla>("CARGOS 97", 97301, v => Assert.Equal("4 19", v.Rows.Count + " " + v.Columns.Count)))
            {
                Pulsar(f, "BtnContabilizarCartola");
                d.Verificar();
            }
            // Each charge credits the bank's account 970301 and debits its detail account. Only
            // the 970303 line carries customer and document data.
            Assert.Equal(new[] { "970301 0 15000 0 0 0", "970302 15000 0 0 0 0", "970301 0 8000 0 0 0", "970303 8000 0 97000003 33 97301" }, Lineas(Tipo, 97301));
            Assert.Equal(2, Entero("SELECT COUNT(*) FROM finCartola WHERE id IN (@p0, @p1) AND contabilizado = 1 AND tipoCompro = @p2 AND numCompro = 97301", comision, proveedor, Tipo));
            Assert.Equal(0, g.Rows.Count);
            Assert.Equal(Creado(97301), Mensajes().Last());
        }
        finally
        {
            f.Dispose();
        }
    }

    [Fact]
    public void CargoSinRendicionSeContabilizaContraLaCuentaDeSuConcepto()
    {
        Cuenta("880301");
        Cuenta("880302");
        int banco = Entero("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, ctacontable) VALUES (883, '88-0301', 'BANCO 88', '880301'); SELECT SCOPE_IDENTITY()");
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (2, 8831, 'COMISIONES 88', '880302')");
        // With id_rendicion 0, the line has no breakdown, so the charge is posted against concept
        // 8831's account 880302.
        Valor("INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, rut, numDocumento, monto, id_rendicion) VALUES (@p0, @p1, @p2, @p3, 2, 8831, 'COMISION 88', 0, 0, 12000, 0)",
            banco, Hoy.Month, Año, Hoy);
        var f = Principal();
        try
        {
            Ribbon(f, "ButtonItem2");
            ((ComboBox)M(f, "ComboMisBancosCartola")).SelectedValue = banco;
            Application.DoEvents();
            var g = (DataGridView)M(f, "DgvListaCartola");
            Marcar(g, g.Rows[0], "CheckBox");
            using (var d = new Dialogos().Contabilizar<FrmCentralizacionGrilla>("CARGOS 88", 88301))
            {
                Pulsar(f, "BtnContabilizarCartola");
                d.Verificar();
            }
            Assert.Equal(new[] { "880301 0 12000 0 0 0", "880302 12000 0 0 0 0" }, Lineas(Tipo, 88301));
            Assert.Equal(new[] { Creado(88301) }, Mensajes());

            // A rendición with no lines: the counterpart goes to the bank's own account on the other side.
            int linea = Entero("INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, rut, numDocumento, monto) VALUES (@p0, @p1, @p2, @p3, 2, 8831, 'COMISION SIN DETALLE 88', 0, 0, 5000); SELECT SCOPE_IDENTITY()",
                banco, Hoy.Month, Año, Hoy);
            Valor("UPDATE finCartola SET id_rendicion = @p0 WHERE id = @p1", Entero("INSERT INTO finEncRendiciones (tipo_ingreso, numero, mes, periodo) VALUES (2, @p0, @p1, @p2); SELECT SCOPE_IDENTITY()", linea, Hoy.Month, Año), linea);
            var bancos = (ComboBox)M(f, "ComboMisBancosCartola");
            // Setting SelectedValue to the value it already holds raises no change event. Going
            // through index 0 first forces the grid to reload and show the new line.
            bancos.SelectedIndex = 0;
            bancos.SelectedValue = banco;
            Application.DoEvents();
            // Only the new line is listed; the charge posted earlier no longer appears.
            Assert.Equal(1, g.Rows.Count);
            Marcar(g, g.Rows[0], "CheckBox");
            using (var d = new Dialogos().Contabilizar<FrmCentralizacionGrilla>("CARGOS 88", 88302))
            {
                Pulsar(f, "BtnContabilizarCartola");
                d.Verificar();
            }
            // With an empty rendición, both sides go to the bank's account 880301: 5000 credit and
            // 5000 debit.
            Assert.Equal(new[] { "880301 0 5000 0 0 0", "880301 5000 0 0 0 0" }, Lineas(Tipo, 88302));
        }
        finally
        {
            f.Dispose();
        }
    }

    [Fact]
    public void PagosProveedoresListaParaContabilizarSoloLosChequesEmitidos()
    {
        int banco = Entero("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (884, '88-0401', 'BANCO CHEQUES 88'); SELECT SCOPE_IDENTITY()");
        // Cheques with estado 0 and number 0 are inserted next to one with estado 1, to check
        // which ones the list offers.
        const string cheque = "INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, fecha_ingreso, fecha_cheque, estado, monto) VALUES (@p0, @p1, 88000004, @p2, @p2, @p3, @p4)";
        Valor(cheque, 0, banco, Hoy, 0, 10000);
        Valor(cheque, 0, banco, Hoy, 0, 20000);
        Valor(cheque, 88401, banco, Hoy, 1, 30000);
        var f = Principal();
        try
        {
            Ribbon(f, "ButtonItem1");
            ((ComboBox)M(f, "ComboMisBancosPago")).SelectedValue = banco;
            Application.DoEvents();
            var g = (DataGridView)M(f, "DgvListaCheques");
            // Only the cheque with estado 1, number 88401, is listed.
            Assert.Equal(new[] { "88401" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Num_Cheque"].Value.ToString()).ToArray());
        }
        finally
        {
            f.Dispose();
        }
    }

    [Fact]
    public void ChequesEmitidosDesdeLaVentanaPrincipal()
    {
        Cuenta("970401");
        Cuenta("970402");
        Cuenta("970403", 1);
        Cuenta("970404");
        int banco = Entero("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, ctacontable, cuentaafecha) VALUES (974, '97-0401', 'BANCO CHEQUES 97', '970401', '970402'); SELECT SCOPE_IDENTITY()");
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (1, 9741, 'PROVEEDORES 97', '970403')");
        const string cheque = "INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, concepto_pago, fecha_ingreso, fecha_cheque, estado, monto, afecha, glosa) VALUES (@p0, @p1, 97000004, 9741, @p2, @p2, 1, @p3, @p4, 'PAGO 97'); SELECT SCOPE_IDENTITY()";
        // The last argument is afecha: 0 for the dated cheque, 1 for the post-dated one.
        Entero(cheque, 97401, banco, Hoy, 120000, 0);
        // The post-dated cheque was broken down in FrmRendicion to one expense line.
        int aFecha = Entero(cheque, 97402, banco, Hoy, 30000, 1);
        int rendicion = Entero("INSERT INTO finEncRendiciones (tipo_ingreso, numero, mes, periodo) VALUES (1, @p0, @p1, @p2); SELECT SCOPE_IDENTITY()", aFecha, Hoy.Month, Año);
        Valor("INSERT INTO finDetRendiciones (id_rendicion, linea, cuenta, monto, glosa_linea, ctacte, tipo_docto, num_docto) VALUES (@p0, 1, '970404', 30000, 'ARRIENDO 97', 0, 0, 0)", rendicion);
        ConParametros("cheque = 97", () =>
        {
            var f = Principal();
            try
            {
                Ribbon(f, "ButtonItem1");
                ((ComboBox)M(f, "ComboMisBancosPago")).SelectedValue = banco;
                Application.DoEvents();
                var g = (DataGridView)M(f, "DgvListaCheques");
                Assert.Equal(new[] { "97401", "97402" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Num_Cheque"].Value.ToString()).ToArray());
                Assert.Equal("Contabilizar", ((Button)M(f, "BtnEmitir")).Text);
                foreach (DataGridViewRow r in g.Rows) Marcar(g, r, "CheckBox");
                using (var d = new Dialogos().Contabilizar<FrmCentralizacionCheque>("CHEQUES 97", 97401))
                {
                    Pulsar(f, "BtnEmitir");
                    d.Verificar();
                }
                // The dated cheque debits the concept's account 970403 with the rut, the cheque
                // parameter 97 and the cheque number, and credits the bank's ctacontable 970401.
                // The post-dated cheque debits its detail account 970404 and credits the bank's
                // cuentaafecha 970402.
                Assert.Equal(new[] { "970403 120000 0 97000004 97 97401", "970401 0 120000 0 0 0", "970404 30000 0 0 0 0", "970402 0 30000 0 0 0" }, Lineas(Tipo, 97401));
                Assert.Equal(2, Entero("SELECT COUNT(*) FROM FinCheques WHERE id_misbancos = @p0 AND contabilizado = 1 AND tipoCompro = @p1 AND numCompro = 97401", banco, Tipo));
                Assert.Equal(0, g.Rows.Count);
                Assert.Equal(new[] { Creado(97401) }, Mensajes());
            }
            finally
            {
                f.Dispose();
            }
        });
    }

    [Fact]
    public void InscripcionesDeSociosDesdeLaVentanaPrincipal()
    {
        const int rut = 97000006;
        Cuenta("970601", 1);
        Cuenta("970602");
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (4, 9761, 'CUOTA INSCRIPCION 97', '970601')");
        Valor("INSERT INTO venDocumentosSii (codsii, Desdocsii, cuentacontable) VALUES (976, 'BOLETA SOCIO 97', '970602')");
        Valor("INSERT INTO cobInscripcionSocios (correlativo, fecha, rutsoc, digsoc, tipodocto, unineg, concepto, monto) VALUES (97601, @p0, @p1, '6', 976, 0, 9761, 50000)", Hoy, rut);
        var f = Principal();
        try
        {
            ((Control)M(f, "txtRutInscrip")).Text = rut.ToString();
            Ribbon(f, "BtnListaInscripciones");
            ((CheckBox)M(f, "CheckNoContabilizadoInscrip")).Checked = true;
            Application.DoEvents();
            var g = (DataGridView)M(f, "dgvListaInscripciones");
            Assert.Equal(1, g.Rows.Count);
            Marcar(g, g.Rows[0], "CheckBox");
            Pulsar(f, "BtnContabilizarInscrip");
            // Unlike the other jobs, this posting form is still open when the click returns. The
            // test therefore fills it directly, and only the number dialog is answered from a
            // timer.
            var socios = Application.OpenForms.OfType<FrmCentralizacionSocios>().Single();
            Assert.Equal(2, ((DataGridView)M(socios, "dgvComprobante")).Rows.Count);
            using (var d = new Dialogos().Numero(97601))
            {
                Aceptar(socios, "INSCRIPCIONES 97");
                d.Verificar();
            }
            // Accepting the voucher closes and disposes the form.
            Assert.True(socios.IsDisposed);
            Assert.Equal(0, g.Rows.Count);
            // The debit goes to concept 9761's account 970601 with the member's rut, SII type 976
            // and correlativo 97601. The credit goes to the account of document type 976, which is
            // 970602.
            Assert.Equal(new[] { "970601 50000 0 97000006 976 97601", "970602 0 50000 0 0 0" }, Lineas(Tipo, 97601));
            Assert.Equal("1 971 97601", string.Join(" ", Valor("SELECT contabilizado FROM cobInscripcionSocios WHERE correlativo = 97601"),
                Valor("SELECT tipo FROM cobInscripcionSocios WHERE correlativo = 97601"), Valor("SELECT correlativocontab FROM cobInscripcionSocios WHERE correlativo = 97601")));
            Assert.Equal(new[] { Creado(97601) }, Mensajes());
        }
        finally
        {
            f.Dispose();
        }
    }

    /// <summary>Two movements of one contract in the same month, checked together, each posted once; with decimals allowed
    /// the amounts keep their size.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MovimientosDeArriendoDesdeLaVentanaPrincipal(bool decimales)
    {
        // For decimales false: k 0, contract 97701, accounts 970701 and 970702. For true: k 1,
        // contract 97702, accounts 970703 and 970704. The two runs therefore share no rows.
        int k = decimales ? 1 : 0, contrato = 97701 + k;
        string porCobrar = "97070" + (1 + 2 * k), percibido = "97070" + (2 + 2 * k);
        Cuenta(porCobrar, 1);
        Cuenta(percibido);
        Valor("INSERT INTO arrContratos (numeroContrato, descripcion, rutArrendatario, nombreArrendatario, activo, idUniNeg) VALUES (@p0, 'LOCAL 97', '97000007', 'ARRENDATARIO 97', 1, 0)", contrato);
        const string mover = "INSERT INTO arrMovimientos (numeroContrato, periodo, mes, fecha, concepto, tipoConcepto, valor) VALUES (@p0, @p1, @p2, @p3, @p4, 1, @p5); SELECT SCOPE_IDENTITY()";
        int movimiento = Entero(mover, contrato, Año, Hoy.Month, Hoy, "ARRIENDO 97", 350000);
        int gastos = Entero(mover, contrato, Año, Hoy.Month, Hoy, "GASTOS COMUNES 97", 20000);
        ConParametros("cuentaArrPorCobrar = " + porCobrar + ", cuentaArrPercibido = " + percibido + ", permitirDecimales = " + k, () =>
        {
            var f = Principal();
            try
            {
                ((Control)M(f, "TxbNumContratoMov")).Text = contrato.ToString();
                Ribbon(f, "BtnGrillaMovimientos");
                var g = (DataGridView)M(f, "DgvMovimientos");
                Assert.Equal(2, g.Rows.Count);
                foreach (DataGridViewRow r in g.Rows) Marcar(g, r, "check");
                // This job opens no header form, only the number dialog. The voucher number given
                // is the contract number.
                using (var d = new Dialogos().Numero(contrato))
                {
                    Pulsar(f, "BtnContabilizarMov");
                    // Here the success message appears as a real message box rather than through
                    // MdlVariables, which is why Mensajes stays empty below.
                    d.Verificar(Creado(contrato));
                }
                // The voucher is read under type 3. Each movement debits porCobrar with the
                // tenant's rut and its own identity as document number, then credits percibido.
                // Both movements land in one voucher, once each.
                Assert.Equal(new[] { porCobrar + " 350000 0 97000007 0 " + movimiento, percibido + " 0 350000 0 0 0", porCobrar + " 20000 0 97000007 0 " + gastos, percibido + " 0 20000 0 0 0" }, Lineas(3, contrato));
                // Both movements must be marked with voucher 3 and this number, matched through
                // numDoc, which holds their identities.
                Assert.Equal(2, Entero("SELECT COUNT(*) FROM arrMovimientos WHERE numDoc IN (@p0, @p1) AND numComprobante = @p2 AND tipoComprobante = 3", movimiento, gastos, contrato));
                Assert.Equal(0, g.Rows.Count);
                Assert.Empty(Mensajes());
            }
            finally
            {
                f.Dispose();
            }
        });
    }
}
