// Stand-in for SQL Server's sqlcmd: sqlcmd [-S host,port] [-d database] [-U user] [-P password] (-i file.sql | -Q "sql")
// Splits the script at GO lines and runs each batch through the SqlClient stand-in, which translates it for MariaDB.
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

static class Program
{
    static int Main(string[] args)
    {
        string server = "127.0.0.1,3307", database = "", user = "sa", password = "manager", file = null, query = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "-S": server = args[i + 1]; break;
                case "-d": database = args[i + 1]; break;
                case "-U": user = args[i + 1]; break;
                case "-P": password = args[i + 1]; break;
                case "-i": file = args[i + 1]; break;
                case "-Q": query = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        string script = file != null ? File.ReadAllText(file) : query;
        if (script == null) { Console.Error.WriteLine("usage: sqlcmd [-S host,port] [-d db] [-U user] [-P pass] (-i file | -Q sql)"); return 2; }
        string connection = $"Data Source={server};Initial Catalog={database};User ID={user};Password={password}";
        using var conn = new SqlConnection(connection);
        conn.Open();
        int batch = 0;
        // Only bare GO lines split batches here, while sqlcmd also accepts a repeat count after
        // GO.
        foreach (string text in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            batch++;
            if (string.IsNullOrWhiteSpace(text)) continue;
            try
            {
                using var cmd = new SqlCommand(text, conn) { CommandTimeout = 600 };
                using var reader = cmd.ExecuteReader();
                do
                {
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        Console.WriteLine(string.Join("\t", values));
                    }
                } while (reader.NextResult());
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"batch {batch}: {ex.Message}\n{text.Trim()}\n-> {TSqlTranslator.Translate(text).Trim()}");
                // Stops at the first failing batch, whereas sqlcmd by default goes on to later
                // batches unless started with -b.
                return 1;
            }
        }
        return 0;
    }
}
