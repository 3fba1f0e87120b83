/*
 * Renders reports from the main window over inserted rows, and checks the figures in the viewer's
 * text and in the printed cheque. Sql, Miembro and Linea are shared helpers that ChequesTests call
 * as well. Each report test inserts its data, triggers the report, reads StiViewerControl1's
 * rendered text through TextoDelVisor, which also closes the viewer, and compares whole lines
 * built with N and Fila. ChequesTests saves and loads the cheque template through the designer
 * under the name plantillaCheque. It then issues a cheque with Emitir and reads the PDF that the
 * print queue writes back as text.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Finanzas;
using Xunit;

/// <summary>Reports 001 and 003 rendered from the main window on rows put in the stand-in database.</summary>
[Collection("BaseDatos")]
public class InformesTests
{
    /// <summary>Runs a statement with @p0, @p1... bound to the values; returns the first column of the first row.</summary>
    internal static object Sql(string sql, params object[] valores)
    {
        using (var cn = new SqlConnection(MdlVariables.StrCon))
        using (var cmd = new SqlCommand(sql, cn))
        {
            // A null value is sent as DBNull.Value, so a SQL NULL can be inserted through a
            // parameter.
            for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            cn.Open();
            return cmd.ExecuteScalar();
        }
    }

    /// <summary>
    /// Looks a property up before a field on each type, going up the base types so that private
    /// members of base classes are found. The exception names the type and the member.
    /// </summary>
    internal static object Miembro(object o, string nombre)
    {
        var t = o.GetType();
        const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        for (; t != null; t = t.BaseType)
        {
            var p = t.GetProperty(nombre, f);
            if (p != null) return p.GetValue(o, null);
            var c = t.GetField(nombre, f);
            if (c != null) return c.GetValue(o);
        }
        throw new MissingMemberException(o.GetType().Name, nombre);
    }

    /// <summary>Text of the newest report viewer, which is then closed.</summary>
    internal static string TextoDelVisor()
    {
        // The pump lets the viewer that the click opened appear in Application.OpenForms.
        Application.DoEvents();
        var visor = Application.OpenForms.OfType<FrmVisorStimulsoft>().LastOrDefault();
        // When no viewer opened, the failure message lists the messages the application showed,
        // which usually explain why.
        Assert.True(visor != null, "no se abrió el visor: " + string.Join(" / ", BaseDatosFixture.Mensajes));
        string texto = ((Stimulsoft.Report.Viewer.StiViewerControl)Miembro(visor, "StiViewerControl1")).RenderedText;
        visor.Close();
        return texto;
    }

    internal static string Linea(string texto, string contiene)
    {
        // Lines are trimmed before matching, and the first one containing the text wins. A missing
        // line gives a readable placeholder instead of null, so an assertion fails with a clear
        // value.
        return texto.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Contains(contiene)) ?? "(sin línea " + contiene + ")";
    }

    /// <summary>
    /// Whole numbers with the culture's group separator, e.g. 1200000 becomes "1,200,000" in an
    /// English culture.
    /// </summary>
    private static string N(decimal v) { return v.ToString("#,##0"); }
    /// <summary>
    /// Joins the values with " | ", the column separator that the rendered text shows between
    /// cells.
    /// </summary>
    private static string Fila(params decimal[] v) { return string.Join(" | ", v.Select(N)); }

    [Fact]
    public void ConciliacionBancariaDesdeLaVentanaPrincipal()
    {
        DateTime hoy = DateTime.Today, antes = hoy.AddMonths(-1);
        Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, ctacontable, saldoInicial) VALUES (-903, '903-0001', 'BANCO INFORMES', '1101903', 1000000)");
        Sql("INSERT INTO finConceptos (tipo, codigo, descripcion) VALUES (2, 903, 'COMISIONES'), (3, 903, 'DEPOSITOS')");
        string banco = Sql("SELECT id_MisBancos FROM cobMisBancos WHERE codban = -903").ToString();
        const string cartola = "INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, numDocumento, monto, contabilizado) VALUES (@p0, @p1, @p2, @p3, @p4, 903, @p5, @p6, @p7, @p8)";
        // Only the deposit of the previous month is posted before this one: 1,000,000 initial plus
        // 200,000 gives the 1,200,000 expected as SALDO INICIAL.
        Sql(cartola, banco, antes.Month, antes.Year, antes, 3, "DEPOSITO ANTERIOR", 0, 200000, 1);
        Sql(cartola, banco, hoy.Month, hoy.Year, hoy, 3, "DEPOSITO CLIENTE", 0, 500000, 0);
        Sql(cartola, banco, hoy.Month, hoy.Year, hoy, 3, "DEPOSITO MENOR", 0, 20000, 0);
        // Type 1 with document number 7001 matches cheque 7001 below, which is why that cheque
        // must be missing from the uncollected list.
        Sql(cartola, banco, hoy.Month, hoy.Year, hoy, 1, "CHEQUE COBRADO", 7001, 150000, 1);
        Sql(cartola, banco, hoy.Month, hoy.Year, hoy, 2, "COMISION MANTENCION", 0, 30000, 0);
        const string cheque = "INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, fecha_ingreso, fecha_cheque, estado, monto, girador) VALUES (@p0, @p1, 0, @p2, @p2, @p3, @p4, @p5)";
        Sql(cheque, 7001, banco, hoy, 1, 150000, "PROVEEDOR UNO");
        Sql(cheque, 7002, banco, hoy, 1, 80000, "PROVEEDOR DOS");
        Sql(cheque, 7003, banco, hoy, 1, 45000, "PROVEEDOR TRES");
        // Estado 2 is the state that the report lists under CHEQUES NULOS.
        Sql(cheque, 7004, banco, hoy, 2, 10000, "CHEQUE ANULADO");
        const string compro = "INSERT INTO conComprobantes (periodo, tipo, numero, linea, mes, fecha, cuenta, debe, haber) VALUES (@p0, 903, 903, @p1, @p2, @p3, '1101903', @p4, @p5)";
        Sql("INSERT INTO conTipoComprobante (codigo, descripcion) VALUES (903, 'TRASPASOS')");
        Sql("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion) VALUES (@p0, '1101903', 'BANCO INFORMES CTA CTE')", hoy.Year);
        Sql(compro, hoy.Year, 1, hoy.Month, hoy, 500000, 0);
        Sql(compro, hoy.Year, 2, hoy.Month, hoy, 0, 150000);
        Sql(compro, hoy.Year, 3, hoy.Month, hoy, 0, 30000);
        // The rest of the test reads texts about this bank, so it first checks that ClsMisBancos
        // gives the inserted bank as the first record.
        Assert.Equal(banco, new ClsMisBancos(MdlVariables.StrCon).PrimerRegistro().ToString());

        var frm = new FrmMenuprincipal();
        frm.Show();
        BaseDatosFixture.Mensajes.Clear();
        ((DevComponents.DotNetBar.BaseItem)Miembro(frm, "BtnConciliacionBancaria")).RaiseClick();
        string texto = TextoDelVisor();
        frm.Dispose();

        Assert.Contains("Concilación Bancaria", texto);
        Assert.Contains(hoy.Month + " / " + hoy.Year, texto);
        Assert.Contains("BANCO INFORMES - 903-0001", texto);
        // Credits are 500,000 + 20,000 = 520,000 and charges 150,000 + 30,000 = 180,000, so the
        // statement balance is 1,200,000 + 520,000 − 180,000 = 1,540,000.
        Assert.EndsWith(N(1200000), Linea(texto, "SALDO INICIAL"));
        Assert.EndsWith(N(520000), Linea(texto, "MAS: ABONOS DEL MES"));
        Assert.EndsWith(N(180000), Linea(texto, "MENOS: CARGOS DEL MES"));
        Assert.EndsWith(N(1540000), Linea(texto, "SALDO SEGUN CARTOLA"));
        Assert.Contains("CHEQUES GIRADOS Y NO COBRADOS", texto);
        Assert.Contains(N(80000), Linea(texto, "PROVEEDOR DOS"));
        Assert.Contains(N(45000), Linea(texto, "PROVEEDOR TRES"));
        Assert.DoesNotContain("PROVEEDOR UNO", texto);
        // Cheques 7002 and 7003 are still outstanding, 80,000 + 45,000 = 125,000, which leaves a
        // reconciled balance of 1,540,000 − 125,000 = 1,415,000.
        Assert.EndsWith(N(125000), Linea(texto, "TOTAL CHEQUES GIRADOS"));
        Assert.EndsWith(N(1415000), Linea(texto, "SALDO CONCILIADO"));
        Assert.Contains("CHEQUES NULOS", texto);
        Assert.Contains("7004", Linea(texto, "CHEQUE ANULADO"));
        Assert.Equal("TOTAL CARGO | " + N(30000), Linea(texto, "TOTAL CARGO"));
        Assert.Equal("TOTAL ABONO | " + N(520000), Linea(texto, "TOTAL ABONO"));
        Assert.EndsWith("TRASPASOS | 903 | 1 | 1101903 | BANCO INFORMES CTA CTE | " + N(500000) + " | 0", Linea(texto, "| 903 | 1 |"));
        // The vouchers debit 500,000 and credit 150,000 + 30,000 = 180,000 to account 1101903.
        Assert.Equal("TOTALES | " + N(500000) + " | " + N(180000), Linea(texto, "TOTALES"));
        Assert.Empty(BaseDatosFixture.Mensajes);
    }

    [Fact]
    public void FlujoDeVencimientosConSusTramos()
    {
        // A fixed control date makes the ages exact: 501 is 10 days overdue, 502 is 45, 503 is
        // 100, 601 is 200 and 602 falls due 5 days later.
        var control = new DateTime(2024, 6, 30);
        Sql("INSERT INTO cobCobradores (codcob, nomcob) VALUES (9601, 'COBRADOR FLUJO')");
        Sql("INSERT INTO conCtacte (rutcte, digcte, nomcte, cobrador) VALUES (77700001, '1', 'CLIENTE UNO', 9601), (77700002, '2', 'CLIENTE DOS', 9601)");
        const string doc = "INSERT INTO conComprobantes (periodo, tipo, numero, linea, mes, fecha, cuenta, debe, haber, ctacte, tipo_docto, num_docto, vencimiento) VALUES (2024, 9, 960, @p0, 6, @p1, '1105960', @p2, @p3, @p4, 33, @p5, @p6)";
        Sql(doc, 1, control.AddDays(-40), 100000, 0, 77700001, 501, control.AddDays(-10));
        Sql(doc, 2, control.AddDays(-60), 200000, 0, 77700001, 502, control.AddDays(-45));
        Sql(doc, 3, control.AddDays(-120), 300000, 0, 77700001, 503, control.AddDays(-100));
        Sql(doc, 4, control.AddDays(-230), 50000, 0, 77700002, 601, control.AddDays(-200));
        // This credit on document 601 leaves 50,000 − 20,000 = 30,000 owing, all of it more than
        // 150 days old.
        Sql(doc, 5, control.AddDays(-5), 0, 20000, 77700002, 601, control.AddDays(-200));
        Sql(doc, 6, control.AddDays(-5), 70000, 0, 77700002, 602, control.AddDays(5));
        // The filters go on the project's default instance of the form before Informe(6) runs, and
        // the same instance is changed between the two runs.
        var f = Finanzas.My.MyProject.Forms.FrmFlujoVencimientos;
        ((DateTimePicker)Miembro(f, "DTPFechaControl")).Value = control;
        ((DevComponents.Editors.IntegerInput)Miembro(f, "TxtClienteI")).Value = 77700001;
        ((DevComponents.Editors.IntegerInput)Miembro(f, "TxtClienteF")).Value = 77700009;
        foreach (string t in new[] { "tramo1", "tramo2", "tramo3", "tramo4", "tramo5" }) ((DevComponents.Editors.IntegerInput)Miembro(f, t)).Value = 30;
        // The report reads entries of the customer account in cobParametros, so it is pointed at
        // 1105960, and finally puts it back to 0 even when rendering fails.
        Sql("UPDATE cobParametros SET ctacliente = 1105960");
        string texto, porRut;
        try
        {
            BaseDatosFixture.Mensajes.Clear();
            var frm = new FrmMenuprincipal();
            frm.Informe(6);
            texto = TextoDelVisor();
            ((CheckBox)Miembro(f, "CheckBoxX2")).Checked = true;
            frm.Informe(6);
            porRut = TextoDelVisor();
            frm.Dispose();
        }
        finally
        {
            Sql("UPDATE cobParametros SET ctacliente = 0");
        }
        // Detail: tramo6, saldo, tramo1..5, vencido; buckets of 30 days each (0-30, 31-60, 61-90, 91-120, 121-150, over 150).
        Assert.Contains("| 503 | 33 | " + Fila(0, 300000, 0, 0, 0, 300000, 0, 300000) + " |", texto);
        Assert.Contains("| 502 | 33 | " + Fila(0, 200000, 0, 200000, 0, 0, 0, 200000) + " |", texto);
        Assert.Contains("| 501 | 33 | " + Fila(0, 100000, 100000, 0, 0, 0, 0, 100000) + " |", texto);
        Assert.Contains("| 601 | 33 | " + Fila(30000, 30000, 0, 0, 0, 0, 0, 30000) + " |", texto);
        // Document 602 shows in the first bucket but adds nothing to vencido, because it is not
        // yet due.
        Assert.Contains("| 602 | 33 | " + Fila(0, 70000, 70000, 0, 0, 0, 0, 0) + " |", texto);
        // Totals: saldo, tramo1..6, vencido (the summary shows vencido first and saldo last).
        Assert.Contains("| " + Fila(600000, 100000, 200000, 0, 300000, 0, 0, 600000) + " | Total Rut", texto);
        Assert.Contains("| " + Fila(100000, 70000, 0, 0, 0, 0, 30000, 30000) + " | Total Rut", texto);
        // The collector totals add both customers: saldo 700,000, vencido 600,000 + 30,000 =
        // 630,000.
        Assert.Equal("Total Cobrador | " + Fila(700000, 170000, 200000, 0, 300000, 0, 30000, 630000), Linea(texto, "Total Cobrador"));
        Assert.Equal("Total Informe | " + Fila(630000, 170000, 200000, 0, 300000, 0, 30000, 700000), Linea(texto, "Total Informe"));
        Assert.Contains("Por Rut", porRut);
        Assert.Contains(Fila(600000, 100000, 200000, 0, 300000, 0, 0), Linea(porRut, "| CLIENTE UNO |"));
        Assert.Equal("Total Cobrador | " + Fila(700000, 170000, 200000, 0, 300000, 0, 30000, 630000), Linea(porRut, "Total Cobrador"));
        Assert.Empty(BaseDatosFixture.Mensajes);
    }
}

/// <summary>Cheque template: saved and loaded by the designer, printed by Emitir to the CUPS queue "PDF".</summary>
[Collection("BaseDatos")]
public class ChequesTests
{
    /// <summary>
    /// A minimal template whose text boxes carry the cheque fields: date, amount, payee, amount in
    /// words and number. The printed PDF is searched for these later.
    /// </summary>
    private const string Plantilla = "<StiReport Name=\"Cheque\"><Page Name=\"Page1\" Width=\"180\" Height=\"80\">"
        + "<Text Name=\"Fecha\" Left=\"120\" Top=\"8\">{DATOS CHEQUE.FECHA_CHEQUE:dd-MM-yyyy}</Text>"
        + "<Text Name=\"Monto\" Left=\"130\" Top=\"16\">{DATOS CHEQUE.MONTO_FORMATEADO_CHEQUE}</Text>"
        + "<Text Name=\"Nombre\" Left=\"20\" Top=\"26\">PAGUESE A {DATOS CHEQUE.NOMBRE_CHEQUE}</Text>"
        + "<Text Name=\"Escrito\" Left=\"20\" Top=\"34\">{DATOS CHEQUE.MONTO_ESCRITO_CHEQUE}</Text>"
        + "<Text Name=\"Numero\" Left=\"20\" Top=\"8\">CHEQUE {DATOS CHEQUE.NUMERO_CHEQUE}</Text></Page></StiReport>";

    private static FrmDiseñadorCheque AbrirDisenador()
    {
        // The Tag is the nombre_archivo under which the designer reads and writes the template in
        // VenFormatos.
        var d = new FrmDiseñadorCheque { Tag = "plantillaCheque" };
        d.Show();
        Application.DoEvents();
        return d;
    }

    [Fact]
    public void ElDisenadorGuardaYVuelveACargarLaPlantilla()
    {
        InformesTests.Sql("DELETE FROM VenFormatos WHERE nombre_archivo = 'plantillaCheque'");
        BaseDatosFixture.Mensajes.Clear();
        var d = AbrirDisenador();
        var disenador = (Stimulsoft.Report.Design.StiDesignerControl)InformesTests.Miembro(d, "designerControl1");
        // The designer control holds one TextBox with the template's text, and SaveReport stores
        // it.
        disenador.Controls.OfType<TextBox>().Single().Text = Plantilla;
        disenador.SaveReport();
        d.Close();
        var guardado = (byte[])InformesTests.Sql("SELECT archivo FROM VenFormatos WHERE nombre_archivo = 'plantillaCheque'");
        // The stored bytes must decode as UTF-8 back to exactly the template that was typed.
        Assert.Equal(Plantilla, System.Text.Encoding.UTF8.GetString(guardado));

        BaseDatosFixture.Mensajes.Clear();
        d = AbrirDisenador();
        disenador = (Stimulsoft.Report.Design.StiDesignerControl)InformesTests.Miembro(d, "designerControl1");
        Assert.Equal(Plantilla, disenador.TemplateText);
        Assert.Equal("PlantillaCheque", disenador.Report.ReportName);
        Assert.Empty(BaseDatosFixture.Mensajes);
        d.Close();
    }

    [Fact]
    public void ElDisenadorImportaLaPlantillaDeInformesEnUnaBaseNueva()
    {
        InformesTests.Sql("DELETE FROM VenFormatos WHERE nombre_archivo = 'plantillaCheque'");
        BaseDatosFixture.Mensajes.Clear();
        AbrirDisenador().Close();
        // With no stored row, opening the designer asks to load a default and stores it, so the
        // field names of the default template end up in the database.
        Assert.Equal(new[] { "¿No Existe Archivo desea Cargar Uno por Default?" }, BaseDatosFixture.Mensajes);
        var guardado = (byte[])InformesTests.Sql("SELECT archivo FROM VenFormatos WHERE nombre_archivo = 'plantillaCheque'");
        Assert.Contains("{DATOS CHEQUE.NUMERO_CHEQUE}", System.Text.Encoding.UTF8.GetString(guardado));
    }

    [Fact]
    public void EmitirImprimeElChequeMarcadoEnLaImpresoraPdf()
    {
        // The printer setting is appended only when the ini does not already read PDF, so repeated
        // runs don't add the line again.
        if (!(new CIniClass { Archivo = MdlVariables.dirini }.LeeIni("DEFAULT", "IMPRESORA_CHEQUE", "") is string i && i == "PDF"))
            System.IO.File.AppendAllText(MdlVariables.dirini, "IMPRESORA_CHEQUE=PDF\n");
        // As on a new database: no stored template, the one shipped beside the program prints.
        InformesTests.Sql("DELETE FROM VenFormatos WHERE nombre_archivo = 'plantillaCheque'");
        InformesTests.Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (904, '904-0001', 'BANCO CHEQUES')");
        var hoy = DateTime.Today;
        InformesTests.Sql("INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, fecha_ingreso, fecha_cheque, estado, monto, girador) "
            + "SELECT 0, id_MisBancos, 0, @p0, @p0, 0, 1234567, 'COMERCIAL LOS ANDES' FROM cobMisBancos WHERE codban = 904", hoy);
        // The row is found by its payee, since its number is still 0 until it is issued.
        int id = Convert.ToInt32(InformesTests.Sql("SELECT id_cheque FROM FinCheques WHERE girador = 'COMERCIAL LOS ANDES'"));

        var frm = new FrmMenuprincipal();
        frm.Show();
        var grilla = (DataGridView)InformesTests.Miembro(frm, "DgvListaCheques");
        // Runs the handler behind the ribbon item directly, which fills DgvListaCheques in the
        // main window.
        frm.GetType().GetMethod("ButtonItem34_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
        // The paying bank first, chosen as the user does (the list is filtered again); Emitir stays available.
        ((ComboBox)InformesTests.Miembro(frm, "ComboMisBancosPago")).SelectedValue = Convert.ToInt32(InformesTests.Sql("SELECT id_MisBancos FROM cobMisBancos WHERE codban = 904"));
        Assert.True(((Button)InformesTests.Miembro(frm, "BtnEmitir")).Visible);
        // Only this cheque is marked ("1") in the selection column; every other row is cleared so
        // that Emitir issues just one.
        foreach (DataGridViewRow r in grilla.Rows) r.Cells[0].Value = Convert.ToInt32(r.Cells["id_cheque"].Value) == id ? "1" : "0";
        var dialogo = Finanzas.My.MyProject.Forms.FrmNumeroChequeRango;
        // The numbering dialog is modal during Emitir, so this timer fills in the first number and
        // accepts it from inside that dialog's loop.
        var reloj = new Timer { Interval = 200 };
        reloj.Tick += (s, e) =>
        {
            if (!dialogo.Visible) return;
            reloj.Stop();
            ((TextBox)InformesTests.Miembro(dialogo, "txtNumero")).Text = "880001";
            ((Button)InformesTests.Miembro(dialogo, "BtnAceptar")).PerformClick();
        };
        reloj.Start();
        // A template row without its file: the cheque is neither numbered nor marked issued.
        InformesTests.Sql("INSERT INTO VenFormatos (nombre_archivo, archivo) VALUES ('plantillaCheque', NULL)");
        BaseDatosFixture.Mensajes.Clear();
        ((Button)InformesTests.Miembro(frm, "BtnEmitir")).PerformClick();
        // With the empty row gone, the second Emitir prints with the template shipped beside the
        // program.
        InformesTests.Sql("DELETE FROM VenFormatos WHERE nombre_archivo = 'plantillaCheque'");
        Assert.Equal(new[] { "No es Posible Imprimir Comprobante" }, BaseDatosFixture.Mensajes);
        Assert.Equal("0|0", InformesTests.Sql("SELECT CONVERT(nvarchar(20), Num_Cheque) + '|' + CONVERT(nvarchar(5), estado) FROM FinCheques WHERE id_cheque = @p0", id));

        // One second back allows for the resolution of file timestamps, so the PDF written by this
        // print is not missed.
        var desde = DateTime.Now.AddSeconds(-1);
        BaseDatosFixture.Mensajes.Clear();
        ((Button)InformesTests.Miembro(frm, "BtnEmitir")).PerformClick();
        reloj.Dispose();
        frm.Dispose();

        Assert.Equal(new[] { "Se Emitieron 1 Cheques Correctamente : 880001" }, BaseDatosFixture.Mensajes);
        Assert.Equal("880001|1", InformesTests.Sql("SELECT CONVERT(nvarchar(20), Num_Cheque) + '|' + CONVERT(nvarchar(5), estado) FROM FinCheques WHERE id_cheque = @p0", id));
        string texto = TextoImpreso(desde);
        Assert.Contains("CHEQUE 880001", texto);
        Assert.Contains(hoy.ToString("dd-MM-yyyy"), texto);
        Assert.Contains("PAGUESE A COMERCIAL LOS ANDES", texto);
        // The amount is wrapped in asterisks and ".-" and grouped as Visual Basic's FormatNumber
        // does in the current culture.
        Assert.Contains("****" + Microsoft.VisualBasic.Strings.FormatNumber(1234567, 0) + ".-", texto);
        Assert.Contains("UN MILLON DOSCIENTOS TREINTA Y CUATRO MIL QUINIENTOS SESENTA Y SIETE", texto);
    }

    /// <summary>Text of the first PDF that cups-pdf writes after the given time, once its size settles (waits up to 30 s).</summary>
    private static string TextoImpreso(DateTime desde)
    {
        // Both usual cups-pdf output folders are searched, subfolders included.
        var carpetas = new[] { "/var/spool/cups-pdf", System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF") };
        long tamaño = -1;
        for (int intento = 0; intento < 60; intento++)
        {
            System.Threading.Thread.Sleep(500);
            var pdf = carpetas.Where(System.IO.Directory.Exists).SelectMany(c => System.IO.Directory.GetFiles(c, "*.pdf", System.IO.SearchOption.AllDirectories))
                .Where(f => System.IO.File.GetLastWriteTime(f) >= desde).OrderBy(System.IO.File.GetLastWriteTime).FirstOrDefault();
            // A file is read only once two polls in a row find the same non-zero size. For
            // example, with sizes -1 then 4096, the first sighting sets 4096 and waits; the next
            // poll at 4096 goes on.
            if (pdf == null || tamaño != (tamaño = new System.IO.FileInfo(pdf).Length) || tamaño == 0) continue;
            // -layout keeps the page's columns, and "-" writes the text to standard output.
            var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            // The output is read to the end before waiting for exit, so a full pipe cannot stall
            // pdftotext.
            string texto = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return texto;
        }
        throw new Xunit.Sdk.XunitException("cups-pdf no escribió el cheque");
    }
}
