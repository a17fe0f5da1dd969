/*
 * Collects tax lines, each with a name, rate, base and amount, for one invoice and reports them
 * grouped and rounded. dodajPorez merges entries that share a name and rate. In hospitality mode
 * it sums raw values; otherwise it rounds each addition with Konstante.zaokruzi first. zaokruzi
 * rounds the stored lines in place and totals them. For a VAT-registered business given an invoice
 * total, it also moves the rounding difference into one VAT base and into every PNP base. The
 * list-returning methods and vratiPoznateStope all read the shared list after sorting or rounding
 * it.
 */
using System;
using System.Collections.Generic;

namespace AlmeNix
{
    public class Porez
    {
        /// <summary>
        /// Decimal fields. stopa holds a percentage, so 25 means 25%, and code computes tax as
        /// osnovica * stopa / 100.
        /// </summary>
        public string naziv = "";
        public decimal stopa = 0;
        public decimal osnovica = 0;
        public decimal iznos = 0;
        public string opisIzuzeca = "";
    }

    public class Porezi
    {
        /// <summary>
        /// The one list that every method reads and mutates. Sorting and rounding change it in
        /// place, so later calls see those changes.
        /// </summary>
        List<Porez> lista = new List<Porez>();

        /// <summary>
        /// Merges by exact name and by the rate converted to decimal. Two calls for PDV 25
        /// therefore end up in one line with summed base and amount. The rate and opisIzuzeca of
        /// the first call are kept.
        /// </summary>
        public void dodajPorez(string naziv, double stopa, double osnovica, double iznosPoreza, string opisIzuzeca = "")
        {
            // In hospitality mode the unrounded values accumulate and are rounded later in
            // zaokruzi. Otherwise each addition is rounded before it is summed, so many small
            // lines can total differently from rounding once.
            if (PodaciOTvrtci.ugostiteljstvo)
            {
                Porez p = vratiPorezSIstomStopomINazivom(naziv, stopa);

                if (p == null)
                {
                    p = new Porez();

                    p.naziv = naziv;
                    p.stopa = (decimal)stopa;
                    p.osnovica = (decimal)osnovica;
                    p.iznos = (decimal)iznosPoreza;
                    p.opisIzuzeca = opisIzuzeca;

                    lista.Add(p);
                }
                else
                {
                    // Only base and amount grow. An exemption description passed with a later
                    // duplicate is dropped.
                    p.osnovica += (decimal)osnovica;
                    p.iznos += (decimal)iznosPoreza;
                }
            }
            else
            {
                Porez p = vratiPorezSIstomStopomINazivom(naziv, stopa);

                if (p == null)
                {
                    p = new Porez();
                    p.naziv = naziv;
                    p.opisIzuzeca = opisIzuzeca;
                    p.stopa = Konstante.zaokruzi((decimal)stopa);
                    p.osnovica = Konstante.zaokruzi((decimal)osnovica);
                    p.iznos = Konstante.zaokruzi((decimal)iznosPoreza);
                    lista.Add(p);
                }
                else
                {
                    p.osnovica += Konstante.zaokruzi((decimal)osnovica);
                    p.iznos += Konstante.zaokruzi((decimal)iznosPoreza);
                }
            }
        }

        /// <summary>
        /// Runs the rounding and difference adjustment of zaokruzi first, then copies bases and
        /// amounts for PDV lines at exactly 0, 5, 13 and 25, plus the NEOPOREZIVO and OSL_POREZA
        /// bases. A PDV line at any other rate is not reported.
        /// </summary>
        public void vratiPoznateStope(decimal iznosRacunaBezPovNak,
            out decimal osnovica0 ,
            out decimal osnovica5 ,
            out decimal iznos5 ,
            out decimal osnovica13,
            out decimal iznos13,
            out decimal osnovica25,
            out decimal iznos25,
            out decimal neoporezivo,
            out decimal oslobodjeno)
        {
            // The returned difference is not used here. The call matters for its side effect of
            // rounding lines and shifting the difference into the bases read below.
            decimal zaokruzeniIznosRacuna = zaokruzi(iznosRacunaBezPovNak);
            // Every out value starts at zero, so a rate with no matching line reports 0 for both
            // base and amount.
            oslobodjeno = neoporezivo = iznos25 = osnovica25 = iznos13 = osnovica13 = iznos5 = osnovica5 = osnovica0 = decimal.Zero;

            foreach(Porez p in lista)
            {
                if ((p.naziv == Konstante.PDV) && p.stopa == decimal.Zero)
                {
                    osnovica0 = p.osnovica;
                }
                else if((p.naziv == Konstante.PDV) && p.stopa == (decimal)5)
                {
                    osnovica5 = p.osnovica;
                    iznos5 = p.iznos;
                }
                else if ((p.naziv == Konstante.PDV) && p.stopa == (decimal)13)
                {
                    osnovica13 = p.osnovica;
                    iznos13 = p.iznos;
                }
                else if ((p.naziv == Konstante.PDV) && p.stopa == (decimal)25)
                {
                    osnovica25 = p.osnovica;
                    iznos25 = p.iznos;
                }
                else if ((p.naziv == Konstante.NEOPOREZIVO))
                {
                    neoporezivo = p.osnovica;
                }
                else if ((p.naziv == Konstante.OSL_POREZA))
                {
                    oslobodjeno = p.osnovica;
                }
            }
        }

        /// <summary>
        /// The default argument equals decimal.MinValue and means no invoice total was given. In
        /// that case the method only rounds the lines and returns 0. Otherwise it returns the line
        /// total minus iznosRacuna.
        /// </summary>
        public decimal zaokruzi(decimal iznosRacuna = -79228162514264337593543950335M)
        {
            decimal ukupanIznos = 0;

            foreach (Porez p in lista)
            {
                p.osnovica = Konstante.zaokruzi(p.osnovica);
                p.iznos = Konstante.zaokruzi(p.iznos);

                if (PodaciOTvrtci.objektUSustavuPDVa)
                {
                    // For a VAT-registered business a PNP line adds only its tax amount to the
                    // total, not its base. All other lines, and every line for a business outside
                    // VAT, add base plus amount.
                    if (p.naziv == Konstante.PNP)
                    {
                        ukupanIznos += p.iznos;
                    }
                    else
                    {
                        ukupanIznos += p.osnovica + p.iznos;
                    }
                }
                else
                {
                    ukupanIznos += p.osnovica + p.iznos;
                }
            }

            if (PodaciOTvrtci.objektUSustavuPDVa)
            {
                if (iznosRacuna != -79228162514264337593543950335M)
                {
                    // For example, lines summing to 100.01 against an invoice total of 100.00 give
                    // razlika 0.01, which is then subtracted from bases.
                    decimal razlika = ukupanIznos - iznosRacuna;

                    bool razlikaIskoristena = false;
                    
                    foreach (Porez p in lista)
                    {
                        if (p.naziv == Konstante.PDV && !razlikaIskoristena)
                        {
                            // A PDV line takes the difference only if its rounded tax stays the
                            // same after the base shrinks. For example, base 80.01 at 25% with
                            // iznos 20.00 recomputes as 80.00 * 25 / 100 = 20.00, so it matches.
                            // Lines that fail the test are skipped in favor of later ones.
                            if (Konstante.zaokruzi(((p.osnovica - razlika) * p.stopa) / 100) != p.iznos)
                            {
                                continue;
                            }

                            p.osnovica -= razlika;

                            razlikaIskoristena = true;
                        }

                        // Every PNP line has its base reduced by the full difference, independent
                        // of which PDV line absorbed it.
                        if (p.naziv == Konstante.PNP)
                        {
                            p.osnovica -= razlika;
                        }
                    }

                    if (!razlikaIskoristena) //nije bilo PDV-a pa koristimo bilo koji prvi pdv => praktican problem u slucaju potpuno oslobodjenog materijala => ali to je onda i odluka obveznika i OPTIMIZACIJE PROBLEM!!!!
                    {
                        foreach (Porez p in lista)
                        {
                            if (p.naziv == Konstante.PDV && !razlikaIskoristena)
                            {
                                // The tax amount is not recomputed here, so the first PDV line
                                // takes the difference even though its rounded tax no longer
                                // matches the new base.
                                p.osnovica -= razlika;

                                razlikaIskoristena = true;
                            }
                        }
                    }
                    // Returned even when no PDV line existed to absorb it, in which case only PNP
                    // bases changed.
                    return razlika;
                }
            }

            return 0;
        }

        /// <summary>
        /// Sorting lista before rounding makes the lowest-rate PDV line the first candidate for the
        /// difference. The returned list is a new list that holds the same Porez objects, so
        /// editing an item also changes lista.
        /// </summary>
        public List<Porez> vratiPorezeUListi(decimal iznosRacunaBezPovNak, out decimal razlika)
        {
            lista.Sort(new ComparePoreznaStopa());
            razlika = zaokruzi(iznosRacunaBezPovNak);
            List<Porez> sortiraniPorezi = new List<Porez>(lista);
            sortiraniPorezi.Sort(new ComparePoreznaStopa());
            return sortiraniPorezi;
        }

        /// <summary>
        /// Same as the overload above without an invoice total: the lines are only rounded and no
        /// difference is shifted.
        /// </summary>
        public List<Porez> vratiPorezeUListi()
        {
            lista.Sort(new ComparePoreznaStopa());
            zaokruzi();
            List<Porez> sortiraniPorezi = new List<Porez>(lista);
            sortiraniPorezi.Sort(new ComparePoreznaStopa());
            return sortiraniPorezi;
        }

        /// <summary>
        /// Overwrites each accumulated amount with the rounded value of base * rate / 100, so base
        /// 80 at 25% becomes 20. The output total adds base plus amount for every line, including
        /// PNP, and it does not call zaokruzi, so bases are left as stored.
        /// </summary>
        public List<Porez> vratiPorezeUListiSortiranePoPoreznojStopi(out decimal iznosRacuna)
        {
            lista.Sort(new ComparePoreznaStopa());
            iznosRacuna = 0;
            foreach (Porez p in lista)
            {
                p.iznos = Konstante.zaokruzi((p.osnovica * p.stopa) / 100);
                iznosRacuna += p.iznos + p.osnovica;
            }
            List<Porez> sortiraniPorezi = new List<Porez>(lista);
            sortiraniPorezi.Sort(new ComparePoreznaStopa());
            return sortiraniPorezi;
        }

        /// <summary>
        /// Linear search that returns the first line matching both the rate and the name, or null
        /// when none matches.
        /// </summary>
        private Porez vratiPorezSIstomStopomINazivom(string naziv, double stopa)
        {
            foreach (Porez p in lista)
            {
                if (p.stopa == (decimal)stopa && naziv == p.naziv)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Orders by rate ascending. List.Sort is not stable, so lines with equal rates may come
        /// out in any order.
        /// </summary>
        public class ComparePoreznaStopa : IComparer<Porez>
        {
            public int Compare(Porez o1, Porez o2)
            {
                return o1.stopa.CompareTo(o2.stopa);
            }
        }
    }
}
