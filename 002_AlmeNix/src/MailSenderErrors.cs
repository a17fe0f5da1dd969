using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace AlmeNix
{
    /// <summary>
    /// Šalje obavijesti programa (istek licence, prijava u program, promjene poslovnih prostora) e-poštom preko SMTP poslužitelja
    /// iz postavki EMAIL_*. Naslov i tekst se postave prije Send.
    /// </summary>
    public class MailSenderErrors
    {
        private readonly string primatelj;

        public string Title { get; set; } = "AlmeNix";
        public string Text { get; set; } = "";

        /// <param name="primatelj">Adresa primatelja; prazna znači pošiljatelja (EMAIL_USERNAME ako je adresa, inače e-pošta tvrtke).</param>
        public MailSenderErrors(string primatelj)
        {
            this.primatelj = primatelj;
        }

        /// <summary>
        /// 1 kad je poruka predana poslužitelju; -1 i iznimka u greska kad nije.
        /// </summary>
        public int Send(out Exception greska)
        {
            greska = null;
            try
            {
                string posiljatelj = (PodaciOTvrtci.EMAIL_USERNAME ?? "").Contains("@") ? PodaciOTvrtci.EMAIL_USERNAME : PodaciOTvrtci.Email;
                using (var poruka = new MailMessage(posiljatelj, string.IsNullOrEmpty(primatelj) ? posiljatelj : primatelj, Title, Text))
                using (var smtp = new SmtpClient(PodaciOTvrtci.EMAIL_SMTP_SERVER, PodaciOTvrtci.EMAIL_PORT > 0 ? PodaciOTvrtci.EMAIL_PORT : 25))
                {
                    poruka.SubjectEncoding = Encoding.UTF8;
                    poruka.BodyEncoding = Encoding.UTF8;
                    // System.Net.Mail zna samo STARTTLS, pa i SSL i TLS znače šifriranu vezu nakon pozdrava (CDO ne postoji izvan Windowsa).
                    smtp.EnableSsl = PodaciOTvrtci.EMAIL_USE_SSL || PodaciOTvrtci.EMAIL_USE_TLS;
                    if (PodaciOTvrtci.EMAIL_REQUIRE_AUTHENTICATION)
                        smtp.Credentials = new NetworkCredential(PodaciOTvrtci.EMAIL_USERNAME, PodaciOTvrtci.EMAIL_PASSWORD);
                    smtp.Send(poruka);
                }
                return 1;
            }
            catch (Exception ex)
            {
                greska = ex;
                return -1;
            }
        }
    }
}
