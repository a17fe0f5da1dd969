using System;
using System.Configuration;
using System.IO;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>The document exchange uploads its files to the FTP stand-in (stubs/Ftp) as XMLDocExchange calls it.</summary>
    public class FtpTests
    {
        [Fact]
        public void DatotekaRazmjeneStizeNaFtp()
        {
            // A GUID in the name keeps this run from reading a file left by an earlier upload.
            string naziv = "PROMET_" + Guid.NewGuid().ToString("N") + ".xml";
            string lokalna = Path.Combine(Path.GetTempPath(), naziv);
            File.WriteAllText(lokalna, "<PROMET>1</PROMET>");
            var ftp = new Utils.FTPutils();
            Assert.True(ftp.Upload(lokalna, naziv, true, ConfigurationManager.AppSettings["FTP_URL"],
                ConfigurationManager.AppSettings["FTP_UPLOAD_USER"], ConfigurationManager.AppSettings["FTP_UPLOAD_PASSWORD"]));
            string podaci = Environment.GetEnvironmentVariable("STUB_SERVERS_DATA") ?? Path.Combine(Path.GetTempPath(), "almenix-servers");
            Assert.Equal("<PROMET>1</PROMET>", File.ReadAllText(Path.Combine(podaci, "ftp", naziv)));
        }
    }
}
