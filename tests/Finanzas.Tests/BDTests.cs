/*
 * Exercises BD against the test database in four ways: a raw insert read back through a data
 * reader, a parameterized insert read back as a scalar string, a stored procedure called with an
 * id pasted into its SQL text, and statements on a missing table, which come back as false and
 * null while their error text lands in MdlVariables.mensaje_ex.
 */
using System.Data.SqlClient;
using Finanzas;
using Xunit;

/// <summary>The program's BD class against the SQL Server stand-in.</summary>
[Collection("BaseDatos")]
public class BDTests
{
    private readonly BD bd = new BD(MdlVariables.StrCon);

    [Fact]
    public void GrabaUnaFilaYLaLee()
    {
        Assert.True(bd.EjecutarSQL("INSERT INTO cobCobradores (codcob, nomcob) VALUES (901, N'Juan Pérez')"));
        SqlDataReader dr = bd.obtenerDatos("SELECT codcob, nomcob FROM cobCobradores WHERE codcob = 901");
        Assert.True(dr.Read());
        Assert.Equal(901, dr.GetInt32(0));
        Assert.Equal("Juan Pérez", dr.GetString(1));
        dr.Close();
    }

    [Fact]
    public void ComandoConParametros()
    {
        Assert.True(bd.EjecutarSQL("INSERT INTO cobCobradores (codcob, nomcob) VALUES (@cod, @nom)", new SqlParameter("@cod", 902), new SqlParameter("@nom", "O'Higgins")));
        Assert.Equal("O'Higgins", bd.obtenerEscalar("SELECT nomcob FROM cobCobradores WHERE codcob = 902"));
    }

    [Fact]
    public void ProcedimientoConArgumentos()
    {
        bd.EjecutarSQL("INSERT INTO cobAnticipos (rut, monto, tipo) VALUES (903, 1000, 1)");
        string id = bd.obtenerEscalar("SELECT MAX(id_anticipo) FROM cobAnticipos WHERE rut = 903");
        Assert.True(bd.EjecutarSQL("EXEC sp_cobAnticiposDel " + id));
        // obtenerEscalar returns the scalar as text, so the count is compared with the string "0".
        Assert.Equal("0", bd.obtenerEscalar("SELECT COUNT(*) FROM cobAnticipos WHERE rut = 903"));
    }

    [Fact]
    public void SentenciaFallidaDevuelveLoQueDaSuCatch()
    {
        // The shared message list is cleared first so the count below sees only the two failing
        // calls of this test.
        BaseDatosFixture.Mensajes.Clear();
        Assert.False(bd.EjecutarSQL("INSERT INTO TablaQueNoExiste (a) VALUES (1)"));
        Assert.Null(bd.obtenerEscalar("SELECT a FROM TablaQueNoExiste"));
        Assert.Contains("TablaQueNoExiste", MdlVariables.mensaje_ex);
        // Each of the two failing calls is expected to record exactly one message.
        Assert.Equal(2, BaseDatosFixture.Mensajes.Count);
    }
}
