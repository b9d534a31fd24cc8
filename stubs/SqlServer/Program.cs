// Stand-in for SQL Server. Listens on 127.0.0.1 at the port given first, speaks the part of TDS
// that System.Data.SqlClient uses (Tds.cs), keeps its data in an in-memory SQLite database
// (Mono.Data.Sqlite) and runs the T-SQL of the scripts named after the port (Engine.cs).
//   mono SqlServer.exe PORT script.sql [script.sql ...]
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
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: SqlServer.exe PORT [script.sql ...]");
				return 2;
			}
			var engine = new Engine();
			for (int i = 1; i < args.Length; i++)
			{
				try { engine.RunScript(File.ReadAllText(args[i])); }
				catch (SqlError e)
				{
					Console.Error.WriteLine(args[i] + ": " + e.Message);
					return 1;
				}
			}
			var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			listener.Start();
			Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + args[0]);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				client.NoDelay = true;
				new Thread(() =>
				{
					try { new TdsSession(client.GetStream(), engine).Run(); }
					catch (IOException) { }
					catch (Exception e) { Console.Error.WriteLine(e); }
					finally { client.Close(); }
				}) { IsBackground = true }.Start();
			}
		}
	}
}
