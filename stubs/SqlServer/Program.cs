// SQL Server stand-in: listens for TDS on 127.0.0.1 and keeps one SQLite file per database.
//   SqlServer <port=1433> <dataFolder=./sqldata> [--log]
//   SqlServer <port> <dataFolder> --script file.sql [--database Name]   (runs GO-separated batches, like sqlcmd -i)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            var positional = new List<string>();
            string script = null, database = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--script" && i + 1 < args.Length) script = args[++i];
                else if (args[i] == "--database" && i + 1 < args.Length) database = args[++i];
                else if (args[i] == "--log") Tds.Log = true;
                else positional.Add(args[i]);
            }
            int port = positional.Count > 0 ? int.Parse(positional[0]) : 1433;
            var catalog = new Catalog(positional.Count > 1 ? positional[1] : "sqldata");

            if (script != null) return RunScript(catalog, script, database);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on " + listener.LocalEndpoint + ", databases in " + catalog.Folder);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new Tds(client, catalog).Run()) { IsBackground = true }.Start();
            }
        }

        static int RunScript(Catalog catalog, string file, string database)
        {
            var text = File.ReadAllText(file);
            // A GO line with a repeat count does not match, unlike sqlcmd, which runs the batch
            // that many times.
            var batches = Regex.Split(text, @"^\s*GO\s*;?\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            var sink = new ConsoleSink();
            try
            {
                using (var session = new Session(catalog, database))
                {
                    // The first SqlError ends the whole script with exit code 1, where sqlcmd
                    // without -b reports it and goes on with the next batch.
                    foreach (var batch in batches.Where(b => b.Trim().Length > 0))
                        session.ExecuteBatch(batch, null, sink);
                    if (session.TranCount > 0) session.Rollback();
                }
                return 0;
            }
            catch (SqlError e)
            {
                Console.Error.WriteLine("Msg " + e.Number + ", Level " + e.Class + ": " + e.Message);
                return 1;
            }
        }

        sealed class ConsoleSink : IResultSink
        {
            public void ResultSet(Column[] cols, List<object[]> rows)
            {
                Console.WriteLine(string.Join("\t", cols.Select(c => c.Name)));
                foreach (var r in rows) Console.WriteLine(string.Join("\t", r.Select(v => v == null ? "NULL" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))));
            }
            public void Done(long count, bool hasCount, bool select) { if (hasCount) Console.WriteLine("(" + count + " rows affected)"); }
            public void DatabaseChanged(string oldDb, string newDb) => Console.WriteLine("Changed database context to '" + newDb + "'.");
        }
    }
}
