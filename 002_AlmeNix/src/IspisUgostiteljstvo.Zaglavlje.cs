using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace AlmeNix
{
    /// <summary>
    /// Glava, reklama i napomena za bivše R2 obveznike na POS računu, jedinična cijena stavke s PDV-om i
    /// povratnom naknadom te ispis prometa po satima.
    /// </summary>
    public partial class IspisUgostiteljstvo
    {
        /// <summary>
        /// Glava računa: naziv, adresa, žiro račun (kad se traži), OIB, retci pogona i crta, sve u širini
        /// brojZnakova. U Bixolon emulaciji ide fontovima printera (tekst bez č/ć), inače Windows fontom,
        /// centrirano.
        /// </summary>
        public void ispisiGlavu(bool ispisiZiroRacun, int brojZnakova = 42)
        {
            if (PodaciOTvrtci.bixolonEmulacija)
            {
                w32prn.SetDeviceFont(9.5f, "FontControl");
                w32prn.PrintText("x");
                w32prn.SetDeviceFont(9.5f, font_oznaka_x1);
                if (PodaciOTvrtci.ugostiteljstvoIspisiPrvuSliku)
                {
                    w32prn.PrintImage(Konstante.appFolder + "\\ugostRacunSlika1.bmp");
                }
                w32prn.PrintText(PodaciOTvrtci.Naziv1.Trim());
                w32prn.PrintText(PodaciOTvrtci.AdresaIKucniBrojIDodatakBezSumnika.Trim() + ", " + PodaciOTvrtci.Posta.Trim() + " " + PodaciOTvrtci.Grad1.Trim());
                if (ispisiZiroRacun && PodaciOTvrtci.ZiroRacun.Trim().Length > 0)
                {
                    w32prn.PrintText(PodaciOTvrtci.ZiroRacun.Trim());
                }
                w32prn.PrintText(PodaciOTvrtci.OIB1.Trim());
                w32prn.PrintText("");
                w32prn.SetDeviceFont(9.5f, font_oznaka2_x2, false, true);
                for (int i = 0; i < PodaciOTvrtci.PogonTabela1.Length; i++)
                {
                    // samo prvi redak pogona može biti malim slovima
                    if (PodaciOTvrtci.PRVA_STAVKA_POGON_MALA_SLOVA && i == 0)
                    {
                        w32prn.SetDeviceFont(9.5f, font_oznaka_x1);
                        w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.PogonTabela1[i].Trim(), brojZnakova));
                        w32prn.SetDeviceFont(9.5f, font_oznaka2_x2, false, true);
                    }
                    else
                    {
                        w32prn.PrintText(PodaciOTvrtci.PogonTabela1[i].Trim());
                    }
                }
                w32prn.SetDeviceFont(9.5f, font_oznaka_x1);
                w32prn.PrintText(PodaciOTvrtci.AdresaPogon1.Trim());
                w32prn.PrintText(new string('=', brojZnakova));
                w32prn.SetDeviceFont(9.5f, "FontControl");
                w32prn.PrintText("w");
                w32prn.SetDeviceFont(9.5f, font_oznaka_x1);
                return;
            }

            setirajFont(false, true);
            if (PodaciOTvrtci.ugostiteljstvoIspisiPrvuSliku)
            {
                w32prn.PrintImage(Konstante.appFolder + "\\ugostRacunSlika1.bmp");
            }
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.Naziv.Trim(), brojZnakova));
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.AdresaIKucniBrojIDodatak.Trim() + ", " + PodaciOTvrtci.Posta.Trim() + " " + PodaciOTvrtci.Grad.Trim(), brojZnakova));
            if (ispisiZiroRacun && PodaciOTvrtci.ZiroRacun.Trim().Length > 0)
            {
                w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.ZiroRacun.Trim(), brojZnakova));
            }
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.OIB.Trim(), brojZnakova));

            // retci pogona velikim slovima stanu u pola širine
            setirajFont(true, true);
            for (int i = 0; i < PodaciOTvrtci.PogonTabela.Length; i++)
            {
                if (PodaciOTvrtci.PRVA_STAVKA_POGON_MALA_SLOVA && i == 0)
                {
                    setirajFont(false, true);
                    w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.PogonTabela[i].Trim(), brojZnakova));
                    setirajFont(true, true);
                }
                else
                {
                    w32prn.PrintText(vratiStringVelikiNznakovaCentriraj(PodaciOTvrtci.PogonTabela[i].Trim(), brojZnakova / 2));
                }
            }
            setirajFont(false, true);
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(PodaciOTvrtci.AdresaPogon.Trim(), brojZnakova));
            w32prn.PrintText(new string('=', brojZnakova));
            malaSlova(w32prn);
        }

        /// <summary>
        /// Reklama na kraju računa: tekst korisnika (postavka "Reklama") pa potpis programa, centrirano,
        /// manjim fontom; poslije se vraća obični font.
        /// </summary>
        private void ispisiReklamu(int brojZnakova = 42)
        {
            List<string> retci = new List<string>();
            if (!string.IsNullOrEmpty(PodaciOTvrtci.ReklamaStranka) && PodaciOTvrtci.ReklamaStranka.Trim().Length > 0)
            {
                retci.AddRange(Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN(PodaciOTvrtci.ReklamaStranka.Trim(), brojZnakova));
            }
            if (!string.IsNullOrEmpty(PodaciOTvrtci.Reklama) && PodaciOTvrtci.Reklama.Trim().Length > 0)
            {
                retci.AddRange(Konstante.RastaviStringUTabeluSaNajvecomDuzinomStringaN(PodaciOTvrtci.Reklama.Trim(), brojZnakova));
            }
            if (retci.Count == 0)
            {
                return;
            }

            setirajFontReklama();
            foreach (string redak in retci)
            {
                string tekst = PodaciOTvrtci.bixolonEmulacija ? Utils.zamijeniSumnike(redak.Trim()) : redak.Trim();
                w32prn.PrintText(vratiStringOdNznakovaCentriraj(tekst, brojZnakova));
            }
            malaSlova(w32prn);
        }

        /// <summary>
        /// Napomena za bivše R2 obveznike (obračun prema naplaćenoj naknadi) odnosno za obveznika izvan
        /// sustava PDV-a: tekst PodaciOTvrtci.R2oznakaText, složen pri čitanju postavki. ';' u tekstu
        /// počinje novi redak; ništa se ne ispisuje kad teksta nema.
        /// </summary>
        private void ispisNapomenuZaBivseR2obveznike(int brojZnakova = 42)
        {
            if (string.IsNullOrEmpty(PodaciOTvrtci.R2oznakaText))
            {
                return;
            }
            foreach (string dio in PodaciOTvrtci.R2oznakaText.Split(';'))
            {
                string tekst = dio.Trim();
                if (tekst.Length == 0)
                {
                    continue;
                }
                if (PodaciOTvrtci.bixolonEmulacija)
                {
                    tekst = Utils.zamijeniSumnike(tekst);
                }
                ispisRazdvojiTekst_u_vise_redaka_ispisNapomene(tekst, brojZnakova);
            }
        }

        /// <summary>
        /// Jedinična cijena stavke s PDV-om i povratnom naknadom za ambalažu (naknada nije oporeziva, dodaje
        /// se nakon PDV-a). Naknada stavke vrijedi za svu količinu; kad nije upisana, uzima se naknada po
        /// komadu na datum računa. Za 10,00 uz 25 % i naknadu 0,10: 12,60.
        /// </summary>
        private double vratiPojedinacnuSaPDVomiNaknadom(RacunPostavkaMaterijal stavka)
        {
            double cijena = stavka.CijenaPojedinacno * (stavka.stopaPDV / 100 + 1);
            if (stavka.PovratnaNaknada)
            {
                if (stavka.iznosPovratneNaknade != 0 && stavka.Kolicina != 0)
                    cijena += stavka.iznosPovratneNaknade / stavka.Kolicina;
                else
                    cijena += Konstante.povratnaNaknadaPojedinacno(stavka.datumRacuna);
            }
            if (PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU != Konstante.BROJ_DECIMALA_NEMA_ZAOKRUZIVANJA)
            {
                cijena = Konstante.zaokruzi(cijena, PodaciOTvrtci.BROJ_DECIMALA_ZA_ZAOKRUZIVANJE_NA_RACUNU);
            }
            return cijena;
        }

        /// <summary>
        /// Knjiga prometa po satima na POS printeru. tablica ima stupce Od, Do (npr. "09.00") i Svota (broj
        /// kao tekst u trenutnoj kulturi); ukupno je već složen iznos.
        /// </summary>
        public void ispisKnjigePrometaPoSatima(DateTime datumOd, DateTime datumDo, DataTable tablica, string ukupno)
        {
            int maxBrojSlova = PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu;

            ispisiGlavu(false, maxBrojSlova);
            ispisOznakeNaplatnogUredjaja();

            w32prn.PrintText(vratiStringOdNznakovaCentriraj(Konstante.GetTranslation("BookOfTrafficHourly"), maxBrojSlova));
            if (Konstante.provjeraDatumaAkoJeIstiDanNeGledeNaSat(datumOd, datumDo))
            {
                w32prn.PrintText(vratiStringOdNznakovaCentriraj(Konstante.GetTranslation("OnDate").Trim() + " " + datumOd.ToShortDateString(), maxBrojSlova));
            }
            else
            {
                w32prn.PrintText(vratiStringOdNznakovaCentriraj(Konstante.GetTranslation("from") + " " + datumOd.ToShortDateString() + " " + Konstante.GetTranslation("to") + " " + datumDo.ToShortDateString(), maxBrojSlova));
            }
            ispisCrte(maxBrojSlova);
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("Time"), Konstante.GetTranslation("Amount"), maxBrojSlova));
            ispisCrteCrtkane(maxBrojSlova);

            if (tablica != null)
            {
                foreach (DataRow r in tablica.Rows)
                {
                    string svota = r["Svota"].ToString();
                    double iznos;
                    if (double.TryParse(svota, NumberStyles.Any, CultureInfo.CurrentCulture, out iznos))
                    {
                        svota = Konstante.vratiStringSDvijeDecimale(iznos, false);
                    }
                    w32prn.PrintText(vratiStringOdNznakova(r["Od"].ToString() + " - " + r["Do"].ToString(), svota, maxBrojSlova));
                }
            }

            ispisCrte(maxBrojSlova);
            setirajFont(false, true);
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("TotalU") + ":", ukupno, maxBrojSlova));
            malaSlova(w32prn);

            zavrsiIspis(true, maxBrojSlova);
        }

        /// <summary>
        /// Primka (kalkulacija) na POS printeru: vrsta, broj-godina i datum, pa za svaku stavku redoslijedom
        /// unosa šifra i naziv te "nabavna jed. x količina JM = nabavna ukupno"; na kraju ukupno nabavno i
        /// prodajno. Bez imena printera ide na POS printer iz postavki.
        /// </summary>
        public void ispisPrimke(long idKalkulacije, string imePrintera = null)
        {
            PrimkaManager pm = new PrimkaManager();
            DataTable detalji = pm.vratiDetaljePrimke(idKalkulacije, Konstante.connString);
            if (detalji == null)
            {
                Konstante.loggerAlmeNix.Error("ispisPrimke: stavke primke " + idKalkulacije + " nisu pročitane");
                return;
            }
            int maxBrojSlova = PodaciOTvrtci.brojSlovaNaPosPrinteruUJednomRedu;

            setirajPrinter(imePrintera);
            ispisiGlavu(false, maxBrojSlova);

            setirajFont(false, true);
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(pm.vratiVrstuBrojiGodinuPrimke(idKalkulacije), maxBrojSlova));
            w32prn.PrintText(vratiStringOdNznakovaCentriraj(Konstante.GetTranslation("Date") + " " + pm.vratiDatumPrimke(idKalkulacije).ToShortDateString(), maxBrojSlova));
            malaSlova(w32prn);
            ispisCrte(maxBrojSlova);

            MaterijaliManager mm = new MaterijaliManager();
            DataView stavke = detalji.DefaultView;
            stavke.Sort = "REDNI_BROJ";
            double nabavnaUkupno = 0;
            double prodajnaUkupno = 0;
            foreach (DataRowView r in stavke)
            {
                string sifra = r["ID_MATERIJALA"].ToString();
                double nabavna = Vrijednost.uDouble(r["NABAVNA_UKUPNO"]);
                double prodajna = Vrijednost.uDouble(r["PRODAJNA_UKUPNO"]);
                ispisStavkiU2iliViseRedaka(w32prn, sifra, mm.vratiOpisMaterijal(sifra), maxBrojSlova);
                w32prn.PrintText(vratiStringOdNznakovaIspisStavkiU2red(Vrijednost.uDouble(r["NABAVNA_JEDINICNO"]), 0, Vrijednost.uDouble(r["KOLICINA"]), r["JEDINICNA_MJERA"].ToString(), nabavna, maxBrojSlova));
                nabavnaUkupno += nabavna;
                prodajnaUkupno += prodajna;
            }

            ispisCrte(maxBrojSlova);
            setirajFont(false, true);
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("TotalPurchasing") + ":", Konstante.vratiStringSDvijeDecimale(nabavnaUkupno, true), maxBrojSlova));
            w32prn.PrintText(vratiStringOdNznakova(Konstante.GetTranslation("TotalSelling") + ":", Konstante.vratiStringSDvijeDecimale(prodajnaUkupno, true), maxBrojSlova));
            malaSlova(w32prn);

            zavrsiIspis(true, maxBrojSlova);
        }
    }
}
