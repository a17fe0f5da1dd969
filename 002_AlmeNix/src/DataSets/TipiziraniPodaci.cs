using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace AlmeNix
{
    /// <summary>
    /// Tipizirana tablica typed DataSeta: stupci se zadaju popisom "IME:tip ..." (i int, l long, d double,
    /// b bool, t DateTime, bez tipa string). Nove retke bool stupci počinju s false, a double s 0, kako
    /// forme računaju s vrijednostima ćelija bez provjere na DBNull.
    /// </summary>
    public class Tablica : DataTable
    {
        public Tablica() { }

        public Tablica(string ime, string stupci) : base(ime)
        {
            foreach (string s in stupci.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = s.IndexOf(':');
                Type tip = i < 0 ? typeof(string) : Tip(s[i + 1]);
                DataColumn stupac = Columns.Add(i < 0 ? s : s.Substring(0, i), tip);
                if (tip == typeof(bool)) stupac.DefaultValue = false;
                else if (tip == typeof(double)) stupac.DefaultValue = 0d;
            }
        }

        static Type Tip(char c)
        {
            switch (c)
            {
                case 'i': return typeof(int);
                case 'l': return typeof(long);
                case 'd': return typeof(double);
                case 'b': return typeof(bool);
                case 't': return typeof(DateTime);
                default: return typeof(string);
            }
        }

        /// <summary>Popis stupaca za SELECT/INSERT, bez navedenih.</summary>
        public string Popis(string prefiks = "", params string[] osim)
        {
            return string.Join(", ", Columns.Cast<DataColumn>().Where(c => !osim.Contains(c.ColumnName)).Select(c => prefiks + "[" + c.ColumnName + "]"));
        }
    }

    /// <summary>Typed DataSet: tablice se dodaju u konstruktoru izvedene klase.</summary>
    public class TipiziraniDataSet : DataSet
    {
        protected TipiziraniDataSet(string ime) { DataSetName = ime; }

        protected T Dodaj<T>(T tablica) where T : DataTable
        {
            Tables.Add(tablica);
            return tablica;
        }
    }

    /// <summary>
    /// Zajednička osnova TableAdaptera: Fill puni tablicu upitom nad Konstante.connString (parametri se
    /// zadaju parovima ime, vrijednost), Update sprema dodane, izmijenjene i obrisane retke u jednu tablicu baze.
    /// </summary>
    [DesignerCategory("code")]
    public abstract class TableAdapterBaza : Component
    {
        public bool ClearBeforeFill { get; set; } = true;

        /// <summary>Granice razdoblja kad pozivatelj ne zada datum.</summary>
        protected static readonly DateTime Pocetak = new DateTime(1900, 1, 1), Kraj = new DateTime(9999, 12, 31);

        protected int Napuni(DataTable tablica, string sql, params object[] parametri)
        {
            using (SqlConnection veza = new SqlConnection(Konstante.connString))
            using (SqlCommand naredba = new SqlCommand(sql, veza))
            using (SqlDataAdapter adapter = new SqlDataAdapter(naredba))
            {
                for (int i = 0; i < parametri.Length; i += 2)
                    naredba.Parameters.AddWithValue((string)parametri[i], parametri[i + 1] ?? DBNull.Value);
                if (ClearBeforeFill) tablica.Clear();
                return adapter.Fill(tablica);
            }
        }

        /// <summary>
        /// Spremanje promjena tablice u tablicu baze <paramref name="tablicaBaze"/> s ključem <paramref name="kljuc"/>;
        /// spremaju se stupci tablice osim <paramref name="osim"/> (stupci iz drugih tablica).
        /// </summary>
        protected int Spremi(Tablica tablica, string tablicaBaze, string kljuc, params string[] osim)
        {
            string[] stupci = tablica.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => !osim.Contains(c)).ToArray();
            using (SqlConnection veza = new SqlConnection(Konstante.connString))
            using (SqlDataAdapter adapter = new SqlDataAdapter())
            {
                SqlCommand insert = new SqlCommand("INSERT INTO [" + tablicaBaze + "] (" + tablica.Popis("", osim) + ") VALUES ("
                    + string.Join(", ", stupci.Select((c, i) => "@p" + i)) + ")", veza);
                SqlCommand update = new SqlCommand("UPDATE [" + tablicaBaze + "] SET "
                    + string.Join(", ", stupci.Select((c, i) => "[" + c + "] = @p" + i)) + " WHERE [" + kljuc + "] = @kljuc", veza);
                SqlCommand delete = new SqlCommand("DELETE FROM [" + tablicaBaze + "] WHERE [" + kljuc + "] = @kljuc", veza);
                for (int i = 0; i < stupci.Length; i++)
                {
                    insert.Parameters.Add(new SqlParameter { ParameterName = "@p" + i, SourceColumn = stupci[i] });
                    update.Parameters.Add(new SqlParameter { ParameterName = "@p" + i, SourceColumn = stupci[i] });
                }
                update.Parameters.Add(new SqlParameter { ParameterName = "@kljuc", SourceColumn = kljuc, SourceVersion = DataRowVersion.Original });
                delete.Parameters.Add(new SqlParameter { ParameterName = "@kljuc", SourceColumn = kljuc, SourceVersion = DataRowVersion.Original });
                foreach (SqlCommand naredba in new[] { insert, update, delete }) naredba.UpdatedRowSource = UpdateRowSource.None;
                adapter.InsertCommand = insert;
                adapter.UpdateCommand = update;
                adapter.DeleteCommand = delete;
                return adapter.Update(tablica);
            }
        }
    }
}
