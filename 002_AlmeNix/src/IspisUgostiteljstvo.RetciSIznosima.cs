/*
 * Builds fixed-width text rows for a receipt printer. Amounts are formatted through Konstante,
 * with two decimals, or three for material quantities, and right-aligned by prepending spaces. A
 * label or name is left-aligned and cut to its column width. Numeric columns are padded but not
 * cut here, so a value longer than its column pushes the row past its planned width; only the
 * all-string N-width variant cuts every column. Decimal overloads convert to double and delegate
 * to the double versions. Rule helpers build runs of '_', '-' or '.' and send them to
 * w32prn.PrintText, and static fields hold shared managers and a translated tourist tax label.
 */
using System;
using System.Linq;
using System.Resources;

namespace AlmeNix {
    public partial class IspisUgostiteljstvo {

        /// <summary>
        /// Builds a row from five strings: iznos1 is a label, left-aligned in 9 characters,
        /// followed by four amounts right-aligned in 9, 7, 8 and 9 characters, 42 in total when
        /// nothing overflows.
        /// </summary>
        private string vratiStringOd42znakaSDvijeDecimale(string iznos1, string iznos2, string iznos3, string iznos4, string iznos5) {
            if (iznos1.Trim() == string.Empty) iznos1 = "0";
            if (iznos2.Trim() == string.Empty) iznos2 = "0";
            if (iznos3.Trim() == string.Empty) iznos3 = "0";
            if (iznos4.Trim() == string.Empty) iznos4 = "0";
            if (iznos5.Trim() == string.Empty) iznos5 = "0";

            string s = Konstante.vratiStringSDvijeDecimale(iznos5);
            int n = 9 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(iznos4);
            n = 8 - s2.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(iznos3);
            n = 7 - s3.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s3 = s1 + s3;
            string s4 = "0";
            if (Convert.ToDouble(iznos2) > -1) s4 = Konstante.vratiStringSDvijeDecimale(iznos2);
            else s4 = "";
            n = 9 - s4.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s4 = s1 + s4;
            string s5 = iznos1.ToString();


            n = 9 - s5.Length;
            // Substring runs only when the label has 9 or more characters, cutting it to exactly
            // 9; shorter labels get trailing spaces instead.
            if (n <= 0) s5 = s5.Substring(0, 9);
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s5 += s1;
            return s5 + s4 + s3 + s2 + s;
        }

        /// <summary>
        /// Numeric variant with column widths 6, 9, 7, 8 and 9; the first value is also formatted
        /// to two decimals, through the string overload of the formatter, and then cut to 6
        /// characters.
        /// </summary>
        private string vratiStringOd42znaka(double iznos1, double iznos2, double iznos3, double iznos4, double iznos5) {
            string s = Konstante.vratiStringSDvijeDecimale(iznos5, false);
            int n = 9 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(iznos4, false);
            n = 8 - s2.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(iznos3, false);
            n = 7 - s3.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s3 = s1 + s3;
            string s4 = "0";
            // Same rule as the string variant: a second value at or below -1 leaves its
            // 9-character column blank.
            if (iznos2 > -1) s4 = Konstante.vratiStringSDvijeDecimale(iznos2, false);
            else s4 = "";
            n = 9 - s4.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s4 = s1 + s4;

            string s5 = Konstante.vratiStringSDvijeDecimale(iznos1.ToString());
            n = 6 - s5.Length;
            if (n <= 0) s5 = s5.Substring(0, 6);
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s5 += s1;
            return s5 + s4 + s3 + s2 + s;
        }

        /// <summary>
        /// Tax summary row: ime is left-aligned in 9, then osnovica 9, PNP 7, PDV 8 and the total 9
        /// are right-aligned, giving 42 characters when nothing overflows.
        /// </summary>
        private string vratiStringOd42znaka(string ime, double osnovica, double iznosPNP, double iznosPDV, double iznosUkupno, bool prikaziPNP = true) {
            string s = Konstante.vratiStringSDvijeDecimale(iznosUkupno, false);
            int n = 9 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(iznosPDV, false);
            n = 8 - s2.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(iznosPNP, false);

            // When prikaziPNP is false, the PNP column is still filled with 7 spaces, so the PDV
            // and total columns keep the same positions.
            if (prikaziPNP) {
                n = 7 - s3.Length;
                s1 = "";
                for (int i = 1; i <= n; i++) s1 += " ";
                s3 = s1 + s3;
            }
            else {
                s3 = "       ";
            }

            string s4 = "0";
            // An osnovica of -1 or below prints as a blank 9-character column, so a negative value
            // hides the base.
            if (osnovica > -1) s4 = Konstante.vratiStringSDvijeDecimale(osnovica, false);
            else s4 = "";
            n = 9 - s4.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s4 = s1 + s4;
            n = 9 - ime.Length;
            if (n <= 0) ime = ime.Substring(0, 9);
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            ime += s1;
            return ime + s4 + s3 + s2 + s;
        }

        /// <summary>
        /// Overload resolution picks the static (string, double, double, double) method below,
        /// since the six-parameter overload needs at least five arguments; converting decimal to
        /// double can lose digits beyond about 15 significant figures.
        /// </summary>
        private string vratiStringOd42znaka(string naziv, decimal cijena, decimal kolicina, decimal iznos) {
            return vratiStringOd42znaka(naziv, (double)cijena, (double)kolicina, (double)iznos);
        }


        public static string vratiStringOdNznakova(string naziv, double cijena, double kolicina, double iznos, int n) {
            // n / 4 is integer division, so the rounding changes nothing; for n = 42, o = 10 and
            // o3 = (42 - 10) / 4 = 8. That gives a 10-character name and three 8-character
            // amounts, 34 characters in all.
            double d = n / 4;
            int o = (int)Math.Round(d, 0);

            double d3 = (n - o) / 4;
            int o3 = (int)Math.Round(d3, 0);

            string s = Konstante.vratiStringSDvijeDecimale(iznos, false);
            int br = o3 - s.Length;
            string s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(kolicina, false);
            br = o3 - s2.Length;
            s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(cijena, false);
            br = o3 - s3.Length;
            s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s3 = s1 + s3;
            br = o - naziv.Length;
            s1 = "";
            // Names of o or more characters are cut to o; shorter ones are padded with trailing
            // spaces.
            if (br <= 0) naziv = naziv.Substring(0, o);
            for (int i = 1; i <= br; i++) s1 += " ";
            naziv += s1;
            return naziv + s3 + s2 + s;
        }

        /// <summary>
        /// String variant that fixes the amount column at 10 and splits the rest. For n = 42, o2 =
        /// 32 / 3 = 10 and o3 = 42 - 10 - 30 = 2, so price and quantity get 10 each and the name
        /// 12, exactly 42.
        /// </summary>
        public static string vratiStringOdNznakova(string naziv, string cijena, string kolicina, string iznos, int n) {
            int o_iznos = 10;
            double o1 = (n - o_iznos) / 3;
            int o2 = (int)Math.Round(o1, 0);
            int o3 = n - o_iznos - o2 * 3;

            string s = iznos;
            int br = o_iznos - s.Length;
            string s1 = "";
            // Every column here is cut to its width when too long. For n below 10 a computed width
            // goes negative and Substring throws ArgumentOutOfRangeException.
            if (br <= 0) s = s.Substring(0, o_iznos);
            for (int i = 1; i <= br; i++) s1 += " ";
            s = s1 + s;
            string s2 = kolicina;
            br = o2 - s2.Length;
            s1 = "";
            if (br <= 0) s2 = s2.Substring(0, o2);
            for (int i = 1; i <= br; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = cijena;
            br = o2 - s3.Length;
            s1 = "";
            if (br <= 0) s3 = s3.Substring(0, o2);
            for (int i = 1; i <= br; i++) s1 += " ";
            s3 = s1 + s3;
            // The name width is o2 + o3, which absorbs the remainder of the division so the four
            // columns add up to n.
            br = o2 - (naziv).Length + o3;
            s1 = "";
            if (br <= 0) naziv = naziv.Substring(0, o2 + o3);
            for (int i = 1; i <= br; i++) s1 += " ";
            naziv = naziv + s1;
            return naziv + s3 + s2 + s;
        }

        /// <summary>
        /// Item row with naziv left-aligned in 20, then cijena 7, kolicina 7 (11 - 4) and iznos 8
        /// right-aligned, giving 42 characters when nothing overflows.
        /// </summary>
        public static string vratiStringOd42znaka(string naziv, double cijena, double kolicina, double iznos) {
            string s = Konstante.vratiStringSDvijeDecimale(iznos, false);
            int n = 8 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(kolicina, false);
            n = 11 - 4 - s2.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(cijena, false);
            n = 7 - s3.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s3 = s1 + s3;
            n = 20 - naziv.Length;
            s1 = "";
            if (n <= 0) naziv = naziv.Substring(0, 20);
            for (int i = 1; i <= n; i++) s1 += " ";
            naziv += s1;
            return naziv + s3 + s2 + s;
        }

        private string vratiStringOd42znakaPorezi(string naziv, decimal cijena, decimal kolicina, decimal iznos) {
            return vratiStringOd42znakaPorezi(naziv, (double)cijena, (double)kolicina, (double)iznos);
        }

        /// <summary>
        /// Tax row with naziv in 11 (14 - 3), then cijena 9, kolicina 12 and iznos 10, giving 42
        /// characters when nothing overflows.
        /// </summary>
        private string vratiStringOd42znakaPorezi(string naziv, double cijena, double kolicina, double iznos) {
            string s = Konstante.vratiStringSDvijeDecimale(iznos, false);
            int n = 10 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(kolicina, false);
            n = 12 - s2.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(cijena, false);
            n = 9 - s3.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s3 = s1 + s3;
            n = 14 - 3 - naziv.Length;
            s1 = "";
            if (n <= 0) naziv = naziv.Substring(0, 11);
            for (int i = 1; i <= n; i++) s1 += " ";
            naziv += s1;
            return naziv + s3 + s2 + s;
        }

        private string vratiStringOdNznakovaPorezi(string naziv, decimal cijena, decimal kolicina, decimal iznos, int n) {
            return vratiStringOdNznakovaPorezi(naziv, (double)cijena, (double)kolicina, (double)iznos, n);
        }

        /// <summary>
        /// Each amount gets o = n / 4 characters (integer division) and the name gets the rest, n -
        /// 3o; for n = 42 that is three 10-character amounts and a 12-character name.
        /// </summary>
        private string vratiStringOdNznakovaPorezi(string naziv, double cijena, double kolicina, double iznos, int n) {
            double d = n / 4;
            int o = (int)Math.Round(d, 0);

            string s = Konstante.vratiStringSDvijeDecimale(iznos, false);
            int br = o - s.Length;
            string s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(kolicina, false);
            br = o - s2.Length;
            s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(cijena, false);
            br = o - s3.Length;
            s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s3 = s1 + s3;
            br = o + (n - o * 4) - naziv.Length;

            s1 = "";
            if (br <= 0) naziv = naziv.Substring(0, o);
            for (int i = 1; i <= br; i++) s1 += " ";
            naziv += s1;
            return naziv + s3 + s2 + s;
        }

        /// <summary>
        /// Same layout for already formatted strings; the amounts are padded but never cut, so a
        /// long amount widens the row.
        /// </summary>
        private string vratiStringOdNznakovaPorezi(string naziv, string cijena, string kolicina, string iznos, int n) {
            double d = n / 4;
            int o = (int)Math.Round(d, 0);

            string s = iznos;
            int br = o - s.Length;
            string s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s = s1 + s;
            string s2 = kolicina;
            br = o - s2.Length;
            s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = cijena;
            br = o - s3.Length;
            s1 = "";
            for (int i = 1; i <= br; i++) s1 += " ";
            s3 = s1 + s3;
            br = o + (n - o * 4) - naziv.Length;

            s1 = "";
            if (br <= 0) naziv = naziv.Substring(0, o);
            for (int i = 1; i <= br; i++) s1 += " ";
            naziv += s1;
            return naziv + s3 + s2 + s;
        }

        /// <summary>
        /// 38-character item row: naziv 18, cijena 7, kolicina 6 and iznos 7.
        /// </summary>
        private string vratiStringOd38znaka(string naziv, double cijena, double kolicina, double iznos) {
            string s = Konstante.vratiStringSDvijeDecimale(iznos, false);
            int n = 7 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(kolicina, false);
            n = 6 - s2.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(cijena, false);
            n = 7 - s3.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s3 = s1 + s3;
            n = 18 - naziv.Length;
            s1 = "";
            if (n <= 0) naziv = naziv.Substring(0, 18);
            for (int i = 1; i <= n; i++) s1 += " ";
            naziv += s1;
            return naziv + s3 + s2 + s;
        }

        private string vratiStringOd38znakaPorezi(string naziv, decimal cijena, decimal kolicina, decimal iznos) {
            return vratiStringOd38znakaPorezi(naziv, (double)cijena, (double)kolicina, (double)iznos);
        }

        /// <summary>
        /// 38-character tax row: naziv 10 (13 - 3), cijena 8, kolicina 11 (8 + 3) and iznos 9.
        /// </summary>
        private string vratiStringOd38znakaPorezi(string naziv, double cijena, double kolicina, double iznos) {
            string s = Konstante.vratiStringSDvijeDecimale(iznos, false);
            int n = 9 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            string s2 = Konstante.vratiStringSDvijeDecimale(kolicina, false);
            n = 8 + 3 - s2.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s2 = s1 + s2;
            string s3 = Konstante.vratiStringSDvijeDecimale(cijena, false);
            n = 8 - s3.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s3 = s1 + s3;
            n = 13 - 3 - naziv.Length;
            s1 = "";
            if (n <= 0) naziv = naziv.Substring(0, 10);
            for (int i = 1; i <= n; i++) s1 += " ";
            naziv += s1;
            return naziv + s3 + s2 + s;
        }

        /// <summary>
        /// Material usage row: sifra is left-aligned in 5 and not cut, naziv is cut or padded to
        /// 15, jedMjere is right-aligned in 7, and the quantity with three decimals is
        /// right-aligned in 15, totalling 42.
        /// </summary>
        private string vratiStringOd42znakaUtrosakMaterijala(string sifra, string naziv, string jedMjere, double kolicina) {
            string s = Konstante.vratiStringSTriDecimale(kolicina, false);
            int n = 15 - s.Length;
            string s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            s = s1 + s;
            n = 7 - jedMjere.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            jedMjere = s1 + jedMjere;
            n = 15 - naziv.Length;
            if (n <= 0) naziv = naziv.Substring(0, 15);
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            naziv += s1;
            n = 5 - sifra.Length;
            s1 = "";
            for (int i = 1; i <= n; i++) s1 += " ";
            sifra += s1;
            return sifra + naziv + jedMjere + s;
        }

        /// <summary>
        /// Prints a rule of n underscores through w32prn; the 21-named variants below differ only
        /// in their default width.
        /// </summary>
        private void ispisCrte(int n = 42) {
            w32prn.PrintText(vratiCrtu(n));
        }

        public static string vratiCrtu(int n = 42) {
            // Enumerable.Repeat throws ArgumentOutOfRangeException for negative n, and n = 0 gives
            // an empty string.
            return String.Concat(Enumerable.Repeat("_", n));
        }

        private void ispisCrte21(int n = 21) {
            w32prn.PrintText(vratiCrtu21(n));
        }

        public static string vratiCrtu21(int n = 21) {
            return vratiCrtu(n);
        }

        private void ispisCrteCrtkane(int n = 42) {
            w32prn.PrintText(vratiCrtuCrtkanu(n));
        }

        public static string vratiCrtuCrtkanu(int n = 42) {
            return String.Concat(Enumerable.Repeat("-", n));
        }

        private void ispisCrteCrtkane21(int n = 21) {
            w32prn.PrintText(vratiCrtuCrtkanu21(n));
        }

        public static string vratiCrtuCrtkanu21(int n = 21) {
            return vratiCrtuCrtkanu(n);
        }

        private void ispisCrteTockaste(int n = 42) {
            // PadRight on an empty string yields exactly n dots and also throws for negative n.
            w32prn.PrintText("".PadRight(n, '.'));
        }

        /// <summary>
        /// Static fields are initialized once for the type and shared by every instance, so the
        /// tourist tax label keeps the text GetTranslation returned at that time.
        /// </summary>
        static string boravisnaPristojba = Konstante.GetTranslation("TouristTax");
        static PoreznaGrupaManager pgm = new PoreznaGrupaManager();
        static NormativiManager normativiManager = new NormativiManager();
    }
}
