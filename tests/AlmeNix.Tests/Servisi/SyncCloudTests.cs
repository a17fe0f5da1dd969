using System;
using System.IO;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Poruke sa SyncCloud-a (zamjenik u stubs/Servers poslužuje datoteke iz svoje mape synccloud/poruke) kroz
    /// SyncCloud.SyncCloudMessages, kako ih GlavniForm.prijavaNaServer dohvaća i gasi.
    /// </summary>
    [Collection("Baza")]
    public class SyncCloudTests
    {
        private static readonly string Podaci = Environment.GetEnvironmentVariable("STUB_SERVERS_DATA") ?? Path.Combine(Path.GetTempPath(), "almenix-servers");

        [Fact]
        public void PorukaSaServisaSeSpremaIUgasenaSeNeVracaPonovo()
        {
            Konstante.connString = TestBaza.Nova("AlmeNixTestSyncCloud", true);
            new PostavkeIPodaciMan().procitajSvePodatke();
            string id = Guid.NewGuid().ToString();
            string datoteka = Path.Combine(Podaci, "synccloud", "poruke", id + ".hr.txt");
            File.WriteAllText(datoteka, "Nova verzija programa je dostupna. Čestitamo!");
            try
            {
                var syncCloud = new SyncCloud.SyncCloud(PodaciOTvrtci.CUSTOMER_ID, PodaciOTvrtci.DEFAULT_SKLADISTE);
                Assert.Contains(syncCloud.SyncCloudMessages(), p => p[0] == id && p[1] == "Nova verzija programa je dostupna. Čestitamo!");
                Assert.Equal(1L, DataManager.SelectInt("SELECT COUNT(*) FROM MESSAGES WHERE ACTIVE = 1 AND ID = '" + id + "'"));

                // prikazana poruka se gasi (GlavniForm); servis je i dalje nudi, ali se više ne vraća
                DataManager.ExecuteNonQuery(Konstante.connString, "UPDATE MESSAGES SET ACTIVE = 0 WHERE ID = '" + id + "'", false);
                Assert.DoesNotContain(syncCloud.SyncCloudMessages(), p => p[0] == id);
                Assert.Equal(1L, DataManager.SelectInt("SELECT COUNT(*) FROM MESSAGES WHERE ID = '" + id + "'"));
            }
            finally
            {
                File.Delete(datoteka);
            }
        }
    }
}
