/*
 * Runs each master-data class in the Finanzas library against the database connection cn inherited
 * from PruebaBD, with one test per entity. Most tests save an object from its key and data fields,
 * read it back through a fresh instance holding only the key, check the loaded fields, delete it
 * and confirm that a later read returns false. Valor sends raw SQL, optionally with parameters. It
 * sets up rows the classes under test don't write here, checks stored columns and removes
 * leftovers. Each test ends with SinErrores.
 */
using System;
using System.Linq;
using Finanzas;
using Xunit;

/// <summary>
/// xUnit runs tests that share a named collection one at a time, so these tests on one database
/// don't interleave with other tests in "BaseDatos".
/// </summary>
[Collection("BaseDatos")]
public class MaestrosTests : PruebaBD
{
    [Fact]
    public void AnalisisYSuTipo()
    {
        // The type header is saved with GrabarTipo before any code under type 94. LeerTipo later
        // returns the header's name in nomana, the same field that a code row uses for its own
        // name.
        var t = new Analisis(cn) { tipo = "94", nomana = "PROYECTOS" };
        t.GrabarTipo();
        var a = new Analisis(cn) { tipo = "94", codana = "9401", nomana = "OBRA NORTE", ctacontable = "110101" };
        a.Grabar();
        var l = new Analisis(cn) { tipo = "94", codana = "9401" };
        Assert.True(l.Leer());
        Assert.Equal("OBRA NORTE", l.nomana);
        Assert.Equal("110101", l.ctacontable);
        var lt = new Analisis(cn) { tipo = "94" };
        Assert.True(lt.LeerTipo());
        Assert.Equal("PROYECTOS", lt.nomana);
        // Uso returns a string, and it is empty for this freshly saved code.
        Assert.Equal("", l.Uso());
        // The same code under another type stays when type 94's is deleted.
        new Analisis(cn) { tipo = "95", codana = "9401", nomana = "OBRA SUR", ctacontable = "110101" }.Grabar();
        Assert.True(l.Borrar());
        Assert.False(new Analisis(cn) { tipo = "94", codana = "9401" }.Leer());
        var otro = new Analisis(cn) { tipo = "95", codana = "9401" };
        Assert.True(otro.Leer());
        otro.Borrar();
        SinErrores();
    }

    [Fact]
    public void Item()
    {
        // Grabar reports success as a bool, which the test asserts directly.
        Assert.True(new ClsItem(cn) { coditem = "9401", nomitem = "FLETES", ctaitem = "410101" }.Grabar());
        var l = new ClsItem(cn) { coditem = "9401" };
        Assert.True(l.Leer());
        Assert.Equal("FLETES", l.nomitem);
        // activo was never set before Grabar, yet the read returns 1, so a new item comes back
        // active.
        Assert.Equal(1, l.activo);
        // Unlike Analisis.Uso, ClsItem.Uso returns a bool.
        Assert.False(l.Uso());
        Assert.True(l.Borrar());
        Assert.False(new ClsItem(cn) { coditem = "9401" }.Leer());
        SinErrores();
    }

    [Fact]
    public void UnidadDeNegocioYCompromiso()
    {
        new UniNeg(cn) { codcen = "9401", nomcen = "SUCURSAL SUR", coment = "NUEVA" }.Grabar();
        var l = new UniNeg(cn) { codcen = "9401" };
        Assert.True(l.Leer());
        Assert.Equal("SUCURSAL SUR", l.nomcen);
        Assert.Equal("", l.Uso());
        Assert.True(l.Borrar());
        Assert.False(new UniNeg(cn) { codcen = "9401" }.Leer());

        // One UniNeg object carries two records. GrabarCompromiso and LeerCompromiso use codcom
        // and nomcom, while Grabar, Leer and Borrar use codcen and nomcen.
        new UniNeg(cn) { codcom = "C94", nomcom = "PAGA EL LUNES" }.GrabarCompromiso();
        var c = new UniNeg(cn) { codcom = "C94" };
        Assert.True(c.LeerCompromiso());
        Assert.Equal("PAGA EL LUNES", c.nomcom);
        // c still holds the loaded compromise, and filling in unit fields lets Grabar save unit
        // 9402 alongside it. Unit 9402 reads back separately, and deleting it leaves the
        // compromise in place for BorrarCompromiso.
        c.codcen = "9402";
        c.nomcen = "SUCURSAL NORTE";
        c.Grabar();
        var u = new UniNeg(cn) { codcen = "9402" };
        Assert.True(u.Leer());
        u.Borrar();
        Assert.True(c.BorrarCompromiso());
        Assert.False(new UniNeg(cn) { codcom = "C94" }.LeerCompromiso());
        SinErrores();
    }

    [Fact]
    public void TipoDeGestion()
    {
        Assert.True(new ClsTipoGestion(cn) { codtipoges = "9401", nomtipoges = "LLAMADA", loging = "prueba", logmod = "prueba" }.Grabar());
        var l = new ClsTipoGestion(cn) { codtipoges = "9401" };
        Assert.True(l.Leer());
        Assert.Equal("LLAMADA", l.nomtipoges);
        var m = new ClsTipoGestion(cn);
        // Leecodigo needs no key. It fills codtipoges with a numeric string, and with 9401 just
        // saved that value is at least 9401. int.Parse throws if the value isn't numeric.
        Assert.True(m.Leecodigo());
        Assert.True(int.Parse(m.codtipoges) >= 9401);
        Assert.True(l.Borrar());
        Assert.False(new ClsTipoGestion(cn) { codtipoges = "9401" }.Leer());
        SinErrores();
    }

    [Fact]
    public void GruposDeClientes()
    {
        // Level 2 is keyed by grupo1 and grupo2, and level 3 by all three, so the levels are saved
        // top down and deleted bottom up.
        new Grupos(cn) { grupo1 = "94", nomgru1 = "MAYORISTAS" }.GrabarG1();
        new Grupos(cn) { grupo1 = "94", grupo2 = "1", nomgru2 = "NORTE" }.GrabarG2();
        new Grupos(cn) { grupo1 = "94", grupo2 = "1", grupo3 = "2", nomgru3 = "ANTOFAGASTA" }.GrabarG3();
        var g = new Grupos(cn) { grupo1 = "94", grupo2 = "1", grupo3 = "2" };
        Assert.True(g.LeerG1());
        Assert.Equal("MAYORISTAS", g.nomgru1);
        Assert.True(g.LeerG2());
        Assert.Equal("NORTE", g.nomgru2);
        Assert.True(g.LeerG3());
        Assert.Equal("ANTOFAGASTA", g.nomgru3);
        Assert.True(g.BorrarG3());
        // g is read at each level again before that level is deleted.
        g.LeerG2();
        Assert.True(g.BorrarG2());
        g.LeerG1();
        Assert.True(g.BorrarG1());
        // After the three deletes, neither level 1 nor level 3 reads back.
        Assert.False(g.LeerG1());
        Assert.False(g.LeerG3());
        SinErrores();
    }

    [Fact]
    public void Estados()
    {
        Assert.True(new clsEstados(cn) { codigo = "E94", descripcion = "EN JUICIO" }.Grabar());
        var l = new clsEstados(cn) { codigo = "E94" };
        Assert.True(l.Leer());
        Assert.Equal("EN JUICIO", l.descripcion);
        Assert.True(l.Borrar());
        Assert.False(new clsEstados(cn) { codigo = "E94" }.Leer());
        SinErrores();
    }

    [Fact]
    public void FormaDePago()
    {
        // Every FormaPago field is a string, including counts such as candia and flags such as
        // depositable and pagoKhipu.
        var f = new FormaPago(cn)
        {
            codpag = "9401", nompag = "CHEQUE A 30", candia = "30", tippag = "1", coment = "", loging = "prueba", fecing = "01-03-2024",
            logmod = "prueba", fecmod = "01-03-2024", cuentacontable = "110301", depositable = "1", DctoaFecha = "1",
            cuentacomisionbancaria = "0", cuentagastosfactoring = "0", ConceptoCartola = "5", pagoKhipu = "0"
        };
        Assert.True(f.Grabar());
        var l = new FormaPago(cn) { codpag = "9401" };
        Assert.True(l.Leer());
        Assert.Equal("CHEQUE A 30", l.nompag);
        Assert.Equal("110301", l.cuentacontable);
        Assert.Equal("1", l.DctoaFecha);
        // With pagoKhipu saved as "0", RevisaKhipu returns false.
        Assert.False(l.RevisaKhipu());
        // LeerFormaPagoAnticipo succeeds on a fresh instance that holds only codpag 9401.
        Assert.True(new FormaPago(cn) { codpag = "9401" }.LeerFormaPagoAnticipo());
        Assert.True(l.Borrar());
        Assert.False(new FormaPago(cn) { codpag = "9401" }.Leer());
        SinErrores();
    }

    [Fact]
    public void ConceptoYUnidadDeNegocioDelDocumento()
    {
        // Unlike FormaPago, clsConceptos takes unineg, flujo and formaPago as ints.
        var c = new clsConceptos(cn) { tipo = "4", codigo = "9401", descripcion = "CUOTA MENSUAL", cuentaContable = "420101", unineg = 3, flujo = 2, formaPago = 1 };
        Assert.True(c.Grabar());
        var l = new clsConceptos(cn) { tipo = "4", codigo = "9401" };
        Assert.True(l.Leer());
        Assert.Equal("CUOTA MENSUAL", l.descripcion);
        Assert.Equal("420101", l.cuentaContable);
        Assert.Equal(3, l.unineg);
        var r = new clsConceptos(cn);
        // LeerCuentasMayorMenor needs no key and fills cuentaMenor and cuentaMayor. It runs while
        // concept 9401 still exists, and Assert.InRange accepts 420101 even when it equals either
        // bound.
        Assert.True(r.LeerCuentasMayorMenor());
        Assert.InRange(420101, r.cuentaMenor, r.cuentaMayor);
        Assert.True(l.Borrar());
        Assert.False(new clsConceptos(cn) { tipo = "4", codigo = "9401" }.Leer());

        // The business unit of a document is the one its voucher line carries.
        Valor("INSERT INTO conComprobantes (periodo, tipo, numero, linea, fecha, cuenta, debe, ctacte, tipo_docto, num_docto, uni_negocio) VALUES (2094, 9, 9403, 1, @p0, '110501', 1000, 94000010, 33, 940003, 7)", new DateTime(2094, 3, 1));
        var u = new clsConceptos(cn);
        // The lookup is keyed by ctacte, document type and number. For 940003 it yields 7. For
        // 940004 no voucher line exists, yet the call still returns true and leaves uninegPago at
        // 0.
        Assert.True(u.LeerUnidadNegocioPago(94000010, 33, 940003));
        Assert.Equal(7, u.uninegPago);
        Assert.True(u.LeerUnidadNegocioPago(94000010, 33, 940004));
        Assert.Equal(0, u.uninegPago);
        Valor("DELETE FROM conComprobantes WHERE periodo = 2094 AND tipo = 9 AND numero = 9403");
        SinErrores();
    }

    [Fact]
    public void TipoDeDocumento()
    {
        // Folio, lineas_detalle, CodSII and maniva are strings here even though they hold numbers.
        var d = new Cls_MDocumentos(cn) { Grupo = "G94", coddoc = "D94", Nombre = "FACTURA ELECTRONICA", Alias_doc = "FE", Folio = "120", CodSII = "33", lineas_detalle = "40", maniva = "1" };
        Assert.True(d.Grabar());
        var l = new Cls_MDocumentos(cn) { Grupo = "G94", coddoc = "D94" };
        Assert.True(l.Leer());
        Assert.Equal("FACTURA ELECTRONICA", l.Nombre);
        Assert.Equal("120", l.Folio);
        Assert.Equal("40", l.lineas_detalle);
        // The result of Borrar isn't asserted, and the next line checks its effect instead.
        l.Borrar();
        Assert.False(new Cls_MDocumentos(cn) { Grupo = "G94", coddoc = "D94" }.Leer());

        Valor("INSERT INTO venDocumentosSii (codsii, Desdocsii, marcasocio, cuentacontable) VALUES (9401, 'CUOTA SOCIAL', 1, '410201')");
        var s = new Cls_MDocumentos(cn) { CodSII = "9401" };
        // CodSII is the string "9401", and it finds the row whose integer codsii is 9401.
        Assert.True(s.leerDoctoSII());
        Assert.Equal("CUOTA SOCIAL", s.desdocsii);
        // The account stored as the text '410201' comes back as the int 410201.
        Assert.Equal(410201, s.cuentacontable);
        Valor("DELETE FROM venDocumentosSii WHERE codsii = 9401");
        SinErrores();
    }

    [Fact]
    public void PlanDeCuentas()
    {
        var p = new ClsPlandeCuentas(cn) { Periodo = 2094, Cuenta = "940101", Descripcion = "BANCO ESTADO", MarcaCtacte = 1, MarcaDocumento = 1, Naturaleza = 1, Clase = 1, Subclase = 1, Imputacion = 1, Loging = "prueba", Logmod = "prueba" };
        Assert.True(p.Grabar());
        var l = new ClsPlandeCuentas(cn) { Periodo = 2094, Cuenta = "940101" };
        Assert.True(l.Leer(false));
        Assert.Equal("BANCO ESTADO", l.Descripcion);
        Assert.Equal(1, l.MarcaDocumento);
        var t = new ClsPlandeCuentas(cn) { Periodo = 2094 };
        // CargaPlan runs on t with only Periodo set. Cuenta is set afterwards, and Leer(true) on
        // that same instance then finds the account.
        Assert.True(t.CargaPlan());
        t.Cuenta = "940101";
        Assert.True(t.Leer(true));
        Assert.Equal(1, t.MarcaCtacte);
        Assert.True(l.Borrar(1));
        Assert.False(new ClsPlandeCuentas(cn) { Periodo = 2094, Cuenta = "940101" }.Leer(false));
        SinErrores();
    }

    [Fact]
    public void Cliente()
    {
        var c = new Clientes(cn) { rutcte = "94000001", digcte = "K", nomcte = "COMERCIAL LOS ANDES", codcte = "94000001", tipo = "1", dircte = "AV. MATTA 100", tipocliente = "1", codven = "2" };
        Assert.True(c.Grabar());
        // bancopago is set to NULL directly after the save, and the following Leer still succeeds
        // with that column null.
        Valor("UPDATE conCtacte SET bancopago = NULL WHERE rutcte = 94000001");
        var l = new Clientes(cn) { rutcte = "94000001" };
        Assert.True(l.Leer());
        Assert.Equal("COMERCIAL LOS ANDES", l.nomcte);
        Assert.Equal("K", l.digcte);
        Assert.Equal("2", l.codven);
        Assert.True(l.LeerNombre());
        // Saving again with the same rutcte changes the existing row, and the SELECT confirms that
        // codcte now reads CL-9401.
        l.codcte = "CL-9401";
        Assert.True(l.Grabar());
        Assert.Equal("CL-9401", Valor("SELECT codcte FROM conCtacte WHERE rutcte = 94000001"));
        Assert.Equal("", l.Cliente_Uso());
        Assert.True(l.Borrar());
        Assert.False(new Clientes(cn) { rutcte = "94000001" }.Leer());
        var n = new Clientes(cn) { rutcte = "94000002", digcte = "7", nomcte = "FERRETERIA EL SOL", codcte = "94000002", tipo = "1", plapag = "30", plapagProv = "30", status = "0", maxcred = "0", uticred = "0", ctacontable = "1101-01" };
        // Grabar_Cliente is a second save path that takes terms, status and credit fields. The
        // account text "1101-01", hyphen included, is stored exactly as given.
        Assert.True(n.Grabar_Cliente());
        Assert.Equal("1101-01", Valor("SELECT ctacontable FROM conCtacte WHERE rutcte = 94000002"));
        Assert.True(n.Borrar());
        SinErrores();
    }

    [Fact]
    public void BancoGrabadoSeLeePorSuCodigo()
    {
        Assert.True(new Bancos(cn) { idBanco = "94", nombre = "BANCO DEL NORTE" }.Grabar());
        var b = new Bancos(cn) { idBanco = "94" };
        Assert.True(b.Leer());
        Assert.Equal("BANCO DEL NORTE", b.nombre);
        Assert.True(b.Borrar());
        SinErrores();
    }

    [Fact]
    public void ParametrosYPeriodos()
    {
        var p = new ClsParametro(cn);
        Assert.True(p.Leer());
        // Leer on parameters takes no key. The previous ctaanticipo is kept so that the block can
        // write the shared parameter back unchanged after its check.
        int anterior = p.ctaanticipo;
        p.ctaanticipo = 110901;
        Assert.True(p.Grabar());
        var l = new ClsParametro(cn);
        Assert.True(l.Leer());
        Assert.Equal(110901, l.ctaanticipo);
        l.ctaanticipo = anterior;
        Assert.True(l.Grabar());

        var a = new ClsParametro(cn) { agno = "2094" };
        // Leer_Periodo returns false for a year with no row. Setting only mes03 and calling
        // Grabar_Periodo creates that year, and on read-back mes03 is true while the unset mes04
        // is false.
        Assert.False(a.Leer_Periodo());
        a.mes03 = true;
        Assert.True(a.Grabar_Periodo());
        var r = new ClsParametro(cn) { agno = "2094" };
        Assert.True(r.Leer_Periodo());
        Assert.True(r.mes03);
        Assert.False(r.mes04);
        // The period row is removed by year, since ClsParametro isn't used here to delete it.
        Valor("DELETE FROM FinPeriodos WHERE [año] = 2094");
        SinErrores();
    }
}
