/*
 * Runs each listing of the main window from its ribbon entry: payments and cheques, bank statement
 * lines, payrolls, collection tasks, receivables, payments received, advances, members and
 * registrations, rental properties, contracts and rent movements. Each test seeds rows with 96xxx
 * or 88xxx keys and reads the grid, totals and labels. Every test builds and disposes its own
 * FrmMenuprincipal. A 100 ms timer closes modal forms: registered ones run their action first, and
 * message boxes are recorded in cuadros and answered Yes. Unhandled UI-thread exceptions also go
 * into cuadros, so SinMensajes fails on them as well. Exportar clicks an export button and returns
 * the newest CSV written.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>The main window's jobs run from their ribbon entries on rows each test puts in (keys 96xxx).</summary>
[Collection("BaseDatos")]
public class VentanaPrincipalTests : IDisposable
{
    /// <summary>
    /// Static is absent, so M finds only instance members, and msgbox_text is read as an instance
    /// field.
    /// </summary>
    private const BindingFlags Todo = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private static readonly DateTime Hoy = DateTime.Today;
    /// <summary>
    /// Built anew for every test and disposed afterwards, unlike the shared window of the treasury
    /// tests.
    /// </summary>
    private readonly FrmMenuprincipal frm;
    /// <summary>Texts of the message boxes the code showed directly (Interaction.MsgBox, MessageBox.Show), closed by a timer.</summary>
    private readonly List<string> cuadros = new List<string>();
    /// <summary>
    /// A Windows Forms timer, so its ticks run on the UI thread, even inside the modal loop of a
    /// dialog the code opened.
    /// </summary>
    private readonly Timer cerrador = new Timer { Interval = 100 };
    /// <summary>Forms (by type name) the code opens modally: the action runs on the form, which is then closed.</summary>
    private readonly Dictionary<string, Action<Form>> modales = new Dictionary<string, Action<Form>>();

    public VentanaPrincipalTests()
    {
        // Subscribed before the window is built, so an exception raised while it loads is already
        // recorded.
        Application.ThreadException += Excepcion;
        cerrador.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.Visible && modales.TryGetValue(f.GetType().Name, out var accion))
                {
                    // Removed before the action runs, so each registration handles one form only,
                    // even if the action pumps messages.
                    modales.Remove(f.GetType().Name);
                    accion(f);
                    f.Close();
                }
                else if (f.Visible && f.GetType().Name.Contains("MessageBox"))
                {
                    // The text is read from the box's private msgbox_text field when that field
                    // exists, and from the window caption otherwise.
                    cuadros.Add(Convert.ToString(f.GetType().GetField("msgbox_text", Todo)?.GetValue(f) ?? f.Text));
                    // Answering Yes lets confirmations go ahead. The statement-line deletion test
                    // relies on this after its "¿Desea eliminar…?" question.
                    f.DialogResult = DialogResult.Yes;
                    f.Close();
                }
        };
        cerrador.Start();
        // The timer is already running when the window is created, so dialogs raised during
        // construction or load are handled.
        frm = new FrmMenuprincipal();
        frm.Show();
        Application.DoEvents();
        // Messages produced by startup are discarded, so each test asserts only its own.
        BaseDatosFixture.Mensajes.Clear();
    }

    /// <summary>An exception left unhandled by an event the code raised (the program's own handler would report it).</summary>
    private void Excepcion(object s, System.Threading.ThreadExceptionEventArgs e) => cuadros.Add("Excepción: " + e.Exception);

    public void Dispose()
    {
        // Application.ThreadException is static. Without unsubscribing, later tests' exceptions
        // would keep landing in this instance's list.
        Application.ThreadException -= Excepcion;
        frm.Dispose();
        cerrador.Dispose();
    }

    #region Ayudantes
    private static object Sql(string sql, params object[] valores)
    {
        using (var cn = new SqlConnection(MdlVariables.StrCon))
        using (var cmd = new SqlCommand(sql, cn))
        {
            for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            cn.Open();
            return cmd.ExecuteScalar();
        }
    }

    /// <summary>
    /// The INSERT returns no result set, so the appended SELECT gives the first row ExecuteScalar
    /// reads: the new identity. It comes back as a decimal, which is then converted to int.
    /// </summary>
    private static int Id(string sql, params object[] valores) => Convert.ToInt32(Sql(sql + "; SELECT SCOPE_IDENTITY()", valores));

    private static T M<T>(object o, string nombre)
    {
        // The walk covers the type and each base type. At each level a property is tried before a
        // field, so private members declared on a base form are found too. MissingMemberException
        // is thrown only when no level has the name.
        for (var t = o.GetType(); t != null; t = t.BaseType)
        {
            var p = t.GetProperty(nombre, Todo);
            if (p != null) return (T)p.GetValue(o);
            var c = t.GetField(nombre, Todo);
            if (c != null) return (T)c.GetValue(o);
        }
        throw new MissingMemberException(nombre);
    }

    private T C<T>(string nombre) => M<T>(frm, nombre);

    /// <summary>Clicks a ribbon entry, a button or a menu item by name.</summary>
    private void Clic(string nombre)
    {
        // Ribbon entries are DotNetBar BaseItems, then come plain buttons, and anything else is
        // cast to ToolStripItem, so any other member type throws an invalid cast.
        object c = C<object>(nombre);
        if (c is BaseItem b) b.RaiseClick();
        else if (c is Button x) x.PerformClick();
        else ((ToolStripItem)c).PerformClick();
        Application.DoEvents();
    }

    /// <summary>Clicks an item of a grid's context menu.</summary>
    private void Menu(string grilla, string item)
    {
        // Items[item] looks the menu item up by its Name, and PerformClick runs the same handler
        // as a click on it.
        Grilla(grilla).ContextMenuStrip.Items[item].PerformClick();
        Application.DoEvents();
    }

    /// <summary>Ticks a check cell: it then holds the column's TrueValue, as a click commits it on .NET ("1" in most grids).</summary>
    private static void Tildar(DataGridView g, DataGridViewRow fila, string columna)
    {
        g.CurrentCell = fila.Cells[columna];
        // When the column sets no TrueValue, the cell gets bool true.
        g.CurrentCell.Value = ((DataGridViewCheckBoxColumn)g.Columns[columna]).TrueValue ?? true;
        Application.DoEvents();
    }

    /// <summary>Double-clicks a cell as the user does: makes it current and raises the grid's cell double-click, as Mono's OnDoubleClick does.</summary>
    private static void DobleClic(DataGridView g, DataGridViewRow fila, string columna)
    {
        g.CurrentCell = fila.Cells[columna];
        // OnCellDoubleClick is protected, so it is invoked through reflection with the column and
        // row indexes of the cell just made current.
        typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(g, new object[] { new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, fila.Index) });
        Application.DoEvents();
    }

    /// <summary>The open form of type T the code just showed, closed after reading what the action needs.</summary>
    private static T Abierto<T>(Func<T, object> leer, out object leido) where T : Form
    {
        // Last is the form most recently opened. It throws if the code showed no form of type T.
        // The closed form is returned so callers can still read its fields, such as tipo.
        var f = Application.OpenForms.OfType<T>().Last();
        leido = leer(f);
        f.Close();
        return f;
    }

    private DataGridView Grilla(string nombre) => C<DataGridView>(nombre);

    private static List<object> Columna(DataGridView g, string col) => g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value).ToList();

    /// <summary>
    /// The amounts are sorted ascending, so assertions do not depend on the grid's sort order.
    /// </summary>
    private static decimal[] Montos(DataGridView g, string col) => Columna(g, col).Select(Convert.ToDecimal).OrderBy(m => m).ToArray();

    private void Marcar(string check) { C<CheckBox>(check).Checked = true; Application.DoEvents(); }

    private void Elegir(string combo, object valor) { C<ComboBox>(combo).SelectedValue = valor; Application.DoEvents(); }

    /// <summary>
    /// Group separators follow the current culture and decimals are dropped, so totals are compared
    /// in the same format the window writes them.
    /// </summary>
    private static string N(decimal v) => v.ToString("#,##0");

    private void SinMensajes()
    {
        // Comparing with an empty array makes a failure list the unexpected texts.
        Assert.Equal(new string[0], BaseDatosFixture.Mensajes.ToArray());
        Assert.Equal(new string[0], cuadros.ToArray());
    }

    private static int Banco(int codban, string nombre) => Id("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (@p0, @p1, @p2)", codban, codban + "-01", nombre);

    /// <summary>Exports through the grid's Excel button; answers the CSV the Excel stand-in saved.</summary>
    private string[] Exportar(string boton)
    {
        // Only CSV files written from a second before the click count as this export's output.
        var desde = DateTime.Now.AddSeconds(-1);
        string carpeta = Path.Combine(Path.GetTempPath(), "Finanzas-Excel");
        Clic(boton);
        // Waits at most 20 × 100 ms for a box, pumping messages so the timer can record it.
        for (int i = 0; i < 20 && cuadros.Count == 0; i++) { System.Threading.Thread.Sleep(100); Application.DoEvents(); }
        // The newest matching file is taken. Last throws if the export wrote nothing in the
        // folder.
        var csv = Directory.GetFiles(carpeta, "*.csv").Where(f => File.GetLastWriteTime(f) >= desde).OrderBy(File.GetLastWriteTime).Last();
        // Mono: Marshal.FinalReleaseComObject throws for the stand-in's plain objects, and GridAExcel shows that in a box.
        Assert.StartsWith("Value must be a Com object.", Assert.Single(cuadros));
        // The expected box is cleared, so a later SinMensajes only sees unexpected ones.
        cuadros.Clear();
        return File.ReadAllLines(csv);
    }
    #endregion

    #region Pagos a proveedores y cheques
    /// <summary>A bank and a supplier numbered k with cheques to issue, issued (one posted), void and of last month.</summary>
    private static int Cheques(int k)
    {
        // k makes both the bank code (96000 + k) and the supplier rut (96000000 + k) unique to
        // each test.
        int banco = Banco(96000 + k, "BANCO VENTANA");
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (@p0, '5', 'PROVEEDORA SUR')", 96000000 + k);
        const string cheque = "INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, fecha_ingreso, fecha_cheque, estado, monto, contabilizado) VALUES (@p0, @p1, @p2, @p3, @p3, @p4, @p5, @p6)";
        // Two cheques still to issue (estado 0, no number), dated today: 150000 + 50000 = 200000,
        // the total to issue.
        Sql(cheque, 0, banco, 96000000 + k, Hoy, 0, 150000, 0);
        Sql(cheque, 0, banco, 96000000 + k, Hoy, 0, 50000, 0);
        // Issued cheques, one posted (70000) and one not (30000). Together they are the 100000 of
        // issued payments, and the unposted 30000 alone is what the supplier payments list shows.
        Sql(cheque, 960003, banco, 96000000 + k, Hoy, 1, 70000, 1);
        Sql(cheque, 960004, banco, 96000000 + k, Hoy, 1, 30000, 0);
        // A void cheque (estado 2), shown only by the void filter.
        Sql(cheque, 960005, banco, 96000000 + k, Hoy, 2, 9000, 0);
        // A cheque to issue dated a month back, shown only when the previous month is chosen.
        Sql(cheque, 0, banco, 96000000 + k, Hoy.AddMonths(-1), 0, 40000, 0);
        return banco;
    }

    [Fact]
    public void PagosPorEmitirYEmitidosConSuTotalYElFiltroDePeriodo()
    {
        int banco = Cheques(1);
        Clic("BtnPagosPorEmitir");
        Assert.Equal("N° ", Grilla("DgvListaCheques").Columns["Num_Cheque"].HeaderText);
        // Choosing the bank reloads the grid with that bank's payments.
        Elegir("ComboMisBancosPago", banco);
        var g = Grilla("DgvListaCheques");
        Assert.Equal("PAGOS POR EMITIR", C<SuperTabItem>("SuperTabItemPagosProv").Text);
        // Choosing the paying bank keeps Emitir shown.
        Assert.True(C<Button>("BtnEmitir").Visible);
        Assert.Same(C<SuperTabItem>("SuperTabItemPagosProv"), C<SuperTabControl>("SuperTabControl1").SelectedTab);
        Assert.Equal(new[] { 50000m, 150000m }, Montos(g, "monto"));
        Assert.Equal(new[] { "PROVEEDORA SUR" }, Columna(g, "nomcte").Distinct());
        Assert.Equal("CheckBox", g.Columns[0].Name);
        Assert.Equal(N(200000), C<TextBox>("TxtTotalCheques").Text);
        Assert.Equal("2 Resultados", C<Label>("LblInfoCheques").Text);
        Assert.Equal("Emitir", C<Button>("BtnEmitir").Text);

        // Switching to the previous month leaves only the 40000 cheque dated a month back.
        Marcar("ChecMesAntPagosProv");
        Assert.Equal(new[] { 40000m }, Montos(g, "monto"));

        Clic("BtnPagosEmitidos");
        Assert.Equal("PAGOS EMITIDOS", C<SuperTabItem>("SuperTabItemPagosProv").Text);
        // Issued cheques of the last month: 30000 + 70000, totalling 100000. The void one is left
        // out.
        Marcar("CheckUltMesPagosProv");
        Assert.Equal(new[] { 30000m, 70000m }, Montos(g, "monto"));
        Assert.Equal(N(100000), C<TextBox>("TxtTotalCheques").Text);
        Marcar("CheckNulos");
        Assert.Equal(new[] { 9000m }, Montos(g, "monto"));
        Assert.EndsWith(" - NULOS", C<SuperTabItem>("SuperTabItemPagosProv").Text);
        SinMensajes();
    }

    [Fact]
    public void PagosProveedoresMarcaTodoDesmarcaExportaYCierra()
    {
        int banco = Cheques(2);
        // ButtonItem1 opens the supplier payments list. Only issued, unposted cheques appear
        // there, so only the 30000 one.
        Clic("ButtonItem1");
        // Contabilizar is shown only once a bank is chosen, and only for unposted payments.
        Assert.False(C<Button>("BtnEmitir").Visible);
        Elegir("ComboMisBancosPago", banco);
        var g = Grilla("DgvListaCheques");
        Assert.Equal("PAGOS PROVEEDORES", C<SuperTabItem>("SuperTabItemPagosProv").Text);
        Assert.Equal(new[] { 30000m }, Montos(g, "monto"));
        Assert.Equal("Contabilizar", C<Button>("BtnEmitir").Text);
        Assert.True(C<Button>("BtnEmitir").Visible);

        Clic("SeleccionarTodosToolStripMenuItem");
        // Selecting all writes 1 into each check cell, and the selected total becomes the 30000 of
        // the only row.
        Assert.All(Columna(g, "CheckBox"), v => Assert.Equal(1, Convert.ToInt32(v)));
        Assert.Equal(N(30000), C<TextBox>("TxtTotalCheques").Text);
        Clic("DesmarcarTodosToolStripMenuItem");
        Assert.All(Columna(g, "CheckBox"), v => Assert.Equal(0, Convert.ToInt32(v)));

        var hoja = Exportar("BtnexportarOC");
        // The CSV uses semicolons and quotes every value. The header matches the grid's captions,
        // including trailing spaces.
        Assert.Equal("\"N° \";\"FECHA INGRESO\";\"FECHA CHEQUE\";\"RUT \";\"PROVEEDOR\";\"CONCEPTO\";\"MONTO\"", hoja[0]);
        Assert.Equal(2, hoja.Length);
        // The rut is exported joined to its check digit, "96000002-5".
        Assert.Contains(hoja, l => l.Contains("\"96000002-5\";\"PROVEEDORA SUR\"") && l.Contains("30000"));
        // Listing every payment (No Contabilizados unticked), choosing the bank again leaves Contabilizar hidden.
        C<CheckBox>("ChkNoContaPago").Checked = false;
        Marcar("ChkTodosPago");
        // The combo is moved away first, so setting the same bank again really changes the
        // selection and its handler runs.
        C<ComboBox>("ComboMisBancosPago").SelectedIndex = 0;
        Elegir("ComboMisBancosPago", banco);
        Assert.False(C<Button>("BtnEmitir").Visible);

        // ButtonX3 closes the payments tab, which then hides.
        Clic("ButtonX3");
        Assert.False(C<SuperTabItem>("SuperTabItemPagosProv").Visible);
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    [Fact]
    public void PagosAProveedoresPorTipoYAperturaDelChequeYDelPago()
    {
        int banco = Cheques(3);
        // Payment concepts are tipo 2; a cheque concept (tipo 1) shares the code.
        Sql("INSERT INTO finConceptos (tipo, codigo, descripcion) VALUES (1, 96033, 'CONCEPTO CHEQUE'), (2, 96033, 'CONCEPTO PAGO')");
        const string pago = "INSERT INTO finPago (IDPAGO, TIPO, CONCEPTO, IDBANCO, RUT, GLOSA, FECHA, TOTPAGO, contabilizado) VALUES (@p0, 1, 96033, @p1, 96000003, 'PAGO VENTANA', @p2, @p3, 0)";
        // Two unposted payments from this bank, 70000 and 30000, each with one detail line.
        Sql(pago, 96031, banco, Hoy, 70000);
        Sql(pago, 96032, banco, Hoy, 30000);
        Sql("INSERT INTO FinPagoDetalle (IDPAGO, TIPODOCTO, NUMDOCTO, MONTODOCTO, MONTOPAGO) VALUES (96031, 33, 960031, 70000, 70000), (96032, 33, 960032, 30000, 30000)");
        Clic("BtnPagosEmitidos");
        Elegir("ComboMisBancosPago", banco);
        var cheques = Grilla("DgvListaCheques");
        // Cheque 960004 is the issued, unposted one. Its double-click opens FrmGeneraCheques.
        var cheque = cheques.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["Num_Cheque"].Value) == 960004);
        DobleClic(cheques, cheque, "nomcte");
        Abierto<FrmGeneraCheques>(f => f.Tag, out object tag);
        // The form's Tag carries the cheque id, the bank id and the cheque number as strings,
        // followed by null and an empty string.
        Assert.Equal(new[] { cheque.Cells["id_cheque"].Value.ToString(), banco.ToString(), "960004", null, "" }, (string[])tag);

        // The second payment type swaps the cheque grid for the payment grid. The totals and the
        // result count then follow the payments: 30000 + 70000.
        C<ComboBox>("cmbTipoPago").SelectedIndex = 1;
        Application.DoEvents();
        var g = Grilla("DgvListaPagosProv");
        Assert.True(g.Visible);
        Assert.False(cheques.Visible);
        Assert.Equal(new[] { 30000m, 70000m }, Montos(g, "MONTOPAGO"));
        Assert.Equal(new[] { "CONCEPTO PAGO" }, Columna(g, "concepto").Distinct());
        Assert.Equal(N(100000), C<TextBox>("TxtTotalCheques").Text);
        Assert.Equal("2 Resultados", C<Label>("LblInfoCheques").Text);
        // Both payments are exported with their GLOSA.
        Assert.Equal(2, Exportar("BtnexportarOC").Count(l => l.Contains("\"PAGO VENTANA\"")));
        DobleClic(g, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["IDPAGO"].Value) == 96032), "GLOSA");
        var f2 = Abierto<FrmGeneraCheques>(f => f.Tag, out tag);
        // Opening a payment instead of a cheque leaves tipo set to 1 on the form, read after it
        // closes.
        Assert.Equal(1, f2.tipo);
        Assert.Equal(new[] { "96032", banco.ToString() }, ((string[])tag).Take(2));
        SinMensajes();
    }
    #endregion

    #region Cartola
    /// <summary>A bank with this month's lines: debits (tipoConcepto 2) to post and a posted one, a cheque cashed (1), and a credit (3).</summary>
    private static int Cartola(int k, out int conRendicion)
    {
        int banco = Banco(96000 + k, "BANCO CARTOLA");
        // Debit (2) and credit (3) concepts share the code 96000 + k.
        Sql("INSERT INTO finConceptos (tipo, codigo, descripcion) VALUES (2, @p0, 'GASTOS VENTANA'), (3, @p0, 'ABONOS VENTANA')", 96000 + k);
        const string linea = "INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, numDocumento, monto, contabilizado, tipoCompro, id_rendicion) "
            + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)";
        // A this-month rendición with one 30000 detail line. Its id links to the first debit line
        // below.
        int rendicion = Id("INSERT INTO finEncRendiciones (tipo_ingreso, numero, mes, periodo) VALUES (2, @p0, @p1, @p2)", 96000 + k, Hoy.Month, Hoy.Year);
        Sql("INSERT INTO finDetRendiciones (id_rendicion, linea, cuenta, monto) VALUES (@p0, 1, '420101', 30000)", rendicion);
        // The unposted 30000 debit tied to the rendición. Its id is returned through conRendicion.
        conRendicion = Id(linea, banco, Hoy.Month, Hoy.Year, Hoy, 2, 96000 + k, "COMISION", 0, 30000, 0, 0, rendicion);
        // A cashed cheque line (tipoConcepto 1). Its document number matches the issued cheque
        // seeded at the end.
        Sql(linea, banco, Hoy.Month, Hoy.Year, Hoy, 1, 96000 + k, "CHEQUE COBRADO", 960101, 45000, 0, 0, 0);
        // A posted debit (contabilizado 1, tipoCompro 5), listed only when posted lines are
        // included.
        Sql(linea, banco, Hoy.Month, Hoy.Year, Hoy, 2, 96000 + k, "CARGO CONTABILIZADO", 0, 20000, 1, 5, 0);
        // An 80000 credit, shown only under the credits entry.
        Sql(linea, banco, Hoy.Month, Hoy.Year, Hoy, 3, 96000 + k, "DEPOSITO", 0, 80000, 0, 0, 0);
        // The issued cheque that the cashed line reconciles against.
        Sql("INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, fecha_ingreso, fecha_cheque, estado, monto, afecha) VALUES (960101, @p0, 0, @p1, @p1, 1, 45000, 1)", banco, Hoy);
        return banco;
    }

    [Fact]
    public void CartolaCargosConTotalesMarcaTodoYFiltroDeContabilizacion()
    {
        int banco = Cartola(11, out _);
        // ButtonItem2 lists debits, which by default are only unposted lines, so only the 30000
        // one.
        Clic("ButtonItem2");
        Elegir("ComboMisBancosCartola", banco);
        var g = Grilla("DgvListaCartola");
        Assert.Equal("CARGOS", C<SuperTabItem>("SuperTabItemCartola").Text);
        Assert.Equal(new[] { 30000m }, Montos(g, "monto"));
        Assert.Equal(N(30000), C<TextBox>("TxtTotalMovimientos").Text);
        Assert.Equal("1 Resultados", C<Label>("LblInfoCartola").Text);

        // Including posted lines adds the 20000 debit, for a total of 50000.
        Marcar("CheckTodos");
        Assert.Equal(new[] { 20000m, 30000m }, Montos(g, "monto"));
        Assert.Equal(N(50000), C<TextBox>("TxtTotalMovimientos").Text);
        // Select all ticks only rows whose tipoCompro is 0, so the selected total is the unposted
        // 30000 and not 50000.
        Clic("SeleccionarTodosToolStripMenuItem");
        Assert.Equal(N(30000), C<TextBox>("TxtTotalMovimientosSel").Text);
        Assert.All(g.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(Convert.ToInt32(r.Cells["tipoCompro"].Value) > 0 ? 0 : 1, Convert.ToInt32(r.Cells["CheckBox"].Value ?? 0)));
        Clic("DesmarcarTodosToolStripMenuItem");
        Assert.Equal("0", C<TextBox>("TxtTotalMovimientosSel").Text);

        // Showing posted lines only leaves the 20000 debit and hides the posting button.
        Marcar("CheckContabilizado");
        Assert.Equal(new[] { 20000m }, Montos(g, "monto"));
        Assert.False(C<Button>("BtnContabilizarCartola").Visible);

        var hoja = Exportar("ButtonX4");
        Assert.Contains(hoja, l => l.Contains("\"CARGO CONTABILIZADO\""));
        Clic("ButtonX5");
        Assert.False(C<SuperTabItem>("SuperTabItemCartola").Visible);
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    [Fact]
    public void CartolaAbonosYChequesConciliados()
    {
        int banco = Cartola(12, out _);
        // ButtonItem3 lists credits, here only the 80000 deposit.
        Clic("ButtonItem3");
        Elegir("ComboMisBancosCartola", banco);
        var g = Grilla("DgvListaCartola");
        Assert.Equal("ABONOS", C<SuperTabItem>("SuperTabItemCartola").Text);
        Assert.Equal(new[] { "DEPOSITO" }, Columna(g, "descripcion"));
        Assert.Equal(N(80000), C<TextBox>("TxtTotalMovimientos").Text);
        // Double-clicking a credit opens FrmCartola on the same bank and period. The month index
        // is month − 1, so January is index 0.
        DobleClic(g, g.Rows[0], "descripcion");
        var cartola = Application.OpenForms.OfType<FrmCartola>().Last();
        Assert.Equal(banco, Convert.ToInt32(M<ComboBox>(cartola, "cmbMisBancos").SelectedValue));
        Assert.Equal(Hoy.Month - 1, M<ComboBox>(cartola, "cmbMes").SelectedIndex);
        Assert.Equal(Hoy.Year.ToString(), M<ComboBox>(cartola, "cmbAgno").Text);
        cartola.Close();

        // The reconciled cheques list shows the cashed cheque line and makes the CheckaFecha
        // filter visible.
        Clic("BtnCartolaCheqConsiliados");
        Assert.Equal("CHEQUES CONCILIADOS", C<SuperTabItem>("SuperTabItemCartola").Text);
        Assert.Equal(new[] { "CHEQUE COBRADO" }, Columna(g, "descripcion"));
        Assert.True(C<CheckBox>("CheckaFecha").Visible);
        SinMensajes();
    }

    [Fact]
    public void CartolaEliminaLaRendicionDeLasLineasMarcadas()
    {
        int banco = Cartola(13, out int linea);
        // The rendición id is kept to check that its header and detail are removed.
        int rendicion = Convert.ToInt32(Sql("SELECT id_rendicion FROM finCartola WHERE id = @p0", linea));
        Clic("ButtonItem2");
        Elegir("ComboMisBancosCartola", banco);
        Assert.Equal("Eliminar Cargos", C<Button>("btnEliminarCartolas").Text);
        var g = Grilla("DgvListaCartola");
        Tildar(g, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == linea), "CheckBox");
        Clic("btnEliminarCartolas");
        // The question box is answered Yes by the timer. The count of deletions arrives as a
        // message.
        Assert.Equal(new[] { "¿Desea eliminar documentos seleccionados?" }, cuadros);
        Assert.Equal(new[] { "Se eliminaron 1 correctamente" }, BaseDatosFixture.Mensajes);
        // The statement line stays (one row remains in the grid) and only its rendición link is
        // reset to 0. The rendición's header and detail rows are deleted.
        Assert.Equal(0, Convert.ToInt32(Sql("SELECT id_rendicion FROM finCartola WHERE id = @p0", linea)));
        Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM finEncRendiciones WHERE id_rendicion = @p0", rendicion)));
        Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM finDetRendiciones WHERE id_rendicion = @p0", rendicion)));
        Assert.Equal(1, g.RowCount);
    }
    #endregion

    #region Nóminas y gestiones
    [Fact]
    public void NominasPorRangoYSuDetallePorRut()
    {
        int banco = Banco(96021, "BANCO NOMINAS");
        var dia = new DateTime(2096, 7, 15);
        const string nomina = "INSERT INTO finNomina (id_misbancos, nomina, fecha_nomina, concepto, tipo_documento, num_documento, fecha, rut, monto) VALUES (@p0, @p1, @p2, 'PAGO', 33, @p3, @p2, @p4, @p5)";
        // Nómina 96021 has two lines, 100000 + 60000 = 160000. Nómina 96022, dated the next day,
        // has 25000 for the first rut.
        Sql(nomina, banco, 96021, dia, 1, 96000021, 100000);
        Sql(nomina, banco, 96021, dia, 2, 96000022, 60000);
        Sql(nomina, banco, 96022, dia.AddDays(1), 3, 96000021, 25000);
        Clic("BtnMostrarNomina");
        Assert.Equal("Nominas", C<SuperTabItem>("SuperTabItemNomina").Text);
        C<DateTimePicker>("dtpIniNomina").Value = dia;
        C<DateTimePicker>("dtpFinNomina").Value = dia.AddDays(1);
        // The range filter on the two pickers covers both nóminas: 160000 + 25000 = 185000.
        Marcar("chPorRangoNomina");
        Clic("ButtonX12");
        var g = Grilla("dgvNominas");
        Assert.Equal(new object[] { 96021, 96022 }, Columna(g, "dgvNominasNomina").Select(Convert.ToInt32).Cast<object>());
        Assert.Equal(new[] { 25000m, 160000m }, Montos(g, "dgvNominasMonto"));
        // This total is written without group separators, unlike the other listings, so it is
        // compared as plain digits.
        Assert.Equal("185000", C<TextBox>("txtTotalNomina").Text);

        // The detail view lists lines per rut. For 96000021 that is 100000 and 25000, totalling
        // 125000.
        Clic("BtnMostrarDetNomina");
        Assert.Equal("Nominas-Detalle", C<SuperTabItem>("SuperTabItemNomina").Text);
        C<TextBox>("txtRut").Text = "96000021";
        Clic("ButtonX12");
        Assert.Equal(new[] { 25000m, 100000m }, Montos(g, "dgvNominasMonto"));
        Assert.Equal("125000", C<TextBox>("txtTotalNomina").Text);
        // A header plus the two detail lines.
        Assert.Equal(3, Exportar("ButtonX13").Length);
        Clic("CerrarGrillaNomina");
        Assert.False(C<SuperTabItem>("SuperTabItemNomina").Visible);
        SinMensajes();
    }

    [Fact]
    public void GestionesSeListanYSeMarcanRealizadas()
    {
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (96000031, '7', 'CLIENTE GESTIONES')");
        const string gestion = "INSERT INTO cobGestion (rut, tipo, numero, glosa, fechages, estado) VALUES (96000031, 33, @p0, @p1, @p2, @p3)";
        // Two pending tasks (estado 0) and one already done (estado 1) for the same client.
        int llamar = Id(gestion, 960031, "LLAMAR", Hoy, 0);
        int visitar = Id(gestion, 960032, "VISITAR", Hoy, 0);
        Id(gestion, 960033, "HECHA", Hoy, 1);
        Clic("BtnListarGestiones");
        C<TextBox>("txtCliente").Text = "96000031";
        Clic("BtnFiltrarGestiones");
        var g = Grilla("DgvListaGestiones");
        Assert.Equal(new[] { "LLAMAR", "VISITAR" }, Columna(g, "glosa").OrderBy(x => x));
        Assert.Equal("2 Resultados", C<Label>("LblInfoGestiones").Text);

        // With no row ticked, mark-all refuses with a box asking for a rut.
        Menu("DgvListaGestiones", "MarcaTodoToolStripMenuItemGestion");
        Assert.Equal(new[] { "Debe marcar un rut" }, cuadros);
        cuadros.Clear();
        // Ticking one row enables the state button, and mark-all then ticks every row.
        Tildar(g, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == llamar), "CheckBox");
        Assert.True(C<Button>("btnEstadoGestion").Enabled);
        Menu("DgvListaGestiones", "MarcaTodoToolStripMenuItemGestion");
        Assert.All(Columna(g, "CheckBox"), v => Assert.True(Convert.ToBoolean(v)));
        Menu("DgvListaGestiones", "DesmarcaTodoToolStripMenuItemGestion");
        Assert.All(Columna(g, "CheckBox"), v => Assert.False(Convert.ToBoolean(v)));
        foreach (DataGridViewRow r in g.Rows) Tildar(g, r, "CheckBox");
        // Marking the ticked tasks done sets both to estado 1 (MIN is 1) and empties the
        // pending-only grid.
        Clic("btnEstadoGestion");
        Assert.Equal(new[] { "Gestiones Realizadas" }, cuadros);
        Assert.Equal(1, Convert.ToInt32(Sql("SELECT MIN(estado) FROM cobGestion WHERE id IN (@p0, @p1)", llamar, visitar)));
        Assert.Equal(0, g.RowCount);
        // Including done tasks lists all three.
        Marcar("CheckGesRealizados");
        Clic("BtnFiltrarGestiones");
        Assert.Equal(new[] { "HECHA", "LLAMAR", "VISITAR" }, Columna(g, "glosa").OrderBy(x => x));
        Assert.Empty(BaseDatosFixture.Mensajes);
    }
    #endregion

    #region Cobranza: documentos, pagos y anticipos
    [Fact]
    public void DocumentosPorCobrarFiltranTotalizanMarcanYPasanAlPago()
    {
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (96000041, '3', 'DEUDOR VENTANA'), (96000042, '4', 'OTRO DEUDOR')");
        const string doc = "INSERT INTO cobDocumentos (rut, tipo, numero, dv, fechaemi, fechaven, debe, haber, saldo) VALUES (@p0, 33, @p1, '3', @p2, @p3, @p4, @p5, @p6)";
        // The first document is already overdue, with its full 100000 still owed.
        Sql(doc, 96000041, 960041, Hoy.AddDays(-60), Hoy.AddDays(-30), 100000, 0, 100000);
        // The second is not due yet: 80000 charged, 20000 paid, 60000 owed. The other debtor's
        // document must not show.
        Sql(doc, 96000041, 960042, Hoy.AddDays(-5), Hoy.AddDays(25), 80000, 20000, 60000);
        Sql(doc, 96000042, 960043, Hoy.AddDays(-5), Hoy.AddDays(25), 10000, 0, 10000);
        Clic("BtnListaDocumentos");
        // Typing the rut refreshes the list once messages are pumped. Totals: 180000 charged,
        // 20000 paid, 160000 owed.
        C<TextBox>("TxtRutClienteDoc").Text = "96000041";
        Application.DoEvents();
        var g = Grilla("DgvListaDocumentos");
        Assert.Equal(new[] { 60000m, 100000m }, Montos(g, "saldo"));
        Assert.Equal(N(180000), C<TextBox>("txtMontoTotalDoc").Text);
        Assert.Equal(N(20000), C<TextBox>("TxtTotalPagosDoc").Text);
        Assert.Equal(N(160000), C<TextBox>("TxtTotalSaldosDoc").Text);
        Assert.Equal("2 Resultados", C<Label>("LblInfoDocumentos").Text);

        // Only the overdue document remains.
        Marcar("CheckDocVencidos");
        Assert.Equal(new[] { 100000m }, Montos(g, "saldo"));
        Marcar("CheckDocTodos");
        Menu("DgvListaDocumentos", "MarcaTodoToolStripMenuItemDoc");
        Assert.Equal(new[] { "Debe marcar un rut" }, cuadros);
        cuadros.Clear();
        // A first row must be ticked before mark-all will tick the rest.
        Tildar(g, g.Rows[0], "check");
        Menu("DgvListaDocumentos", "MarcaTodoToolStripMenuItemDoc");
        Assert.All(Columna(g, "check"), v => Assert.True(Convert.ToBoolean(v)));
        Assert.True(C<Button>("btnPagos").Enabled);

        string[] datos = null;
        // FrmCancelaciones opens modally with the client's rut and name in its Tag.
        modales["FrmCancelaciones"] = f => datos = (string[])f.Tag;
        Clic("btnPagos");
        Assert.Equal(new[] { "96000041", "DEUDOR VENTANA" }, datos.Take(2));
        // The ticked documents are handed over in MdlVariables.tablaDocumentos.
        Assert.Equal(new[] { "960041", "960042" }, MdlVariables.tablaDocumentos.Rows.Cast<System.Data.DataRow>().Select(r => r["numero"].ToString()).OrderBy(x => x));
        Menu("DgvListaDocumentos", "DesmarcaTodoToolStripMenuItemDoc");
        Assert.All(Columna(g, "check"), v => Assert.False(Convert.ToBoolean(v)));
        Assert.False(C<Button>("btnPagos").Enabled);

        Assert.Contains(Exportar("BtnExportarDocumentos"), l => l.Contains("\"DEUDOR VENTANA\""));
        Clic("BtnCerrarDocumentos");
        Assert.False(C<SuperTabItem>("SuperTabItemDocumentos").Visible);
        SinMensajes();
    }

    [Fact]
    public void DocumentosPorCobrarFiltradosPorNumeroTotalizanLoFiltrado()
    {
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (88000041, '3', 'DEUDOR FILTRO')");
        const string doc = "INSERT INTO cobDocumentos (rut, tipo, numero, dv, fechaemi, fechaven, debe, haber, saldo) VALUES (88000041, 33, @p0, '3', @p1, @p1, @p2, @p3, @p4)";
        Sql(doc, 88041, Hoy, 100000, 0, 100000);
        Sql(doc, 88042, Hoy, 80000, 20000, 60000);
        Clic("BtnListaDocumentos");
        C<TextBox>("TxtRutClienteDoc").Text = "88000041";
        Application.DoEvents();
        // The number filter keeps only document 88042. The three totals must follow the filtered
        // row: 80000, 20000 and 60000.
        C<TextBox>("txtNumDoc").Text = "88042";
        Clic("BtnFiltrarDocumentos");
        Assert.Equal(new[] { 60000m }, Montos(Grilla("DgvListaDocumentos"), "saldo"));
        Assert.Equal(new[] { N(80000), N(20000), N(60000) }, new[] { "txtMontoTotalDoc", "TxtTotalPagosDoc", "TxtTotalSaldosDoc" }.Select(t => C<TextBox>(t).Text));
        SinMensajes();
    }

    [Fact]
    public void PagosRecibidosPorClienteConTotalesYMarcaTodo()
    {
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (96000051, '1', 'PAGADOR VENTANA')");
        const string pago = "INSERT INTO cobPagoDocumentos (idPago, ndcto, tipondcto, fpago, monto, rut, dv, fecha, comprocontable) VALUES (@p0, @p1, 33, 1, @p2, 96000051, '1', @p3, @p4)";
        // Two unposted payments (comprocontable 0) and one posted (77). By default only the
        // unposted 40000 and 25000 are listed.
        Sql(pago, 96051, 960051, 40000, Hoy, 0);
        Sql(pago, 96052, 960052, 25000, Hoy, 0);
        Sql(pago, 96053, 960053, 10000, Hoy, 77);
        Clic("BtnListarPagos");
        C<TextBox>("txtRutPago").Text = "96000051";
        Clic("BtnFiltrarPagos");
        var g = Grilla("DgvListaPagos");
        Assert.Equal(new[] { 25000m, 40000m }, Montos(g, "monto_pago"));
        Assert.Equal("2 Resultados", C<Label>("LblInfoPagos").Text);
        Assert.True(C<Button>("BtnContabilizarPagos").Enabled);
        Tildar(g, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToDecimal(r.Cells["monto_pago"].Value) == 40000), "CheckBox");
        // Tildar sets the cell in code, so the dirty-state handler that recomputes the selected
        // total is called directly, with the grid as sender.
        frm.GetType().GetMethod("DgvListaPagos_CurrentCellDirtyStateChanged", Todo).Invoke(frm, new object[] { g, EventArgs.Empty });
        Assert.Equal(N(40000), C<TextBox>("TxtTotalPagosGrilla").Text);
        Menu("DgvListaPagos", "MarcaTodoToolStripMenuItemPagos");
        Assert.All(Columna(g, "CheckBox"), v => Assert.True(Convert.ToBoolean(v)));
        Menu("DgvListaPagos", "DesmarcaTodoToolStripMenuItemPagos");
        Assert.All(Columna(g, "CheckBox"), v => Assert.False(Convert.ToBoolean(v)));

        string[] datos = null;
        modales["FrmCancelaciones"] = f => datos = (string[])f.Tag;
        // Double-clicking a payment opens the cancellation form for that payment only. Its Tag
        // adds the document number after rut and name.
        DobleClic(g, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToDecimal(r.Cells["monto_pago"].Value) == 40000), "nombre_cliente");
        Assert.Equal(new[] { "96000051", "PAGADOR VENTANA", "960051" }, datos.Take(3));
        Assert.Equal("960051", MdlVariables.tablaDocumentos.Rows.Cast<System.Data.DataRow>().Single()["numero"].ToString());

        // Posted only leaves the 10000 payment. All payments lists the three, totalling 75000.
        Marcar("CheckPagosSoloContab");
        Assert.Equal(new[] { 10000m }, Montos(g, "monto_pago"));
        Marcar("CheckPagosTodos");
        Assert.Equal(new[] { 10000m, 25000m, 40000m }, Montos(g, "monto_pago"));
        Assert.Equal(N(75000), C<TextBox>("TxtTotalPagosGrilla").Text);
        Assert.Contains(Exportar("BtnExportarPagos"), l => l.Contains("\"PAGADOR VENTANA\""));
        Clic("BtnCerrarPagos");
        Assert.False(C<SuperTabItem>("SuperTabItemPagos").Visible);
        SinMensajes();
    }

    [Fact]
    public void AnticiposSeListanMarcanTotalizanYSeEliminan()
    {
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (96000061, '6', 'ANTICIPANTE')");
        const string anticipo = "INSERT INTO cobAnticipos (rut, monto, saldo, fechamov, tipo, comprocontable) VALUES (96000061, @p0, @p0, @p1, 1, @p2)";
        // Two unposted advances, 50000 and 30000, and one posted 20000 advance (comprocontable 5).
        Id(anticipo, 50000, Hoy, 0);
        int borrar = Id(anticipo, 30000, Hoy, 0);
        Id(anticipo, 20000, Hoy, 5);
        Clic("BtnListarAnticipos");
        C<TextBox>("txtRutAnticipo").Text = "96000061";
        Clic("BtnFiltraAnticipos");
        var g = Grilla("DgvListaAnticipos");
        Assert.Equal(new[] { 30000m, 50000m }, Montos(g, "monto_anticipo"));
        Assert.Equal("2 Resultados", C<Label>("LblInfoAnticipos").Text);
        // Marking all shows the two listed advances in the total: 80000.
        Menu("DgvListaAnticipos", "MarcarTodosToolStripMenuItemAnticipos");
        Assert.All(Columna(g, "CheckBox"), v => Assert.True(Convert.ToBoolean(v)));
        Assert.Equal(N(80000), C<TextBox>("TxtTotalAnticipos").Text);
        Menu("DgvListaAnticipos", "DesmarcarTodosToolStripMenuItemAnticipos");
        Assert.All(Columna(g, "CheckBox"), v => Assert.False(Convert.ToBoolean(v)));

        // The row is made current on its first cell: a cell off to the right scrolls the grid, and Mono's DataGridView then
        // throws while painting after the refresh clears the columns (ArgumentOutOfRangeException in OnPaint).
        g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == borrar).Cells["CheckBox"];
        // Deletes the advance of the current row. The confirmation box carries its id.
        Clic("BtnEliminaAnticipo");
        Assert.Equal(new[] { "Anticipo ID: " + borrar + " eliminado con éxito." }, cuadros);
        Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM cobAnticipos WHERE id_anticipo = @p0", borrar)));
        Assert.Equal(new[] { 50000m }, Montos(g, "monto_anticipo"));

        // Including posted advances brings back the 20000 one: 20000 + 50000 = 70000.
        Marcar("CheckAnticiposTodos");
        Assert.Equal(new[] { 20000m, 50000m }, Montos(g, "monto_anticipo"));
        Assert.Equal(N(70000), C<TextBox>("TxtTotalAnticipos").Text);
        Clic("ButtonX17");
        Assert.False(C<SuperTabItem>("SuperTabItemAnticipos").Visible);
        Assert.Empty(BaseDatosFixture.Mensajes);
    }
    #endregion

    #region Socios e inscripciones
    [Fact]
    public void SociosPorPeriodoYEstado()
    {
        const string socio = "INSERT INTO cobSocios (numsocio, fecha, rutsoc, digsoc, [año], apepat, nombres, estado) VALUES (@p0, @p1, @p2, '1', 2096, @p3, 'ANA', @p4)";
        // Estado 0 shows as INGRESADO and estado 2 as APROBADO. Only the second member has an
        // inscription, so the counts are 0 and 1.
        Sql(socio, 96071, Hoy, 96000071, "ROJAS", 0);
        Sql(socio, 96072, Hoy, 96000072, "PEREZ", 2);
        Sql("INSERT INTO cobInscripcionSocios (correlativo, numsocio, fecha, rutsoc, monto) VALUES (96079, 96072, @p0, 96000072, 1000)", Hoy);
        Clic("BtnListaSocios");
        C<TextBox>("txtPeriodoSocios").Text = "2096";
        Clic("BtnFiltrarSocios");
        var g = Grilla("DgvListaSocios");
        Assert.Equal("SOCIOS", C<SuperTabItem>("SuperTabItemSocios").Text);
        Assert.Equal(new object[] { 96071, 96072 }, Columna(g, "numsocio").Select(Convert.ToInt32).Cast<object>());
        Assert.Equal(new[] { "INGRESADO", "APROBADO" }, Columna(g, "DescEstado"));
        Assert.Equal(new[] { 0, 1 }, Columna(g, "cantInscripciones").Select(Convert.ToInt32));
        Assert.Equal("2 Resultados", C<Label>("lblInfoSocios").Text);
        // Only approved members are listed. The full name ends in a trailing space.
        Marcar("CkEstadoAprobadosSoc");
        Clic("BtnFiltrarSocios");
        Assert.Equal(new[] { "ANA PEREZ " }, Columna(g, "nombrecompleto"));
        Assert.Contains(Exportar("BtnExportarSocios"), l => l.Contains("\"ANA PEREZ \""));
        Clic("BtnCerrarSocios");
        Assert.False(C<SuperTabItem>("SuperTabItemSocios").Visible);
        SinMensajes();
    }

    [Fact]
    public void ListaSociosSinPeriodoMuestraLosSocios()
    {
        Sql("INSERT INTO cobSocios (numsocio, fecha, rutsoc, digsoc, [año], apepat, nombres, estado) VALUES (88071, @p0, 88000071, '1', 2088, 'ROJAS', 'EVA', 0)", Hoy);
        Clic("BtnListaSocios");
        // The period box starts empty, and the list still shows members.
        Assert.Equal("", C<TextBox>("txtPeriodoSocios").Text);
        Assert.Contains(88071, Columna(Grilla("DgvListaSocios"), "numsocio").Select(Convert.ToInt32));
        SinMensajes();
    }

    [Fact]
    public void InscripcionesDeHoyConSuTotalYFiltroDeContabilizacion()
    {
        Sql("INSERT INTO cobSocios (numsocio, fecha, rutsoc, digsoc, [año], apepat, nombres) VALUES (96073, @p0, 96000073, '2', 2097, 'SOTO', 'LUIS')", Hoy);
        const string inscripcion = "INSERT INTO cobInscripcionSocios (correlativo, numsocio, fecha, rutsoc, digsoc, monto, contabilizado) VALUES (@p0, 96073, @p1, 96000073, '2', @p2, @p3)";
        // Today unposted 15000, today posted 25000, and an unposted 99000 from 40 days back. The
        // default view shows today's rows, totalling 40000.
        Sql(inscripcion, 96073, Hoy, 15000, 0);
        Sql(inscripcion, 96074, Hoy, 25000, 1);
        Sql(inscripcion, 96075, Hoy.AddDays(-40), 99000, 0);
        Clic("BtnListaInscripciones");
        C<TextBox>("txtRutInscrip").Text = "96000073";
        Clic("btnFiltrarInscrip");
        var g = Grilla("dgvListaInscripciones");
        Assert.Equal(new[] { 15000m, 25000m }, Montos(g, "monto"));
        Assert.Equal(N(40000), C<TextBox>("txtTotalInscrip").Text);
        Assert.Equal("2 Resultados", C<Label>("lblInfoInscrip").Text);
        Assert.False(C<Button>("BtnContabilizarInscrip").Visible);
        // Unposted only leaves 15000 and shows the posting button.
        Marcar("CheckNoContabilizadoInscrip");
        Assert.Equal(new[] { 15000m }, Montos(g, "monto"));
        Assert.True(C<Button>("BtnContabilizarInscrip").Visible);
        Marcar("CkAñoActual");
        // The current-year filter brings in the older row only when it falls in this year, so the
        // expectation depends on today's date.
        Assert.Equal(Hoy.AddDays(-40).Year < Hoy.Year ? new[] { 15000m } : new[] { 15000m, 99000m }, Montos(g, "monto"));
        Clic("BtnCerrarInscrip");
        Assert.False(C<SuperTabItem>("SuperTabItemInscripciones").Visible);
        SinMensajes();
    }
    #endregion

    #region Arriendos: propiedades y contratos
    [Fact]
    public void PropiedadesPorTipoConSuTotalYSuEliminacion()
    {
        Sql("INSERT INTO acfTipoBien (id, descripcion) VALUES (96081, 'Bodega ventana')");
        const string bien = "INSERT INTO acfBienes (id, descripcion, idTipoBien, direccion, valorArriendo) VALUES (@p0, @p1, 96081, 'CALLE 1', @p2)";
        // The two values, 350000 and 150000.5, total 500000.5, shown with two decimals.
        Sql(bien, 96081, "BODEGA NORTE", 350000);
        Sql(bien, 96082, "BODEGA SUR", 150000.5m);
        // A contract reference on BODEGA SUR makes its deletion fail.
        Sql("INSERT INTO arrContratosRef (numeroContrato, idLinea, idbien) VALUES (96089, 1, 96082)");
        Clic("BtnGrillaPropiedade");
        Elegir("CmbTipoBienProp", 96081);
        Clic("BtnFiltrarProp");
        var g = Grilla("DgvPropiedades");
        Assert.Equal(new[] { "BODEGA NORTE", "BODEGA SUR" }, Columna(g, "descripcion"));
        Assert.Equal(500000.5m.ToString("N2"), C<TextBox>("txbtotalprop").Text);
        foreach (DataGridViewRow r in g.Rows) r.Cells["check"].Value = true;
        // Both rows are ticked. One is deleted, the referenced one fails, and it stays in the
        // grid.
        Clic("btnEliminaProp");
        Assert.Equal(new[] { "1 Registro Eliminado. 1 Fallido" }, BaseDatosFixture.Mensajes);
        Assert.Equal(new[] { "BODEGA SUR" }, Columna(g, "descripcion"));
        Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM acfBienes WHERE id = 96081")));
        Assert.Contains(Exportar("BtnExportProp"), l => l.Contains("\"BODEGA SUR\""));
        Clic("BtnCerrarProp");
        Assert.False(C<SuperTabItem>("SuperTabItemPropiedad").Visible);
        Assert.Empty(cuadros);
    }

    [Fact]
    public void ContratosPorArrendatarioYEstadoConSuTotal()
    {
        const string contrato = "INSERT INTO arrContratos (numeroContrato, descripcion, rutArrendatario, nombreArrendatario, fechaContrato, activo, montoArriendo, paridad) VALUES (@p0, @p1, '96000091', 'ARRENDATARIO VENTANA', @p2, @p3, @p4, @p5)";
        // The contract total multiplies amount by paridad: 200000 × 1 + 100 × 1500 = 350000.
        Sql(contrato, 96091, "LOCAL 1", Hoy, 1, 200000, 1);
        Sql(contrato, 96092, "LOCAL 2", Hoy, 0, 100, 1500);
        Clic("BtnGrillaContratos");
        C<TextBox>("TxbRutArrendatarioConts").Text = "96000091";
        Clic("BtnFiltrarContrato");
        var g = Grilla("DgvContratos");
        Assert.Same(C<SuperTabItem>("SuperTabItemContrato"), C<SuperTabControl>("SuperTabControl1").SelectedTab);
        Assert.Equal(new object[] { 96092, 96091 }, Columna(g, "numeroContrato").Select(Convert.ToInt32).Cast<object>());
        Assert.Equal(350000m.ToString("N2"), C<TextBox>("txbtotalgrilla").Text);
        Assert.Equal("2 Resultados", C<Label>("lblinfocontrato").Text);
        // The inactive contract 96092 is listed first and drawn in grey.
        Assert.Equal(System.Drawing.Color.Gray, g.Rows[0].DefaultCellStyle.ForeColor);
        // Estado "1" keeps only active contracts, and "-1" below lists all of them again.
        Elegir("CmbEstadoConts", "1");
        Clic("BtnFiltrarContrato");
        Assert.Equal(new[] { "LOCAL 1" }, Columna(g, "descripcion"));
        Assert.Contains(Exportar("BtnExportContratos"), l => l.Contains("\"LOCAL 1\""));

        Elegir("CmbEstadoConts", "-1");
        Clic("BtnFiltrarContrato");
        g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["numeroContrato"].Value) == 96092).Cells["check"].Value = true;
        Clic("BtnEliminaContrato");
        // Deleting the ticked inactive contract succeeds with no failures, leaving LOCAL 1.
        Assert.Equal(new[] { "1 Registro Eliminado. 0 Fallidos" }, BaseDatosFixture.Mensajes);
        Assert.Equal(new[] { "LOCAL 1" }, Columna(g, "descripcion"));
        Assert.Empty(cuadros);
    }

    [Fact]
    public void DobleClicEnPropiedadYEnContratoAbreSuFormulario()
    {
        // The property has type 0. Filtering with no type chosen still lists it.
        Sql("INSERT INTO acfBienes (id, descripcion, idTipoBien, direccion, valorArriendo) VALUES (88081, 'BODEGA DOBLE', 0, 'CALLE 88', 1000)");
        Sql("INSERT INTO arrContratos (numeroContrato, descripcion, rutArrendatario, nombreArrendatario, activo) VALUES (88091, 'LOCAL DOBLE', '88000091', 'ARRENDATARIO DOBLE', 1)");
        Clic("BtnGrillaPropiedade");
        Clic("BtnFiltrarProp");
        var g = Grilla("DgvPropiedades");
        DobleClic(g, g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == 88081), "descripcion");
        Abierto<FrmIngresoPropiedad>(f => f.Tag, out object tag);
        Assert.Equal("88081", ((string[])tag)[0]);
        // The rut is set before the contracts tab opens, so its filter finds the seeded contract.
        C<TextBox>("TxbRutArrendatarioConts").Text = "88000091";
        Clic("BtnGrillaContratos");
        Clic("BtnFiltrarContrato");
        g = Grilla("DgvContratos");
        DobleClic(g, g.Rows[0], "descripcion");
        Abierto<FrmGenerarContrato>(f => f.Tag, out tag);
        Assert.Equal("88091", ((string[])tag)[0]);
        SinMensajes();
    }

    [Fact]
    public void MovimientosDeArriendoDelContratoConSuTotalYSuEliminacion()
    {
        Sql("INSERT INTO arrContratos (numeroContrato, descripcion, rutArrendatario, nombreArrendatario, activo) VALUES (96095, 'OFICINA 5', '96000095', 'ARRENDATARIO MOV', 1)");
        const string mov = "INSERT INTO arrMovimientos (numeroContrato, periodo, mes, fecha, concepto, tipoConcepto, valor, numComprobante) VALUES (96095, @p0, @p1, @p2, 'ARRIENDO', 1, @p3, @p4)";
        // January and February are unposted (numComprobante 0), totalling 610000. March's 320000
        // has a voucher and is listed only under posted only.
        int borrar = Id(mov, Hoy.Year, 1, new DateTime(Hoy.Year, 1, 5), 300000, 0);
        Id(mov, Hoy.Year, 2, new DateTime(Hoy.Year, 2, 5), 310000, 0);
        Id(mov, Hoy.Year, 3, new DateTime(Hoy.Year, 3, 5), 320000, 7);
        Clic("BtnGrillaMovimientos");
        C<TextBox>("TxbNumContratoMov").Text = "96095";
        Clic("BtnFiltrarMov");
        var g = Grilla("DgvMovimientos");
        Assert.Same(C<SuperTabItem>("SuperTabItemMovimientos"), C<SuperTabControl>("SuperTabControl1").SelectedTab);
        Assert.Equal(new[] { 300000m, 310000m }, Montos(g, "valor"));
        Assert.Equal(610000m.ToString("N2"), C<TextBox>("txbtotalMov").Text);
        // The numDoc column holds the movement row's id, which is how the January row is picked
        // for deletion.
        g.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["numDoc"].Value) == borrar).Cells["check"].Value = true;
        Clic("BtnEliminarMov");
        Assert.Equal(new[] { "Movimientos Eliminado Correctamente" }, BaseDatosFixture.Mensajes);
        // Two movements remain: February and the posted March one.
        Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM arrMovimientos WHERE numeroContrato = 96095")));
        Marcar("ChkSoloContaMov");
        Clic("BtnFiltrarMov");
        Assert.Equal(new[] { 320000m }, Montos(g, "valor"));
        Clic("BtnCerrarMovimientos");
        Assert.False(C<SuperTabItem>("SuperTabItemMovimientos").Visible);
        Assert.Empty(cuadros);
    }
    #endregion
}
