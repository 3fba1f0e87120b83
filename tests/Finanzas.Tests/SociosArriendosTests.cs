using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Finanzas;
using Xunit;

/// <summary>Issue 15: the members and rental forms opened from the main window as it opens them, on rows each test puts in
/// (keys 85xxx); new numbers are the form's MAX + 1, so each test deletes what it saved.</summary>
[Collection("BaseDatos")]
public class SociosArriendosTests : PruebaBD, IDisposable
{
    private static readonly DateTime Hoy = DateTime.Today;
    private readonly int mensajes = BaseDatosFixture.Mensajes.Count;
    private readonly List<Timer> relojes = new List<Timer>();
    private readonly FrmMenuprincipal f;

    public SociosArriendosTests()
    {
        f = Finanzas.My.MyProject.Forms.FrmMenuprincipal;
        f.Show();
        Application.DoEvents();
    }

    public new void Dispose()
    {
        relojes.ForEach(r => r.Dispose());
        foreach (Form abierto in Application.OpenForms.Cast<Form>().Where(a => !(a is FrmMenuprincipal)).ToList()) abierto.Dispose();
        f.Dispose();
        base.Dispose();
    }

    private static T M<T>(object o, string nombre) => (T)InformesTests.Miembro(o, nombre);

    private static int Entero(string sql, params object[] v) => Convert.ToInt32(Valor(sql, v));

    private string[] Mensajes() => BaseDatosFixture.Mensajes.Skip(mensajes).ToArray();

    /// <summary>Clicks a ribbon entry of the main window, or a form's ribbon item or button.</summary>
    private static void Clic(object o, string nombre)
    {
        object c = InformesTests.Miembro(o, nombre);
        if (c is BaseItem b) b.RaiseClick();
        else ((Button)c).PerformClick();
        Application.DoEvents();
    }

    private static T Abierto<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

    private static void Salir(Control c) => typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });

    /// <summary>Acts once, from a timer, on the first visible modal form of type T, then closes it if the action left it open.</summary>
    private Func<bool> Modal<T>(Action<T> accion) where T : Form
    {
        bool hecho = false;
        var reloj = new Timer { Interval = 100 };
        reloj.Tick += (s, e) =>
        {
            var modal = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal);
            if (hecho || modal == null) return;
            hecho = true;
            try { accion(modal); }
            finally { if (!modal.IsDisposed && modal.Visible) modal.Close(); }
        };
        relojes.Add(reloj);
        reloj.Start();
        return () => hecho;
    }

    private static void DobleClic(DataGridView g, int fila, string columna)
    {
        g.CurrentCell = g.Rows[fila].Cells[columna];
        var e = new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, fila);
        foreach (string evento in new[] { "OnCellDoubleClick", "OnCellContentDoubleClick" })
            typeof(DataGridView).GetMethod(evento, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g, new object[] { e });
        Application.DoEvents();
    }

    [Fact]
    public void SocioGrabadoYLeidoDesdeLaGrillaDeSocios()
    {
        int numero = Entero("SELECT ISNULL(MAX(numsocio), 0) + 1 FROM cobSocios");
        try
        {
            Clic(f, "BtnIngSocios");
            var s = Abierto<FrmIngresoSocios>();
            Assert.Equal(numero.ToString(), M<Control>(s, "txtNumSocio").Text);
            M<Control>(s, "txtRut").Text = "85000001";
            M<Control>(s, "txtDig").Text = "K";
            M<Control>(s, "txtNombres").Text = "ANA";
            M<Control>(s, "txtApepat").Text = "PEREZ";
            M<Control>(s, "txtApemat").Text = "SOTO";
            M<ComboBox>(s, "cmbTipoPago").SelectedIndex = 1;
            Clic(s, "btnGuardar");
            Assert.Equal(new[] { "Socio N° " + numero + " grabado" }, Mensajes());
            Assert.Equal("INGRESADO", M<Control>(s, "lblestado").Text);
            s.Close();

            M<Control>(f, "txtRutSocios").Text = "85000001";
            Clic(f, "BtnListaSocios");
            var g = M<DataGridView>(f, "DgvListaSocios");
            Assert.Equal("85000001-K ANA PEREZ SOTO", g.Rows[0].Cells["rutdv"].Value + " " + g.Rows[0].Cells["nombrecompleto"].Value);
            DobleClic(g, 0, "rutdv");
            var leido = Abierto<FrmIngresoSocios>();
            Assert.NotSame(s, leido);
            Assert.Equal("ANA PEREZ SOTO " + numero + " 1", M<Control>(leido, "txtNombres").Text + " " + M<Control>(leido, "txtApepat").Text + " " +
                M<Control>(leido, "txtApemat").Text + " " + M<Control>(leido, "txtNumSocio").Text + " " + M<ComboBox>(leido, "cmbTipoPago").SelectedIndex);
            Assert.Equal("INGRESADO SIN INCRIPCIONES", M<Control>(leido, "lblestado").Text + " " + M<Control>(leido, "lblInscrito").Text);
        }
        finally
        {
            Valor("DELETE FROM cobSocios WHERE rutsoc = 85000001");
        }
    }

    [Fact]
    public void SocioSinNombreNoSeGraba()
    {
        Clic(f, "BtnIngSocios");
        var s = Abierto<FrmIngresoSocios>();
        M<Control>(s, "txtRut").Text = "85000003";
        M<Control>(s, "txtDig").Text = "3";
        M<Control>(s, "txtApepat").Text = "ROJAS";
        Clic(s, "btnGuardar");
        Assert.Equal(new[] { "Complete rut, dígito, nombres y apellido paterno" }, Mensajes());
        Assert.Equal(0, Entero("SELECT COUNT(*) FROM cobSocios WHERE rutsoc = 85000003"));
    }

    [Fact]
    public void InscripcionGrabadaContabilizadaYAbiertaParaPagar()
    {
        int año = Hoy.Year;
        Valor("INSERT INTO conTipoComprobante (codigo, descripcion) VALUES (851, 'INSCRIPCIONES 85')");
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion, marcaCtacte, marcaDocumento) VALUES (@p0, '850101', 'SOCIOS 85', 1, 1)", año);
        Valor("INSERT INTO conPlanCuentas (periodo, cuenta, descripcion) VALUES (@p0, '850102', 'INGRESOS 85')", año);
        Valor("INSERT INTO finConceptos (tipo, codigo, descripcion, cuentaContable) VALUES (4, 8501, 'CUOTA 85', '850101')");
        Valor("INSERT INTO venDocumentosSii (codsii, Desdocsii, cuentacontable, marcasocio) VALUES (850, 'BOLETA SOCIO 85', '850102', 1)");
        Valor("INSERT INTO cobSocios (numsocio, rutsoc, digsoc, nombres, apepat, apemat, estado) VALUES (85002, 85000002, '2', 'LUIS', 'DIAZ', 'MORA', 0)");
        int correlativo = Entero("SELECT ISNULL(MAX(correlativo), 0) + 1 FROM cobInscripcionSocios");
        try
        {
            Clic(f, "BtnInscripcionesSocios");
            var i = Abierto<frmInscripcionSocios>();
            Assert.Equal(correlativo, int.Parse(M<Control>(i, "TxtCorrelativo").Text));
            M<Control>(i, "txtRutSocio").Text = "85000002";
            Salir(M<Control>(i, "txtRutSocio"));
            Assert.Equal("LUIS DIAZ MORA", M<Control>(i, "TxtNombres").Text);
            M<ComboBox>(i, "cmbDocto").SelectedValue = 850;
            M<ComboBox>(i, "cmbConcepto").SelectedValue = 8501;
            M<Control>(i, "txtMonto").Text = "40000";
            Clic(i, "BtnGuardar");
            Assert.Equal(new[] { "Inscripción N° " + correlativo + " grabada" }, Mensajes());
            Assert.Equal("85002 40000", Valor("SELECT numsocio FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo) + " " +
                Convert.ToDecimal(Valor("SELECT monto FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo)).ToString("0"));

            var lineas = 0;
            var contabilizado = Modal<FrmCentralizacionSocios>(c =>
            {
                lineas = M<DataGridView>(c, "dgvComprobante").Rows.Count;
                M<ComboBox>(c, "cmbTipoComprobante").SelectedValue = 851;
                M<Control>(c, "txtGlosa").Text = "INSCRIPCION 85";
                M<Button>(c, "BtnAceptar").PerformClick();
            });
            Modal<FrmNumeroComprobante>(n => { M<Control>(n, "txtNumero").Text = "85001"; M<Button>(n, "BtnAceptar").PerformClick(); });
            Clic(i, "BtnContabilizar");
            Assert.True(contabilizado());
            Assert.Equal(2, lineas);
            Assert.Equal("1 851 85001", string.Join(" ", Valor("SELECT contabilizado FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo),
                Valor("SELECT tipo FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo), Valor("SELECT correlativocontab FROM cobInscripcionSocios WHERE correlativo = @p0", correlativo)));
            Assert.Equal(2, Entero("SELECT COUNT(*) FROM conComprobantes WHERE tipo = 851 AND numero = 85001"));
            Assert.Equal("CONTABILIZADO    INSCRIPCIONES 85", M<Control>(i, "lblcontabilizar").Text);
            Assert.True(M<BaseItem>(i, "BtnPagar").Enabled && !M<BaseItem>(i, "BtnContabilizar").Enabled);

            string[] tag = null;
            var pagado = Modal<FrmCancelaciones>(c => tag = (string[])c.Tag);
            Clic(i, "BtnPagar");
            Assert.True(pagado());
            Assert.Equal(new[] { "85000002", "LUIS DIAZ MORA", correlativo.ToString(), null, "False" }, tag.Take(5));
            Assert.Equal(correlativo.ToString() + " 850", MdlVariables.tablaDocumentos.Rows[0]["numero"] + " " + MdlVariables.tablaDocumentos.Rows[0]["tipoDoc"]);
        }
        finally
        {
            Valor("DELETE FROM cobInscripcionSocios WHERE rutsoc = 85000002");
        }
    }
}
