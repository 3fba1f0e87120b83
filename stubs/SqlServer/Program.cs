// Stand-in for Microsoft SQL Server (not Microsoft's code): command line, database start-up and the TCP listener.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port = 1433; string db = null, scripts = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--db": db = Path.GetFullPath(args[i + 1]); break;
					case "--scripts": scripts = Path.GetFullPath(args[i + 1]); break;
					default: Console.Error.WriteLine("usage: SqlServer --port N [--db file.sqlite] [--scripts folder]"); return 2;
				}
			}
			scripts ??= FindUp(AppContext.BaseDirectory) ?? FindUp(Directory.GetCurrentDirectory());
			if (scripts == null) Console.Error.WriteLine("no 'database' folder found; starting with an empty database");
			Engine.Open(db, scripts);
			// Listens only on the loopback address, so only local clients can connect, whereas SQL
			// Server's TCP listener can accept remote connections.
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("listening on 127.0.0.1:" + port);
			Console.Out.Flush();
			while (true)
			{
				var c = listener.AcceptTcpClient();
				c.NoDelay = true;
				new Thread(new TdsConn(c).Run) { IsBackground = true }.Start();
			}
		}

		static string FindUp(string dir)
		{
			for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
			{
				var p = Path.Combine(d.FullName, "database");
				if (Directory.Exists(p)) return p;
			}
			return null;
		}
	}
}
