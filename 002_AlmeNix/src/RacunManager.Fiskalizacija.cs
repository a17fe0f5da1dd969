using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AlmeNix.Fiskalizacija;

namespace AlmeNix
{
    /// <summary>
    /// Sending invoices to the tax authority (CIS in Croatia, FURS in Slovenia through
    /// FiskalizacijaHRV), at once and afterwards for those that could not be sent.
    /// </summary>
    public partial class RacunManager
    {
        /// <summary>The JIR an invoice is stored with until the tax authority returns the real one.</summary>
        internal const string jirNijeDobiven = "NIJE-DOBIVEN";

        /// <summary>
        /// Tries to fiscalise the invoice now. Success fills JIR, ZKI and the fiscalisation time and
        /// sets racunFiskaliziran; failure marks the invoice for later delivery (ONDR) and shows why.
        /// Bank-transfer invoices that the settings leave unfiscalised are not sent. The caller
        /// stores the outcome (fiskalUpdateOdmah).
        /// </summary>
        public static void pokusajFiskalizirati(Form forma, Racun r, RacunPostavkaMaterijal[] postavke, RacunPostavkaRad[] postavkeRadova)
        {
            if (!PodaciOTvrtci.FISKALIZACIJA || !trebaFiskalizirati(r))
                return;
            Cursor kursor = null;
            if (forma != null)
            {
                kursor = forma.Cursor;
                forma.Cursor = Cursors.WaitCursor;
            }
            try
            {
                string greska;
                if (posalji(r, postavke, postavkeRadova, out greska))
                    return;
                r.racunFiskaliziran = false;
                r.oznakaNaknadeDostaveRacuna = true;
                if (!string.IsNullOrEmpty(greska))
                    Konstante.porukaUpozorenja(greska);
            }
            finally
            {
                if (forma != null)
                    forma.Cursor = kursor;
            }
        }

        /// <summary>
        /// Sends every invoice that is not fiscalised yet (hospitality bills in a hospitality
        /// program), each marked as delivered later. brojRacuna is what is left unfiscalised,
        /// brojRacunaFiskaliziranih what this pass fiscalised; the other two count the same for the
        /// invoices made from an accompanying document. Runs only when fiscalisation and later
        /// fiscalisation are switched on.
        /// </summary>
        public void fiskalizirajNefiskalizirano(out int brojRacuna, out int brojRacunaFiskaliziranih, out int brojRacunaIPratecihDokumenata, out int brojRacunaIPratecihDokumenataFiskaliziranih)
        {
            brojRacuna = brojRacunaFiskaliziranih = brojRacunaIPratecihDokumenata = brojRacunaIPratecihDokumenataFiskaliziranih = 0;
            if (!PodaciOTvrtci.FISKALIZACIJA || !PodaciOTvrtci.FISKALIZIRAJ_NAKADNO)
                return;
            PodaciOTvrtci.naknadnaFiskalizacijaUTijeku = true;
            try
            {
                string tablica = PodaciOTvrtci.ugostiteljstvo ? "RACUN_UGOSTITELJSTVO" : tableName;
                string sql = "SELECT ID FROM " + tablica + " WHERE OPP IS NOT NULL AND OPP <> '' AND DATUM >= " +
                    Konstante.vratiDatumZaBazuSaSatomPocetakDana(Konstante.datumFiskalizacijeRacuna) +
                    " AND (FISKALIZIRAN = 0 OR FISKALIZIRAN IS NULL OR JIR IS NULL OR JIR = '' OR JIR = '" + jirNijeDobiven + "') ORDER BY DATUM_ISPISA";
                ZaposleniManager zaposleni = new ZaposleniManager();
                foreach (DataRow red in DataManager.ExecuteQuery(Konstante.connString, sql, tablica).Rows)
                {
                    long id = Vrijednost.uLong(red[0]);
                    FiskalRacun racun;
                    bool uspjeh;
                    string greska;
                    if (PodaciOTvrtci.ugostiteljstvo)
                    {
                        RacunUgostiteljstvoManager rum = new RacunUgostiteljstvoManager();
                        RacunUgostiteljstvo ru = rum.vratiRacun(id, Konstante.connString);
                        racun = ru;
                        if (!trebaFiskalizirati(ru))
                            continue;
                        ru.OIB_operatera = zaposleni.vratiZaposlenog(ru.ZaposleniID).OIB;
                        ru.oznakaNaknadeDostaveRacuna = true;
                        uspjeh = RacunUgostiteljstvoManager.posalji(ru, rum.vratiPostavkeRacuna(id, false), out greska);
                        if (uspjeh)
                            rum.fiskalUpdateOdmah(ru);
                    }
                    else
                    {
                        Racun r = vratiRacunKaoObjekt(id, false);
                        racun = r;
                        if (!trebaFiskalizirati(r))
                            continue;
                        r.OIB_operatera = zaposleni.vratiZaposlenog(r.ZaposleniID).OIB;
                        r.oznakaNaknadeDostaveRacuna = true;
                        uspjeh = posalji(r, new RacunPostavkaMaterijaliManager().VratiRacunPostavkeMaterijalaKaoObjekte(id, true),
                            new RacunPostavkaRadoviManager().VratiRacunPostavkeRadovaKaoObjekte(id), out greska);
                        if (uspjeh)
                            fiskalUpdateOdmah(r);
                    }
                    bool izPratecegDokumenta = !string.IsNullOrEmpty(racun.JIR_PD) || !string.IsNullOrEmpty(racun.ZKI_PD);
                    if (uspjeh)
                    {
                        brojRacunaFiskaliziranih++;
                        if (izPratecegDokumenta) brojRacunaIPratecihDokumenataFiskaliziranih++;
                    }
                    else
                    {
                        brojRacuna++;
                        if (izPratecegDokumenta) brojRacunaIPratecihDokumenata++;
                        Konstante.loggerAlmeNix.Error("Naknadna fiskalizacija računa " + id + " nije uspjela: " + greska);
                    }
                }
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("fiskalizirajNefiskalizirano", ex);
            }
            finally
            {
                PodaciOTvrtci.naknadnaFiskalizacijaUTijeku = false;
            }
        }

        /// <summary>In Croatia a bank-transfer invoice is fiscalised only where the settings say so.</summary>
        internal static bool trebaFiskalizirati(FiskalRacun r)
        {
            return !(PodaciOTvrtci.jezikHrvatski && r.NacinPlacanja == Konstante.nacinaPlacanjaVIRMAN && !PodaciOTvrtci.FISKAL_FISKALIZIRAJ_VIRMANSKE(r.datum, r.R1_2));
        }

        static bool posalji(Racun r, RacunPostavkaMaterijal[] postavke, RacunPostavkaRad[] postavkeRadova, out string greska)
        {
            string jir;
            DateTime datumFiskalizacije;
            if (!FiskalizacijaHRV.PosaljiRacun(r, postavke, postavkeRadova, out jir, out datumFiskalizacije, out greska))
                return false;
            r.JIR = jir;
            r.datumDostaveFisk = datumFiskalizacije;
            r.racunFiskaliziran = true;
            return true;
        }
    }
}
