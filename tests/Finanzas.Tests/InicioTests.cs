/*
 * Checks startup: reading an INI file builds the connection string, login and log folder, and the
 * main window opens with the company name and tax id from Registro in its title.
 */
using System.IO;
using System.Windows.Forms;
using Finanzas;
using Xunit;

[Collection("BaseDatos")]
public class InicioTests
{
    [Fact]
    public void LaConfiguracionDelIniArmaLaCadenaDeConexion()
    {
        string ini = Path.GetTempFileName();
        // A second section also sets SERVIDOR, and the Data Source assertion shows that only the
        // [DEFAULT] section's values are used.
        File.WriteAllText(ini, "[OTRA]\nSERVIDOR=otro\n[DEFAULT]\nSERVIDOR=127.0.0.1,1500\nBASEDATOS=Empresa\nUSUARIO=sa\nPASSWORD=clave\nLOGIN_ID=jperez\n");
        try
        {
            Program.LeerConfiguracion(ini);
            Assert.Equal("Data Source=127.0.0.1,1500;Initial Catalog=Empresa;Persist Security Info=True;User ID=sa;Password=clave;Connect Timeout=600", MdlVariables.StrCon);
            Assert.Equal("jperez", MdlVariables.login_id);
            Assert.Equal(Path.Combine(Path.GetDirectoryName(ini), "Log"), MdlVariables.dirdellog);
        }
        finally
        {
            // Reloads the fixture's INI so the later tests in the collection get their own
            // connection settings back, even when an assertion above failed.
            Program.LeerConfiguracion(BaseDatosFixture.Ini);
        }
    }

    [Fact]
    public void LaVentanaPrincipalAbreConElNombreDeLaEmpresa()
    {
        new BD(MdlVariables.StrCon).EjecutarSQL("UPDATE Registro SET empresa = 'Comercial Andes', rutemp = 76000000, digemp = '5', nombre_fantasia = 'Andes'");
        var frm = new FrmMenuprincipal();
        frm.Show();
        Application.DoEvents();
        Assert.Contains("COMERCIAL ANDES", frm.Text);
        Assert.Contains("76000000-5", frm.Text);
        Assert.True(new ClsUsuario(MdlVariables.StrCon).LeerUsuarioObusToken());
        frm.Dispose();
    }
}
