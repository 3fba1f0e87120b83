/*
 * Runs the program's bank-link, movement-import, mail-template and mail-file paths against a local
 * HTTP server and the test database. BancoApiFixture picks a free loopback port, writes a JSON
 * file of four movements for account 87001-01 and starts a dotnet server process on that port,
 * waiting until it reports it is listening. Each test instance writes an ini that adds the service
 * URLs, token and master-database keys to the base ini, then loads it. Tests answer FrmMisBancos's
 * link dialog from a timer, import into FrmCartola, and check the messages, rows and written files
 * that result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Finanzas;
using Xunit;

/// <summary>Starts the bank API stand-in (stubs/Khipu) on a free port with the movements of account 87001-01 in March.</summary>
public class BancoApiFixture : IDisposable
{
    /// <summary>
    /// Today's year is shared with the test class, so the booking dates in the JSON and the cartola
    /// lines inserted by the tests fall in the same year.
    /// </summary>
    public static readonly int Agno = DateTime.Today.Year;
    public readonly int Puerto;
    private readonly Process servidor;

    public BancoApiFixture()
    {
        // Port 0 asks the OS for a free port. The listener is stopped right away so the server
        // process can bind that same port.
        var escucha = new TcpListener(IPAddress.Loopback, 0);
        escucha.Start();
        Puerto = ((IPEndPoint)escucha.LocalEndpoint).Port;
        escucha.Stop();
        // The data file name carries the port, so fixtures on different ports never write the same
        // file.
        string datos = Path.Combine(Path.GetTempPath(), "Finanzas-test-banco-" + Puerto + ".json");
        // Builds one movement object. The booking date is Agno followed by the month-day suffix,
        // and NumeroDocumento is the reference without its first character, so "R87001" gives
        // "87001".
        string M(string fecha, string indicador, int monto, string referencia) =>
            "{\"BookingDateTime\":\"" + Agno + fecha + "\",\"CreditDebitIndicator\":\"" + indicador + "\",\"TransactionInformation\":\"MOV " + referencia +
            "\",\"RutOrigen\":\"87000001-5\",\"Amount\":" + monto + ",\"NumeroDocumento\":\"" + referencia.Substring(1) + "\",\"TransactionReference\":\"" + referencia + "\"}";
        // Three movements are in March and one in April. The import only brings March: the debit
        // of 150000 and the credit of 80000 have matching hand lines, and the credit of 5000 has
        // none.
        File.WriteAllText(datos, "{\"87001-01\":[" + string.Join(",", M("-03-05", "Debit", 150000, "R87001"), M("-03-10", "Credit", 80000, "R87002"),
            M("-03-20", "Credit", 5000, "R87003"), M("-04-12", "Credit", 99000, "R87004")) + "]}");
        // Standard output is redirected so the constructor can read the server's startup lines
        // below.
        servidor = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(BaseDatosFixture.Raiz, "stubs", "Khipu", "bin", "Debug", "net10.0", "Khipu.dll") +
            "\" --port " + Puerto + " --token tk87 --data \"" + datos + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        string linea;
        // Lines are read until one contains "listening". If the process exits first, ReadLine
        // returns null and the next line throws. If the process neither prints that word nor
        // exits, the loop blocks.
        while ((linea = servidor.StandardOutput.ReadLine()) != null && !linea.Contains("listening")) { }
        if (linea == null) throw new InvalidOperationException("bank API stand-in did not start");
    }

    public void Dispose()
    {
        // Runs once, after all tests of the class. The process is killed only if it is still
        // running.
        if (!servidor.HasExited) servidor.Kill();
    }
}

/// <summary>The bank API (link and movements), SendinBlue's settings database and Outlook mail, each on its stand-in (keys 87xxx).</summary>
[Collection("BaseDatos")]
public class ServiciosExternosTests : PruebaBD, IClassFixture<BancoApiFixture>
{
    private static readonly int Agno = BancoApiFixture.Agno;

    /// <summary>Points the program at the stand-ins through the ini, as the program reads it at start.</summary>
    public ServiciosExternosTests(BancoApiFixture banco)
    {
        // Each ini is named after the port, and a new one is written for every test instance.
        string ini = Path.Combine(Path.GetTempPath(), "Finanzas-test-servicios-" + banco.Puerto + ".ini");
        // Substring(9) drops the nine characters of "SERVIDOR=". The same server is then used for
        // the master database.
        string servidor = File.ReadAllLines(BaseDatosFixture.Ini).First(l => l.StartsWith("SERVIDOR=")).Substring(9);
        // Both URL keys point at the one local port, so the link and movement calls reach the same
        // server process.
        File.WriteAllText(ini, File.ReadAllText(BaseDatosFixture.Ini) + "URL_ACCOUNTLINK=http://127.0.0.1:" + banco.Puerto + "\nURL_BANCOS=http://127.0.0.1:" + banco.Puerto +
            "\nTOKEN=tk87\nID_CONTRATO=87\nID_EMPRESA=1\nSERVIDOR_MAESTROS=" + servidor + "\nBASEDATOS_MAESTROS=Maestros\nUSUARIO_MAESTROS=sa\nPASSWORD_MAESTROS=x\n");
        Program.LeerConfiguracion(ini);
    }

    /// <summary>
    /// Depth-first walk that yields each child before its own descendants. It includes every nested
    /// control but not padre itself.
    /// </summary>
    private static IEnumerable<Control> Todos(Control padre) => padre.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Todos(c)));

    /// <summary>
    /// First throws if no control of type T matches, so a missing button fails the test at once.
    /// </summary>
    private static T Control<T>(Control padre, Func<T, bool> es) where T : Control => Todos(padre).OfType<T>().First(es);

    /// <summary>
    /// Reads a non-public instance field of o's runtime type by name. An unknown name makes
    /// GetField return null, and the call then throws.
    /// </summary>
    private static T Miembro<T>(object o, string nombre) => (T)o.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    private static string UltimoMensaje() => BaseDatosFixture.Mensajes.Last();

    private static int Entero(string sql, params object[] valores) => Convert.ToInt32(Valor(sql, valores));

    /// <summary>A bank of conBancos with its SBIF code and one account of it in cobMisBancos; answers the account's id.</summary>
    private static int Cuenta(int codban, string sbif)
    {
        // Bancos.Leer looks the bank up with a leading "0".
        Valor("INSERT INTO conBancos (idBanco, nombre, codsbif) VALUES (@p0, @p1, @p2)", "0" + codban, "BANCO " + codban, sbif);
        // The account number is codban plus "-01", e.g. 87001 gives "87001-01", which is the key
        // the JSON data file uses. SCOPE_IDENTITY returns the new row's id.
        return Entero("INSERT INTO cobMisBancos (codban, ctacorriente, nomban) VALUES (@p0, @p1, @p2); SELECT SCOPE_IDENTITY()", codban, codban + "-01", "BANCO " + codban);
    }

    /// <summary>FrmMisBancos as the main window opens it, on the account; Vincular answered with a bank user and password.</summary>
    private static void Vincular(int codban)
    {
        var f = new FrmMisBancos();
        f.Show();
        Miembro<DevComponents.Editors.IntegerInput>(f, "txtCodban").Value = codban;
        Miembro<TextBox>(f, "txtCtacorriente").Text = codban + "-01";
        // A WinForms timer only ticks while a message loop runs. Here that loop is the modal link
        // dialog opened by the Vincular click, so the timer must start before that click, which
        // blocks until the dialog closes.
        using (var reloj = new Timer { Interval = 100 })
        {
            reloj.Tick += (s, e) =>
            {
                var d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text.StartsWith("Vincular cuenta"));
                if (d == null) return;
                // The timer stops on the first tick that finds the dialog, so it is answered only
                // once.
                reloj.Stop();
                // The boxes are taken in the dialog's Controls order: the first gets the user and
                // the second the password.
                var cajas = d.Controls.OfType<TextBox>().ToList();
                cajas[0].Text = "empresa87";
                cajas[1].Text = "clave87";
                Control<Button>(d, b => b.Text == "Aceptar").PerformClick();
            };
            reloj.Start();
            Control<Button>(f, b => b.Text == "Vincular").PerformClick();
        }
        f.Close();
    }

    [Fact]
    public void CuentaVinculadaYMovimientosDelMesImportadosEnLasLineasQueCoinciden()
    {
        int banco = Cuenta(87001, "001");
        // Lines with tipoConcepto 2 pair with debits and lines with 3 pair with credits, as the
        // results below show. The 99000 line falls in March, while the 99000 movement is in April,
        // so that line stays unmatched.
        const string linea = "INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, monto) VALUES (@p0, 3, @p1, @p2, @p3, 1, 'A MANO', @p4)";
        Valor(linea, banco, Agno, new DateTime(Agno, 3, 5), 2, 150000m);
        Valor(linea, banco, Agno, new DateTime(Agno, 3, 10), 3, 80000m);
        Valor(linea, banco, Agno, new DateTime(Agno, 3, 12), 3, 99000m);

        Vincular(87001);
        // The form reports the HTTP status and the response body, and the body confirms account
        // 87001-01.
        Assert.StartsWith("Estado 200 OK: {\"status\":\"OK\",\"bank\":\"Chile\",\"account\":\"87001-01\"", UltimoMensaje());

        var cartola = new FrmCartola();
        cartola.Show();
        // Index 2 in the month list, together with the year and account set next, selects the
        // March movements.
        Miembro<ComboBox>(cartola, "cmbMes").SelectedIndex = 2;
        Miembro<ComboBox>(cartola, "cmbAgno").Text = Agno.ToString();
        Miembro<ComboBox>(cartola, "cmbMisBancos").SelectedValue = banco;
        // Lets the form handle the selection events before the import reads them.
        Application.DoEvents();
        var importar = Control<Button>(cartola, b => b.Text == "Importar movimientos");
        importar.PerformClick();
        // R87001 and R87002 land on their lines. R87003 (5000) has no line, and R87004 is outside
        // the month.
        Assert.Equal("Movimientos importados: 2    Sin línea en la cartola: 1", UltimoMensaje());
        var t = new DataTable();
        using (var da = new SqlDataAdapter("SELECT transactionReference, numDocumento, rut, descripcion, conciliado FROM finCartola WHERE id_MisBancos = @p0 ORDER BY fecha", cn))
        {
            da.SelectCommand.Parameters.AddWithValue("@p0", banco);
            da.Fill(t);
        }
        // Rows are ordered by date. The rut keeps only the digits before the dash of "87000001-5".
        // The hand line keeps an empty reference, 0 for the number and the rut, its own
        // description, and conciliado False.
        Assert.Equal(new[] { "R87001 87001 87000001 MOV R87001 True", "R87002 87002 87000001 MOV R87002 True", " 0 0 A MANO False" },
            t.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray());
        // Grid row 1 is the 80000 line; it now shows the description that came from the bank.
        Assert.Equal("MOV R87002", Miembro<DataGridView>(cartola, "DgvDetalle").Rows[1].Cells["DgvColumnDescripcion"].Value);

        // A second import finds the references already on their lines.
        importar.PerformClick();
        // Nothing new is imported, and the 5000 movement is still counted as having no line.
        Assert.Equal("Movimientos importados: 0    Sin línea en la cartola: 1", UltimoMensaje());
        cartola.Close();
    }

    [Fact]
    public void CuentaDesconocidaRespondidaConError()
    {
        // The bank row exists, but the JSON has no 87002-01 key, so the server answers 404 with an
        // error body.
        Cuenta(87002, "001");
        Vincular(87002);
        Assert.Equal("Estado 404 NotFound: {\"status\":\"ERROR\",\"message\":\"account 87002-01 not found at bank Chile\"}", UltimoMensaje());
    }

    [Fact]
    public void SendinBlueLeePlantillaParametrosYClaveDeLaBaseMaestros()
    {
        // The template is found through its subject, and the parameter row carries both a
        // parameter value and the key.
        Valor("INSERT INTO PriPlantillaEmailTransac (plantilla, subject) VALUES (87001, 'Recordatorio 87001')");
        Valor("INSERT INTO PriParametrosEmailTrans (plantilla, nombreParam, valorParam, keySendinBlue) VALUES (87001, 'NOMEMP', 'EMPRESA 87', 'xkeysib-87001')");
        var correo = new ClsSendinBlue { Subject = "Recordatorio 87001" };
        // LeerPlantilla looks up by Subject and sets TemplateId as text, hence "87001" as a
        // string.
        Assert.True(correo.LeerPlantilla());
        Assert.Equal("87001", correo.TemplateId);
        Assert.True(correo.LeerParametros());
        Assert.Equal("EMPRESA 87", correo.Params.Rows[0]["valorParam"]);
        Assert.Equal("xkeysib-87001", correo.LeerKey());
    }

    [Fact]
    public void CorreoConAdjuntoEscritoPorOutlook()
    {
        string adjunto = Path.Combine(Path.GetTempPath(), "Cartola87001.pdf");
        File.WriteAllText(adjunto, "%PDF");
        // One second is subtracted to allow for the timestamp resolution of the file system.
        var desde = DateTime.Now.AddSeconds(-1);
        var correo = new clsEmail();
        correo.SentTo("cliente87@empresa.cl");
        Assert.True(correo.SetupEmail("Cartola 87001", "<p>Adjuntamos la cartola.</p>", "cobranza87@empresa.cl"));
        correo.AddAttachement(adjunto);
        correo.Send();
        // Picks the newest file written after desde in the Finanzas-Outlook temp folder.
        var archivo = Directory.GetFiles(Path.Combine(Path.GetTempPath(), "Finanzas-Outlook")).Where(a => File.GetLastWriteTime(a) >= desde).OrderBy(File.GetLastWriteTime).Last();
        // The To line carries the third argument of SetupEmail, and the attachment is listed by
        // its full path.
        Assert.Equal(new[] { "To: cobranza87@empresa.cl", "Subject: Cartola 87001", "Attachment: " + adjunto, "", "<p>Adjuntamos la cartola.</p>" }, File.ReadAllLines(archivo));
    }
}
