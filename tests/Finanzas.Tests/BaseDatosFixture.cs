using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Finanzas;
using Xunit;

/// <summary>Starts the SQL Server stand-in on a free port with the shipped database scripts and points the program at it through an ini file.</summary>
public class BaseDatosFixture : IDisposable
{
    public static readonly List<string> Mensajes = new List<string>();
    /// <summary>The ini file pointing at the stand-in; Program.LeerConfiguracion(Ini) restores the session settings.</summary>
    public static string Ini;
    private readonly Process servidor;

    public static string Raiz
    {
        get
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Finanzas.sln"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    public BaseDatosFixture()
    {
        var escucha = new TcpListener(IPAddress.Loopback, 0);
        escucha.Start();
        int puerto = ((IPEndPoint)escucha.LocalEndpoint).Port;
        escucha.Stop();
        var inicio = new ProcessStartInfo("dotnet", "\"" + Path.Combine(Raiz, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll") + "\" --port " + puerto + " --scripts \"" + Path.Combine(Raiz, "database") + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        servidor = Process.Start(inicio);
        string linea;
        while ((linea = servidor.StandardOutput.ReadLine()) != null && !linea.Contains("listening")) { }
        if (linea == null) throw new InvalidOperationException("SQL Server stand-in did not start");

        string ini = Ini = Path.Combine(Path.GetTempPath(), "Finanzas-test-" + puerto + ".ini");
        // The program leaves many connections open, more than the pool's 100 over a whole run: the password's place in the
        // connection string (clsConexion) carries a larger pool.
        File.WriteAllText(ini, "[DEFAULT]\nSERVIDOR=127.0.0.1," + puerto + "\nBASEDATOS=Finanzas\nUSUARIO=sa\nPASSWORD=x;Max Pool Size=1000\nLOGIN_ID=prueba\nRUTEMPRESA=76000000\n");
        Program.LeerConfiguracion(ini);
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("es-CL");
        MdlVariables.MostrarMensaje = (texto, titulo, botones, icono) => { Mensajes.Add(texto); return DialogResult.Yes; };
    }

    public void Dispose()
    {
        if (!servidor.HasExited) servidor.Kill();
    }
}

[CollectionDefinition("BaseDatos")]
public class BaseDatosCollection : ICollectionFixture<BaseDatosFixture> { }
