using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>Popisi (DataGridView) prozora skladišta i izvještaja: izgled i prikaz odabranih stupaca tablice.</summary>
    internal static class GridPomocnik
    {
        /// <summary>Popis samo za čitanje, odabir cijelog retka.</summary>
        public static DataGridView novi(string ime, int tabIndex)
        {
            return new DataGridView
            {
                Name = ime,
                TabIndex = tabIndex,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle { WrapMode = DataGridViewTriState.True },
                BackgroundColor = SystemColors.InactiveCaption,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
        }

        /// <summary>
        /// Veže tablicu i prikazuje navedene stupce ("STUPAC=Naslov"), tim redom; brojevi s dvije
        /// decimale, desno poravnati, datumi bez vremena.
        /// </summary>
        public static void prikazi(DataGridView grid, DataTable dt, params string[] stupci)
        {
            grid.AutoGenerateColumns = false;
            grid.DataSource = null;
            grid.Columns.Clear();
            foreach (string s in stupci)
            {
                string[] d = s.Split('=');
                if (!dt.Columns.Contains(d[0]))
                    continue;
                Type tip = dt.Columns[d[0]].DataType;
                DataGridViewColumn c = tip == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                c.Name = c.DataPropertyName = d[0];
                c.HeaderText = d.Length > 1 ? d[1] : d[0];
                if (tip == typeof(double) || tip == typeof(decimal))
                {
                    c.DefaultCellStyle.Format = "N2";
                    c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (tip == typeof(DateTime))
                    c.DefaultCellStyle.Format = "d";
                grid.Columns.Add(c);
            }
            grid.DataSource = dt;
            rasporedi(grid);
        }

        /// <summary>Stupac (npr. naziv ili opis) dobiva više mjesta od ostalih.</summary>
        public static void siroko(DataGridView grid, string stupac, float tezina = 300)
        {
            if (!grid.Columns.Contains(stupac))
                return;
            grid.Columns[stupac].FillWeight = tezina;
            rasporedi(grid);
        }

        /// <summary>Širine stupaca po težinama, preko cijele širine popisa (i gdje način Fill ne radi).</summary>
        private static void rasporedi(DataGridView grid)
        {
            float ukupno = 0;
            foreach (DataGridViewColumn c in grid.Columns)
                ukupno += c.FillWeight;
            int sirina = grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 4;
            if (ukupno > 0 && sirina > 0)
                foreach (DataGridViewColumn c in grid.Columns)
                    c.Width = Math.Max(40, (int)(sirina * c.FillWeight / ukupno));
        }

        /// <summary>Vrijednost stupca u odabranom retku; null kad nijedan redak nije odabran.</summary>
        public static object odabrano(DataGridView grid, string stupac)
        {
            if (grid.CurrentRow == null || grid.CurrentRow.Index < 0)
                return null;
            return ((DataRowView)grid.CurrentRow.DataBoundItem).Row[stupac];
        }
    }
}
