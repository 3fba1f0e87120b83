using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Finanzas;
using Xunit;

/// <summary>Runs in the program's culture (es-CL: the code writes dates and amounts as text in it) and
/// fails when a statement of the class under test reached the user as an error box.</summary>
public abstract class PruebaBD : IDisposable
{
    /// <summary>
    /// Read when the test object is built, which is after the collection fixture has loaded the ini
    /// file.
    /// </summary>
    protected readonly string cn = MdlVariables.StrCon;
    /// <summary>
    /// Baseline of the shared message log, so SinErrores sees only what this test caused and not
    /// boxes left by earlier tests.
    /// </summary>
    private readonly int mensajes = BaseDatosFixture.Mensajes.Count;
    /// <summary>
    /// Saved so Dispose can give the thread back the culture it had before the test.
    /// </summary>
    private readonly CultureInfo cultura = Thread.CurrentThread.CurrentCulture;

    /// <summary>
    /// Whichever thread runs the test gets es-CL, whatever culture it had, because the classes
    /// parse day-month-year text and comma decimals such as "1500,5".
    /// </summary>
    protected PruebaBD()
    {
        Thread.CurrentThread.CurrentCulture = new CultureInfo("es-CL");
    }

    /// <summary>
    /// Restores the earlier culture so the setting does not carry over to other work on a reused
    /// thread.
    /// </summary>
    public void Dispose() => Thread.CurrentThread.CurrentCulture = cultura;

    /// <summary>
    /// The fixture sends every MostrarMensaje call into Mensajes, so any text added since
    /// construction means the class showed a box; comparing with an empty array prints those texts
    /// when the test fails.
    /// </summary>
    protected void SinErrores() => Assert.Equal(new string[0], BaseDatosFixture.Mensajes.Skip(mensajes).ToArray());

    /// <summary>Runs a parameterized statement (@p0, @p1...) and returns its first value.</summary>
    protected static object Valor(string sql, params object[] valores)
    {
        // Each call opens and disposes its own connection, apart from the connections the
        // program's classes keep.
        using (var c = new SqlConnection(MdlVariables.StrCon))
        using (var cmd = new SqlCommand(sql, c))
        {
            // Parameters are named by position: valores[0] binds @p0, valores[1] binds @p1. One
            // name may appear several times in the SQL, as @p0 fills both cheque dates in
            // ChequeEmitido.
            for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
            c.Open();
            // ExecuteScalar gives the first column of the first row, null when there is no row and
            // DBNull.Value for a SQL NULL. Statements without a result set also go through it,
            // only for their effect.
            return cmd.ExecuteScalar();
        }
    }
}

[Collection("BaseDatos")]
public class EsquemaTests : PruebaBD
{
    /// <summary>
    /// Checks that every procedure and function the sources name exists in the database that the
    /// shipped scripts build.
    /// </summary>
    [Fact]
    public void CadaProcedimientoYFuncionQueElProgramaNombraExisteEnLaBase()
    {
        // Directory.GetFiles without a search option is not recursive, so only .cs files directly
        // under each project's src folder are read. When the [dbo].[name]( form matches, group 1
        // holds the bare name; otherwise the whole sp_ word is taken.
        var nombres = new[] { "Reports/cobFlujoVencto", "Finanzas", "Reports/FinConciliacionBancaria" }
            .SelectMany(d => Directory.GetFiles(Path.Combine(BaseDatosFixture.Raiz, d, "src"), "*.cs"))
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"\bsp_\w+|\[dbo\]\.\[(\w+)\]\(", RegexOptions.IgnoreCase).Cast<Match>())
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value)
            // Report data-source names (sp_conAnalisisCtaCte, sp_Fin_SaldoInicial...) are aliases inside the report, not procedures.
            .Where(n => !n.EndsWith("DataSource") && n != "sp_conAnalisisCtaCte" && n != "sp_Fin_SaldoInicial")
            .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        // Guards the scan itself: if the paths or the pattern stopped matching, the list could be
        // empty and the next assertion would pass with nothing checked.
        Assert.Contains("CentroCostoDocumento", nombres);
        // OBJECT_ID returns NULL for a name with no object, so the array lists exactly the missing
        // names. The dbo. prefix matches the schema in the bracketed pattern.
        Assert.Equal(new string[0], nombres.Where(n => Valor("SELECT OBJECT_ID(@p0)", "dbo." + n) is DBNull).ToArray());
    }
}

/// <summary>
/// Each test writes rows through one class, reads them back through other lookups of the same
/// class, and deletes them.
/// </summary>
[Collection("BaseDatos")]
public class BancosTests : PruebaBD
{
    [Fact]
    public void MiBanco()
    {
        // Every key field is text; SaldoInicial is the one decimal and comes back unchanged.
        var b = new ClsMisBancos(cn) { codban = "94", ctacorriente = "94-001", nomban = "BANCO SUR", cuenta = "110201", nomejecutivo = "ANA", fonoejecutivo = "22223333", SaldoInicial = 1500000m, mes = "1", agno = "2094", cuentaafecha = "110202", itemgasto = "0", tipodocto = "0" };
        Assert.True(b.Grabar());
        var l = new ClsMisBancos(cn) { codban = "94", ctacorriente = "94-001" };
        // Looks the account up by bank code and account number. The Leer(true) below is given only
        // id_misbancos and must still find the row.
        Assert.True(l.Leer(false, true));
        Assert.Equal("BANCO SUR", l.nomban);
        Assert.Equal(1500000m, l.SaldoInicial);
        var i = new ClsMisBancos(cn) { id_misbancos = l.id_misbancos };
        Assert.True(i.Leer(true));
        Assert.Equal("110201", i.cuenta);
        // The default flag is checked in both directions: false at first, true after
        // EstablecerComoDefault, and false again after QuitarDefault.
        Assert.False(l.EsDefault());
        Assert.True(l.EstablecerComoDefault());
        Assert.True(l.EsDefault());
        // While this account holds the flag, ExisteOtroDefault is expected to report no other
        // default account.
        Assert.False(l.ExisteOtroDefault());
        Assert.True(l.QuitarDefault());
        Assert.False(l.EsDefault());
        Assert.True(l.Borrar());
        // A new object with the same keys must not find the row, which proves Borrar removed it.
        Assert.False(new ClsMisBancos(cn) { codban = "94", ctacorriente = "94-001" }.Leer());
        SinErrores();
    }

    [Fact]
    public void LineaDeCartola()
    {
        // A statement line for bank id 9401. Its document number lets BuscaCheque find the line
        // again by bank and number.
        var k = new ClsCartola(cn)
        {
            id_MisBancos = 9401, mes = 3, agno = 2094, fecha = new DateTime(2094, 3, 5), tipoConcepto = 1, concepto = 9401, descripcion = "CHEQUE 940001",
            numDocumento = 940001, rut = 0, monto = 150000m, id_rendicion = "0", tipoCompro = "0", numCompro = "0", fecCompro = "", contabilizado = "0"
        };
        Assert.True(k.Grabar());
        var b = new ClsCartola(cn) { id_MisBancos = 9401, numDocumento = 940001 };
        Assert.True(b.BuscaCheque(false));
        Assert.Equal(150000m, b.monto);
        // A third object is given only the identity that BuscaCheque filled in, so LeerCartola
        // reads by id.
        var l = new ClsCartola(cn) { id = b.id };
        Assert.True(l.LeerCartola());
        Assert.Equal("CHEQUE 940001", l.descripcion);
        Assert.Equal(new DateTime(2094, 3, 5), l.fecha);
        Assert.False(l.Centralizado());
        // MarcaCentralizado takes the ids as text, the voucher type, the voucher number and its
        // date. The same object, not read again, then reports Centralizado and numCompro "55".
        Assert.True(l.MarcaCentralizado(b.id.ToString(), "2", "55", new DateTime(2094, 3, 31)));
        Assert.True(l.Centralizado());
        Assert.Equal("55", l.numCompro);
        Assert.True(l.Borrar());
        // Once Borrar has run, reading by the same id fails.
        Assert.False(new ClsCartola(cn) { id = b.id }.LeerCartola());
        SinErrores();
    }

    [Fact]
    public void ChequeEmitido()
    {
        // The cheque row is put in with SQL rather than through the class, and @p0 fills both
        // fecha_ingreso and fecha_cheque.
        Valor("INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, concepto_pago, fecha_ingreso, fecha_cheque, estado, monto, glosa) VALUES (940001, 9402, 94000011, 1, @p0, @p0, 1, 250000, 'PAGO FACTURA')", new DateTime(2094, 3, 10));
        var c = new Clscancelaciones(cn) { Id_misbancos = 9402, Num_Cheque = 940001 };
        Assert.True(c.LeerCheque(false));
        // monto comes back as a double, so the expected value is 250000d.
        Assert.Equal(250000d, c.monto);
        Assert.Equal(new DateTime(2094, 3, 10), c.Fecha_cheque);
        // With cheque 940001 on file for bank 9402, UltimoCheque is expected to give "940002", one
        // above the highest number.
        Assert.Equal("940002", new Clscancelaciones(cn) { Id_misbancos = 9402 }.UltimoCheque());
        c.tipoCompro = 2;
        c.numCompro = 77;
        c.fecCompro = new DateTime(2094, 3, 31);
        // ComprobanteCheque marks the cheques listed in loscheques with the voucher type, number
        // and date set above. Reading by Id_cheque then shows contabilizado 1 and voucher 77, both
        // as long.
        c.loscheques = "940001";
        Assert.True(c.ComprobanteCheque());
        var l = new Clscancelaciones(cn) { Id_cheque = c.Id_cheque };
        Assert.True(l.LeerCheque(true));
        Assert.Equal(1L, l.contabilizado);
        Assert.Equal(77L, l.numCompro);
        // Cleanup by bank id, which removes every cheque of bank 9402.
        Valor("DELETE FROM FinCheques WHERE id_misbancos = 9402");
        SinErrores();
    }

    [Fact]
    public void NominaDePago()
    {
        // The payroll class takes all fields as text, dates as day-month-year.
        var n = new MovPagElec(cn) { cuentabanco = "9403", nomina = "9401", fechanom = "05-03-2094", concepto = "9401", tipo = "33", numero = "940001", fechaemi = "01-03-2094", rut = "94000006", monto = "120000" };
        Assert.True(n.GrabarNomina());
        var l = new MovPagElec(cn) { nomina = "9401" };
        Assert.True(l.LeerNomina(true));
        Assert.Equal("9403", l.cuentabanco);
        Assert.Equal("33", l.tipo);
        // ConCheque is false until id_cheque is set with SQL, then true on the same object, so it
        // reads the database on each call.
        Assert.False(l.ConCheque());
        Valor("UPDATE finNomina SET id_cheque = 9401 WHERE nomina = 9401");
        Assert.True(l.ConCheque());
        // LeerNomina(false) is given the full set of line keys instead of only the payroll number.
        Assert.True(new MovPagElec(cn) { nomina = "9401", cuentabanco = "9403", tipo = "33", numero = "940001", rut = "94000006" }.LeerNomina(false));
        // The amount is checked in the table itself: the text "120000" is stored as 120000.
        Assert.Equal(120000m, Convert.ToDecimal(Valor("SELECT monto FROM finNomina WHERE nomina = 9401")));
        Assert.True(n.BorrarLineaNomina());
        // After BorrarLineaNomina, reading by payroll number finds nothing.
        Assert.False(new MovPagElec(cn) { nomina = "9401" }.LeerNomina(true));
        SinErrores();
    }

    [Fact]
    public void Factoring()
    {
        // Factoring record with monto and saldo both 500000; monto and saldo read back as long.
        var f = new ClsFactoring(cn)
        {
            codpago = "3", numero = "940001", fechaemision = new DateTime(2094, 3, 1), rutcte = 94000007, cuenta = "110501", monto = 500000, glosa = "FACTORING 940001",
            uninegocio = 1, rut = 94000007, tipodocto = 33, numdocto = 940001, fvencimiento = new DateTime(2094, 4, 30), saldo = 500000, loging = "prueba", fecing = new DateTime(2094, 3, 1)
        };
        Assert.True(f.GrabarFactoring());
        var l = new ClsFactoring(cn) { numero = "940001" };
        Assert.True(l.Leer());
        Assert.Equal(500000L, l.monto);
        Assert.Equal(new DateTime(2094, 4, 30), l.fvencimiento);
        l.saldo = 0;
        l.glosa = "PAGADO";
        Assert.True(l.ActualizarFactoring());
        // A new object is read so that the updated saldo 0 and glosa come from the database and
        // not from l.
        var r = new ClsFactoring(cn) { numero = "940001" };
        Assert.True(r.Leer());
        Assert.Equal(0L, r.saldo);
        Assert.Equal("PAGADO", r.glosa);
        // The class's own delete method is not used here; SQL removes the row by number.
        Valor("DELETE FROM finFactoring WHERE numero = 940001");
        SinErrores();
    }
}

/// <summary>
/// Collection tests: document 940001 of type 33 is stored for a rut that differs in each test, then
/// paid, deposited or followed up.
/// </summary>
[Collection("BaseDatos")]
public class CobranzaTests : PruebaBD
{
    /// <summary>
    /// A payment of 30000 against document 940001 of type 33. idPago and serie differ per test so
    /// each payment can be found again by them.
    /// </summary>
    private Clscancelaciones Pago(string rut, int idPago, string serie) => new Clscancelaciones(cn)
    {
        ID = "0", IdPago = idPago, ndocumento = 940001, tipo = 33, rut = rut, dv = "1", fpago = 1, monto = 30000, totpag = 30000, serie = serie, banco = "1",
        fecha = new DateTime(2094, 3, 12), fechamov = new DateTime(2094, 3, 12), glosa = "ABONO"
    };

    /// <summary>
    /// Stores document 940001 of type 33 with debe 80000, haber 0 and the given saldo, and fails
    /// the test if Grabar returns false.
    /// </summary>
    private void Documento(string rut, string saldo) => Assert.True(new DoctosClientes(cn)
    {
        rut = rut, tipo = "33", numero = "940001", dv = "1", fechaemi = "01-03-2094", fechaven = "31-03-2094", debe = "80000", haber = "0", saldo = saldo, costo = "0"
    }.Grabar());

    [Fact]
    public void Anticipo()
    {
        var a = new ClsAnticipos(cn) { rut = 94000002, monto = 45000, fechamov = new DateTime(2094, 3, 3), fechapago = new DateTime(2094, 3, 3), fecvencimiento = new DateTime(2094, 3, 3), tipo = 1, codpag = 1, numero = 55, comentario = "ANTICIPO OBRA" };
        Assert.True(a.Grabar());
        // Grabar fills id_anticipo on the object, and the test needs it to be positive.
        Assert.True(a.id_anticipo > 0);
        var l = new ClsAnticipos(cn) { id_anticipo = a.id_anticipo };
        Assert.True(l.LeerAnticipo());
        Assert.Equal(45000, l.monto);
        Assert.Equal("ANTICIPO OBRA", l.comentario);
        // A new advance reads back with centralizado "n". After MarcaCentralizado it reads "s"
        // with comprocontable 56.
        Assert.Equal("n", l.centralizado);
        Assert.Equal(new DateTime(2094, 3, 3), l.fechamov);
        Assert.True(l.MarcaCentralizado(a.id_anticipo.ToString(), "2", "56", new DateTime(2094, 3, 31)));
        // Read again on the same object to pick up the marked row; the return value is not
        // checked.
        l.LeerAnticipo();
        Assert.Equal("s", l.centralizado);
        Assert.Equal(56, l.comprocontable);
        Assert.True(l.Eliminar());
        Assert.False(new ClsAnticipos(cn) { id_anticipo = a.id_anticipo }.LeerAnticipo());
        SinErrores();
    }

    [Fact]
    public void PagoDeDocumento()
    {
        Documento("94000003", "80000");
        var p = Pago("94000003", 94001, "P94");
        Assert.True(p.Grabar());
        // Saldo after the payment: debe 80000 minus the 30000 paid gives 50000.
        Assert.Equal(50000L, p.Leesaldo(940001, 33, 94000003, "1"));
        // Series P94 with the rut finds one payment now and none once Borrar has run.
        Assert.Equal(1L, p.Leepagos("P94", 1, 94000003));
        var d = new DoctosClientes(cn) { rut = "94000003", tipo = "33", numero = "940001" };
        Assert.True(d.Leer());
        // haber is text and holds the 30000 paid.
        Assert.Equal(30000m, decimal.Parse(d.haber));
        var i = new Clscancelaciones(cn) { IdPago = 94001 };
        // Reading by idPago fills ID, which MarcaCentralizacionPagos and the direct SQL check use.
        Assert.True(i.LeerPorIdPago());
        Assert.True(i.MarcaCentralizacionPagos("2", i.ID, "2", "57", new DateTime(2094, 3, 31)));
        // comprocontable is read from the table: voucher 57 was written on that payment row.
        Assert.Equal(57, Convert.ToInt32(Valor("SELECT comprocontable FROM cobPagoDocumentos WHERE id = @p0", int.Parse(i.ID))));
        // These are set on i before Borrar and match the values the payment was saved with.
        i.banco = "1";
        i.serie = "P94";
        i.rut = "94000003";
        i.fecha = new DateTime(2094, 3, 12);
        Assert.True(i.Borrar());
        Assert.Equal(0L, p.Leepagos("P94", 1, 94000003));
        Assert.True(d.Leer());
        // After Borrar the document's saldo is back to the full 80000.
        Assert.Equal(80000m, decimal.Parse(d.saldo));
        // Cleanup through the procedure with rut, dv, number and type.
        Valor("EXEC sp_cobDocumentosDel 94000003, '1', 940001, 33");
        SinErrores();
    }

    [Fact]
    public void Deposito()
    {
        Documento("94000008", "80000");
        Assert.True(Pago("94000008", 94002, "D94").Grabar());
        var i = new Clscancelaciones(cn) { IdPago = 94002 };
        Assert.True(i.LeerPorIdPago());
        // Links the payment found by idPago (i.ID) to deposit folio 9401.
        var d = new ClsDepositos(cn) { ID = i.ID, foliodep = 9401, bancodep = "9404", numerodep = "940001", fechadep = "15-03-2094", conceptoDeposito = 1 };
        Assert.True(d.actualizar(1, "s"));
        var l = new ClsDepositos(cn) { foliodep = 9401 };
        Assert.True(l.Leer());
        Assert.Equal("940001", l.numerodep);
        Assert.Equal(1, l.conceptoDeposito);
        var b = new ClsDepositos(cn) { foliodep = 9401 };
        Assert.True(b.BuscaDeposito());
        Assert.Equal("9404", b.bancodep);
        // fechadep comes back as text; parsed under es-CL, it must equal the date saved from
        // "15-03-2094".
        Assert.Equal(new DateTime(2094, 3, 15), DateTime.Parse(b.fechadep));
        // The lookup by number, bank and date is expected to return 1: the one payment linked
        // above.
        Assert.Equal(1, new ClsDepositos(cn) { numerodep = "940001", bancodep = "9404", fechadep = "15-03-2094" }.Doctos_Deposito());
        var u = new ClsDepositos(cn);
        // UltimoFolio fills foliodep, which must be at least 9401 now that this folio exists.
        Assert.True(u.UltimoFolio());
        Assert.True(u.foliodep >= 9401);
        i.banco = "1";
        i.serie = "D94";
        i.rut = "94000008";
        i.fecha = new DateTime(2094, 3, 12);
        // Deleting the payment is expected to remove its deposit, so folio 9401 no longer reads.
        Assert.True(i.Borrar());
        Assert.False(new ClsDepositos(cn) { foliodep = 9401 }.Leer());
        Valor("EXEC sp_cobDocumentosDel 94000008, '1', 940001, 33");
        SinErrores();
    }

    [Fact]
    public void DocumentoYGestion()
    {
        Documento("94000004", "80000");
        var d = new DoctosClientes(cn) { rut = "94000004", tipo = "33", numero = "940001" };
        Assert.True(d.Leer());
        Assert.Equal(80000m, decimal.Parse(d.debe));
        // fechaven comes back as day-month-year text and must parse back to the due date that was
        // saved.
        Assert.Equal(new DateTime(2094, 3, 31), DateTime.Parse(d.fechaven));
        // Finding no follow-up leaves the document stored: Grabar updates it rather than inserting it again.
        Assert.False(d.LeerGestiones());
        d.debe = d.saldo = "80000";
        d.haber = "0";
        // Grabar is called with the amounts the document was stored with, so the row keeps its
        // values.
        Assert.True(d.Grabar());
        // A follow-up entry for the document, keyed by rut, type and number, with its own dates
        // and type codes.
        var g = new DoctosClientes(cn) { rut = "94000004", tipo = "33", numero = "940001", id = "0", glosa = "LLAMAR AL CONTADOR", fechages = new DateTime(2094, 3, 10), fechacom = new DateTime(2094, 3, 15), cheque = 0, tipogestion = 1, cobrador = 1 };
        Assert.True(g.GrabarGestion());
        var lg = new DoctosClientes(cn) { rut = "94000004", tipo = "33", numero = "940001" };
        // LeerGestiones fills glosa and id from the entry. That id alone then reads the entry
        // through LeerGestion.
        Assert.True(lg.LeerGestiones());
        Assert.Equal("LLAMAR AL CONTADOR", lg.glosa);
        var ig = new DoctosClientes(cn) { id = lg.id };
        Assert.True(ig.LeerGestion());
        Assert.Equal("94000004", ig.rut);
        Assert.Equal(new DateTime(2094, 3, 10), ig.fechages);
        Assert.True(ig.BorrarGestion());
        // Once BorrarGestion has run, the document has no follow-up left.
        Assert.False(new DoctosClientes(cn) { rut = "94000004", tipo = "33", numero = "940001" }.LeerGestiones());
        // DoctosClientes.Borrar deletes every document (no WHERE), so the test removes its own row.
        Valor("EXEC sp_cobDocumentosDel 94000004, '1', 940001, 33");
        // d.Leer fails once the procedure has removed the document.
        Assert.False(d.Leer());
        SinErrores();
    }

    [Fact]
    public void Socio()
    {
        // Member record keyed by numerosocio 9401; rutsoc and nacimiento are checked after reading
        // it back.
        var s = new ClsSocios(cn)
        {
            fecha = new DateTime(2094, 3, 1), rutsoc = 94000005, digsoc = "3", numerosocio = 9401, apepat = "ROJAS", apemat = "SOTO", nombres = "MARIA",
            centrocosto = 1, numlicencia = "0", tipopago = 1, nacimiento = new DateTime(1980, 5, 20), sexo = 2, celular = 912345678, estado = 0,
            fecentregasello = new DateTime(2094, 3, 1), fallecido = new DateTime(1900, 1, 1)
        };
        Assert.True(s.GrabarSocios());
        var l = new ClsSocios(cn) { numerosocio = 9401 };
        Assert.True(l.Leer());
        Assert.Equal("MARIA", l.nombres);
        Assert.Equal(94000005, l.rutsoc);
        Assert.Equal(new DateTime(1980, 5, 20), l.nacimiento);
        // estado and numaprob are changed on the read object and written by ActualizaAprobacion. A
        // fresh read confirms both.
        l.estado = 2;
        l.numaprob = "A94";
        Assert.True(l.ActualizaAprobacion());
        var a = new ClsSocios(cn) { numerosocio = 9401 };
        Assert.True(a.Leer());
        Assert.Equal(2, a.estado);
        Assert.Equal("A94", a.numaprob);
        Assert.True(a.eliminarSocios());
        // After eliminarSocios, the member number no longer reads.
        Assert.False(new ClsSocios(cn) { numerosocio = 9401 }.Leer());
        SinErrores();
    }

    [Fact]
    public void Inscripcion()
    {
        // Registration keyed by correlativo 9401 for member 9401, for 25000.
        var i = new ClsInscripciones(cn) { correlativo = 9401, numsocio = 9401, fecha = new DateTime(2094, 3, 2), rutsoc = 94000005, digsoc = "3", tipodocto = 39, unineg = 1, concepto = 1, monto = 25000m };
        Assert.True(i.GrabarInscripcion());
        var l = new ClsInscripciones(cn) { correlativo = 9401 };
        Assert.True(l.LeerInscripcion());
        Assert.Equal(25000m, l.monto);
        Assert.Equal(new DateTime(2094, 3, 2), l.fecha);
        // A new registration starts with contabilizado 0.
        Assert.Equal(0, l.contabilizado);
        // The accounting fields are set on the read object, saved with ActualizarInscripcion, and
        // checked with a new read.
        l.contabilizado = 1;
        l.tipo = 2;
        l.correlativocontab = 58;
        Assert.True(l.ActualizarInscripcion());
        var r = new ClsInscripciones(cn) { correlativo = 9401 };
        Assert.True(r.LeerInscripcion());
        Assert.Equal(58, r.correlativocontab);
        Assert.True(r.eliminarInscripcion());
        // After eliminarInscripcion, reading by correlativo fails.
        Assert.False(new ClsInscripciones(cn) { correlativo = 9401 }.LeerInscripcion());
        SinErrores();
    }
}

[Collection("BaseDatos")]
public class ContabilidadYArriendosTests : PruebaBD
{
    [Fact]
    public void ComprobanteContable()
    {
        // Header fields shared by both lines. GrabarComprobante runs once per line, and only the
        // line fields change between calls.
        var c = new ClsComprobante(cn) { tipo = "9", clasificacion = "1", numero = "9401", fecha = "31-03-2094", glosa = "CENTRALIZACION", Fecing = DateTime.Now, sistema = "FIN", item = "0", analisis = "0", moneda = "0", tasa_cambio = "1" };
        // Amounts are text with a comma decimal, read under es-CL as 1500.5. Line one's debe
        // equals line two's haber, so the voucher balances.
        c.linea = "1"; c.cuenta = "110101"; c.debe = "1500,5"; c.haber = "0"; c.ctacte = "94000012"; c.tipo_docto = "33"; c.num_docto = "940001"; c.vencimiento = "30-04-2094"; c.glosa_linea = "CLIENTE";
        Assert.True(c.GrabarComprobante());
        c.linea = "2"; c.cuenta = "410101"; c.debe = "0"; c.haber = "1500,5"; c.ctacte = "0"; c.tipo_docto = "0"; c.num_docto = "0"; c.vencimiento = ""; c.glosa_linea = "VENTA";
        Assert.True(c.GrabarComprobante());
        var l = new ClsComprobante(cn) { tipo = "9" };
        int tipo = 9, numero = 9401;
        // LeerComprobante takes type and number by ref, plus the year. It fills the header and, as
        // the assertions show, the first line's cuenta and debe.
        Assert.True(l.LeerComprobante(ref tipo, ref numero, 2094));
        Assert.Equal("CENTRALIZACION", l.glosa);
        Assert.Equal("110101", l.cuenta);
        Assert.Equal(1500.5m, decimal.Parse(l.debe));
        // The last number for the year is at least the number just saved.
        Assert.True(l.UltimoDocto("2094") >= 9401);
        l.numero = "9401";
        // ExisteDocto works on the number set on the object just before the call.
        Assert.True(l.ExisteDocto("2094", 1));

        // Voucher 9402 is written through the posting class. LeerComprobante must then find it
        // like the one saved above.
        var z = new Clscentralizacion(cn) { periodo = 2094, mes = 3, tipo = 9, numero = 9402, linea = 1, clasificacion = 1, fecha = new DateTime(2094, 3, 31), glosa = "INSCRIPCIONES", cuenta = 110501, debe = 25000m, ctacte = 94000005, tipo_docto = 39, num_docto = 9401, vencimiento = new DateTime(2094, 3, 31), uni_negocio = 1, tasa_cambio = 1m, sistema = "FIN" };
        Assert.True(z.centralizaGrillaInscripciones());
        tipo = 9; numero = 9402;
        Assert.True(new ClsComprobante(cn).LeerComprobante(ref tipo, ref numero, 2094));

        foreach (string n in new[] { "9401", "9402" })
        {
            // ProcesaDesc for each type and number removes the voucher, so LeerComprobante then
            // finds nothing.
            Assert.True(new Clscentralizacion(cn) { tcompro = "9", ncompro = n }.ProcesaDesc(2094));
            // tipo still holds 9; numero is set again each time because LeerComprobante takes it
            // by ref.
            numero = int.Parse(n);
            Assert.False(new ClsComprobante(cn).LeerComprobante(ref tipo, ref numero, 2094));
        }
        SinErrores();
    }

    [Fact]
    public void Propiedad()
    {
        var p = new ClsPropiedad(cn)
        {
            Id = 9401, Descripcion = "DEPTO 101", IdTipoBien = 1, Contribucion = 1, FecContribuciones = "01-04-2094", MontoContribuciones = "120000", TipoDepreciacion = 1,
            VidaUtil = "20", ValorBien = "90000000", VidaUtilAcelerada = "10", ValorBienAcelerada = "0", Direccion = "LOS LEONES 55", IdComuna = 13101, IdRegion = 13,
            RutPropietario = 94000013, NombrePropietario = "INVERSIONES SUR", ValorArriendo = "350000", MonedaArriendo = 1, Rol = "94-1", Loging = "prueba",
            Feching = "01-03-2094", Logmod = "prueba", Fechmod = "01-03-2094", Idsucursal = 1, Idunidad = 1, Idvendedor = 1, Comentario = "",
            CantMetros = "80", CantHabitaciones = "2", CantEstacionamientos = "2"
        };
        // The result is cast to bool before it is asserted, as for PropiedadLeer.
        Assert.True((bool)p.GrabarPropiedad(1));
        var l = new ClsPropiedad(cn) { Id = 9401 };
        Assert.True((bool)l.PropiedadLeer());
        Assert.Equal("DEPTO 101", l.Descripcion);
        Assert.Equal(94000013, l.RutPropietario);
        // Amounts come back as text and are parsed under es-CL.
        Assert.Equal(350000m, decimal.Parse(l.ValorArriendo));
        Assert.Equal(80m, decimal.Parse(l.CantMetros));
        Assert.True(l.EliminarPropiedad());
        // After EliminarPropiedad, reading by Id fails.
        Assert.False((bool)new ClsPropiedad(cn) { Id = 9401 }.PropiedadLeer());
        SinErrores();
    }

    [Fact]
    public void ContratoYSuDeuda()
    {
        var c = new ClsContrato(cn)
        {
            NumContrato = 94081, Descripcion = "ARRIENDO DEPTO 101", RutArrendatario = "94000009", NombreArrendatario = "PEDRO PEREZ", RutCodeudor = "", NombreCodeudor = "",
            FecContrato = "01-02-2024", FecInicioArriendo = "01-03-2024", ValorGarantia = "350000", MonedaGarantia = 1, Activo = 1, TotalCanon = "350000", FechaVencimiento = 5,
            UniNeg = 1, MontoArriendo = "350000", MonedaArriendo = 1, Paridad = "1", Loging = "prueba", Feching = "01-02-2024", Logmod = "prueba", Fechmod = "01-02-2024", Idsucursal = 1
        };
        // Contract 94081 with monthly amount 350000; the name, due day and Total are checked after
        // reading it back.
        Assert.True((bool)c.GrabarContrato(1));
        var l = new ClsContrato(cn) { NumContrato = 94081 };
        Assert.True((bool)l.ContratoLeer());
        Assert.Equal("PEDRO PEREZ", l.NombreArrendatario);
        Assert.Equal(5, l.FechaVencimiento);
        Assert.Equal(350000m, decimal.Parse(l.Total));
        // ValidarEliminarContrato is false while the contract has no movements, true once a debt
        // row exists, and false again after the movements are deleted.
        Assert.False(l.ValidarEliminarContrato());

        // A debt for contract 94081 in a period and month. GrabarDeuda writes an arrMovimientos
        // row.
        var d = new ClsContrato(cn) { Periodo = 2094, Mes = 3, Fecha = "05-03-2094", NumContrato = 94081, TotalCanon = "350000", concepto = "ARRIENDO MARZO", idConcepto = 1, Paridad = "1" };
        Assert.True((bool)d.GrabarDeuda());
        Assert.True(l.ValidarEliminarContrato());
        // numDoc is not on the object, so it is read from arrMovimientos by contract number.
        int numDoc = Convert.ToInt32(Valor("SELECT numDoc FROM arrMovimientos WHERE numeroContrato = 94081"));
        l.NumComprobante = 88;
        Assert.True((bool)l.ActualizarComprobante(numDoc));
        // The voucher number set on l is checked in the table.
        Assert.Equal(88, Convert.ToInt32(Valor("SELECT numComprobante FROM arrMovimientos WHERE numDoc = @p0", numDoc)));
        Assert.True((bool)l.EliminarMovimientos(numDoc));
        Assert.False(l.ValidarEliminarContrato());
        // Deleting the contract is last, once its movements are gone.
        Assert.True(l.EliminarContrato());
        Assert.False((bool)new ClsContrato(cn) { NumContrato = 94081 }.ContratoLeer());
        SinErrores();
    }
}
