/*
 * Drives the program's report entries from one shown main window and checks the text each report
 * renders or the counts and totals its listing forms show. Each test inserts its own rows with
 * 86xxx keys through Sql, clicks a ribbon item or a form button, and compares the returned text or
 * the form's labels and grids with amounts worked out from those rows. Boton and Solicitud clear
 * BaseDatosFixture.Mensajes just before the report is produced, so each test's final Assert.Empty
 * only sees messages raised by that report. Tests that change cobParametros set the value back to
 * 0 in a finally block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Finanzas;
using Xunit;
using static InformesTests;

/// <summary>The report buttons, request forms and listings, on rows each test puts in (keys 86xxx).</summary>
[Collection("BaseDatos")]
public class ReportesTests : IClassFixture<ReportesTests.Ventana>
{
    /// <summary>
    /// Taken once, so dates inserted and dates expected come from the same day even if a run
    /// crosses midnight.
    /// </summary>
    private static readonly DateTime Hoy = DateTime.Today;
    private readonly FrmMenuprincipal frm;

    /// <summary>
    /// One main window for these tests, the default instance as when the program runs. The program's classes leave their
    /// connections open (BD.obtenerDatos); while these tests run the program connects under an application name of its
    /// own, so those connections fill a pool of their own and not the one the other test classes draw from.
    /// </summary>
    public sealed class Ventana : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the connection string
        /// before the application name is appended; Dispose writes it back.
        /// </summary>
        private readonly string conexion = MdlVariables.StrCon;
        public readonly FrmMenuprincipal Frm;

        public Ventana()
        {
            // Must come before the window is built, so every connection the window opens already
            // carries this application name.
            MdlVariables.StrCon = conexion + ";Application Name=ReportesTests";
            Frm = new FrmMenuprincipal();
            Frm.Show();
        }

        public void Dispose()
        {
            Frm.Dispose();
            // Clears the default instance so nothing reaches the disposed window through it.
            Finanzas.My.MyProject.Forms.FrmMenuprincipal = null;
            MdlVariables.StrCon = conexion;
        }
    }

    public ReportesTests(Ventana ventana)
    {
        frm = ventana.Frm;
        // xUnit builds a new test class object for every test, so the default instance is pointed
        // at the fixture's shown window each time; program code that goes through My.Forms then
        // reaches this window.
        Finanzas.My.MyProject.Forms.FrmMenuprincipal = frm;
    }

    /// <summary>Text of the report that the main window's button (ribbon entry) shows.</summary>
    private string Boton(string nombre)
    {
        BaseDatosFixture.Mensajes.Clear();
        ((BaseItem)Miembro(frm, nombre)).RaiseClick();
        return TextoDelVisor();
    }

    /// <summary>
    /// Casts the member Miembro returns to T; a member of another type throws InvalidCastException.
    /// </summary>
    private static T C<T>(object o, string nombre) => (T)Miembro(o, nombre);

    /// <summary>
    /// Reads the My.Forms property with that name by reflection, so the form comes back as the same
    /// default instance the program opens; an unknown name makes GetProperty return null and the
    /// call throw.
    /// </summary>
    private static Form Predeterminado(string nombre) => (Form)typeof(Finanzas.My.MyProject.MyForms).GetProperty(nombre).GetValue(Finanzas.My.MyProject.Forms);

    /// <summary>
    /// Opens a request form from the main window's entry, fills it, and answers the text of the report its "Informe" button shows.
    /// </summary>
    private string Solicitud(string boton, string forma, Action<Form> llenar)
    {
        ((BaseItem)Miembro(frm, boton)).RaiseClick();
        // The entry's click opened this default instance, so this is the form now shown.
        var f = Predeterminado(forma);
        llenar(f);
        // Cleared after filling, so messages raised while opening or filling the form are not
        // counted against the report.
        BaseDatosFixture.Mensajes.Clear();
        C<Button>(f, "BtnInforme").PerformClick();
        // The form closes before the text is read; the text comes from the viewer, not from the
        // form.
        f.Close();
        return TextoDelVisor();
    }

    /// <summary>
    /// Each row inserts two records and asks for one. For informe 9, codigo is 86009 and otro
    /// 86109, and the expected line is "86009 | LISTADO 86009 | 30"; for 13, sigue formats to " |
    /// 86-86013".
    /// </summary>
    [Theory]
    [InlineData(8, "FrmCobradores", "txtCodCob", "INSERT INTO cobCobradores (codcob, nomcob) VALUES ({0}, '{1}')", "")]
    [InlineData(9, "FrmFormaPago", "txtCodpag", "INSERT INTO venCondicionPago (codpag, nompag, candia) VALUES ({0}, '{1}', 30)", " | 30")]
    [InlineData(10, "FrmTipoCompromiso", "txtCodcen", "INSERT INTO cobCompromisos (codCompromiso, descripcion) VALUES ('{0}', '{1}')", "")]
    [InlineData(11, "FrmTipoGestiones", "txtCodpag", "INSERT INTO cobTipoGestion (codigo, descripcion) VALUES ({0}, '{1}')", "")]
    [InlineData(12, "FrmConceptos", "txtCodigo", "INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (2, {0}, '{1}', '4108600')", " | 4108600")]
    [InlineData(13, "FrmMisBancos", "txtCodban", "INSERT INTO cobMisBancos (codban, ctacorriente, nomban, saldoInicial) VALUES ({0}, '86-{0}', '{1}', 1500)", " | 86-{0}")]
    public void ListadoDelMaestroConElCodigoDelFormulario(int informe, string forma, string campo, string insertar, string sigue)
    {
        int codigo = 86000 + informe, otro = 86100 + informe;
        Sql(string.Format(insertar, codigo, "LISTADO " + codigo));
        Sql(string.Format(insertar, otro, "LISTADO " + otro));
        var maestro = Predeterminado(forma);
        ((IntegerInput)Miembro(maestro, campo)).Value = codigo;
        BaseDatosFixture.Mensajes.Clear();
        // The report is asked for with its number and the master form, whose code field holds
        // codigo.
        frm.Informe(informe, maestro);
        maestro.Dispose();
        string texto = TextoDelVisor();
        Assert.Contains(codigo + " | LISTADO " + codigo + string.Format(sigue, codigo), texto);
        // The second record proves the listing is filtered by the form's code, not listing the
        // whole table.
        Assert.DoesNotContain("LISTADO " + otro, texto);
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    /// <summary>
    /// Configuración › Tipo Compromiso is modal; its listing's viewer closes with Esc typed in it (no close box where no window
    /// manager draws one) and gives the form back, which Salir then closes.
    /// </summary>
    [Fact]
    public void ListadoDeTipoCompromisoSeCierraConEsc()
    {
        Sql("INSERT INTO cobCompromisos (codCompromiso, descripcion) VALUES ('86090', 'COMPROMISO MODAL 86')");
        string texto = null;
        bool visorAbierto = true, formaVisible = false;
        Exception error = null;
        // The entry shows the form modally, so RaiseClick below does not return until it closes;
        // the test's steps therefore run from this timer, which ticks inside the modal message
        // loop every 50 ms.
        var reloj = new Timer { Interval = 50 };
        reloj.Tick += (s, e) =>
        {
            var f = Application.OpenForms.OfType<FrmTipoCompromiso>().FirstOrDefault(x => x.Visible);
            // Until the form is visible the tick returns and the timer keeps polling.
            if (f == null) return;
            // Stopped first so that ticks processed during the steps below, such as DoEvents, do
            // not run them again.
            reloj.Stop();
            try
            {
                C<IntegerInput>(f, "txtCodcen").Value = 86090;
                C<Button>(f, "BtnImprimir").PerformClick();
                // Last picks the viewer opened most recently, the one BtnImprimir just showed.
                var visor = Application.OpenForms.OfType<FrmVisorStimulsoft>().Last();
                var control = C<Stimulsoft.Report.Viewer.StiViewerControl>(visor, "StiViewerControl1");
                texto = control.RenderedText;
                // Esc as the viewer's text box receives it; the form previews its keys.
                var caja = control.Controls.OfType<TextBox>().Single();
                var tecla = new object[] { Message.Create(caja.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.Escape, IntPtr.Zero) };
                // ProcessKeyMessage is not public, hence reflection; it runs the handling a real
                // key press would, starting with the parent form's preview.
                typeof(Control).GetMethod("ProcessKeyMessage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(caja, tecla);
                // Lets the close that Esc started be processed before the open forms are counted.
                Application.DoEvents();
                visorAbierto = Application.OpenForms.OfType<FrmVisorStimulsoft>().Any();
                formaVisible = f.Visible;
            }
            catch (Exception ex) { error = ex; }
            // Runs even after an error: leftover viewers are closed and Salir closes the modal
            // form so RaiseClick returns; without this the test would hang.
            foreach (var v in Application.OpenForms.OfType<FrmVisorStimulsoft>().ToList()) v.Close();
            C<Button>(f, "BtnSalir").PerformClick();
        };
        reloj.Start();
        BaseDatosFixture.Mensajes.Clear();
        ((BaseItem)Miembro(frm, "ButtonItem6")).RaiseClick();
        reloj.Dispose();
        Assert.Null(error);
        Assert.Contains("86090 | COMPROMISO MODAL 86", texto);
        Assert.False(visorAbierto, "Esc no cerró el visor");
        // Esc must close only the viewer and leave the form shown.
        Assert.True(formaVisible);
        Assert.False(Finanzas.My.MyProject.Forms.FrmTipoCompromiso.Visible);
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    /// <summary>Bank book and statement of the first bank for this month; with decimals allowed, their _Decimales versions and the reconciliation's.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LibroYCartolaDelPrimerBanco(bool decimales)
    {
        // Formats expected amounts: whole units when decimals are off, two decimals when on.
        string F(decimal v) => v.ToString(decimales ? "#,##0.00" : "#,##0");
        // SCOPE_IDENTITY returns the new id_MisBancos that the statement rows and the cleanup use.
        int banco = Convert.ToInt32(Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, ctacontable) VALUES (-86000, '86-000', 'BANCO 86', '1108600'); SELECT SCOPE_IDENTITY()"));
        try
        {
            // Inserted only when absent; the finally block does not remove it, so reruns find it
            // already there.
            Sql("INSERT INTO conTipoComprobante (codigo, descripcion) SELECT 860, 'TRASPASOS 86' WHERE NOT EXISTS (SELECT 1 FROM conTipoComprobante WHERE codigo = 860)");
            const string linea = "INSERT INTO conComprobantes (periodo, tipo, numero, linea, mes, fecha, cuenta, debe, haber) VALUES (@p0, 860, 86000, @p1, @p2, @p3, '1108600', @p4, @p5)";
            Sql(linea, Hoy.Year, 1, Hoy.Month, Hoy, 150000.25m, 0);
            Sql(linea, Hoy.Year, 2, Hoy.Month, Hoy, 0, 40000.5m);
            // A line in the previous month; 99999 must not appear in this month's book.
            Sql(linea, Hoy.Year, 3, Hoy.Month - 1 == 0 ? 12 : Hoy.Month - 1, Hoy.AddMonths(-1), 99999, 0);
            const string cartola = "INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, numDocumento, monto) VALUES (@p0, @p1, @p2, @p3, @p4, 0, @p5, @p6, @p7)";
            Sql(cartola, banco, Hoy.Month, Hoy.Year, Hoy, 1, "CHEQUE 86", 86001, 40000.5m);
            Sql(cartola, banco, Hoy.Month, Hoy.Year, Hoy, 3, "DEPOSITO 86", 0, 150000.25m);
            // A statement row from the previous month that must stay out of this month's
            // statement.
            Sql(cartola, banco, Hoy.AddMonths(-1).Month, Hoy.AddMonths(-1).Year, Hoy.AddMonths(-1), 3, "DEPOSITO ANTERIOR 86", 0, 7);
            if (decimales) Sql("UPDATE cobParametros SET permitirDecimales = 1");

            // Both reports are read one after the other with the same rows; Boton clears the
            // messages before each.
            string libro = Boton("BtnLibroBancos"), estado = Boton("BtnCartolaBancaria");
            Assert.Contains("BANCO 86 - 86-000 - Cuenta 1108600", libro);
            Assert.Contains(Hoy.Month + " / " + Hoy.Year, libro);
            Assert.EndsWith("| TRASPASOS 86 | 86000 | 1 | 1108600 | " + F(150000.25m) + " | " + F(0), Linea(libro, "TRASPASOS 86 | 86000 | 1 |"));
            Assert.DoesNotContain(F(99999), libro);
            // Debit total 150000.25 and credit total 40000.5 come from the two lines of this month
            // only.
            Assert.Equal("TOTALES | " + F(150000.25m) + " | " + F(40000.5m), Linea(libro, "TOTALES"));
            Assert.Contains("BANCO 86 - 86-000", estado);
            // tipoConcepto 1 shows as CHEQUE with the amount in the first column; tipoConcepto 3
            // shows as ABONO with it in the second.
            Assert.EndsWith("| CHEQUE |  | CHEQUE 86 | 86001 |  | " + F(40000.5m) + " | " + F(0), Linea(estado, "CHEQUE 86"));
            Assert.EndsWith("| ABONO |  | DEPOSITO 86 | 0 |  | " + F(0) + " | " + F(150000.25m), Linea(estado, "DEPOSITO 86"));
            Assert.DoesNotContain("DEPOSITO ANTERIOR 86", estado);
            Assert.Equal("TOTALES | " + F(40000.5m) + " | " + F(150000.25m), Linea(estado, "TOTALES"));
            if (decimales)
            {
                // Page 1 shows the statement's totals (Cartola) with their cents too, as page 2 does.
                string conciliacion = Boton("BtnConciliacionBancaria");
                Assert.EndsWith(F(150000.25m), Linea(conciliacion, "MAS: ABONOS DEL MES"));
                Assert.EndsWith(F(40000.5m), Linea(conciliacion, "MENOS: CARGOS DEL MES"));
                Assert.Contains(F(150000.25m), Linea(conciliacion, "TOTALES"));
            }
            Assert.Empty(BaseDatosFixture.Mensajes);
        }
        finally
        {
            // Always put back to 0 and the rows removed, so a failed assertion does not leave
            // decimals on or this bank's rows for other tests.
            Sql("UPDATE cobParametros SET permitirDecimales = 0");
            Sql("DELETE FROM finCartola WHERE id_MisBancos = @p0", banco);
            Sql("DELETE FROM conComprobantes WHERE tipo = 860 AND numero = 86000");
            Sql("DELETE FROM cobMisBancos WHERE id_MisBancos = @p0", banco);
        }
    }

    [Fact]
    public void AnticiposYExcedentesConSaldo()
    {
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (86041, '4', 'CLIENTE ANTICIPO 86')");
        const string anticipo = "INSERT INTO cobAnticipos (rut, monto, saldo, fechamov, tipo, numero) VALUES (86041, @p0, @p1, @p2, @p3, @p4)";
        // Anticipo 86041 keeps a balance of 20000; excedente 86042 keeps all 30000; 86043, with
        // zero balance, must be left out.
        Sql(anticipo, 50000, 20000, Hoy, 1, 86041);
        Sql(anticipo, 30000, 30000, Hoy, 2, 86042);
        Sql(anticipo, 10000, 0, Hoy, 1, 86043);
        string texto = Boton("BtnInfAntExce");
        var lineas = texto.Split('\n').Select(l => l.Trim()).ToList();
        int anticipos = lineas.IndexOf("ANTICIPOS"), excedentes = lineas.IndexOf("EXCEDENTES");
        int uno = lineas.FindIndex(l => l.Contains("| 86041 |")), dos = lineas.FindIndex(l => l.Contains("| 86042 |"));
        // ANTICIPOS must come before 86041, 86041 before EXCEDENTES, and EXCEDENTES before 86042,
        // so each row sits under its own heading.
        Assert.True(anticipos >= 0 && anticipos < uno && uno < excedentes && excedentes < dos, texto);
        Assert.Equal("86041-4 | CLIENTE ANTICIPO 86 | " + Hoy.ToString("dd-MM-yyyy") + " | 86041 | 50.000 | 20.000", lineas[uno]);
        Assert.DoesNotContain("| 86043 |", texto);
        // The total is checked against every row with a balance in the table, since rows from
        // other tests may also be listed.
        decimal saldo = Convert.ToDecimal(Sql("SELECT SUM(saldo) FROM cobAnticipos WHERE saldo <> 0"));
        Assert.EndsWith(" | " + saldo.ToString("#,##0"), Linea(texto, "Total Informe"));
        Assert.Contains("Total EXCEDENTES", texto);
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    /// <summary>The last deposit folio in the report from the main window; the same deposit in InfDepositos and InfDepBanco.</summary>
    [Fact]
    public void DepositosEnElInformeYEnLosListados()
    {
        int banco = Convert.ToInt32(Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (86050, '86-050', 'BANCO DEPOSITOS 86'); SELECT SCOPE_IDENTITY()"));
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (86051, '1', 'CLIENTE DEPOSITO 86')");
        Sql("INSERT INTO venCondicionPago (codpag, nompag) VALUES (86050, 'CHEQUE DIA 86')");
        const string pago = "INSERT INTO cobPagoDocumentos (ndcto, fpago, monto, serie, rut, dv, depositado, foliodep, numerodep, fechadep, bancodep) VALUES (@p0, 86050, @p1, 'S86', 86051, '1', 's', @p2, '8605001', @p3, @p4)";
        // Two payments and one advance share folio 86050 and deposit 8605001; the 999 payment
        // carries folio 86049, so it stays out of folio 86050.
        Sql(pago, 86051, 120000, 86050, Hoy, banco);
        Sql(pago, 86052, 80000, 86050, Hoy, banco);
        Sql("INSERT INTO cobAnticipos (rut, monto, saldo, fechamov, tipo, numero, codpag, depositado, foliodep, numerodep, fechadep, bancodep) VALUES (86051, 5000, 0, @p0, 1, 86053, 86050, 's', 86050, '8605001', @p0, @p1)", Hoy, banco);
        Sql(pago, 86054, 999, 86049, Hoy, banco);

        string texto = Boton("BtnInformeDepositos");
        Assert.Equal("Folio 86050 | Depósito N° 8605001 | BANCO DEPOSITOS 86 | " + Hoy.ToString("dd-MM-yyyy"), Linea(texto, "Folio "));
        Assert.Equal("86051-1 CLIENTE DEPOSITO 86 | 86052 | CHEQUE DIA 86 | S86 | 80.000", Linea(texto, "| 86052 |"));
        Assert.Contains("| 86053 | CHEQUE DIA 86 |", texto);
        Assert.DoesNotContain("86054", texto);
        // 120000 + 80000 + 5000 = 205000; the advance counts with the payments.
        Assert.Equal("Total Depósito | 205.000", Linea(texto, "Total Depósito"));

        ((BaseItem)Miembro(frm, "ButtonItem9")).RaiseClick();
        var dep = Finanzas.My.MyProject.Forms.InfDepositos;
        // The listing opens with folio 86050 already filled in, the same folio the report chose.
        Assert.Equal(86050, C<IntegerInput>(dep, "TxtFolio").Value);
        C<Button>(dep, "BtnListar").PerformClick();
        // Three rows: the two payments and the advance.
        Assert.Equal(3, C<DataGridView>(dep, "DgvDocumentos").Rows.Count);
        Assert.Equal("3 documentos    Total: 205.000", C<Label>(dep, "lblTotal").Text);
        Assert.StartsWith("Depósito N° 8605001", C<Label>(dep, "lblDeposito").Text);
        dep.Close();
        ((BaseItem)Miembro(frm, "ButtonItem23")).RaiseClick();
        var porBanco = Finanzas.My.MyProject.Forms.InfDepBanco;
        C<ComboBox>(porBanco, "CmbBanco").SelectedValue = banco;
        C<Button>(porBanco, "BtnListar").PerformClick();
        Assert.Equal(2, C<DataGridView>(porBanco, "DgvDepositos").Rows.Count);
        // By bank both folios appear, 86050 and 86049: 205000 + 999 = 205999.
        Assert.Equal("2 depósitos    Total: 205.999", C<Label>(porBanco, "lblTotal").Text);
        porBanco.Close();
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    [Fact]
    public void GestionesDesdeSuFormulario()
    {
        Sql("INSERT INTO cobCobradores (codcob, nomcob) VALUES (86060, 'COBRADOR 86')");
        Sql("INSERT INTO cobTipoGestion (codigo, descripcion) VALUES (86060, 'LLAMADA 86'), (86061, 'VISITA 86')");
        Sql("INSERT INTO cobCompromisos (codCompromiso, descripcion) VALUES ('86060', 'PAGO TOTAL 86')");
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte) VALUES (86061, '5', 'CLIENTE GESTION 86')");
        const string gestion = "INSERT INTO cobGestion (rut, tipo, numero, glosa, fechages, fechacom, cheque, tipogestion, cobrador) VALUES (86061, 33, @p0, @p1, @p2, @p2, 86060, @p3, 86060)";
        // Only this gestion matches every filter; 86062 has gestion type 86061 and 86063 is two
        // months old, outside the last seven days.
        Sql(gestion, 86061, "PROMETE PAGAR 86", Hoy, 86060);
        Sql(gestion, 86062, "OTRA GESTION 86", Hoy, 86061);
        Sql(gestion, 86063, "FUERA DE FECHA 86", Hoy.AddMonths(-2), 86060);
        string texto = Solicitud("BtnInfGestiones", "FrmInformeGestiones", f =>
        {
            C<IntegerInput>(f, "TxtClienteI").Value = 86061;
            C<DateTimePicker>(f, "dtpFechaCompromisoD").Value = Hoy.AddDays(-7);
            C<DateTimePicker>(f, "dtpFechaCompromisoH").Value = Hoy;
            C<ComboBox>(f, "cmbTipoCompromiso").SelectedValue = "86060";
            C<ComboBox>(f, "cmbTipoGestion").SelectedValue = 86060;
            C<ComboBox>(f, "cmbCobrador").SelectedValue = 86060;
        });
        Assert.Contains("Cobrador: 86060 COBRADOR 86", texto);
        // The last column shows 0 for this gestion.
        Assert.Equal(Hoy.ToString("dd-MM-yyyy") + " | 86061-5 | CLIENTE GESTION 86 | 86061 | LLAMADA 86 | PAGO TOTAL 86 | PROMETE PAGAR 86 | 0", Linea(texto, "PROMETE PAGAR 86"));
        Assert.DoesNotContain("OTRA GESTION 86", texto);
        Assert.DoesNotContain("FUERA DE FECHA 86", texto);
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    [Fact]
    public void FlujoDeVencimientosDesdeSuFormulario()
    {
        Sql("INSERT INTO cobCobradores (codcob, nomcob) VALUES (86070, 'COBRADOR FLUJO 86')");
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte, cobrador) VALUES (86071, '7', 'CLIENTE FLUJO 86', 86070)");
        // A 45000 debit for customer 86071, due ten days ago, on account 1108670.
        Sql("INSERT INTO conComprobantes (periodo, tipo, numero, linea, mes, fecha, cuenta, debe, haber, ctacte, tipo_docto, num_docto, vencimiento) VALUES (@p0, 9, 86070, 1, @p1, @p2, '1108670', 45000, 0, 86071, 33, 86072, @p3)",
            Hoy.Year, Hoy.Month, Hoy.AddDays(-20), Hoy.AddDays(-10));
        // Makes 1108670 the customer account so the line above counts; the finally block sets it
        // back to 0.
        Sql("UPDATE cobParametros SET ctacliente = 1108670");
        try
        {
            string texto = Solicitud("BtnInfFlujoVencimiento", "FrmFlujoVencimientos", f =>
            {
                Assert.Equal("[TODOS]", C<ComboBox>(f, "CmbCobrador").Text);
                C<ComboBox>(f, "CmbCobrador").SelectedValue = 86070;
                C<IntegerInput>(f, "TxtClienteI").Value = 86071;
                C<IntegerInput>(f, "TxtClienteF").Value = 86071;
            });
            // Document 86072 of type 33, with 45000 in its amount, balance and one aging column.
            Assert.Contains("| 86072 | 33 | 0 | 45.000 | 45.000 |", texto);
            Assert.Contains("CLIENTE FLUJO 86", texto);
            Assert.Empty(BaseDatosFixture.Mensajes);

            // All collectors: another collector's customer between two of 86070's still leaves 86070 in one group.
            Sql("INSERT INTO cobCobradores (codcob, nomcob) VALUES (86075, 'OTRO COBRADOR 86')");
            // Customer 86072 belongs to another collector and sits between 86071 and 86073, both
            // of collector 86070.
            Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte, cobrador) VALUES (86072, '5', 'CLIENTE OTRO 86', 86075), (86073, '3', 'CLIENTE FLUJO DOS 86', 86070)");
            Sql("INSERT INTO conComprobantes (periodo, tipo, numero, linea, mes, fecha, cuenta, debe, haber, ctacte, tipo_docto, num_docto, vencimiento) VALUES (@p0, 9, 86070, 2, @p1, @p2, '1108670', 8000, 0, 86072, 33, 86073, @p3), (@p0, 9, 86070, 3, @p1, @p2, '1108670', 5000, 0, 86073, 33, 86074, @p3)",
                Hoy.Year, Hoy.Month, Hoy.AddDays(-20), Hoy.AddDays(-10));
            texto = Solicitud("BtnInfFlujoVencimiento", "FrmFlujoVencimientos", f =>
            {
                Assert.Equal("[TODOS]", C<ComboBox>(f, "CmbCobrador").Text);
                C<IntegerInput>(f, "TxtClienteI").Value = 86071;
                C<IntegerInput>(f, "TxtClienteF").Value = 86073;
            });
            // One header for collector 86070 shows its customers were kept in a single group
            // despite 86072 between them.
            Assert.Single(texto.Split('\n'), l => l.Contains("Cobrador:86070-COBRADOR FLUJO 86"));
            // Collector 86070: 45000 + 5000 = 50000; the report total adds 86072's 8000 for 58000.
            Assert.Equal("Total Cobrador | 50.000 | 50.000 | 0 | 0 | 0 | 0 | 0 | 50.000", Linea(texto, "Total Cobrador"));
            Assert.Equal("Total Informe | 58.000 | 58.000 | 0 | 0 | 0 | 0 | 0 | 58.000", Linea(texto, "Total Informe"));
            Assert.Empty(BaseDatosFixture.Mensajes);
        }
        finally
        {
            Sql("UPDATE cobParametros SET ctacliente = 0");
        }
    }

    /// <summary>Payments received in InfPagos and supplier cheques in InfRcheques, from the main window's entries.</summary>
    [Fact]
    public void PagosYChequesEnSusListados()
    {
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte, cobrador) VALUES (86081, '8', 'CLIENTE PAGOS 86', 0)");
        const string pago = "INSERT INTO cobPagoDocumentos (ndcto, tipondcto, fpago, monto, rut, dv, fecha) VALUES (@p0, 33, 1, @p1, 86081, '8', @p2)";
        Sql(pago, 86081, 12000, Hoy);
        Sql(pago, 86082, 3000, Hoy);
        // Two months old, so 700 is not among the listed payments: 12000 + 3000 = 15000.
        Sql(pago, 86083, 700, Hoy.AddMonths(-2));
        int banco = Convert.ToInt32(Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (86080, '86-080', 'BANCO CHEQUES 86'); SELECT SCOPE_IDENTITY()"));
        const string cheque = "INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, fecha_ingreso, fecha_cheque, estado, monto, girador) VALUES (@p0, @p1, 0, @p2, @p2, @p3, @p4, 'PROVEEDOR 86')";
        // Estado 1 cheque for 55000 and estado 2 for 9000; the listing shows the first unless
        // ChkNulos is checked, then only the second.
        Sql(cheque, 86081, banco, Hoy, 1, 55000);
        Sql(cheque, 86082, banco, Hoy, 2, 9000);
        ((BaseItem)Miembro(frm, "BtnInfPAgos")).RaiseClick();
        var pagos = Finanzas.My.MyProject.Forms.InfPagos;
        C<IntegerInput>(pagos, "TxtRut").Value = 86081;
        C<Button>(pagos, "BtnListar").PerformClick();
        Assert.Equal("2 pagos    Total: 15.000", C<Label>(pagos, "lblTotal").Text);
        pagos.Close();
        ((BaseItem)Miembro(frm, "ButtonItem10")).RaiseClick();
        var cheques = Finanzas.My.MyProject.Forms.InfRcheques;
        C<ComboBox>(cheques, "CmbBanco").SelectedValue = banco;
        C<Button>(cheques, "BtnListar").PerformClick();
        Assert.Equal("1 cheques    Total: 55.000", C<Label>(cheques, "lblTotal").Text);
        C<CheckBox>(cheques, "ChkNulos").Checked = true;
        C<Button>(cheques, "BtnListar").PerformClick();
        Assert.Equal("1 cheques    Total: 9.000", C<Label>(cheques, "lblTotal").Text);
        cheques.Close();
        Assert.Empty(BaseDatosFixture.Mensajes);
    }
}
