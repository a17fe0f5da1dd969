using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix
{
    /// <summary>
    /// Povezivanje primke s podacima, zajedničko FormKalkulacije i FormKalkulacijeJednostavnijiUnos: kvačice zaglavlja su
    /// vezane na Checked (bool stupci), vrijednosti koje postavi kod (novi dokument, usklađivanje) zapisuju se u redak
    /// dokumenta, prikazan prozor čita u polja učitani dokument; nova stavka postaje trenutna, a potvrđena nova stavka
    /// ima u tablici točno jedan redak (Mono-ov DataGridView uz nju inače zadrži i redak koji je dodao za nju).
    /// </summary>
    public static class KalkulacijeZaglavlje
    {
        public static void povezi(Form forma, Control zaglavlje, ToolStripItem noviDokument, ToolStripItem novaStavka, BindingSource stavke, DataGridView tablica,
            System.Func<long> idDokumenta)
        {
            foreach (CheckBox c in zaglavlje.Controls.OfType<CheckBox>())
            {
                Binding kvacica = c.DataBindings["CheckState"];
                if (kvacica != null)
                {
                    c.DataBindings.Remove(kvacica);
                    c.DataBindings.Add("Checked", kvacica.DataSource, kvacica.BindingMemberInfo.BindingField, true, DataSourceUpdateMode.OnValidation, false);
                }
            }
            // Polja koja puni kod (id-jevi iz izbora dobavljača, zaposlenih i skladišta) odmah pišu u redak.
            foreach (TextBox t in zaglavlje.Controls.OfType<TextBox>().Where(t => t.ReadOnly && t.DataBindings.Count > 0))
            {
                TextBox polje = t;
                polje.TextChanged += (s, e) =>
                {
                    if (polje.Text != string.Empty && polje.Focused == false)
                        prenesi(polje.DataBindings.Cast<Binding>(), true);
                };
            }
            forma.Shown += (s, e) => prenesi(zaglavlje, false);
            noviDokument.Click += (s, e) => zapisi(zaglavlje);
            novaStavka.Click += (s, e) => stavke.Position = stavke.Count - 1;
            // Entering its empty last row, Mono's DataGridView cancels the edit of the current item (a line typed but
            // not yet committed) and fails: that line is committed first.
            tablica.RowEnter += (s, e) => { if (e.RowIndex == tablica.NewRowIndex) stavke.EndEdit(); };
            // While AddNew runs, Mono's DataGridView takes the new position for its empty last row if that row is shown,
            // and adds a second, blank item or, with no items yet, cancels the new one and fails: the row is hidden
            // until the new item is in the grid.
            bool prazanRedak = false;
            stavke.AddingNew += (s, e) => { prazanRedak = tablica.AllowUserToAddRows; tablica.AllowUserToAddRows = false; };
            stavke.ListChanged += (s, e) =>
            {
                if (prazanRedak && e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
                {
                    prazanRedak = false;
                    tablica.AllowUserToAddRows = true;
                }
            };
            System.Data.DataTable tablicaStavki = ((System.Data.DataSet)stavke.DataSource).Tables[stavke.DataMember];
            // Svaka nova stavka (i ona s gumba +, bez praznog retka tablice) dobiva ključ, vezu na dokument i redni broj.
            tablicaStavki.TableNewRow += (s, e) =>
            {
                e.Row["ID"] = System.Guid.NewGuid().ToString();
                e.Row["ID_KALKULACIJE"] = idDokumenta();
                e.Row["REDNI_BROJ"] = tablicaStavki.Rows.Count + 1;
            };
            tablicaStavki.RowChanged += (s, e) =>
            {
                if (e.Action == System.Data.DataRowAction.Add && forma.IsHandleCreated)
                    forma.BeginInvoke(new MethodInvoker(() =>
                    {
                        // Not while a cell is edited: the rows rebuilt would check a refused cell again and lose it.
                        if (!tablica.IsCurrentCellInEditMode && tablica.Rows.Count > stavke.Count + (tablica.AllowUserToAddRows ? 1 : 0))
                            stavke.ResetBindings(false);
                    }));
            };
        }

        /// <summary>
        /// Izbor u padajućem popisu prati id u polju: id-jevi dobavljača, zaposlenih i skladišta su cijeli brojevi, a
        /// tekst polja se ne podudara s njima (Mono ga ne pretvara).
        /// </summary>
        public static void poveziIzbor(params System.Tuple<ComboBox, TextBox>[] parovi)
        {
            foreach (var par in parovi)
            {
                var p = par;
                p.Item2.TextChanged += (s, e) =>
                {
                    int id;
                    if (int.TryParse(p.Item2.Text, out id) && !id.Equals(p.Item1.SelectedValue))
                        p.Item1.SelectedValue = id;
                };
            }
        }

        /// <summary>Vrijednosti polja zaglavlja u redak dokumenta (prije spremanja, i kad ih je postavio kod).</summary>
        public static void zapisi(Control zaglavlje)
        {
            prenesi(zaglavlje, true);
        }

        private static void prenesi(Control zaglavlje, bool uRedak)
        {
            prenesi(zaglavlje.Controls.Cast<Control>().SelectMany(c => c.DataBindings.Cast<Binding>()), uRedak);
        }

        private static void prenesi(IEnumerable<Binding> veze, bool uRedak)
        {
            foreach (Binding b in veze.ToList())
            {
                try
                {
                    if (uRedak)
                        b.WriteValue();
                    else
                        b.ReadValue();
                }
                catch (System.Exception ex)
                {
                    // Prazno polje za brojčani stupac ostaje kakvo jest.
                    Konstante.loggerAlmeNix.Debug("Polje " + b.Control.Name + ": " + ex.Message);
                }
            }
        }
    }
}
