using System;

namespace AlmeNix
{
    /// <summary>
    /// Reads a column value of a query result as the document managers need it; NULL gives the
    /// type's empty value (0, false, DateTime.MinValue, "") instead of throwing.
    /// </summary>
    internal static class Vrijednost
    {
        public static long uLong(object o)
        {
            return o == null || o == DBNull.Value || o.ToString() == "" ? 0 : Convert.ToInt64(o);
        }

        public static double uDouble(object o)
        {
            return o == null || o == DBNull.Value || o.ToString() == "" ? 0 : Convert.ToDouble(o);
        }

        public static bool uBool(object o)
        {
            if (o == null || o == DBNull.Value || o.ToString() == "")
                return false;
            if (o is bool b)
                return b;
            string s = o.ToString();
            return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public static DateTime uDatum(object o)
        {
            return o == null || o == DBNull.Value || o.ToString() == "" ? DateTime.MinValue : Convert.ToDateTime(o);
        }

        public static TimeSpan uVrijeme(object o)
        {
            if (o == null || o == DBNull.Value || o.ToString() == "")
                return TimeSpan.Zero;
            if (o is TimeSpan t)
                return t;
            if (o is DateTime d)
                return d.TimeOfDay;
            return TimeSpan.Parse(o.ToString());
        }

        public static string uString(object o)
        {
            return o == null || o == DBNull.Value ? "" : o.ToString();
        }

        /// <summary>A value for a query parameter: null becomes DBNull.</summary>
        public static object zaBazu(object o)
        {
            return o ?? DBNull.Value;
        }

        /// <summary>A date for a query parameter; DateTime.MinValue (never set) is stored as NULL.</summary>
        public static object zaBazu(DateTime d)
        {
            return d == DateTime.MinValue ? (object)DBNull.Value : d;
        }
    }
}
