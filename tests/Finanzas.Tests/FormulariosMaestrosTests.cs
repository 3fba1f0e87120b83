/*
 * Drives the master-data forms the way a user would, starting from the main window's ribbon. A
 * timer scans the open forms and runs the waiting action for each expected form type. EnFormulario
 * registers that action and pumps messages until it has run. Ciclo chains save, clear, reload by
 * code, an optional lookup pick and delete, and checks the database after each step through Sql.
 * Private controls and protected event raisers are reached by reflection through C and Invocar.
 * Messages the application shows pile up in BaseDatosFixture.Mensajes, which is cleared for every
 * test.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>The master-data forms opened from the main window's ribbon save, find (by code and lookup) and delete (keys 81xxx).</summary>
[Collection("BaseDatos")]
public class FormulariosMaestrosTests : IDisposable, IClassFixture<FormulariosMaestrosTests.Ventana>
{
    /// <summary>One main window for the class's tests.</summary>
    public sealed class Ventana : IDisposable
    {
        public readonly FrmMenuprincipal Frm = new FrmMenuprincipal();
        /// <summary>
        /// Showing the window and pumping once builds its ribbon, so that the tests can click its
        /// items.
        /// </summary>
        public Ventana() { Frm.Show(); Application.DoEvents(); }
        public void Dispose() => Frm.Dispose();
    }

    /// <summary>
    /// Non-public members are included because the designer-generated controls and the On... event
    /// methods are not public.
    /// </summary>
    private const BindingFlags Todo = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private readonly FrmMenuprincipal frm;
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, inside DoEvents or a modal dialog's loop, so
    /// it can reach forms that a blocking click has opened.
    /// </summary>
    private readonly Timer vigia = new Timer { Interval = 50 };
    /// <summary>Forms (by type name) to act on once they show: the form opened from the ribbon, the lookup dialogs it opens.</summary>
    private readonly Dictionary<string, Action<Form>> pendientes = new Dictionary<string, Action<Form>>();

    public FormulariosMaestrosTests(Ventana ventana)
    {
        vigia.Tick += (s, e) =>
        {
            // The list is copied because an action closes forms, which changes
            // Application.OpenForms while it is being walked.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.Visible && pendientes.TryGetValue(f.GetType().Name, out var accion))
                {
                    // The entry is removed before the action runs, so a tick that fires during the
                    // action's own message pumping cannot start it a second time.
                    pendientes.Remove(f.GetType().Name);
                    accion(f);
                }
        };
        vigia.Start();
        frm = ventana.Frm;
        // Clearing here means each test asserts only the messages its own steps produced.
        BaseDatosFixture.Mensajes.Clear();
    }

    public void Dispose()
    {
        // xUnit makes a new instance per test, so every test gets its own timer and pending table,
        // and this stops that timer.
        vigia.Dispose();
    }

    private static object Sql(string sql, params object[] valores)
    {
        using (var cn = new SqlConnection(MdlVariables.StrCon))
        using (var cmd = new SqlCommand(sql, cn))
        {
            for (int i = 0; i < valores.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valores[i]);
            cn.Open();
            return cmd.ExecuteScalar();
        }
    }

    private static T C<T>(object o, string nombre)
    {
        // Walks up the base types because GetProperty and GetField with these flags do not return
        // private members declared on a base class; a property wins over a field of the same name.
        for (var t = o.GetType(); t != null; t = t.BaseType)
        {
            var p = t.GetProperty(nombre, Todo);
            if (p != null) return (T)p.GetValue(o);
            var c = t.GetField(nombre, Todo);
            if (c != null) return (T)c.GetValue(o);
        }
        throw new MissingMemberException(nombre);
    }

    /// <summary>
    /// Calls a protected On... method with EventArgs.Empty, which raises the control's event as if
    /// the control had fired it.
    /// </summary>
    private static void Invocar(object o, string metodo) => o.GetType().GetMethod(metodo, Todo).Invoke(o, new object[] { EventArgs.Empty });

    /// <summary>Types into a box and leaves it, as the user does.</summary>
    private static void Escribir(Form f, string campo, string texto)
    {
        var c = C<Control>(f, campo);
        c.Text = texto;
        // Raising Leave runs the form's handler for leaving the box, and the tests then expect the
        // record for the typed code to be loaded.
        Invocar(c, "OnLeave");
    }

    /// <summary>
    /// The pump after the click lets the work queued by the handler finish before the next step.
    /// </summary>
    private static void Boton(Form f, string boton) { C<Button>(f, boton).PerformClick(); Application.DoEvents(); }

    /// <summary>Clicks the ribbon entry and runs the steps on the form it opens (shown or modal), then closes it.</summary>
    private void EnFormulario<T>(string entrada, Action<T> pasos) where T : Form
    {
        Exception error = null;
        bool hecho = false;
        // The action is keyed by type name, and the timer runs it once that form becomes visible,
        // even when RaiseClick is still blocked showing it modally.
        pendientes[typeof(T).Name] = f =>
        {
            try { pasos((T)f); }
            catch (Exception ex) { error = ex; }
            finally { hecho = true; f.Close(); }
        };
        C<BaseItem>(frm, entrada).RaiseClick();
        // A modeless form returns from RaiseClick at once, so this waits up to 300 × 20 ms = 6 s
        // for the action to finish.
        for (int i = 0; i < 300 && !hecho; i++) { System.Threading.Thread.Sleep(20); Application.DoEvents(); }
        // A failed assertion inside the timer is kept and rethrown here with its original stack,
        // so it fails the test instead of being lost in the message loop.
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        Assert.True(hecho);
    }

    /// <summary>Opens the code box's lookup dialog and double-clicks the row of the code (from a timer of its own: Mono does not re-enter a busy one).</summary>
    private static void Ayuda(Form f, string campo, string dialogo, int codigo)
    {
        bool elegido = false;
        var reloj = new Timer { Interval = 50 };
        reloj.Tick += (s, e) =>
        {
            var a = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == dialogo);
            if (a == null) return;
            reloj.Stop();
            var g = C<DataGridView>(a, "dgvAyuda");
            // Single requires exactly one row whose first cell parses to the code, so a missing or
            // duplicated code fails the pick.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => int.TryParse(Convert.ToString(r.Cells[0].Value), out int n) && n == codigo).Cells[0];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Todo).Invoke(g, new object[] { new DataGridViewCellEventArgs(0, g.CurrentCell.RowIndex) });
            elegido = true;
        };
        reloj.Start();
        // Opening the lookup blocks while the dialog is modal, and the timer above chooses the row
        // inside that loop.
        Invocar(C<Control>(f, campo), "OnButtonCustomClick");
        reloj.Dispose();
        // Fails if the dialog never appeared, since then the tick returned early every time.
        Assert.True(elegido);
    }

    /// <summary>
    /// Saves what llenar typed for the code, reads it back by code (and by lookup when there is one), deletes it.
    /// The rest of a key (clave) is typed before the code.
    /// </summary>
    private void Ciclo<T>(string entrada, string campo, int codigo, string ayuda, Action<T> llenar, Func<object> enBase, string nombre, string campoNombre,
        Action<T> clave = null) where T : Form
    {
        EnFormulario<T>(entrada, f =>
        {
            // The rest of the key goes in first, because the code's Leave handler looks the record
            // up by the whole key.
            clave?.Invoke(f);
            Escribir(f, campo, codigo.ToString());
            llenar(f);
            Boton(f, "BtnGuardar");
            Assert.Equal(nombre, enBase());
            // Clearing between phases makes the next check read the record back from the database
            // rather than see the typed values.
            Boton(f, "BtnLimpiar");
            clave?.Invoke(f);
            Escribir(f, campo, codigo.ToString());
            Assert.Equal(nombre, C<Control>(f, campoNombre).Text);
            if (ayuda != null)
            {
                Boton(f, "BtnLimpiar");
                clave?.Invoke(f);
                Ayuda(f, campo, ayuda, codigo);
                Assert.Equal(codigo.ToString(), C<Control>(f, campo).Text);
                Assert.Equal(nombre, C<Control>(f, campoNombre).Text);
            }
            Boton(f, "BtnEliminar");
            Assert.Null(enBase());
            // After the delete the name box must be empty, showing that the form cleared itself.
            Assert.Equal("", C<Control>(f, campoNombre).Text);
        });
        // The delete has to have asked for confirmation; the question is recorded among the
        // fixture's messages.
        Assert.Contains(BaseDatosFixture.Mensajes, m => m.StartsWith("¿Desea eliminar"));
    }

    [Fact]
    public void Cobradores()
    {
        Ciclo<FrmCobradores>("BtnCobradores", "txtCodCob", 81001, null, f => C<Control>(f, "txtNomcob").Text = "COBRADOR NORTE",
            () => Sql("SELECT nomcob FROM cobCobradores WHERE codcob = 81001"), "COBRADOR NORTE", "txtNomcob");
    }

    [Fact]
    public void CondicionDePago()
    {
        // The query also matches candia, depositable and loging = 'prueba', so every typed field
        // and the user login must have been stored.
        Ciclo<FrmFormaPago>("BtnCondiciondepago", "txtCodpag", 81002, "AyuFormaPago", f =>
        {
            C<Control>(f, "txtNompag").Text = "CONTADO 81";
            C<Control>(f, "txtCandia").Text = "30";
            C<CheckBox>(f, "chkDepositable").Checked = true;
        }, () => Sql("SELECT nompag FROM venCondicionPago WHERE codpag = 81002 AND candia = 30 AND depositable = 1 AND loging = 'prueba'"), "CONTADO 81", "txtNompag");
    }

    [Fact]
    public void TipoDeCompromiso()
    {
        // The code is compared as the string '81003' in cobCompromisos.
        Ciclo<FrmTipoCompromiso>("ButtonItem6", "txtCodcen", 81003, "ayuTiposCompromiso", f => C<Control>(f, "txtDescripcion").Text = "PROMESA DE PAGO",
            () => Sql("SELECT descripcion FROM cobCompromisos WHERE codCompromiso = '81003'"), "PROMESA DE PAGO", "txtDescripcion");
    }

    [Fact]
    public void TipoDeGestion()
    {
        Ciclo<FrmTipoGestiones>("BtnTipoGEstion", "txtCodpag", 81004, "ayuTipoGestiones", f => C<Control>(f, "txtDescripcion").Text = "LLAMADA",
            () => Sql("SELECT descripcion FROM cobTipoGestion WHERE codigo = 81004 AND loging = 'prueba'"), "LLAMADA", "txtDescripcion");
    }

    [Fact]
    public void Conceptos()
    {
        Ciclo<FrmConceptos>("ButtonItem46", "txtCodigo", 81005, null, f =>
        {
            C<ComboBox>(f, "cmbTipo").SelectedValue = 3;
            C<Control>(f, "txtDescripcion").Text = "ABONO CLIENTE";
            C<Control>(f, "txtCuentaContable").Text = "1101";
        }, () => Sql("SELECT descripcion FROM finConceptos WHERE tipo = 3 AND codigo = 81005 AND cuentaContable = '1101'"), "ABONO CLIENTE", "txtDescripcion");
    }

    [Fact]
    public void MisBancosConSuCuentaPorDefectoPorBanco()
    {
        // Bank 81006 starts with a default account 81-01, and another bank 81007 has default
        // 81-09; the test saves a second default, 81-02, for 81006.
        Sql("INSERT INTO conBancos (idBanco, nombre) VALUES ('081006', 'BANCO MAESTRO')");
        Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, [default]) VALUES (81006, '81-01', 'BANCO MAESTRO', 1)");
        Sql("INSERT INTO cobMisBancos (codban, ctacorriente, nomban, [default]) VALUES (81007, '81-09', 'OTRO BANCO', 1)");
        Ciclo<FrmMisBancos>("ButtonItem45", "txtCodban", 81006, "ayuBancos", f =>
        {
            C<Control>(f, "txtNomejecutivo").Text = "ANA";
            foreach (var c in new[] { "txtCuenta", "txtCuentaafecha", "txtItemgasto", "txtTipodocto", "txtMes", "txtAgno" }) C<Control>(f, c).Text = "1";
            C<CheckBox>(f, "chkDefault").Checked = true;
        }, () => Sql("SELECT nomejecutivo FROM cobMisBancos WHERE codban = 81006 AND ctacorriente = '81-02' AND nomban = 'BANCO MAESTRO' AND [default] = 1"),
            "ANA", "txtNomejecutivo", f => C<Control>(f, "txtCtacorriente").Text = "81-02");
        // Saving the new default took the mark off the bank's other account (after the question), not off the other bank's.
        Assert.Contains("El banco ya tiene otra cuenta por defecto. ¿Desea reemplazarla?", BaseDatosFixture.Mensajes);
        // Once 81-02 is deleted, 81-09 of the other bank should be the only default left among the
        // two codes.
        Assert.Equal("81-09", Sql("SELECT ctacorriente FROM cobMisBancos WHERE codban IN (81006, 81007) AND [default] = 1"));
        // These rows were inserted outside Ciclo, so they are removed here.
        Sql("DELETE FROM cobMisBancos WHERE codban IN (81006, 81007); DELETE FROM conBancos WHERE idBanco = '081006'");
    }

    [Fact]
    public void CodigoVacioODesconocido()
    {
        // Save with an empty code, load an unknown code, then delete it; the exact list of
        // messages below shows that no other question or error appeared.
        EnFormulario<FrmTipoGestiones>("BtnTipoGEstion", f =>
        {
            Boton(f, "BtnGuardar");
            Escribir(f, "txtCodpag", "81999");
            Assert.Equal("", C<Control>(f, "txtDescripcion").Text);
            Boton(f, "BtnEliminar");
        });
        Assert.Equal(new[] { "Ingrese el código del tipo de gestión", "El tipo de gestión no existe" }, BaseDatosFixture.Mensajes);
        // Neither the empty code (0) nor the unknown one may have been written by the save or the
        // delete.
        Assert.Null(Sql("SELECT codigo FROM cobTipoGestion WHERE codigo IN (0, 81999)"));
    }

    [Fact]
    public void DisenoChequeDesdeLaCinta()
    {
        // Checks the ribbon entry's caption and that it sits on _RibbonBar1 before clicking it.
        var entrada = C<ButtonItem>(frm, "_ButtonItem15");
        Assert.Equal("Diseño Cheque", entrada.Text);
        Assert.Contains(entrada, C<RibbonBar>(frm, "_RibbonBar1").Items.Cast<BaseItem>());
        entrada.RaiseClick();
        Application.DoEvents();
        // The designer opens modeless, so after one pump exactly one instance must be open, tagged
        // with the template name that ChequesTests use.
        var d = Application.OpenForms.OfType<FrmDiseñadorCheque>().Single();
        Assert.Equal("plantillaCheque", d.Tag);
        d.Close();
    }
}
