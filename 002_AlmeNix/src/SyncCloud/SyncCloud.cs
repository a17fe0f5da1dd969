using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using AlmeNix.AlmeNixSyncService;

namespace AlmeNix.SyncCloud
{
    /// <summary>
    /// Veza sa SyncCloud servisom (SynchronizationSoapClient) na adresi iz appSettings "SyncCloud_URL": prijava radnje s rokom
    /// licence, poruke za korisnika (čuvaju se u tablici MESSAGES) i popis blokiranih primjeraka.
    /// </summary>
    public class SyncCloud
    {
        private readonly long customerId;

        /// <summary>
        /// Skladište ne treba ni jedan od poziva koje program ovdje radi; kupca servis prepoznaje po customerId.
        /// </summary>
        public SyncCloud(long customerId, long defaultSkladiste)
        {
            this.customerId = customerId;
        }

        /// <summary>
        /// SOAP klijent na adresu iz postavki; tablice u porukama mogu biti velike, pa su granice podignute.
        /// </summary>
        public static SynchronizationSoapClient NapraviKlijenta()
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max };
            return new SynchronizationSoapClient(binding, new EndpointAddress(ConfigurationManager.AppSettings["SyncCloud_URL"]));
        }

        private static T pozovi<T>(Func<SynchronizationSoapClient, T> poziv)
        {
            SynchronizationSoapClient klijent = NapraviKlijenta();
            try
            {
                T rezultat = poziv(klijent);
                klijent.Close();
                return rezultat;
            }
            catch
            {
                klijent.Abort();
                throw;
            }
        }

        /// <summary>
        /// Prijavljuje radnju s podacima tvrtke, verzijom programa i rokom licence. Neuspjeh baca iznimku, pa GlavniForm pokušava ponovo.
        /// </summary>
        public void SyncCloudPrijava(DateTime datumIstekaLicence)
        {
            int rezultat = pozovi(k => k.PrijavaRadnjeWithVersion(PodaciOTvrtci.FISKAL_OIB, PodaciOTvrtci.OIB, customerId.ToString(), PodaciOTvrtci.Naziv,
                PodaciOTvrtci.ADRESA_ULICA, PodaciOTvrtci.ADRESA_KUCNI_BROJ, PodaciOTvrtci.Posta, PodaciOTvrtci.Grad, PodaciOTvrtci.Pogon, PodaciOTvrtci.AdresaPogon,
                PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(false), PodaciOTvrtci.FISKAL_OZNAKA_POSLOVNOG_PROSTORA(true),
                PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(false), PodaciOTvrtci.FISKAL_OZNAKA_NAPLATNOG_UREDJAJA(true),
                PodaciOTvrtci.objektUSustavuPDVa, datumIstekaLicence, DateTime.Now, PodaciOTvrtci.servisInfo, Konstante.getVersionInfo(), Environment.OSVersion.ToString()));
            if (rezultat < 0)
                throw new InvalidOperationException("SyncCloud je odbio prijavu radnje (" + rezultat + ")");
        }

        /// <summary>
        /// Nove aktivne poruke sa servisa (za jezik programa i vrstu radnje, bez poruka drugih OIB-a) upisuje u MESSAGES, a vraća
        /// sve još aktivne poruke iz MESSAGES kao [ID, tekst]. GlavniForm prikazanu poruku gasi (ACTIVE = 0), pa se ne vraća ponovo.
        /// </summary>
        public List<string[]> SyncCloudMessages()
        {
            DataTable sServisa = pozovi(k => k.GetMessagesByLanguageAndType(PodaciOTvrtci.jezik, PodaciOTvrtci.ugostiteljstvo ? "UG" : "MP"));

            var postojece = new HashSet<string>();
            foreach (DataRow red in DataManager.ExecuteQuery(Konstante.connString, "SELECT ID FROM MESSAGES", "MESSAGES").Rows)
                postojece.Add(red["ID"].ToString());

            foreach (DataRow red in sServisa.Rows)
            {
                string id = red["ID"].ToString();
                string vatId = sServisa.Columns.Contains("VAT_ID") ? red["VAT_ID"].ToString() : "";
                bool aktivna = !sServisa.Columns.Contains("ACTIVE") || red["ACTIVE"] == DBNull.Value || Convert.ToBoolean(red["ACTIVE"]);
                if (!aktivna || postojece.Contains(id) || (vatId != "" && vatId != PodaciOTvrtci.FISKAL_OIB))
                    continue;

                var parametri = new List<SqlParameter>
                {
                    new SqlParameter("@ID", id),
                    new SqlParameter("@MESSAGE", red["MESSAGE"].ToString()),
                    new SqlParameter("@DATE", sServisa.Columns.Contains("DATE") && red["DATE"] != DBNull.Value ? red["DATE"] : DateTime.Now),
                    new SqlParameter("@VAT_ID", vatId)
                };
                DataManager.ExecuteNonQueryParam(Konstante.connString, "INSERT INTO MESSAGES (ID, MESSAGE, DATE, ACTIVE, VAT_ID) VALUES (@ID, @MESSAGE, @DATE, 1, @VAT_ID)", "MESSAGES", parametri);
                postojece.Add(id);
            }

            var poruke = new List<string[]>();
            foreach (DataRow red in DataManager.ExecuteQuery(Konstante.connString, "SELECT ID, MESSAGE FROM MESSAGES WHERE ACTIVE = 1 ORDER BY DATE", "MESSAGES").Rows)
                poruke.Add(new[] { red["ID"].ToString(), red["MESSAGE"].ToString() });
            return poruke;
        }

        /// <summary>
        /// Popis blokiranih (oznake odvojene s ';'), ili null kad ga nije bilo moguće pročitati.
        /// </summary>
        public string SyncCloudBlockedList()
        {
            try
            {
                return pozovi(k => k.BlockedList(customerId.ToString()));
            }
            catch (Exception ex)
            {
                Konstante.loggerAlmeNix.Error("SyncCloudBlockedList", ex);
                return null;
            }
        }
    }
}
