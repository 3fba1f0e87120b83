/*
 * Runs each listing the program offers against rows that the test inserts. It covers cheques, bank
 * statements, supplier and customer payments, advances, collection visits, members, properties,
 * leases, payrolls, cheque printing and rendición detail. Most tests then change one filter value
 * and check that the row drops out. Filtro builds the filter dictionaries, Consulta runs procedure
 * text with positional @p parameters, and Filas picks the rows that belong to the test. cn, Valor
 * and SinErrores come from PruebaBD.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Finanzas;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Xunit;

/// <summary>The listing procedures, called the way the main window calls them, over rows each test puts in.</summary>
[Collection("BaseDatos")]
public class ListadosTests : PruebaBD
{
    /// <summary>
    /// Keys and values alternate, so Filtro("a", "1", "b", "2") gives {a: "1", b: "2"}; a repeated
    /// key keeps the later value, and an odd count throws IndexOutOfRangeException on the last key
    /// because i + 1 runs past the end.
    /// </summary>
    private static Dictionary<string, string> Filtro(params string[] claveValor)
    {
        var d = new Dictionary<string, string>();
        for (int i = 0; i < claveValor.Length; i += 2) d[claveValor[i]] = claveValor[i + 1];
        return d;
    }

    /// <summary>
    /// Compares both sides as strings, so an int argument matches an int, bigint or decimal-free
    /// numeric column: 9501 and a bigint 9501 both become "9501". Only the first table is searched,
    /// and the NotEmpty check fails the test clearly when the procedure returns no result set at
    /// all.
    /// </summary>
    private static DataRow[] Filas(DataSet ds, string columna, object valor)
    {
        Assert.NotEmpty(ds.Tables.Cast<DataTable>());
        return ds.Tables[0].Rows.Cast<DataRow>().Where(r => Convert.ToString(r[columna]) == Convert.ToString(valor)).ToArray();
    }

    private static DataSet Consulta(string sql, params object[] valores)
    {
        var ds = new DataSet();
        using (var c = new SqlConnection(MdlVariables.StrCon))
        using (var da = new SqlDataAdapter(sql, c))
        {
            for (int i = 0; i < valores.Length; i++) da.SelectCommand.Parameters.AddWithValue("@p" + i, valores[i]);
            da.Fill(ds);
        }
        return ds;
    }

    /// <summary>
    /// Saves one customer document of 80000 with the whole amount outstanding; tests that pay part
    /// of it check the balance that is left of this figure.
    /// </summary>
    private void Documento(string rut, string tipo = "33") => Assert.True(new DoctosClientes(cn)
    {
        rut = rut, tipo = tipo, numero = "950001", dv = "1", fechaemi = "01-02-2095", fechaven = "28-02-2095", debe = "80000", haber = "0", saldo = "80000", costo = "0"
    }.Grabar());

    /// <summary>
    /// The check digit is always '1', which is why the expected rut columns end in "-1".
    /// </summary>
    private void Cliente(int rut, string nombre, int cobrador = 0) =>
        Valor("INSERT INTO conCtacte (rutcte, digcte, nomcte, cobrador) VALUES (@p0, '1', @p1, @p2)", rut, nombre, cobrador);

    [Fact]
    public void ChequesEmitidosYNulos()
    {
        // The concept gives the listing its desc_concepto; the two cheques on the same bank differ
        // in estado and in having a girador.
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (1, 9501, 'ARRIENDO OFICINA', '420201')");
        Valor("INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, concepto_pago, fecha_ingreso, fecha_cheque, estado, monto, girador) VALUES (950001, 9501, 95000010, 9501, @p0, @p0, 1, 90000, 'JUAN SOTO')", new DateTime(2095, 2, 3));
        Valor("INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, concepto_pago, fecha_ingreso, fecha_cheque, estado, monto) VALUES (950002, 9501, 95000010, 9501, @p0, @p0, 2, 10000)", new DateTime(2095, 2, 4));
        // February range for this bank, with Nulos 0. The single matching row shows the girador
        // coming back as nomcte and the concept description joined from finConceptos.
        var f = Filtro("FecIni", "01-02-2095", "FecFin", "28-02-2095", "id_misbancos", "9501", "Estado", "1", "Nomina", "0", "Nulos", "0", "Rut", "0", "concepto", "", "tipo", "0", "contabilizado", "2");
        var ds = new Clscancelaciones(cn).ListadoCheques(f);
        var emitido = Filas(ds, "id_misbancos", 9501).Single();
        Assert.Equal(950001L, Convert.ToInt64(emitido["Num_Cheque"]));
        Assert.Equal("ARRIENDO OFICINA", emitido["desc_concepto"]);
        Assert.Equal("JUAN SOTO", emitido["nomcte"]);
        Assert.Equal(90000m, Convert.ToDecimal(emitido["monto"]));
        // Estado stays 1, yet with Nulos 1 the listing returns only the cheque whose estado is 2.
        f["Nulos"] = "1";
        Assert.Equal(950002L, Convert.ToInt64(Filas(new Clscancelaciones(cn).ListadoCheques(f), "id_misbancos", 9501).Single()["Num_Cheque"]));
        SinErrores();
    }

    [Fact]
    public void Cartola()
    {
        Cliente(95000001, "DISTRIBUIDORA NORTE");
        // One cheque line of type 1 without a rut and one deposit line of type 3 with the
        // customer's rut; the amount is 40000 times the type, so the deposit is 120000.
        foreach (int tipo in new[] { 1, 3 })
            Assert.True(new ClsCartola(cn)
            {
                id_MisBancos = 9502, mes = 2, agno = 2095, fecha = new DateTime(2095, 2, 5 + tipo), tipoConcepto = tipo, concepto = 1, descripcion = tipo == 1 ? "CHEQUE" : "DEPOSITO",
                numDocumento = 950000 + tipo, rut = tipo == 3 ? 95000001 : 0, monto = 40000m * tipo, id_rendicion = "0", tipoCompro = "0", numCompro = "0", fecCompro = "", contabilizado = "0"
            }.Grabar());
        // Estado 3 narrows the result to the deposit, which arrives with the customer's name and
        // with rutcte formatted as number-digit.
        var f = Filtro("FecIni", "01-02-2095", "FecFin", "28-02-2095", "id_misbancos", "9502", "Estado", "3", "idconcepto", "0", "rutcte", null, "Contabilizado", "0", "AFecha", "0");
        var abono = Filas(new Clscancelaciones(cn).ListadoCartola(f), "id_MisBancos", 9502).Single();
        Assert.Equal("DEPOSITO", abono["descripcion"]);
        Assert.Equal("DISTRIBUIDORA NORTE", abono["nomcte"]);
        Assert.Equal("95000001-1", abono["rutcte"]);
        Assert.Equal(120000m, Convert.ToDecimal(abono["monto"]));
        // Estado 0 brings back both lines of the bank.
        f["Estado"] = "0";
        Assert.Equal(2, Filas(new Clscancelaciones(cn).ListadoCartola(f), "id_MisBancos", 9502).Length);
        SinErrores();
    }

    [Fact]
    public void PagosAProveedores()
    {
        Cliente(95000002, "FERRETERIA CENTRO");
        foreach (int id in new[] { 9501, 9502 })
        {
            // The two payments differ only in contabilizado, which is id - 9501: 0 for payment
            // 9501 and 1 for 9502, so only the first passes the contabilizado 0 filter. Each
            // detail's document number is id + 940500, so payment 9501 carries 950001.
            Valor("INSERT INTO finPago (IDPAGO, TIPO, CONCEPTO, IDBANCO, RUT, GLOSA, FECHA, TOTPAGO, contabilizado) VALUES (@p0, 1, 1, 9503, 95000002, 'PAGO', @p1, 70000, @p2)", id, new DateTime(2095, 2, 10), id - 9501);
            Valor("INSERT INTO FinPagoDetalle (IDPAGO, TIPODOCTO, NUMDOCTO, MONTODOCTO, MONTOPAGO, IMPORTADO) VALUES (@p0, 33, @p1, 70000, 70000, 1)", id, id + 940500);
        }
        var f = Filtro("FecIni", "01-02-2095", "FecFin", "28-02-2095", "id_misbancos", "9503", "Estado", "5", "Nulos", "0", "Rut", "95000002", "concepto", "0", "tipo", "0", "contabilizado", "0");
        var pago = Filas(new Clscancelaciones(cn).ListadoPagosProv(f), "RUT", 95000002).Single();
        Assert.Equal(9501, Convert.ToInt32(pago["IDPAGO"]));
        Assert.Equal("FERRETERIA CENTRO", pago["nomcte"]);
        Assert.Equal(950001L, Convert.ToInt64(pago["NUMDOCTO"]));
        SinErrores();
    }

    [Fact]
    public void Gestiones()
    {
        Cliente(95000003, "TALLER ORIENTE");
        Valor("INSERT INTO cobCobradores (codcob, nomcob) VALUES (9501, 'LUIS VERA')");
        // A visit on one of the customer's documents, assigned to collector 9501; the listing
        // joins in both the customer's name and the collector's name.
        Assert.True(new DoctosClientes(cn) { rut = "95000003", tipo = "33", numero = "950001", id = "0", glosa = "VISITA", fechages = new DateTime(2095, 2, 11), fechacom = new DateTime(2095, 2, 20), cheque = 0, cobrador = 9501 }.GrabarGestion());
        // FecFin is built with the current culture's short date format, while FecIni is fixed
        // day-month-year text.
        var f = Filtro("FecIni", "01-02-2095", "FecFin", new DateTime(2095, 2, 28).ToShortDateString(), "cobrador", "9501", "id_misbancos", "", "Estado", "9", "cliente", "0");
        var g = Filas(new Clscancelaciones(cn).ListadoGestiones(f), "rut", 95000003).Single();
        Assert.Equal("TALLER ORIENTE", g["nomcte"]);
        Assert.Equal("LUIS VERA", g["nomcob"]);
        Assert.Equal("VISITA", g["glosa"]);
        // With estado 9 the visit is listed; with estado 1 it is not.
        f["Estado"] = "1";
        Assert.Empty(Filas(new Clscancelaciones(cn).ListadoGestiones(f), "rut", 95000003));
        SinErrores();
    }

    [Fact]
    public void PagosDeClientes()
    {
        Cliente(95000004, "PANADERIA SOL");
        Documento("95000004");
        // A payment of 30000 against the 80000 document saved by Documento, under payment id
        // 95001.
        Assert.True(new Clscancelaciones(cn)
        {
            ID = "0", IdPago = 95001, ndocumento = 950001, tipo = 33, rut = "95000004", dv = "1", fpago = 1, monto = 30000, totpag = 30000, serie = "P95", banco = "1",
            fecha = new DateTime(2095, 2, 12), fechamov = new DateTime(2095, 2, 12)
        }.Grabar());
        var f = Filtro("rut", "95000004", "fechaIni", "01-02-2095", "fechaFin", "28-02-2095", "estado", "1", "tipoAnticipo", "99999", "codsuc", "0", "codven", "0", "codcob", "0", "formapago", "", "ndoc", "0");
        var p = Filas(new Clscancelaciones(cn).listarPagos(f), "idPago", 95001).Single();
        Assert.Equal("PANADERIA SOL", p["nombre_cliente"]);
        Assert.Equal(30000m, Convert.ToDecimal(p["monto_pago"]));
        // 80000 owed minus the 30000 paid leaves the 50000 balance; estado 2 then drops the
        // payment.
        Assert.Equal(50000m, Convert.ToDecimal(p["saldo"]));
        f["estado"] = "2";
        Assert.Empty(Filas(new Clscancelaciones(cn).listarPagos(f), "idPago", 95001));
        SinErrores();
    }

    [Fact]
    public void Anticipos()
    {
        Cliente(95000005, "AGRICOLA VALLE");
        // An advance of type 1 of 45000; the listing labels it ANTICIPO and gives the customer's
        // name, and estado 2 drops it.
        Assert.True(new ClsAnticipos(cn) { rut = 95000005, monto = 45000, fechamov = new DateTime(2095, 2, 13), fechapago = new DateTime(2095, 2, 13), fecvencimiento = new DateTime(2095, 3, 13), tipo = 1, codpag = 1, numero = 77 }.Grabar());
        var f = Filtro("rut", "95000005", "fechaIni", "01-02-2095", "fechaFin", "28-02-2095", "estado", "1", "tipoAnticipo", "0", "codsuc", "0", "codven", "0", "codcob", "0", "formapago", "0", "nref", "0");
        var a = Filas(new Clscancelaciones(cn).listarAnticipos(f), "rut", 95000005).Single();
        Assert.Equal("AGRICOLA VALLE", a["nombre_cliente"]);
        Assert.Equal("ANTICIPO", a["tipo_anticipo"]);
        Assert.Equal(45000m, Convert.ToDecimal(a["monto_anticipo"]));
        f["estado"] = "2";
        Assert.Empty(Filas(new Clscancelaciones(cn).listarAnticipos(f), "rut", 95000005));
        SinErrores();
    }

    [Fact]
    public void DocumentosParaGestionar()
    {
        Cliente(95000006, "LIBRERIA ARCO");
        // The document is saved with type 9502, and the venDocumentosSii row gives that type
        // account 110502, which the _Variable procedure filters on below.
        Documento("95000006", "9502");
        Valor("INSERT INTO venDocumentosSii (codsii, Desdocsii, cuentacontable) VALUES (9502, 'LETRA', '110502')");
        // hoy is today's date and rango covers the whole year; both are turned into text by
        // Conversions.ToString in the current culture and spliced into the procedure call.
        string hoy = Conversions.ToString(DateAndTime.Now.Date), rango = ", 0, '" + Conversions.ToString(new DateTime(2095, 1, 1)) + "', '" + Conversions.ToString(new DateTime(2095, 12, 31)) + "'";
        // Only the estado argument changes between calls: 2 lists the 80000 document and 3 leaves
        // it out.
        Func<int, DataSet> listar = estado => Consulta("sp_cobDocumentosGestiones 95000006,95000006, 0, " + estado + ", '" + hoy + "' ,0, 0, 0, 0,0, 0,0, 0" + rango + ", 0");
        var d = Filas(listar(2), "rut", 95000006).Single();
        Assert.Equal("LIBRERIA ARCO", d["nomcte"]);
        Assert.Equal("95000006-1", d["rut_dv"]);
        Assert.Equal(80000m, Convert.ToDecimal(d["saldo"]));
        Assert.Empty(Filas(listar(3), "rut", 95000006));
        // With ParametrosFin.checkconceptos = 1 the window filters by the account of the document type.
        Func<string, DataSet> porCuenta = cuenta => Consulta("sp_cobDocumentosGestiones_Variable 95000006,95000006, 0, 1, '" + hoy + "' ,0, 0, 0, 0,0,0, " + cuenta + ",0, 0" + rango);
        Assert.Single(Filas(porCuenta("110502"), "rut", 95000006));
        Assert.Empty(Filas(porCuenta("110503"), "rut", 95000006));
        SinErrores();
    }

    [Fact]
    public void SociosEInscripciones()
    {
        // Document type 9501 with marcasocio 1 names the inscription type; the member has a single
        // inscription of 30000.
        Valor("INSERT INTO venDocumentosSii (codsii, Desdocsii, marcasocio) VALUES (9501, 'CUOTA INCORPORACION', 1)");
        Assert.True(new ClsSocios(cn) { fecha = new DateTime(2095, 2, 1), rutsoc = 95000007, digsoc = "2", numerosocio = 9501, apepat = "DIAZ", apemat = "LARA", nombres = "ANA", numlicencia = "0", estado = 1, nacimiento = new DateTime(1990, 1, 1) }.GrabarSocios());
        Assert.True(new ClsInscripciones(cn) { correlativo = 9501, numsocio = 9501, fecha = new DateTime(2095, 2, 14), rutsoc = 95000007, digsoc = "2", tipodocto = 9501, unineg = 1, concepto = 1, monto = 30000m }.GrabarInscripcion());

        // With estado -1 the member is returned as INSCRITO with one inscription; estado 2
        // excludes the member.
        var s = Filtro("fechaIni", Conversions.ToString(new DateTime(2095, 2, 1)), "fechaFin", Conversions.ToString(new DateTime(2095, 2, 28)), "periodo", "0", "rut", "95000007", "estado", "-1", "unineg", "0", "tipoPago", "-1");
        var socio = Filas(new ClsSocios(cn).listarSocios(s), "numsocio", 9501).Single();
        // nombrecompleto puts the given names before both surnames.
        Assert.Equal("ANA DIAZ LARA", socio["nombrecompleto"]);
        Assert.Equal("INSCRITO", socio["DescEstado"]);
        Assert.Equal(1, Convert.ToInt32(socio["cantInscripciones"]));
        s["estado"] = "2";
        Assert.Empty(Filas(new ClsSocios(cn).listarSocios(s), "numsocio", 9501));

        // Filters by periodo over a wide date range. The row joins the document type's name and
        // shows the rut with its digit, and contabilizado 1 leaves this uncontabilized inscription
        // out.
        var i = Filtro("fechaIni", "01-01-1999", "fechaFin", "31-12-2099", "periodo", "2095", "mes", "0", "rut", "95000007", "numero", "", "codsii", "0", "unineg", "0", "codconcepto", "0", "contabilizado", "0");
        var ins = Filas(new ClsSocios(cn).listarInscripciones(i), "correlativo", 9501).Single();
        Assert.Equal("CUOTA INCORPORACION", ins["NomTipoDocSII"]);
        Assert.Equal("95000007-2", ins["rutdv"]);
        Assert.Equal(30000m, Convert.ToDecimal(ins["monto"]));
        i["contabilizado"] = "1";
        Assert.Empty(Filas(new ClsSocios(cn).listarInscripciones(i), "correlativo", 9501));
        SinErrores();
    }

    [Fact]
    public void Propiedades()
    {
        Valor("INSERT INTO acfTipoBien (id, descripcion) VALUES (9501, 'LOCAL COMERCIAL')");
        // GrabarPropiedad returns an object that is cast to bool; the property is saved with
        // branch 2 and business unit 1.
        Assert.True((bool)new ClsPropiedad(cn) { Id = 9501, Descripcion = "LOCAL 5", IdTipoBien = 9501, Direccion = "ARTURO PRAT 5", ValorArriendo = "500000", MonedaArriendo = 1, Idsucursal = 2, Idunidad = 1, Comentario = "" }.GrabarPropiedad(1));
        // Calls the selection procedure with named parameters for type, region, comuna, business
        // unit and branch; only the branch varies, 0 listing the property and 9 not.
        Func<int, DataSet> listar = sucursal =>
        {
            var ds = new DataSet();
            using (var c = new SqlConnection(MdlVariables.StrCon))
            {
                c.Open();
                var cmd = new SqlCommand("sp_arrBienes_sel 0, @TipoBien ,@Region ,@Comuna ,0 ,@UniNeg ,@Sucursal", c);
                cmd.Parameters.AddWithValue("@TipoBien", 9501);
                cmd.Parameters.AddWithValue("@Region", 0);
                cmd.Parameters.AddWithValue("@Comuna", 0);
                cmd.Parameters.AddWithValue("@UniNeg", 0);
                cmd.Parameters.AddWithValue("@Sucursal", sucursal);
                new SqlDataAdapter(cmd).Fill(ds);
            }
            return ds;
        };
        var p = Filas(listar(0), "id", 9501).Single();
        Assert.Equal("LOCAL COMERCIAL", p["descripcionTipoBien"]);
        Assert.Equal(500000m, Convert.ToDecimal(p["valorArriendo"]));
        Assert.Empty(Filas(listar(9), "id", 9501));
        SinErrores();
    }

    [Fact]
    public void ContratosMovimientosYSuContabilizacion()
    {
        // Sets the receivable and income accounts, which later come back as the two lines of the
        // contract's accounting entry.
        Valor("UPDATE cobParametros SET cuentaArrPorCobrar = 110801, cuentaArrPercibido = 410801");
        Assert.True((bool)new ClsContrato(cn)
        {
            NumContrato = 95081, Descripcion = "LOCAL 5", RutArrendatario = "95000008", NombreArrendatario = "CAFE PLAZA", RutCodeudor = "", NombreCodeudor = "", FecContrato = "01-02-2024",
            FecInicioArriendo = "01-02-2024", ValorGarantia = "500000", MonedaGarantia = 1, Activo = 1, TotalCanon = "500000", FechaVencimiento = 5, UniNeg = 1, MontoArriendo = "500000",
            MonedaArriendo = 1, Paridad = "1", Loging = "prueba", Feching = "01-02-2024", Logmod = "prueba", Fechmod = "01-02-2024", Idsucursal = 1
        }.GrabarContrato(1));
        // GrabarDeuda charges the February canon of 500000 with its concept text to contract
        // 95081.
        Assert.True((bool)new ClsContrato(cn) { Periodo = 2095, Mes = 2, Fecha = "05-02-2095", NumContrato = 95081, TotalCanon = "500000", concepto = "ARRIENDO FEBRERO", idConcepto = 1, Paridad = "1" }.GrabarDeuda());

        // The date range runs from the earliest to the latest date as short date text, and the
        // last argument is the estado; -1 returns the contract and 0 does not.
        Func<string, DataSet> contratos = estado => Consulta("sp_arrContratos_sel 0, @p0, @p1, @p2, @p3, @p4, 0, @p5, @p6, 0",
            "95000008", DateAndTime.DateSerial(1900, 1, 1).ToShortDateString(), DateTime.MaxValue.ToShortDateString(), 0, 0, 0, estado);
        var c = Filas(contratos("-1"), "numeroContrato", 95081).Single();
        Assert.Equal("CAFE PLAZA", c["nombreArrendatario"]);
        Assert.Empty(Filas(contratos("0"), "numeroContrato", 95081));

        var m = Filas(Consulta("EXEC sp_arrMovimientos_sel @p0, @p1, @p2, @p3, @p4, @p5, @p6", 95081, "", 2095, 0, 0, 0, 0), "numeroContrato", 95081).Single();
        Assert.Equal("ARRIENDO FEBRERO", m["concepto"]);
        Assert.Equal(500000m, Convert.ToDecimal(m["valor"]));

        // Accounts the contract for month 2 and returns the voucher lines: debit on the receivable
        // account and credit on income, each summing to 500000, so the entry balances.
        var lineas = Consulta("EXEC sp_arrContabilizacion '" + DateAndTime.Now.ToShortDateString() + "', 2095, 2, 3, @p0, 95081", MdlVariables.login_id).Tables[0];
        Assert.Equal(new[] { "110801", "410801" }, lineas.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["cuenta"])).ToArray());
        Assert.Equal(500000m, Convert.ToDecimal(lineas.Compute("SUM(debe)", "")));
        Assert.Equal(500000m, Convert.ToDecimal(lineas.Compute("SUM(haber)", "")));
        SinErrores();
    }

    [Fact]
    public void Nominas()
    {
        // Two documents of 60000 on the same payroll; the list reports them as one payroll of
        // 120000 with 2 payments.
        foreach (string doc in new[] { "950001", "950002" })
            Assert.True(new MovPagElec(cn) { cuentabanco = "9504", nomina = "9501", fechanom = "15-02-2095", concepto = "1", tipo = "33", numero = doc, fechaemi = "01-02-2095", rut = "95000009", monto = "60000" }.GrabarNomina());
        // fechaF ends at the last second of the day; both bounds are formatted into the SQL text
        // by string.Format in the current culture.
        DateTime fechaI = new DateTime(2095, 2, 1), fechaF = new DateTime(2095, 2, 28, 23, 59, 59);
        var n = Filas(Consulta(string.Format("EXEC sp_finListarNominas '{0}','{1}'", fechaI, fechaF)), "nomina", 9501).Single();
        Assert.Equal(120000m, Convert.ToDecimal(n["monto"]));
        Assert.Equal(2, Convert.ToInt32(n["pagos"]));
        Assert.Equal(2, Filas(Consulta(string.Format("EXEC sp_finListarNominasDetalles '{0}','{1}','{2}'", 95000009, fechaI, fechaF)), "nomina", 9501).Length);
        SinErrores();
    }

    [Fact]
    public void DatosParaImprimirUnCheque()
    {
        // Creates a ledger account in the period read from ClsParametrosCon and a bank bound to
        // it; Leer fills id_misbancos, which the cheque row and the cheque lookup need.
        var con = new ClsParametrosCon(cn);
        con.Leer();
        Assert.True(new ClsPlandeCuentas(cn) { Periodo = con.Periodo, Cuenta = "950101", Descripcion = "BANCO DEL SUR", Naturaleza = 1, Clase = 1, Subclase = 1, Imputacion = 1 }.Grabar());
        Assert.True(new ClsMisBancos(cn) { codban = "95", ctacorriente = "95-001", nomban = "BANCO DEL SUR", cuenta = "950101", nomejecutivo = "", fonoejecutivo = "", mes = "1", agno = "2095", cuentaafecha = "0", itemgasto = "0", tipodocto = "0" }.Grabar());
        var banco = new ClsMisBancos(cn) { codban = "95", ctacorriente = "95-001" };
        Assert.True(banco.Leer(false, true));
        Valor("INSERT INTO FinCheques (Num_Cheque, id_misbancos, rut, concepto_pago, fecha_cheque, estado, monto, girador) VALUES (950003, @p0, 0, 1, @p1, 1, 1250000, 'PROVEEDORA LTDA')", int.Parse(banco.id_misbancos), new DateTime(2095, 2, 20));
        var cheque = new Clscancelaciones(cn) { Id_misbancos = long.Parse(banco.id_misbancos), Num_Cheque = 950003 };
        Assert.True(cheque.LeerCheque(false));
        var ds = cheque.DatosPlantillaCheque(false);
        // The template data has three tables. Its first row holds the payee, the bank account's
        // description and the amount in words, and 1250000 reads as starting with UN MILLON.
        Assert.Equal(3, ds.Tables.Count);
        var fila = ds.Tables[0].Rows[0];
        Assert.Equal("PROVEEDORA LTDA", fila["NOMBRE_CHEQUE"]);
        Assert.Equal("BANCO DEL SUR", fila["DESCRIPCION_CUENTA_CONTABLE_BANCO_CTATE"]);
        Assert.StartsWith("UN MILLON", Convert.ToString(fila["MONTO_ESCRITO_CHEQUE"]).Trim().ToUpper());
        SinErrores();
    }

    [Fact]
    public void DetalleDeRendicionDeUnaLineaDeCartola()
    {
        // The statement line's id becomes the numero of a rendición header with tipo_ingreso 2,
        // which ties the two; its two detail lines of 45000 add up to the line's 90000.
        int id = Convert.ToInt32(Valor("INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, tipoConcepto, concepto, descripcion, monto) VALUES (9505, 2, 2095, @p0, 2, 1, 'GASTOS', 90000); SELECT SCOPE_IDENTITY()", new DateTime(2095, 2, 8)));
        int rendicion = Convert.ToInt32(Valor("INSERT INTO finEncRendiciones (tipo_ingreso, numero, mes, periodo) VALUES (2, @p0, 2, 2095); SELECT SCOPE_IDENTITY()", id));
        foreach (int linea in new[] { 1, 2 })
            Valor("INSERT INTO finDetRendiciones (id_rendicion, linea, cuenta, monto, glosa_linea) VALUES (@p0, @p1, '420301', 45000, 'PEAJES')", rendicion, linea);
        var ds = Consulta("exec sp_finRendicionDetalle 2 ,@p0,@p1,@p2", id, 2095, rendicion);
        Assert.Equal(new[] { 1, 2 }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["linea"])).ToArray());
        Assert.Equal(90000m, Convert.ToDecimal(ds.Tables[0].Compute("SUM(monto)", "")));
        // Deletes the header through its procedure so the detail call below runs with a rendición
        // id that no longer exists.
        Valor("EXEC sp_finRendicion_Delete @p0", rendicion);
        // Without its rendición the line answers its concept's line, as for a new rendición (4).
        Assert.Equal(90000m, Convert.ToDecimal(Consulta("exec sp_finRendicionDetalle 2 ,@p0,@p1,@p2", id, 2095, rendicion).Tables[0].Rows.Cast<DataRow>().Single()["monto"]));
        SinErrores();
    }
}
