// Stand-in for Microsoft SQL Server, which cannot be installed here. Not part of the product.
// A small TDS 7.4 server for System.Data.SqlClient on loopback: each database is one SQLite file in the
// data folder, T-SQL is parsed with ScriptDom and translated to SQLite or interpreted (Statements.cs, Translate.cs).
// Start: dotnet run --project stubs/SqlServer -- --port 1433 --data <folder>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    static class Program
    {
        public static string DataDir;

        static int Main(string[] args)
        {
            int port = 1433; string data = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--data") data = args[++i];
            }
            if (data == null) { Console.Error.WriteLine("usage: SqlServer --port <port> --data <folder>"); return 2; }
            DataDir = Path.GetFullPath(data);
            Directory.CreateDirectory(DataDir);
            Db.EnsureFile("master");
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}, data {DataDir}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new Tds(client).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
