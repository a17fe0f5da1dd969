/*
 * Builds the daily turnover report for a date range by filling data sources and parameters for the
 * FormIzvjestaj base form. napuni queries PrometManagerMaliRacuni for turnover by payment method,
 * by employee and by tax group, plus tips. It maps the rows into ODS objects and adds totals, cash
 * tips and the first-to-last MP and VP receipt numbers as text parameters. Tax grouping is done by
 * the public static vratiPorezeObicniRacuni, which depends only on the table passed to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AlmeNix.ODS;

namespace AlmeNix
{
    /// <summary>
    /// Promet računa u razdoblju: po načinu plaćanja, po djelatnicima, po poreznim grupama i
    /// napojnice, s ukupnim iznosom, robom i uslugama, nabavnom vrijednošću prodane robe i rasponom
    /// brojeva maloprodajnih i veleprodajnih računa.
    /// </summary>
    public class FormDnevniPrometMaliRacuni : FormIzvjestaj
    {
        /// <summary>
        /// The title, the report name and the range are passed on to FormIzvjestaj; napuni reads
        /// the range back as datumOd and datumDo.
        /// </summary>
        public FormDnevniPrometMaliRacuni(DateTime datumOd, DateTime datumDo)
            : base("DNEVNI PROMET", "ReportDnevniPrometMaliRacuni", datumOd, datumDo)
        {
        }

        /// <summary>
        /// Porezne grupe prometa (retci vratiPrometMaliRacuniPoPoreznimGrupama: OSNOVICA1, STOPA_PDV1,
        /// IZNOS_PDV1, IZNOS_NAKNADE1, UKUPNO1, NEOPOREZIVO, OSLOBODJENO_PDV): neoporezivo i oslobođeno
        /// PDV-a idu pod svoj naziv bez poreza, ostalo pod PDV po stopi. iznosPovratnihNaknada je zbroj
        /// povratnih naknada, koje nisu u osnovici.
        /// </summary>
        public static Porezi vratiPorezeObicniRacuni(DataTable prometPoPoreznimGrupama, out double iznosPovratnihNaknada)
        {
            // Each row adds its amounts to the Porezi collection through dodajPorez.
            Porezi porezi = new Porezi();
            iznosPovratnihNaknada = 0;
            foreach (DataRow r in prometPoPoreznimGrupama.Rows)
            {
                double osnovica = Vrijednost.uDouble(r["OSNOVICA1"]), pdv = Vrijednost.uDouble(r["IZNOS_PDV1"]);
                // Deposit fees are summed for every row, whichever tax branch the row takes.
                iznosPovratnihNaknada += Vrijednost.uDouble(r["IZNOS_NAKNADE1"]);
                // NEOPOREZIVO is tested first, so a row flagged both ways is filed under it. For
                // example, a taxed row at 25% with a base of 80 and VAT of 20 goes under PDV with
                // base 80 and tax 20, while an untaxed row files base plus VAT as its base with no
                // tax.
                if (Vrijednost.uBool(r["NEOPOREZIVO"]))
                    porezi.dodajPorez(Konstante.NEOPOREZIVO, 0, osnovica + pdv, 0);
                else if (Vrijednost.uBool(r["OSLOBODJENO_PDV"]))
                    porezi.dodajPorez(Konstante.OSL_POREZA, 0, osnovica + pdv, 0);
                else
                    porezi.dodajPorez(Konstante.PDV, Vrijednost.uDouble(r["STOPA_PDV1"]), osnovica, pdv);
            }
            return porezi;
        }

        protected override void napuni()
        {
            PrometManagerMaliRacuni pm = new PrometManagerMaliRacuni();

            dodajIzvor("PrometPoNacinuPlacanja", pm.vratiPrometPoNacinuPlacanja(datumOd, datumDo, false, false, false, false, false).Rows.Cast<DataRow>()
                .Select(r => new ODS_PrometPoNacinuPlacanjaMaliRacuni { _NACIN_PLACANJA = r["NACIN_PLACANJA"].ToString(), _IZNOS = Vrijednost.uDouble(r["UKUPNO_GRUPIRANO_PO_NACINU_PLACANJA"]) }).ToList());
            dodajIzvor("PrometPoOsoblju", pm.vratiPrometPoZaposlenima(datumOd, datumDo, false, false, false, false).Rows.Cast<DataRow>()
                .Select(r => new ODS_PrometPoOsobljuMaliRacuni
                {
                    _ID = (int)Vrijednost.uLong(r["ID"]), _IME = r["IME"].ToString(), _PREZIME = r["PREZIME"].ToString(),
                    _IZNOS_ROBE = Vrijednost.uDouble(r["UKUPNO_MATERIJAL_PO_ZAPOSLENOME"]), _IZNOS_USLUGA = Vrijednost.uDouble(r["UKUPNO_RADOVI_PO_ZAPOSLENOME"]),
                    _IZNOS = Vrijednost.uDouble(r["UKUPNO_PO_ZAPOSLENOME"])
                }).ToList());

            double nabavna, naknade;
            // The purchase value of goods sold comes out of the tax-group query, and the deposit
            // fees come out of vratiPorezeObicniRacuni.
            Porezi porezi = vratiPorezeObicniRacuni(pm.vratiPrometMaliRacuniPoPoreznimGrupama(datumOd, datumDo, false, false, false, false, out nabavna), out naknade);
            List<Porez> listaPoreza = porezi.vratiPorezeUListi();
            // The total for each tax group is its base plus its tax.
            dodajIzvor("PrometPoPoreznimGrupama", listaPoreza.Select(p => new ODS_PrometPoPoreznimGrupamaMaliRacuni
            {
                _NAZIV = p.naziv, _STOPA_PDV = p.stopa, _OSNOVICA = p.osnovica, _IZNOS_PDV = p.iznos, _CIJENA_PRODAJNA_SVEUKUPNO = p.osnovica + p.iznos
            }).ToList());
            dodajIzvor("Napojnice", pm.vratiSumuNapojnicaPoZaposlenimaPoNacinuPlacanjaNapojnice(datumOd, datumDo, false, false, false, false));

            double roba, usluge;
            pm.vratiIznosRobaIUsluga(datumOd, datumDo, out roba, out usluge, false, false, false, false);
            string[] mp = pm.vratiNajmanjiINajveciBrojRacunaMP(datumOd, datumDo, false, false, false, false);
            string[] vp = pm.vratiNajmanjiINajveciBrojRacunaVP(datumOd, datumDo, false, false, false, false);
            dodajParametar("ukupno", iznos(pm.vratiPrometSveukupno(datumOd, datumDo, false, false, false, false)));
            dodajParametar("roba", iznos(roba));
            dodajParametar("usluge", iznos(usluge));
            dodajParametar("nabavnaRobe", iznos(nabavna));
            // The base and VAT totals are summed from the grouped list, so deposit fees are not
            // included; they are reported separately below.
            dodajParametar("osnovicaUkupno", iznos((double)listaPoreza.Sum(p => p.osnovica)));
            dodajParametar("pdvUkupno", iznos((double)listaPoreza.Sum(p => p.iznos)));
            dodajParametar("povratneNaknade", iznos(naknade));
            // Shown as "first - last". An empty first number leaves the parameter empty instead of
            // printing a lone dash.
            dodajParametar("racuniMP", mp[0] == "" ? "" : mp[0] + " - " + mp[1]);
            dodajParametar("racuniVP", vp[0] == "" ? "" : vp[0] + " - " + vp[1]);
            // Cash tips are queried separately, with only the date range as arguments.
            dodajParametar("napojniceGotovina", iznos(pm.vratiIznosGotovinskihNapojnica(datumOd, datumDo)));
        }
    }
}
