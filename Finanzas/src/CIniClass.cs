using System;
using System.IO;

namespace Finanzas
{
    /// <summary>Reads a key of a section of an ini file.</summary>
    public class CIniClass
    {
        public string Archivo { get; set; }

        public object LeeIni(string seccion, string clave, string porDefecto)
        {
            if (!File.Exists(Archivo)) return porDefecto;
            string actual = "";
            foreach (string linea in File.ReadAllLines(Archivo))
            {
                string texto = linea.Trim();
                if (texto.StartsWith("[") && texto.EndsWith("]"))
                    actual = texto.Substring(1, texto.Length - 2);
                else if (string.Equals(actual, seccion, StringComparison.OrdinalIgnoreCase) && texto.Contains("="))
                {
                    int igual = texto.IndexOf('=');
                    if (string.Equals(texto.Substring(0, igual).Trim(), clave, StringComparison.OrdinalIgnoreCase))
                        return texto.Substring(igual + 1).Trim();
                }
            }
            return porDefecto;
        }
    }
}
