/*
 * Integration tests that run the Finanzas business classes and forms against a live database
 * shared through the "BaseDatos" collection. Each test inserts its own rows with keys well away
 * from ordinary data, calls one class or form, and then checks either the object's fields or the
 * rows read back. Setup goes through the program's own BD class, while checks read through a
 * separate plain ADO.NET connection, so a result is never confirmed only by the code under test.
 * Reflection helpers reach the private designer controls of forms and raise keystrokes on them,
 * and a disposable helper switches the thread culture for one block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Finanzas;
using Xunit;

/// <summary>Plain slips on the jobs' paths, one test per class or area, each failing before its mend.</summary>
[Collection("BaseDatos")]
public class DeslicesTests
{
    /// <summary>
    /// Read from MdlVariables on every use rather than cached, so the connection string current at
    /// call time is the one used.
    /// </summary>
    static string Con => MdlVariables.StrCon;

    /// <summary>
    /// The SQL text is the assertion message, so a failing setup statement names itself.
    /// </summary>
    static void Sql(string sql) => Assert.True(new BD(Con).EjecutarSQL(sql), sql);

    /// <summary>
    /// Opens its own connection for each query and returns the first column of the first row;
    /// ExecuteScalar gives null for an empty result and DBNull for a NULL value.
    /// </summary>
    static object Valor(string sql)
    {
        using (var cn = new SqlConnection(Con))
        using (var cmd = new SqlCommand(sql, cn))
        {
            cn.Open();
            return cmd.ExecuteScalar();
        }
    }

    /// <summary>
    /// Looks for a property first and then a field, because designer controls are normally private
    /// fields; if the name is neither, GetField returns null and the call throws, failing the test.
    /// </summary>
    static object Miembro(object o, string nombre)
    {
        const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        var p = o.GetType().GetProperty(nombre, f);
        return p != null ? p.GetValue(o) : o.GetType().GetField(nombre, f).GetValue(o);
    }

    /// <summary>Raises KeyPress on a control as a typed key would; answers the key left after the handlers.</summary>
    static char Tecla(Control c, char k)
    {
        var e = new KeyPressEventArgs(k);
        // OnKeyPress is protected, so it is invoked through reflection to run the KeyPress
        // handlers; a handler rejects a key only by setting KeyChar to '\0', because Handled is
        // not inspected here.
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
        return e.KeyChar;
    }

    /// <summary>Runs under a culture, as the program does with es-CL when PermitirDecimales is off.</summary>
    sealed class Cultura : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the previous culture is
        /// captured before it is replaced; Dispose under using restores it even when an assertion
        /// throws.
        /// </summary>
        readonly CultureInfo anterior = Thread.CurrentThread.CurrentCulture;
        public Cultura(string nombre) { Thread.CurrentThread.CurrentCulture = new CultureInfo(nombre); }
        public void Dispose() { Thread.CurrentThread.CurrentCulture = anterior; }
    }

    [Fact]
    public void Analisis_BorrarTipoBorraElTipoYNoElDeNumeroIgualAlCodigo()
    {
        // The code 902 also exists as a type, so a delete keyed on codana instead of tipo would
        // remove the wrong row and the second count would drop to 0.
        Sql("INSERT INTO ConTipoAnalisis (tipoAnalisis, descripcion) VALUES (901, 'Proyectos'), (902, 'Sucursales')");
        var a = new Analisis(Con) { tipo = "901", codana = "902" };
        Assert.True(a.LeerTipo());
        Assert.True(a.BorrarTipo());
        Assert.Equal(0, Convert.ToInt32(Valor("SELECT COUNT(*) FROM ConTipoAnalisis WHERE tipoAnalisis = 901")));
        Assert.Equal(1, Convert.ToInt32(Valor("SELECT COUNT(*) FROM ConTipoAnalisis WHERE tipoAnalisis = 902")));
    }

    [Fact]
    public void Clientes_LeerConMedioDePagoNuloNoPisaElCobrador()
    {
        // medpag is NULL while cobrador is 5, so reading the null payment method must yield "-1"
        // and leave the cobrador at "5" rather than overwriting it.
        Sql("INSERT INTO conCtacte (rutcte, nomcte, cobrador, medpag, comcte) VALUES (9000001, 'Ferreteria Sur', 5, NULL, 9401)");
        var c = new Clientes(Con) { rutcte = "9000001", medpag = "3" };
        Assert.True(c.Leer());
        Assert.Equal("5", c.cobrador);
        Assert.Equal("-1", c.medpag);
    }

    [Fact]
    public void Clientes_GrabarBasicoYCtaCteNoEnvianSentenciaNulaYDicenSiFallo()
    {
        Sql("INSERT INTO conCtacte (rutcte, nomcte) VALUES (9000002, 'Comercial Norte')");
        // Snapshot of the fixture's message count; saving a row that was read must add no message.
        int mensajes = BaseDatosFixture.Mensajes.Count;
        var existente = new Clientes(Con) { rutcte = "9000002" };
        Assert.True(existente.Leer());
        Assert.True(existente.Grabar_Basico());
        Assert.True(existente.Grabar_CtaCte());
        Assert.Equal(mensajes, BaseDatosFixture.Mensajes.Count);
        // A second object that did not read the row tries the insert, which the key rejects.
        Assert.False(new Clientes(Con) { rutcte = "9000002", nomcte = "Otro" }.Grabar_Basico());
        Assert.False(new Clientes(Con) { rutcte = "9000002", nomcte = "Otro" }.Grabar_CtaCte());
        // The name is still the original one, so neither rejected insert altered the row.
        Assert.Equal("Comercial Norte", Valor("SELECT nomcte FROM conCtacte WHERE rutcte = 9000002"));
        // A rut never inserted, so Grabar_Basico must take the insert path.
        var nuevo = new Clientes(Con) { rutcte = "9000003", nomcte = "Nuevo" };
        Assert.True(nuevo.Grabar_Basico());
        Assert.Equal("Nuevo", Valor("SELECT nomcte FROM conCtacte WHERE rutcte = 9000003"));
    }

    [Fact]
    public void Clientes_LeerComunaYUniNeg_CargaComboDicenSiLograron()
    {
        // Stored in mixed case; leer_comuna is expected to hand back the upper-case form.
        Sql("INSERT INTO pricomuna (IdComuna, Descripcion) VALUES (9401, 'Ñuñoa')");
        var c = new Clientes(Con) { comcte = 9401 };
        Assert.True(c.leer_comuna());
        Assert.Equal("ÑUÑOA", c.nomcom);
        // No comuna 9499 exists, so the read must report false.
        Assert.False(new Clientes(Con) { comcte = 9499 }.leer_comuna());

        Sql("INSERT INTO conUnidadNegocio (idunineg, descripcion) VALUES (9402, 'Casa matriz')");
        var cmb = new ComboBox();
        // Carga_Combo binds a DataTable as DataSource, and the row is looked up by its
        // "descripcion" column.
        Assert.True(new UniNeg(Con).Carga_Combo(cmb));
        Assert.Contains(((DataTable)cmb.DataSource).Rows.Cast<DataRow>(), r => r["descripcion"].ToString() == "Casa matriz");
    }

    [Fact]
    public void ClsPropiedad_LeerYGrabarConservanHabitacionesBañosYEstacionamientos()
    {
        // The three counts are distinct, so swapping any two columns on read or write shows up.
        Sql("INSERT INTO acfBienes (id, descripcion, cantidadHabitaciones, [Baños], Estacionamientos) VALUES (9001, 'Depto 101', 3, 2, 1)");
        var p = new ClsPropiedad(Con) { Id = 9001 };
        Assert.Equal(true, p.PropiedadLeer());
        Assert.Equal("3", p.CantHabitaciones);
        Assert.Equal("2", p.CantBaños);
        Assert.Equal("1", p.CantEstacionamientos);
        Assert.Equal(true, p.GrabarPropiedad(0));
        // CONVERT turns each number into text so that + concatenates rather than adds, giving one
        // scalar that checks all three columns at once.
        Assert.Equal("3-2-1", Valor("SELECT CONVERT(nvarchar(5), cantidadHabitaciones) + '-' + CONVERT(nvarchar(5), [Baños]) + '-' + CONVERT(nvarchar(5), Estacionamientos) FROM acfBienes WHERE id = 9001"));
    }

    [Fact]
    public void MovPagElec_LeerNominaDejaElNumeroDeDocumentoEnNumero()
    {
        // tipo_documento 33 and num_documento 4455 differ, so numero must come from num_documento;
        // dv is preset and is expected to remain "K".
        Sql("INSERT INTO finNomina (id_misbancos, nomina, tipo_documento, num_documento, rut, monto) VALUES (1, 9101, 33, 4455, 9000004, 1000)");
        var m = new MovPagElec(Con) { nomina = "9101", dv = "K" };
        Assert.True(m.LeerNomina(true));
        Assert.Equal("4455", m.numero);
        Assert.Equal("K", m.dv);
    }

    [Fact]
    public void DoctosClientes_BorrarSoloElDocumentoYGestionConservaLaFechaDeCompromiso()
    {
        // Two documents share rut and tipo and differ only by numero, so deleting number 1 must
        // leave number 2.
        Sql("INSERT INTO cobDocumentos (rut, tipo, numero, debe, saldo) VALUES (9000005, 33, 1, 100, 100), (9000005, 33, 2, 200, 200)");
        var d = new DoctosClientes(Con) { rut = "9000005", tipo = "33", numero = "1" };
        Assert.True(d.Leer());
        Assert.True(d.Borrar());
        Assert.Equal(0, Convert.ToInt32(Valor("SELECT COUNT(*) FROM cobDocumentos WHERE rut = 9000005 AND numero = 1")));
        Assert.Equal(1, Convert.ToInt32(Valor("SELECT COUNT(*) FROM cobDocumentos WHERE rut = 9000005 AND numero = 2")));

        // The commitment date differs from the gestion date, so reading or saving the wrong column
        // is caught.
        Sql("INSERT INTO cobGestion (rut, tipo, numero, glosa, fechages, fechacom, cheque, tipogestion) VALUES (9000005, 33, 2, 'Llamar', '2024-03-01', '2024-03-15', 0, 1)");
        // The row's identity id is found through MAX(id), because the insert does not return it.
        var g = new DoctosClientes(Con) { id = Convert.ToString(Valor("SELECT MAX(id) FROM cobGestion WHERE rut = 9000005")) };
        Assert.True(g.LeerGestion());
        Assert.Equal(new DateTime(2024, 3, 15), g.fechacom);
        g.tipogestion = 1;
        // es-CL writes short dates day-first, so the save must keep the commitment date unchanged
        // under that culture.
        using (new Cultura("es-CL")) Assert.True(g.GrabarGestion());
        Assert.Equal(new DateTime(2024, 3, 15), Convert.ToDateTime(Valor("SELECT fechacom FROM cobGestion WHERE id = " + g.id)));
        // Reading by rut, tipo and numero must give the same commitment date as reading by id.
        var h = new DoctosClientes(Con) { rut = "9000005", tipo = "33", numero = "2" };
        Assert.True(h.LeerGestiones());
        Assert.Equal(new DateTime(2024, 3, 15), h.fechacom);
    }

    [Fact]
    public void Clscancelaciones_RangoDisponibleDiceQueNoSiHayUnChequeEmitido()
    {
        // Cheque 9100003 lies inside 9100001–9100005, so that range is taken; 9100010–9100012
        // holds no cheque and is free.
        Sql("INSERT INTO FinCheques (Num_Cheque, id_misbancos, monto) VALUES (9100003, 1, 1000)");
        var c = new Clscancelaciones(Con) { Id_misbancos = 1 };
        Assert.False(c.RangoDisponible("9100001", "9100005"));
        Assert.True(c.RangoDisponible("9100010", "9100012"));
    }

    [Fact]
    public void Clscentralizacion_BuscaUltimoComproConEmpatesYSinAnticipos()
    {
        // Comprobante 120 appears under both tipocontable and tipocontable3 for type 907 and must
        // still come back as 120.
        Sql("INSERT INTO cobPagoDocumentos (tipocontable, comprocontable, tipocontable3, comprocontable3) VALUES (907, 120, 907, 120)");
        // Type 908 appears only in the second column pair, so that column must also be searched;
        // type 909 appears nowhere and yields 0.
        Sql("INSERT INTO cobPagoDocumentos (tipocontable2, comprocontable2) VALUES (908, 55)");
        var c = new Clscentralizacion(Con);
        Assert.Equal(120, c.BuscaUltimoCompro(907));
        Assert.Equal(55, c.BuscaUltimoCompro(908));
        Assert.Equal(0, c.BuscaUltimoCompro(909));
    }

    [Fact]
    public void Cls_MDocumentos_BorrarDiceQueBorro()
    {
        Sql("INSERT INTO venDocumentos (grupo, coddoc, nomdoc) VALUES ('T9', 'D9', 'Factura prueba')");
        var d = new Cls_MDocumentos(Con) { Grupo = "T9", coddoc = "D9" };
        Assert.True(d.Leer());
        Assert.True(d.Borrar());
        Assert.Equal(0, Convert.ToInt32(Valor("SELECT COUNT(*) FROM venDocumentos WHERE grupo = 'T9' AND coddoc = 'D9'")));
    }

    [Fact]
    public void Bancos_LeerPorIdMuestraLosDepositos()
    {
        // The bank's id is an identity, found through its account number.
        Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, ndepositos) VALUES (9, '9201-5', 'Banco Prueba', 7)");
        var b = new Bancos(Con) { id_misbancos = Convert.ToString(Valor("SELECT MAX(id_MisBancos) FROM cobMisBancos WHERE ctacorriente = '9201-5'")) };
        Assert.True(b.LeerPorId(true));
        Assert.Equal(7, b.ndepositos);
    }

    [Fact]
    public void ClsTipoGestion_ModificarGuardaElUsuarioEnLogmod()
    {
        // The first Grabar inserts a new code with the same user in loging and logmod; after Leer,
        // the second Grabar changes only logmod, and loging must keep the creating user.
        var nuevo = new ClsTipoGestion(Con) { codtipoges = "9301", nomtipoges = "Visita", loging = "ana", logmod = "ana" };
        Assert.True(nuevo.Grabar());
        var t = new ClsTipoGestion(Con) { codtipoges = "9301" };
        Assert.True(t.Leer());
        t.nomtipoges = "Visita terreno";
        t.logmod = "pedro";
        Assert.True(t.Grabar());
        Assert.Equal("pedro", Valor("SELECT logmod FROM cobTipoGestion WHERE codigo = 9301"));
        Assert.Equal("ana", Valor("SELECT loging FROM cobTipoGestion WHERE codigo = 9301"));
    }

    [Fact]
    public void Cls_Utiles_NombresDeLosMeses()
    {
        var cmb = new ComboBox();
        // With argument 1, September is expected at index 9 and October at index 10, so one row
        // comes before January.
        new Cls_Utiles().Combo_Con_Meses(ref cmb, 1);
        var filas = ((DataTable)cmb.DataSource).Rows;
        Assert.Equal("Septiembre", filas[9]["DESCRIPCION"]);
        Assert.Equal("Octubre", filas[10]["DESCRIPCION"]);
    }

    [Fact]
    public void FrmRendicion_LaCuentaCorrienteSoloAceptaDigitos()
    {
        Sql("INSERT INTO finCartola (id_MisBancos, mes, agno, fecha, descripcion, monto) VALUES (1, 3, 2024, '2024-03-05', 'Rendicion 9701', 5000)");
        // id points the form at the cartola row inserted just above.
        var frm = new FrmRendicion { Tag = "2", id = Convert.ToInt64(Valor("SELECT MAX(id) FROM finCartola WHERE descripcion = 'Rendicion 9701'")) };
        try
        {
            // Showing the form and pumping messages runs its Load handlers, which fill the grid.
            frm.Show();
            Application.DoEvents();
            var grid = (DataGridView)Miembro(frm, "dgvRendicion");
            var celda = grid.Rows[0].Cells["ctacte"];
            // ReadOnly is cleared so that BeginEdit can open the editor whatever the column's own
            // setting is; BeginEdit returns false when no editor opens.
            celda.ReadOnly = false;
            grid.CurrentCell = celda;
            Assert.True(grid.BeginEdit(true));
            var texto = Assert.IsAssignableFrom<TextBox>(grid.EditingControl);
            // A letter must be reduced to '\0', while a digit passes through unchanged.
            Assert.Equal('\0', Tecla(texto, 'x'));
            Assert.Equal('7', Tecla(texto, '7'));
        }
        finally
        {
            // Disposed in finally, so the form closes even when an assertion fails.
            frm.Dispose();
        }
    }

    [Fact]
    public void AyuAnticipos_BuscarFiltraLaLista()
    {
        Sql("INSERT INTO cobAnticipos (rut, monto, saldo, fechamov) VALUES (9000006, 1500, 1500, '2024-03-01'), (9000006, 2700, 2700, '2024-03-02')");
        // The global rut is set before the form is built, and the grid is expected to show exactly
        // this rut's two anticipos.
        MdlVariables.rut = 9000006;
        var frm = new ayuAnticipos();
        try
        {
            frm.Show();
            Application.DoEvents();
            var grid = (DataGridView)Miembro(frm, "dgvAyuda");
            Assert.Equal(2, grid.Rows.Count);
            grid.CurrentCell = grid.Rows[0].Cells["monto"];
            // A keystroke on the grid comes first, as a user types before the search box takes
            // over the text.
            Tecla(grid, '2');
            var buscar = (TextBox)Miembro(frm, "txtBuscar");
            buscar.Text = "27";
            // Enter runs the search: "27" appears in 2700 but not in 1500, so one row remains.
            Tecla(buscar, '\r');
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal(2700m, Convert.ToDecimal(grid.Rows[0].Cells["monto"].Value));
        }
        finally
        {
            frm.Dispose();
        }
    }

    [Fact]
    public void AyuContratos_BuscarUsaElTextoEscrito()
    {
        Sql("INSERT INTO arrContratos (numeroContrato, descripcion) VALUES (9501, 'BODEGA NORTE'), (9502, 'LOCAL SUR')");
        var frm = new ayuContratos();
        try
        {
            frm.Show();
            Application.DoEvents();
            var grid = (DataGridView)Miembro(frm, "dgvAyuda");
            // Other contracts may already exist, so at least two rows are expected rather than
            // exactly two.
            Assert.True(grid.Rows.Count >= 2);
            grid.CurrentCell = grid.Rows[0].Cells["descripcion"];
            Tecla(grid, 'N');
            var buscar = (TextBox)Miembro(frm, "txtBuscar");
            buscar.Text = "NORTE";
            Tecla(buscar, '\r');
            Assert.Equal(1, grid.Rows.Count);
            // The first cell holds numeroContrato, and only 9501 has NORTE in its description.
            Assert.Equal(9501, Convert.ToInt32(grid.Rows[0].Cells[0].Value));
        }
        finally
        {
            frm.Dispose();
        }
    }

    [Fact]
    public void MontosConDecimalesSeGrabanEnCulturaChilena()
    {
        // es-CL uses a comma as the decimal separator, so every amount below must reach the
        // database with its fraction intact under that culture.
        using (new Cultura("es-CL"))
        {
            var i = new ClsInscripciones(Con) { correlativo = 9601, numsocio = 1, fecha = new DateTime(2024, 3, 15), rutsoc = 9000007, digsoc = "K", monto = 1500.50m };
            Assert.True(i.GrabarInscripcion());
            Assert.Equal(1500.50m, Convert.ToDecimal(Valor("SELECT monto FROM cobInscripcionSocios WHERE correlativo = 9601")));
            i.monto = 99.25m;
            Assert.True(i.ActualizarInscripcion());
            Assert.Equal(99.25m, Convert.ToDecimal(Valor("SELECT monto FROM cobInscripcionSocios WHERE correlativo = 9601")));

            var c = new Clscentralizacion(Con) { periodo = 2024, tipo = 9, numero = 9602, linea = 1, mes = 3, fecha = new DateTime(2024, 3, 15), cuenta = 1101, debe = 12.5m, haber = 0.75m, vencimiento = new DateTime(2024, 3, 15), sistema = "COB" };
            Assert.True(c.centralizaGrillaInscripciones());
            // The columns keep two decimals, and SQL Server's text form always uses a point, so
            // the comparison does not depend on culture.
            Assert.Equal("12.50/0.75", Valor("SELECT CONVERT(nvarchar(20), debe) + '/' + CONVERT(nvarchar(20), haber) FROM conComprobantes WHERE numero = 9602"));

            var k = new ClsCartola(Con) { id_MisBancos = 1, mes = 3, agno = 2024, fecha = new DateTime(2024, 3, 15), descripcion = "Cartola 9603", numDocumento = 9603, monto = 1234.56m, id_rendicion = "0", tipoCompro = "0", numCompro = "0", contabilizado = "0" };
            Assert.True(k.Grabar());
            Assert.Equal(1234.56m, Convert.ToDecimal(Valor("SELECT monto FROM finCartola WHERE descripcion = 'Cartola 9603'")));
            // The amount is a double here; it must still match the decimal 1234.56 just saved for
            // document 9603.
            var conciliado = new Clscancelaciones(Con) { Numdcto = 9603, monto = 1234.56 };
            Assert.True(conciliado.LeerConciliadoTipo1());

            // Grabar inserts every field, so all of them are set; ID "0" marks a new payment.
            var p = new Clscancelaciones(Con) { ID = "0", ndocumento = 9604, fpago = 1, monto = 10.5, serie = "A", fecha = new DateTime(2024, 3, 15), rut = "9000007", dv = "K", banco = "1", tipo = 33, fechamov = new DateTime(2024, 3, 15), fechadep = new DateTime(2024, 3, 15), vencimiento = new DateTime(2024, 3, 15), idanticipo = "0", cdeposito = "n", numerodep = "", foliodep = "" };
            Assert.True(p.Grabar());
            // The identity id is read back through ndcto and then put on the object, so
            // updatePagoDoc changes that same row from 10.5 to 20.25.
            var id = Convert.ToString(Valor("SELECT MAX(id) FROM cobPagoDocumentos WHERE ndcto = 9604"));
            Assert.Equal(10.5m, Convert.ToDecimal(Valor("SELECT monto FROM cobPagoDocumentos WHERE id = " + id)));
            p.ID = id;
            p.monto = 20.25;
            Assert.True(p.updatePagoDoc());
            Assert.Equal(20.25m, Convert.ToDecimal(Valor("SELECT monto FROM cobPagoDocumentos WHERE id = " + id)));
        }
    }
}
