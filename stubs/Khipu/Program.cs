// Stand-in for the Khipu bank API the program calls (not its code): the account-link service
// (POST /api/khipuAccountLink{Chile|Santander|Scotiabank|Internacional}) and the service of an account's
// movements (GET /khipu/bancos/leer1/{idContrato}/{idEmpresa}/{cuenta}/{mes}/{periodo}/{banco}), on 127.0.0.1.
// The accounts and their movements come from a JSON data file given at start, as the bank holds them:
//   { "<cuenta>": [ { "BookingDateTime": "2026-03-05", "CreditDebitIndicator": "Debit", "Amount": 150000, ... } ], ... }
// It records each link it receives (and prints it); it serves the movements of linked accounts only.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace KhipuStandIn
{
	static class Program
	{
		static Dictionary<string, JsonArray> cuentas;
		static readonly ConcurrentDictionary<string, string> vinculos = new ConcurrentDictionary<string, string>();
		static string token;

		static int Main(string[] args)
		{
			int port = 14331; string datos = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--data": datos = args[i + 1]; break;
					case "--token": token = args[i + 1]; break;
					default: Console.Error.WriteLine("usage: Khipu --port N --data movimientos.json [--token T]"); return 2;
				}
			}
			if (datos == null) { Console.Error.WriteLine("usage: Khipu --port N --data movimientos.json [--token T]"); return 2; }
			cuentas = JsonNode.Parse(File.ReadAllText(datos)).AsObject().ToDictionary(p => p.Key, p => p.Value.AsArray());
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("listening on 127.0.0.1:" + port);
			Console.Out.Flush();
			while (true)
			{
				var c = listener.GetContext();
				int estado; string cuerpo;
				try { (estado, cuerpo) = Atender(c.Request); }
				catch (Exception ex) { (estado, cuerpo) = (400, Error(ex.Message)); }
				var bytes = Encoding.UTF8.GetBytes(cuerpo);
				c.Response.StatusCode = estado;
				c.Response.ContentType = "application/json; charset=utf-8";
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		}

		static string Error(string mensaje) => new JsonObject { ["status"] = "ERROR", ["message"] = mensaje }.ToJsonString();

		static (int, string) Atender(HttpListenerRequest r)
		{
			var partes = r.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
			if (r.HttpMethod == "POST" && partes.Length == 2 && partes[0] == "api" && partes[1].StartsWith("khipuAccountLink"))
			{
				string banco = partes[1].Substring("khipuAccountLink".Length);
				JsonNode pm;
				using (var lector = new StreamReader(r.InputStream, Encoding.UTF8)) pm = JsonNode.Parse(lector.ReadToEnd());
				string cuenta = (string)pm["account"], usuario = (string)pm["username"], clave = (string)pm["password"], empresa = (string)pm["enterpriseIdentity"];
				if (string.IsNullOrEmpty(usuario) || string.IsNullOrEmpty(clave)) return (400, Error("username and password are required"));
				if (cuenta == null || !cuentas.ContainsKey(cuenta)) return (404, Error("account " + cuenta + " not found at bank " + banco));
				vinculos[cuenta] = banco;
				Console.WriteLine("link " + banco + " " + cuenta + " " + empresa + " " + usuario);
				return (200, new JsonObject { ["status"] = "OK", ["bank"] = banco, ["account"] = cuenta, ["enterpriseIdentity"] = empresa }.ToJsonString());
			}
			if (r.HttpMethod == "GET" && partes.Length == 9 && partes[0] == "khipu" && partes[1] == "bancos" && partes[2] == "leer1")
			{
				if (token != null && r.Headers["Authorization"] != "Bearer " + token) return (401, Error("invalid token"));
				string cuenta = partes[5];
				int mes = int.Parse(partes[6]), periodo = int.Parse(partes[7]);
				if (!vinculos.ContainsKey(cuenta)) return (404, Error("account " + cuenta + " is not linked"));
				var lista = new JsonArray();
				foreach (var m in cuentas[cuenta])
				{
					var fecha = DateTime.Parse((string)m["BookingDateTime"], CultureInfo.InvariantCulture);
					if (fecha.Month != mes || fecha.Year != periodo) continue;
					var copia = m.DeepClone();
					copia["Cuenta"] = cuenta;
					lista.Add(copia);
				}
				return (200, lista.ToJsonString());
			}
			return (404, Error("no such resource: " + r.HttpMethod + " " + r.Url.AbsolutePath));
		}
	}
}
