/*
 * Shows, for one chosen year, the monthly invoice totals of items and of services as paired bars,
 * with the year's sums and shares. On load, the year list is filled with the invoice years, newest
 * first, and the current year is added at the top if it is absent; selecting a year runs ucitaj.
 * ucitaj refills the two twelve-slot arrays, writes the totals label and invalidates the panel.
 * The panel's Paint handler then reads the same arrays and scales every bar to the largest monthly
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Items versus services: for the chosen year, the invoices' totals of items (RACUN.UKUPNO_MATERIJAL) and of
    /// services (RACUN.UKUPNO_RADOVI) month by month as a bar chart, with the year's sums and shares. The chart is
    /// drawn here (Mono's DataVisualization Chart is not implemented).
    /// </summary>
    public partial class FormOdnosRadaIMaterijala : FormParent
    {
        private static readonly string[] mjeseci = { "sij", "velj", "ožu", "tra", "svi", "lip", "srp", "kol", "ruj", "lis", "stu", "pro" };
        private static readonly Brush bojaArtikli = Brushes.SteelBlue, bojaUsluge = Brushes.DarkOrange;
        /// <summary>
        /// Index 0 to 11 is January to December. ucitaj writes these arrays and panelGraf_Paint
        /// reads them.
        /// </summary>
        private double[] artikli = new double[12], usluge = new double[12];

        public FormOdnosRadaIMaterijala()
        {
            InitializeComponent();
        }

        private void FormOdnosRadaIMaterijala_Load(object sender, EventArgs e)
        {
            DataTable godine = DataManager.ExecuteQuery(Konstante.connString, "SELECT DISTINCT GODINA FROM RACUN WHERE GODINA IS NOT NULL ORDER BY GODINA DESC", "RACUN");
            foreach (DataRow red in godine.Rows)
                comboBoxGodina.Items.Add(Convert.ToInt32(red[0]));
            // Putting the current year at index 0 keeps the list non-empty, so the selection on
            // the next line is always valid and picks that year.
            if (!comboBoxGodina.Items.Contains(DateTime.Now.Year))
                comboBoxGodina.Items.Insert(0, DateTime.Now.Year);
            // The change from no selection to index 0 raises SelectedIndexChanged, which does the
            // first load.
            comboBoxGodina.SelectedIndex = 0;
        }

        private void comboBoxGodina_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because every item was added as a boxed int.
            ucitaj((int)comboBoxGodina.SelectedItem);
        }

        private void ucitaj(int godina)
        {
            // New arrays mean a month with no invoices shows 0 rather than the previous year's
            // value.
            artikli = new double[12];
            usluge = new double[12];
            // The query returns a row only for months that have invoices. The year comes from
            // GODINA and the month from DATUM.
            DataTable dt = DataManager.ExecuteQueryParam(Konstante.connString,
                "SELECT MONTH(DATUM) AS MJESEC, SUM(UKUPNO_MATERIJAL) AS ARTIKLI, SUM(UKUPNO_RADOVI) AS USLUGE FROM RACUN WHERE GODINA = @GODINA GROUP BY MONTH(DATUM)",
                "RACUN", new List<SqlParameter> { new SqlParameter("@GODINA", godina) });
            foreach (DataRow red in dt.Rows)
            {
                // Turns month 1 to 12 into an index; March (3) goes to slot 2.
                int mjesec = Convert.ToInt32(red["MJESEC"]) - 1;
                artikli[mjesec] = red["ARTIKLI"] == DBNull.Value ? 0 : Convert.ToDouble(red["ARTIKLI"]);
                usluge[mjesec] = red["USLUGE"] == DBNull.Value ? 0 : Convert.ToDouble(red["USLUGE"]);
            }
            double ukupnoArtikli = 0, ukupnoUsluge = 0;
            for (int i = 0; i < 12; i++)
            {
                ukupnoArtikli += artikli[i];
                ukupnoUsluge += usluge[i];
            }
            double ukupno = ukupnoArtikli + ukupnoUsluge;
            // Shares fall back to 0 when the total is zero; items 300 and services 100 give 75.0 %
            // and 25.0 %.
            labelUkupno.Text = string.Format("Artikli: {0:N2} ({1:N1} %)     Usluge: {2:N2} ({3:N1} %)", ukupnoArtikli,
                ukupno == 0 ? 0 : ukupnoArtikli * 100 / ukupno, ukupnoUsluge, ukupno == 0 ? 0 : ukupnoUsluge * 100 / ukupno);
            panelGraf.Invalidate();
        }

        private void panelGraf_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Margins of 80 px left for axis values, 30 right, 40 top for the legend and 40 bottom
            // for month names; a 600x400 panel gives a 490x320 area at (80,40).
            Rectangle podrucje = new Rectangle(80, 40, panelGraf.ClientSize.Width - 110, panelGraf.ClientSize.Height - 80);
            if (podrucje.Width < 100 || podrucje.Height < 50)
                return;
            double max = 0;
            for (int i = 0; i < 12; i++)
                max = Math.Max(max, Math.Max(artikli[i], usluge[i]));
            // When every month is zero or negative, max becomes 1 so the scaling in stupac never
            // divides by zero.
            if (max <= 0)
                max = 1;
            using (Font font = new Font("Microsoft Sans Serif", 9F))
            {
                for (int i = 0; i <= 4; i++)
                {
                    // Draws five grid lines at quarters of max; with height 320 and i = 1 the line
                    // is 80 px above the bottom.
                    int y = podrucje.Bottom - podrucje.Height * i / 4;
                    g.DrawLine(Pens.LightGray, podrucje.Left, y, podrucje.Right, y);
                    string vrijednost = (max * i / 4).ToString("N0");
                    g.DrawString(vrijednost, font, Brushes.Black, podrucje.Left - 6 - g.MeasureString(vrijednost, font).Width, y - 7);
                }
                // Each month gets a twelfth of the width: 15 % margin, then two bars of 35 % each;
                // at 480 px that is 40 per month and bars 14 wide.
                float sirinaMjeseca = podrucje.Width / 12f, sirinaStupca = sirinaMjeseca * 0.35f;
                for (int i = 0; i < 12; i++)
                {
                    float x = podrucje.Left + i * sirinaMjeseca + sirinaMjeseca * 0.15f;
                    stupac(g, bojaArtikli, x, sirinaStupca, artikli[i], max, podrucje);
                    stupac(g, bojaUsluge, x + sirinaStupca, sirinaStupca, usluge[i], max, podrucje);
                    g.DrawString(mjeseci[i], font, Brushes.Black, podrucje.Left + i * sirinaMjeseca + sirinaMjeseca / 2 - 12, podrucje.Bottom + 6);
                }
                g.DrawLine(Pens.Black, podrucje.Left, podrucje.Bottom, podrucje.Right, podrucje.Bottom);
                g.FillRectangle(bojaArtikli, podrucje.Left, 12, 14, 14);
                g.DrawString("Artikli", font, Brushes.Black, podrucje.Left + 18, 12);
                g.FillRectangle(bojaUsluge, podrucje.Left + 100, 12, 14, 14);
                g.DrawString("Usluge", font, Brushes.Black, podrucje.Left + 118, 12);
            }
        }

        /// <summary>A bar of the month; negative months (more cancelled than issued) are not drawn below the axis.</summary>
        private static void stupac(Graphics g, Brush boja, float x, float sirina, double vrijednost, double max, Rectangle podrucje)
        {
            // Height is the value's share of max; 500 of 1000 on a 320 px area gives 160.
            float visina = (float)(Math.Max(vrijednost, 0) / max * podrucje.Height);
            g.FillRectangle(boja, x, podrucje.Bottom - visina, sirina, visina);
        }

        private void panelGraf_Resize(object sender, EventArgs e)
        {
            // The plot area depends on the client size, so any resize needs a repaint.
            panelGraf.Invalidate();
        }
    }
}
