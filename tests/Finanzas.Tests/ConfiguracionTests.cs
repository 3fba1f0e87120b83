/*
 * Drives the configuration forms through the main window's ribbon, the way a user would, and
 * checks both their screens and the database rows they leave behind. Each test opens a form with
 * Abrir and fills its boxes with Escribir, which also fires the Leave handlers that load records.
 * It presses buttons with Clic and answers lookup dialogs with Buscar; all of these reach designer
 * members by name through M. Ciclo runs the shared save, reload, lookup and delete round trip. The
 * tests compare only the messages recorded after they start, and they remove every row they
 * insert.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Finanzas;
using Xunit;

/// <summary>Configuration forms opened from the main window's ribbon over their first-commit classes
/// (keys 82xxx; group codes 820-829, as cobGrupo* codes are smallint).</summary>
[Collection("BaseDatos")]
public class ConfiguracionTests : PruebaBD
{
    /// <summary>
    /// Designer controls and ribbon items are usually non-public, so lookups must include
    /// non-public instance members.
    /// </summary>
    private const BindingFlags Todo = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// The default instance is the window that Program shows. Every test drives this one window
    /// instead of building a new one.
    /// </summary>
    private readonly FrmMenuprincipal principal = Finanzas.My.MyProject.Forms.FrmMenuprincipal;
    /// <summary>
    /// xUnit builds a new instance for each test, so this count marks where the current test's
    /// messages start.
    /// </summary>
    private readonly int inicio = BaseDatosFixture.Mensajes.Count;

    public ConfiguracionTests()
    {
        principal.Show();
        Application.DoEvents();
    }

    /// <summary>
    /// Walks from the runtime type up through its base types, asking each level only for members it
    /// declares itself. A member on a derived type therefore hides a base member of the same name.
    /// On each level a property is found before a field. The cast throws if the member holds
    /// another type, and MissingMemberException means no level has the name.
    /// </summary>
    private static T M<T>(object o, string nombre)
    {
        for (var t = o.GetType(); t != null; t = t.BaseType)
        {
            var p = t.GetProperty(nombre, Todo | BindingFlags.DeclaredOnly);
            if (p != null) return (T)p.GetValue(o);
            var c = t.GetField(nombre, Todo | BindingFlags.DeclaredOnly);
            if (c != null) return (T)c.GetValue(o);
        }
        throw new MissingMemberException(nombre);
    }

    /// <summary>Clicks the ribbon entry; answers the form it showed.</summary>
    private T Abrir<T>(string boton) where T : Form
    {
        M<BaseItem>(principal, boton).RaiseClick();
        Application.DoEvents();
        // Single throws when no visible form of the type is open, or when more than one is. An
        // earlier test that left its form open would therefore make this fail.
        return Application.OpenForms.OfType<T>().Single(f => f.Visible);
    }

    private static string Texto(Form f, string caja) => M<Control>(f, caja).Text;

    /// <summary>Types into a box and leaves it, as the user does.</summary>
    private static void Escribir(Form f, string caja, string texto)
    {
        var c = M<Control>(f, caja);
        // Setting Text alone does not raise Leave. The protected OnLeave is invoked next so the
        // box's leave handling runs, for example loading the record for a typed code.
        c.Text = texto;
        typeof(Control).GetMethod("OnLeave", Todo).Invoke(c, new object[] { EventArgs.Empty });
    }

    private static void Clic(Form f, string boton)
    {
        // DoEvents lets any work that the click posted finish before the next assertion reads the
        // form.
        M<Button>(f, boton).PerformClick();
        Application.DoEvents();
    }

    /// <summary>Presses the box's lookup button and double-clicks the row of the code in the dialog it opens.</summary>
    private static void Buscar<T>(Form f, string caja, string grilla, string codigo) where T : Form
    {
        Exception error = null;
        // The timer starts before the lookup button is pressed. While a modal dialog is open only
        // its message loop runs, and a WinForms timer ticks on that loop, so the tick can find and
        // answer the dialog.
        var reloj = new Timer { Interval = 50 };
        reloj.Tick += (s, e) =>
        {
            var ayuda = Application.OpenForms.OfType<T>().FirstOrDefault(a => a.Visible);
            if (ayuda == null) return;
            reloj.Stop();
            try
            {
                var g = M<DataGridView>(ayuda, grilla);
                // First throws when no row's first cell matches the code. The catch records the
                // error and closes the dialog, so the blocked invoke returns and the assertion at
                // the end reports it.
                var fila = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == codigo);
                g.CurrentCell = fila.Cells[0];
                // The double click is raised through the protected OnCellDoubleClick on the
                // current row. This is what makes the dialog hand the code back to the form.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(g, new object[] { new DataGridViewCellEventArgs(0, fila.Index) });
            }
            catch (Exception ex) { error = ex; ayuda.Close(); }
        };
        reloj.Start();
        var c = M<Control>(f, caja);
        // Blocks until the lookup dialog closes. By then the tick has chosen a row or stored an
        // error.
        c.GetType().GetMethod("OnButtonCustomClick", Todo).Invoke(c, new object[] { EventArgs.Empty });
        reloj.Dispose();
        Assert.Null(error);
    }

    /// <summary>A new record typed in under its codes and saved, found again by its codes and through the lookups, then deleted.</summary>
    private void Ciclo(Form f, string[] cajas, string[] codigos, string campo, string valor, Action buscar)
    {
        for (int i = 0; i < cajas.Length; i++) Escribir(f, cajas[i], codigos[i]);
        // An empty name after typing the codes shows that the record does not exist yet. If a row
        // is left over from an earlier run, the test fails here instead of overwriting it.
        Assert.Equal("", Texto(f, campo));
        // The name is set without Escribir, so no Leave handler reloads the form before saving.
        M<Control>(f, campo).Text = valor;
        Clic(f, "BtnGuardar");
        Clic(f, "BtnLimpiar");
        for (int i = 0; i < cajas.Length; i++) Escribir(f, cajas[i], codigos[i]);
        Assert.Equal(valor, Texto(f, campo));
        Clic(f, "BtnLimpiar");
        // Between the clear and this point, the codes are filled only through the lookup dialogs,
        // so the reloaded name proves that the lookups load the record.
        buscar();
        Assert.Equal(valor, Texto(f, campo));
        Clic(f, "BtnEliminar");
        for (int i = 0; i < cajas.Length; i++) Escribir(f, cajas[i], codigos[i]);
        // After the delete, typing the codes again finds nothing. The confirmation recorded in
        // Mensajes did not stop the deletion.
        Assert.Equal("", Texto(f, campo));
        f.Close();
    }

    private string[] Mensajes() => BaseDatosFixture.Mensajes.Skip(inicio).ToArray();

    [Fact]
    public void Grupo1()
    {
        var f = Abrir<FrmGrupo1>("ButtonItem5");
        Ciclo(f, new[] { "txtGrupo1" }, new[] { "820" }, "txtNomgru1", "MAYORISTAS", () => Buscar<ayuGrupo1>(f, "txtGrupo1", "dgvAyuda", "820"));
        // Exactly two messages are expected: the save and the delete confirmation. Reloads and
        // lookups add none.
        Assert.Equal(new[] { "Grabado Correctamente", "¿Desea eliminar el grupo 820?" }, Mensajes());
    }

    [Fact]
    public void Grupo2()
    {
        // The parent group is inserted directly because the level-2 form needs an existing level-1
        // code, and it is removed after the cycle.
        Valor("INSERT INTO cobGrupo1 (grupo1, nomgru1) VALUES (821, 'MINORISTAS')");
        var f = Abrir<FrmGrupo2>("ButtonItem7");
        Ciclo(f, new[] { "txtGrupo1", "txtGrupo2" }, new[] { "821", "1" }, "txtNomgru2", "NORTE", () =>
        {
            Buscar<ayuGrupo1>(f, "txtGrupo1", "dgvAyuda", "821");
            // Choosing the level-1 code in its lookup also fills the parent's name label.
            Assert.Equal("MINORISTAS", Texto(f, "lblNomgru1"));
            Buscar<ayuGrupo2>(f, "txtGrupo2", "dgvAyuda", "1");
        });
        Valor("DELETE FROM cobGrupo1 WHERE grupo1 = 821");
        Assert.Equal(new[] { "Grabado Correctamente", "¿Desea eliminar el grupo 821-1?" }, Mensajes());
    }

    [Fact]
    public void Grupo3()
    {
        Valor("INSERT INTO cobGrupo1 (grupo1, nomgru1) VALUES (822, 'MINORISTAS')");
        Valor("INSERT INTO cobGrupo2 (grupo1, grupo2, nomgru2) VALUES (822, 4, 'SUR')");
        var f = Abrir<FrmGrupo3>("ButtonItem8");
        Ciclo(f, new[] { "txtGrupo1", "txtGrupo2", "txtGrupo3" }, new[] { "822", "4", "7" }, "txtNomgru3", "TEMUCO", () =>
        {
            Buscar<ayuGrupo1>(f, "txtGrupo1", "dgvAyuda", "822");
            Buscar<ayuGrupo2>(f, "txtGrupo2", "dgvAyuda", "4");
            Assert.Equal("SUR", Texto(f, "lblNomgru2"));
            // Only the first two levels go through lookups; the third code is typed.
            Escribir(f, "txtGrupo3", "7");
        });
        Valor("DELETE FROM cobGrupo2 WHERE grupo1 = 822; DELETE FROM cobGrupo1 WHERE grupo1 = 822");
        Assert.Equal(new[] { "Grabado Correctamente", "¿Desea eliminar el grupo 822-4-7?" }, Mensajes());
    }

    [Fact]
    public void CodigoVacioODesconocido()
    {
        var f = Abrir<FrmGrupo1>("ButtonItem5");
        // Saving with an empty code must be refused with "Ingrese el código", and no row may be
        // written.
        Escribir(f, "txtNomgru1", "SIN CODIGO");
        Clic(f, "BtnGuardar");
        // Code 829 has no row, so the name box stays empty. The delete then asks for confirmation
        // and reports "El grupo no existe".
        Escribir(f, "txtGrupo1", "829");
        Assert.Equal("", Texto(f, "txtNomgru1"));
        Clic(f, "BtnEliminar");
        f.Close();
        // Neither the unsaved name nor code 829 may exist afterwards.
        Assert.Equal(0, Convert.ToInt32(Valor("SELECT COUNT(*) FROM cobGrupo1 WHERE grupo1 = 829 OR nomgru1 = 'SIN CODIGO'")));
        Assert.Equal(new[] { "Ingrese el código", "¿Desea eliminar el grupo 829?", "El grupo no existe" }, Mensajes());
    }

    /// <summary>A code beyond smallint is written as NULL into the key: the insert fails, the SQL error is shown and not "Grabado Correctamente".</summary>
    [Fact]
    public void GrabarFallido()
    {
        var f = Abrir<FrmGrupo1>("ButtonItem5");
        // 40000 is above the smallint maximum of 32767.
        Escribir(f, "txtGrupo1", "40000");
        M<Control>(f, "txtNomgru1").Text = "FUERA DE RANGO";
        Clic(f, "BtnGuardar");
        f.Close();
        Assert.Equal(0, Convert.ToInt32(Valor("SELECT COUNT(*) FROM cobGrupo1 WHERE nomgru1 = 'FUERA DE RANGO'")));
        // Assert.Single also proves that the failed save showed no success message.
        Assert.StartsWith("ERROR – ‘Al Ejecutar Consulta ", Assert.Single(Mensajes()));
    }

    [Fact]
    public void PerfilSoloLectura()
    {
        Valor("INSERT INTO cobPerfiles (codigo, nombre) VALUES (82001, 'TESORERIA')");
        var f = Abrir<FrmPerfiles>("BtnPerfiles");
        // Typing the code loads the profile's name. Clearing the form and then choosing the same
        // row in the "Listado" grid must load it again.
        Escribir(f, "txtCodigo", "82001");
        Assert.Equal("TESORERIA", Texto(f, "txtNombre"));
        Clic(f, "BtnLimpiar");
        Buscar<AyuPerfiles>(f, "txtCodigo", "Listado", "82001");
        Assert.Equal("TESORERIA", Texto(f, "txtNombre"));
        f.Close();
        Valor("DELETE FROM cobPerfiles WHERE codigo = 82001");
        SinErrores();
    }

    /// <summary>The fields the form does not show keep what the row held.</summary>
    [Fact]
    public void Documento()
    {
        // codsii, libro and lineas_detalle are given values the test never touches through the
        // form. Only the name and the folio are edited.
        Valor("INSERT INTO venDocumentos (grupo, coddoc, nomdoc, folact, codsii, libro, lineas_detalle) VALUES ('82', '82001', 'FACTURA', 10, 33, 'V', 40)");
        var f = Abrir<FrmMDocumentos>("btnDocumentos");
        Escribir(f, "txtGrupo", "82");
        Escribir(f, "txtCoddoc", "82001");
        Assert.Equal("FACTURA", Texto(f, "txtNombre"));
        Assert.Equal("10", Texto(f, "txtFolio"));
        M<Control>(f, "txtNombre").Text = "FACTURA ELECTRONICA";
        M<Control>(f, "txtFolio").Text = "11";
        Clic(f, "BtnGuardar");
        // Expected "FACTURA ELECTRONICA|11|33|V|40": the two edited fields changed, and 33, V and
        // 40 kept their inserted values.
        Assert.Equal("FACTURA ELECTRONICA|11|33|V|40", Valor("SELECT nomdoc + '|' + CAST(folact AS nvarchar) + '|' + CAST(codsii AS nvarchar) + '|' + libro + '|' + CAST(lineas_detalle AS nvarchar) FROM venDocumentos WHERE grupo = '82' AND coddoc = '82001'"));
        Clic(f, "BtnLimpiar");
        Escribir(f, "txtGrupo", "82");
        Escribir(f, "txtCoddoc", "82001");
        Assert.Equal("FACTURA ELECTRONICA", Texto(f, "txtNombre"));
        Clic(f, "BtnEliminar");
        f.Close();
        // Counts every document in group 82, so any extra row the form created would also fail the
        // test.
        Assert.Equal(0, Convert.ToInt32(Valor("SELECT COUNT(*) FROM venDocumentos WHERE grupo = '82'")));
        Assert.Equal(new[] { "Grabado Correctamente", "¿Desea eliminar el documento 82-82001?" }, Mensajes());
    }

    /// <summary>Saved through the form and read back by it, the deposit counter too (Grabar wrote it, Leer never read it).</summary>
    [Fact]
    public void Parametros()
    {
        // The current parameters are read through ClsParametro first, so the finally block can
        // write them back whatever the test changes.
        var antes = new ClsParametro(cn);
        antes.Leer();
        try
        {
            var f = Abrir<FrmParametros>("ButtonItem12");
            // The form must open already showing the stored customer account.
            Assert.Equal(antes.ctacliente.ToString(), Texto(f, "txtCtacliente"));
            M<Control>(f, "txtCorredeposito").Text = "82001";
            M<Control>(f, "txtCtaanticipo").Text = "82002";
            Clic(f, "BtnGuardar");
            f.Close();
            // Reopening the form reads the parameters from the database again, so the values below
            // prove they were stored.
            f = Abrir<FrmParametros>("ButtonItem12");
            Assert.Equal("82001", Texto(f, "txtCorredeposito"));
            Assert.Equal("82002", Texto(f, "txtCtaanticipo"));
            // The check box the test did not touch must reload with its earlier value.
            Assert.Equal(antes.PermitirDecimales, M<CheckBoxX>(f, "chkPermitirDecimales").Checked);
            f.Close();
        }
        finally { antes.Grabar(); }
        // The restore through antes.Grabar adds no message; only the form's save is recorded.
        Assert.Equal(new[] { "Grabado Correctamente" }, Mensajes());
    }

    [Fact]
    public void MesCerrado()
    {
        var f = Abrir<FrmAbreCierraMes>("ButtonItem52");
        // 82001 is used as a year no real period has, so all twelve boxes start unchecked.
        Escribir(f, "txtAgno", "82001");
        var meses = M<CheckBoxX[]>(f, "chkMes");
        Assert.DoesNotContain(meses, m => m.Checked);
        // Index 2 is the third month box. After saving and reopening, only that entry may be
        // checked.
        meses[2].Checked = true;
        Clic(f, "BtnGuardar");
        f.Close();
        f = Abrir<FrmAbreCierraMes>("ButtonItem52");
        Escribir(f, "txtAgno", "82001");
        Assert.Equal(new[] { false, false, true, false, false, false, false, false, false, false, false, false }, M<CheckBoxX[]>(f, "chkMes").Select(m => m.Checked));
        f.Close();
        // The period row is deleted directly, since the form leaves it in place.
        Valor("DELETE FROM FinPeriodos WHERE [año] = 82001");
        Assert.Equal(new[] { "Grabado Correctamente" }, Mensajes());
    }
}
