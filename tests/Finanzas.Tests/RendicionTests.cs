/*
 * Drives the real forms. FrmCartola's Rendición button opens FrmRendicion modally, so each test's
 * steps run from WinForms timers in Guion while the modal loop pumps messages. Grid cells are
 * filled through the form's protected key handlers by reflection, and the saved result is checked
 * in finEncRendiciones, finDetRendiciones, FinPagoDetalle, cobPagoDocumentos and cobDocumentos.
 * Program messages pile up in BaseDatosFixture.Mensajes, so each test takes the count first and
 * compares only what follows. FrmCobranzaAuto is worked through its toolbar buttons and checked in
 * cobCobranzaAutomatica.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>Bank statement lines broken down in FrmRendicion as FrmCartola opens it, and automatic collection rules in FrmCobranzaAuto.</summary>
[Collection("BaseDatos")]
public class RendicionTests : PruebaBD
{
    /// <summary>
    /// The current year, used both for the statement lines and for the year typed into FrmCartola,
    /// so the two agree.
    /// </summary>
    private static readonly int Agno = DateTime.Today.Year;

    /// <summary>Acts on modal windows from timers: each step runs once on the first open form it matches, and leaves it closed;
    /// message boxes shown directly are recorded and closed.</summary>
    private sealed class Guion : IDisposable
    {
        /// <summary>
        /// One timer per step, disposed together with the Guion.
        /// </summary>
        private readonly List<Timer> relojes = new List<Timer>();
        /// <summary>
        /// Titles of the message boxes closed by any timer.
        /// </summary>
        public readonly List<string> Cuadros = new List<string>();
        /// <summary>
        /// The first exception thrown by a step; later ones are dropped.
        /// </summary>
        private Exception error;
        /// <summary>
        /// Steps registered but not yet run; Verificar requires it to be 0.
        /// </summary>
        private int pendientes;

        /// <summary>
        /// Each call adds its own 100 ms timer, which keeps ticking after its step has run and
        /// keeps closing message boxes. hecho is captured per call, so each step acts on only one
        /// form.
        /// </summary>
        public Guion Paso(Func<Form, bool> es, Action<Form> accion)
        {
            var reloj = new Timer { Interval = 100 };
            bool hecho = false;
            pendientes++;
            reloj.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because closing forms inside the loop changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.IsDisposed || !f.Visible) continue;
                    // Message boxes are matched by type name, recorded by title and closed whether
                    // or not a step is waiting.
                    if (f.GetType().Name.Contains("MessageBox")) { Cuadros.Add(f.Text); f.Close(); }
                    else if (!hecho && es(f))
                    {
                        // hecho and pendientes change before accion runs, because accion may open
                        // another modal window whose message loop ticks this same timer again;
                        // otherwise the step could run twice.
                        hecho = true;
                        pendientes--;
                        // The exception is kept instead of escaping the tick into the message
                        // loop, and Verificar rethrows it once the click has returned.
                        try { accion(f); } catch (Exception ex) { error = error ?? ex; }
                        // If the step left the form open, a handler added last clears Cancel,
                        // overriding any earlier handler that refuses the close, and the form is
                        // closed.
                        if (!f.IsDisposed && f.Visible) { f.FormClosing += (o, a) => a.Cancel = false; f.Close(); }
                    }
                }
            };
            relojes.Add(reloj);
            reloj.Start();
            return this;
        }

        public void Verificar()
        {
            // ExceptionDispatchInfo keeps the step's original stack trace. After that, every step
            // must have found its form and no message box may have appeared.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.Equal(0, pendientes);
            Assert.Empty(Cuadros);
        }

        public void Dispose() => relojes.ForEach(r => r.Dispose());
    }

    /// <summary>
    /// Looks for a property first, then a field, public or not, since designer controls are usually
    /// private fields; a name that is neither makes GetField return null and throws
    /// NullReferenceException.
    /// </summary>
    private static object Miembro(object o, string nombre)
    {
        const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        var p = o.GetType().GetProperty(nombre, f);
        return p != null ? p.GetValue(o) : o.GetType().GetField(nombre, f).GetValue(o);
    }

    private static DataGridView Grilla(Form f) => (DataGridView)Miembro(f, "dgvRendicion");

    /// <summary>
    /// Runs Valor and converts its single result to int, as used for counts and SCOPE_IDENTITY ids.
    /// </summary>
    private static int Entero(string sql, params object[] valores) => Convert.ToInt32(Valor(sql, valores));

    /// <summary>Types text into a grid cell key by key through the form's key filter, then ends the edit.</summary>
    private static void Escribir(DataGridView g, DataGridViewRow fila, string columna, string texto)
    {
        // Remembers whether the target is the blank new row before editing commits it.
        bool nueva = fila.IsNewRow;
        g.CurrentCell = fila.Cells[columna];
        // Editing must start and give a TextBox, or the assertion fails; the box is then emptied
        // so the typed text replaces any old value.
        Assert.True(g.BeginEdit(true));
        var caja = Assert.IsAssignableFrom<TextBox>(g.EditingControl);
        caja.Text = "";
        foreach (char c in texto)
        {
            var e = new KeyPressEventArgs(c);
            // Invoking OnKeyPress runs the form's key handlers. A handler can set KeyChar to '\0'
            // to reject the key, and only accepted characters are inserted at the caret.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(caja, new object[] { e });
            if (e.KeyChar != '\0') caja.SelectedText = e.KeyChar.ToString();
        }
        g.EndEdit();
        Application.DoEvents();
        // Mono commits the blank new row only at EndEdit and moves to the next blank row before CellEndEdit reads
        // CurrentRow, so the value is entered once more on the committed row, as the user does when the name stays empty.
        if (nueva) Escribir(g, g.Rows[g.NewRowIndex - 1], columna, texto);
    }

    /// <summary>The accounting period FrmRendicion works in, so the accounts are created where it reads them.</summary>
    private int Periodo()
    {
        // The accounting parameters' period is used when it is above zero, then the finance
        // parameters' period, then the current year.
        var c = new ClsParametrosCon(cn);
        c.Leer();
        var p = new ClsParametro(cn);
        p.Leer();
        return c.Periodo > 0 ? c.Periodo : p.periodo > 0 ? p.periodo : Agno;
    }

    /// <summary>
    /// The same flag fills marcaCtacte and marcaDocumento, so 1 marks the account as needing both a
    /// customer and a document.
    /// </summary>
    private void Cuenta(string cuenta, string nombre, int ctacteYDocumento) =>
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaCtacte, marcaDocumento) VALUES (@p0, @p1, @p2, @p3, @p3)", Periodo(), cuenta, nombre, ctacteYDocumento);

    /// <summary>A bank, a concept of the given type with its account, and one January line of that bank; answers the bank and line ids.</summary>
    private Tuple<int, int> Linea(int tipo, int concepto, string cuenta, int formaPago, int rut, decimal monto, string descripcion)
    {
        // Each call creates a new bank whose current account text includes the concept code, e.g.
        // "98-9801".
        int banco = Entero("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (98, @p0, 'BANCO 98'); SELECT SCOPE_IDENTITY()", "98-" + concepto);
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable, formaPago) VALUES (@p0, @p1, @p2, @p3, @p4)", tipo, concepto, descripcion, cuenta, formaPago);
        // The line is dated 15 January of the current year in month 1, with the concept's type and
        // code, the rut and the amount.
        int linea = Entero("INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, rut, monto) VALUES (@p0, 1, @p1, @p2, @p3, @p4, @p5, @p6, @p7); SELECT SCOPE_IDENTITY()",
            banco, Agno, new DateTime(Agno, 1, 15), tipo, concepto, descripcion, rut, monto);
        return Tuple.Create(banco, linea);
    }

    /// <summary>FrmCartola on the bank's January statement with the line selected, as the user leaves it before pressing Rendición.</summary>
    private static FrmCartola Cartola(int banco, int linea)
    {
        var f = new FrmCartola();
        // Selects January (index 0), types the year and then picks the bank; DoEvents lets the
        // detail grid load before the line is looked for.
        f.Show();
        ((ComboBox)Miembro(f, "cmbMes")).SelectedIndex = 0;
        ((ComboBox)Miembro(f, "cmbAgno")).Text = Agno.ToString();
        ((ComboBox)Miembro(f, "cmbMisBancos")).SelectedValue = banco;
        Application.DoEvents();
        var g = (DataGridView)Miembro(f, "DgvDetalle");
        // The line is found by its id and made current through its date cell; Single fails unless
        // the statement lists it exactly once.
        g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["DgvColumnId"].Value) == linea).Cells["DgvColumnFecha"];
        return f;
    }

    /// <summary>Presses Rendición on FrmCartola and runs paso on the FrmRendicion it opens (and dialogo on a window it opens in turn).</summary>
    private static void Rendicion(FrmCartola cartola, Action<FrmRendicion> paso, Action<Form> dialogo = null)
    {
        // The steps are registered before the click because PerformClick does not return until the
        // modal FrmRendicion closes. The dialog step matches any form whose title starts with
        // Documentos.
        using (var guion = new Guion())
        {
            guion.Paso(f => f is FrmRendicion, f => paso((FrmRendicion)f));
            if (dialogo != null) guion.Paso(f => f.Text.StartsWith("Documentos"), dialogo);
            ((Button)Miembro(cartola, "BtnRendicion")).PerformClick();
            guion.Verificar();
        }
    }

    private static void Grabar(FrmRendicion f) => ((Button)Miembro(f, "ButtonX2")).PerformClick();

    /// <summary>
    /// Counts rendición headers for the statement line: tipo_ingreso 2 with the line's id as
    /// numero.
    /// </summary>
    private static int Rendiciones(int linea) => Entero("SELECT COUNT(*) FROM finEncRendiciones WHERE tipo_ingreso = 2 AND numero = @p0", linea);

    /// <summary>
    /// Joins through finCartola.id_rendicion, so only the rendición the line currently points to is
    /// returned, in line order.
    /// </summary>
    private static DataTable Detalle(int linea)
    {
        var t = new DataTable();
        using (var c = new System.Data.SqlClient.SqlConnection(MdlVariables.StrCon))
        using (var da = new System.Data.SqlClient.SqlDataAdapter("SELECT d.linea, d.cuenta, d.monto, d.glosa_linea, d.ctacte, d.tipo_docto, d.num_docto FROM finDetRendiciones d " +
            "INNER JOIN finCartola k ON k.id_rendicion = d.id_rendicion WHERE k.id = @p0 ORDER BY d.linea", c))
        {
            da.SelectCommand.Parameters.AddWithValue("@p0", linea);
            da.Fill(t);
        }
        return t;
    }

    [Fact]
    public void CargoRepartidoEnDosGastosSeGrabaYVuelveALaGrilla()
    {
        Cuenta("980101", "PEAJES", 0);
        Cuenta("980102", "COLACIONES", 0);
        // The concept leaves item, analisis, unineg, moneda and flujo NULL.
        var l = Linea(2, 9801, "980101", 0, 0, 100000m, "GASTOS RUTA");
        var cartola = Cartola(l.Item1, l.Item2);
        try
        {
            Rendicion(cartola, f =>
            {
                var g = Grilla(f);
                Assert.Equal(2, g.Rows.Count);
                Assert.Equal("PEAJES", g.Rows[0].Cells["descripcion"].Value);
                Escribir(g, g.Rows[0], "monto", "60000");
                Escribir(g, g.Rows[0], "glosa_linea", "Peaje ruta 5");
                Escribir(g, g.Rows[1], "cuenta", "980102");
                Escribir(g, g.Rows[1], "monto", "40000");
                Escribir(g, g.Rows[1], "glosa_linea", "Colacion equipo");
                Assert.Equal("COLACIONES", g.Rows[1].Cells["descripcion"].Value);
                // 60000 + 40000 split the 100000 charge, and TxtTotal shows 100.000 with a dot as
                // thousands separator.
                Assert.Equal("100.000", ((Control)Miembro(f, "TxtTotal")).Text);
                Grabar(f);
                Assert.True(f.IsDisposed || !f.Visible);
            });
            var d = Detalle(l.Item2);
            Assert.Equal(new[] { "1 980101 60000 Peaje ruta 5", "2 980102 40000 Colacion equipo" },
                d.Rows.Cast<DataRow>().Select(r => r["linea"] + " " + r["cuenta"] + " " + Convert.ToDecimal(r["monto"]).ToString("0") + " " + r["glosa_linea"]).ToArray());

            // On reopening, the grid's columns follow finDetRendiciones' order and end with
            // descripcion. The two saved lines come back with month 1, and with the blank row
            // there are 3 rows.
            Rendicion(cartola, f =>
            {
                var g = Grilla(f);
                Assert.Equal(new[] { "id_rendicion", "tipo_ingreso", "numero", "mes", "periodo", "linea", "cuenta", "monto", "glosa_linea", "ctacte", "item",
                    "tipo_docto", "num_docto", "vencimiento", "analisis", "uni_negocio", "moneda", "tasa_cambio", "grupo", "flujo", "descripcion" },
                    g.Columns.Cast<DataGridViewColumn>().Take(21).Select(c => c.Name).ToArray());
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal(new[] { "980101 PEAJES 60000 Peaje ruta 5 1", "980102 COLACIONES 40000 Colacion equipo 1" },
                    g.Rows.Cast<DataGridViewRow>().Take(2).Select(r => r.Cells["cuenta"].Value + " " + r.Cells["descripcion"].Value + " " +
                        Convert.ToDecimal(r.Cells["monto"].Value).ToString("0") + " " + r.Cells["glosa_linea"].Value + " " + r.Cells["mes"].Value).ToArray());
                Assert.Equal("100.000", ((Control)Miembro(f, "TxtTotal")).Text);
                // Closing without saving leaves the saved rendición as it is.
                f.Close();
                Assert.True(f.IsDisposed || !f.Visible);
            });
            SinErrores();
        }
        finally
        {
            cartola.Dispose();
        }
    }

    [Fact]
    public void RendicionSinNumeroDeDocumentoNoSeGraba()
    {
        // The account needs a customer and a document, so saving a line that has the rut but no
        // document number must fail.
        Cuenta("980201", "CLIENTES NACIONALES", 1);
        var l = Linea(3, 9802, "980201", 0, 98000002, 25000m, "DEPOSITO SIN DOCUMENTO");
        var cartola = Cartola(l.Item1, l.Item2);
        int mensajes = BaseDatosFixture.Mensajes.Count;
        try
        {
            Rendicion(cartola, f =>
            {
                var g = Grilla(f);
                Grabar(f);
                Assert.Equal(new[] { "Ingrese Número de Documento en línea 1" }, BaseDatosFixture.Mensajes.Skip(mensajes).ToArray());
                Assert.Same(g.Rows[0].Cells["num_docto"], g.CurrentCell);
                f.Close();
                // The form refuses this Close and stays visible; Guion then forces it closed.
                Assert.True(f.Visible);
                Assert.Equal(0, Rendiciones(l.Item2));
            });
            // Nothing was written: the line keeps id_rendicion 0, and no payment detail exists
            // under the line's id.
            Assert.Equal(0, Entero("SELECT id_rendicion FROM finCartola WHERE id = @p0", l.Item2));
            Assert.Equal(0, Entero("SELECT COUNT(*) FROM FinPagoDetalle WHERE IDPAGO = @p0", l.Item2));
        }
        finally
        {
            cartola.Dispose();
        }
    }

    [Fact]
    public void RendicionConUnidadDeNegocioVaciaPideCompletarla()
    {
        // marcaNegocio 1 makes the account require a business unit, and the concept leaves it
        // empty.
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaNegocio) VALUES (@p0, '880201', 'GASTOS POR UNIDAD', 1)", Periodo());
        var l = Linea(2, 8802, "880201", 0, 0, 5000m, "GASTO SIN UNIDAD");
        var cartola = Cartola(l.Item1, l.Item2);
        int mensajes = BaseDatosFixture.Mensajes.Count;
        try
        {
            Rendicion(cartola, f =>
            {
                var g = Grilla(f);
                Escribir(g, g.Rows[1], "cuenta", "880201");
                Grabar(f);
                Assert.Equal(new[] { "Complete Campos Obligatorios" }, BaseDatosFixture.Mensajes.Skip(mensajes).ToArray());
                f.Close();
            });
            Assert.Equal(0, Rendiciones(l.Item2));
        }
        finally
        {
            cartola.Dispose();
        }
    }

    [Fact]
    public void RegrabarConUnaLineaIncompletaConservaLaRendicionGrabada()
    {
        Cuenta("980401", "FLETES", 0);
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaNegocio) VALUES (@p0, '980402', 'FLETES POR UNIDAD', 1)", Periodo());
        var l = Linea(2, 9804, "980401", 0, 0, 4500m, "FLETES DEL MES");
        var cartola = Cartola(l.Item1, l.Item2);
        int mensajes = BaseDatosFixture.Mensajes.Count;
        try
        {
            // The line's rendición saved as 3.000 + 1.500.
            Rendicion(cartola, f =>
            {
                var g = Grilla(f);
                Escribir(g, g.Rows[0], "monto", "3000");
                Escribir(g, g.Rows[1], "cuenta", "980401");
                Escribir(g, g.Rows[1], "monto", "1500");
                Grabar(f);
            });
            Rendicion(cartola, f =>
            {
                var g = Grilla(f);
                // The reopened form shows the two saved lines plus the blank row.
                Assert.Equal(3, g.Rows.Count);
                // A third line without its business unit.
                Escribir(g, g.Rows[2], "cuenta", "980402");
                Grabar(f);
                Assert.Equal(new[] { "Complete Campos Obligatorios" }, BaseDatosFixture.Mensajes.Skip(mensajes).ToArray());
                f.Close();
            });
            // The refused save left the earlier lines, 3000 and 1500 adding up to 4500, in place.
            Assert.Equal(new[] { "1 3000", "2 1500" }, Detalle(l.Item2).Rows.Cast<DataRow>().Select(r => r["linea"] + " " + Convert.ToDecimal(r["monto"]).ToString("0")).ToArray());
        }
        finally
        {
            cartola.Dispose();
        }
    }

    [Fact]
    public void DepositoRepartidoEnLasFacturasDelClientePagaYSeRegrabaSinDuplicar()
    {
        // Two open invoices of 70000 and 49000 that together match the 119000 deposit below.
        Cuenta("980301", "CLIENTES", 1);
        Valor("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (98000003, '3', 'FERRETERIA LOS ANDES')");
        Valor("INSERT INTO venDocumentosSii (codsii, Desdocsii) VALUES (98, 'FACTURA 98')");
        foreach (var doc in new[] { Tuple.Create(980001L, 70000m), Tuple.Create(980002L, 49000m) })
            Valor("INSERT INTO cobDocumentos (rut, tipo, numero, dv, fechaven, debe, saldo) VALUES (98000003, 98, @p0, '3', @p1, @p2, @p2)", doc.Item1, new DateTime(Agno, 1, 31), doc.Item2);
        var l = Linea(3, 9803, "980301", 1, 98000003, 119000m, "DEPOSITO FERRETERIA");
        var cartola = Cartola(l.Item1, l.Item2);
        // Checked after each save: one header, two detail lines with customer, type and number,
        // two FinPagoDetalle rows under the line's id totalling 119000, two cobPagoDocumentos
        // rows, and both invoices at zero balance. The second run after resaving shows the rows
        // were replaced, not added.
        Action comprobar = () =>
        {
            Assert.Equal(1, Rendiciones(l.Item2));
            Assert.Equal(new[] { "1 980301 70000 98000003 98 980001", "2 980301 49000 98000003 98 980002" },
                Detalle(l.Item2).Rows.Cast<DataRow>().Select(r => r["linea"] + " " + r["cuenta"] + " " + Convert.ToDecimal(r["monto"]).ToString("0") + " " +
                    r["ctacte"] + " " + r["tipo_docto"] + " " + r["num_docto"]).ToArray());
            Assert.Equal(119000m, Convert.ToDecimal(Valor("SELECT SUM(MONTODOCTO) FROM FinPagoDetalle WHERE IDPAGO = @p0", l.Item2)));
            Assert.Equal(2, Entero("SELECT COUNT(*) FROM FinPagoDetalle WHERE IDPAGO = @p0", l.Item2));
            Assert.Equal(2, Entero("SELECT COUNT(*) FROM cobPagoDocumentos WHERE idcartola = @p0", l.Item2));
            Assert.Equal(0m, Convert.ToDecimal(Valor("SELECT SUM(saldo) FROM cobDocumentos WHERE rut = 98000003")));
        };
        try
        {
            Rendicion(cartola, f =>
            {
                var g = Grilla(f);
                Assert.Equal(98000003, Convert.ToInt32(g.Rows[0].Cells["ctacte"].Value));
                g.CurrentCell = g.Rows[0].Cells["num_docto"];
                // F4 is sent through the grid's OnKeyDown while num_docto is current; this opens
                // the Documentos dialog that the second step answers, and both selected invoices
                // become lines, giving 2 lines plus the blank row.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { new KeyEventArgs(Keys.F4) });
                Application.DoEvents();
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal("119.000", ((Control)Miembro(f, "TxtTotal")).Text);
                Grabar(f);
                Assert.True(f.IsDisposed || !f.Visible);
            }, d =>
            {
                var docs = d.Controls.OfType<DataGridView>().Single();
                Assert.Equal(2, docs.Rows.Count);
                foreach (DataGridViewRow r in docs.Rows) r.Cells["sel"].Value = true;
                // Setting DialogResult closes the modal dialog with OK.
                d.DialogResult = DialogResult.OK;
            });
            comprobar();
            Rendicion(cartola, f =>
            {
                // The reopened grid shows the two invoice lines and the blank row, and saving
                // again must not duplicate anything.
                Assert.Equal(3, Grilla(f).Rows.Count);
                Grabar(f);
                Assert.True(f.IsDisposed || !f.Visible);
            });
            comprobar();
            SinErrores();
        }
        finally
        {
            cartola.Dispose();
        }
    }

    [Fact]
    public void ReglaMensualDeCobranzaSeGrabaSeLeeSeModificaYSeElimina()
    {
        // Form members are reached by name through Miembro. Toolbar buttons are DotNetBar
        // ButtonItems fired with RaiseClick, and the rule id box is committed by invoking its
        // OnLeave.
        var f = new FrmCobranzaAuto();
        Func<string, object> m = n => Miembro(f, n);
        Func<int, CheckBox> dia = n => (CheckBox)m("Chk" + n);
        Action<string> boton = n => ((ButtonItem)m(n)).RaiseClick();
        Action<string> id = texto =>
        {
            ((Control)m("TxbIDRegla")).Text = texto;
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m("TxbIDRegla"), new object[] { EventArgs.Empty });
        };
        int mensajes = BaseDatosFixture.Mensajes.Count;
        try
        {
            f.Show();
            Application.DoEvents();
            // Leaving the id box empty starts a new rule; after saving, the box holds the id the
            // database assigned.
            id("");
            ((ComboBox)m("CmbTipo")).SelectedValue = 3;
            ((ComboBox)m("CmbEstado")).SelectedValue = 1;
            ((CheckBox)m("ChkHabilitada")).Checked = true;
            dia(5).Checked = dia(20).Checked = true;
            boton("BtnGuardar");
            int regla = int.Parse(((Control)m("TxbIDRegla")).Text);
            // The stored rule reads tipo 3, regla 1, estado 1 and habilitada 1.
            Assert.Equal("3 1 1 1", string.Join(" ", Entero("SELECT tipo FROM cobCobranzaAutomatica WHERE id = @p0", regla), Entero("SELECT regla FROM cobCobranzaAutomatica WHERE id = @p0", regla),
                Entero("SELECT estado FROM cobCobranzaAutomatica WHERE id = @p0", regla), Entero("SELECT habilitada FROM cobCobranzaAutomatica WHERE id = @p0", regla)));

            // Limpiar clears the day boxes. Leaving the id box with the rule's id reloads the
            // combos, the enabled flag and exactly days 5 and 20 among boxes 1 to 30.
            boton("BtnLimpiar");
            Assert.False(dia(5).Checked);
            id(regla.ToString());
            Assert.Equal(3, ((ComboBox)m("CmbTipo")).SelectedValue);
            Assert.Equal(1, ((ComboBox)m("CmbEstado")).SelectedValue);
            Assert.True(((CheckBox)m("ChkHabilitada")).Checked);
            Assert.Equal(new[] { 5, 20 }, Enumerable.Range(1, 30).Where(n => dia(n).Checked).ToArray());

            // Resaving replaces the days: 20 is cleared and 28 set, so ClsCobranzaAutomatica reads
            // back 5 and 28.
            dia(20).Checked = false;
            dia(28).Checked = true;
            boton("BtnGuardar");
            var l = new ClsCobranzaAutomatica { Id = regla };
            Assert.True(l.Leer());
            Assert.Equal(new[] { 5, 28 }, l.Dias);

            // Deleting removes the rule and its day rows and empties the id box; the messages show
            // the two saves and the deletion, in that order.
            boton("BtnEliminar");
            Assert.Equal(0, Entero("SELECT COUNT(*) FROM cobCobranzaAutomatica WHERE id = @p0", regla) + Entero("SELECT COUNT(*) FROM cobCobranzaAutomaticaDias WHERE id = @p0", regla));
            Assert.Equal("", ((Control)m("TxbIDRegla")).Text);
            Assert.Equal(new[] { "Grabado Correctamente", "Grabado Correctamente", "Regla Eliminada con Exito" }, BaseDatosFixture.Mensajes.Skip(mensajes).ToArray());
        }
        finally
        {
            f.Dispose();
        }
    }
}
