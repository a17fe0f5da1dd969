using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AlmeNix;
using Xunit;

// WinForms under Mono is not safe to drive from several test threads at once: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlmeNix.Tests
{
    /// <summary>Fresh databases on the SQL Server stand-in (MariaDB started by stubs/SqlServer/start-db.sh).</summary>
    public static class TestBaza
    {
        public static readonly string Server = ConfigurationManager.AppSettings["Baza2"].Split(';')[0];

        public static string Veza(string baza) => Server + ";Initial Catalog=" + baza + ";User ID=sa;Password=manager";

        /// <summary>Creates the database anew; with the schema, loads 002_AlmeNix/Baza/AlmeNix.sql batch by batch.</summary>
        public static string Nova(string baza, bool sShemom = false)
        {
            string server = Server + ";User ID=sa;Password=manager";
            if (DataManager.ExecuteNonQuery(server, new[] { "DROP DATABASE IF EXISTS " + baza, "CREATE DATABASE " + baza }, false) < 0)
                throw new InvalidOperationException("the database stand-in does not answer at " + Server);
            string veza = Veza(baza);
            if (sShemom)
            {
                string shema = File.ReadAllText(Path.Combine(Korijen, "002_AlmeNix", "Baza", "AlmeNix.sql"));
                foreach (string batch in Regex.Split(shema, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(b => b.Trim().Length > 0))
                    if (DataManager.ExecuteNonQuery(veza, batch, false) < 0)
                        throw new InvalidOperationException("schema batch failed: " + batch.Substring(0, Math.Min(200, batch.Length)));
            }
            return veza;
        }

        public static string Korijen
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (dir != null && !File.Exists(Path.Combine(dir, "AlmeNix.sln"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }
    }
}
