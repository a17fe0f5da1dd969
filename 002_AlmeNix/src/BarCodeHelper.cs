/*
 * Turns text into barcode images with ZXing: a QR code or a PDF417 symbol, either returned as a
 * Bitmap or saved as a BMP file under PodaciOTvrtci.appFolder with that path returned.
 * sastaviHUB3Acode builds newline-separated payment text headed "HRVHUB30" from a customer record,
 * its post office, company data and the payment arguments. HUB3A_BarCode renders any such text as
 * PDF417. Each file-saving method writes to one fixed file name, so every call overwrites the
 * image from the previous call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZXing;
using ZXing.QrCode.Internal;
using ZXing.PDF417.Internal;
using ZXing.PDF417;

namespace AlmeNix
{
    public class BarCodeHelper
    {

        /// <summary>
        /// Renders code as a QR image of width by height pixels, saves it and returns the path. A
        /// null or empty code writes nothing and returns "".
        /// </summary>
        public static string QRcodeVratiFileName(string code, ErrorCorrectionLevel errorCorrectionLevel, int width = 100, int height = 100)
        {
            if (!string.IsNullOrEmpty(code))
            {
                // ErrorCorrectionLevel is a class in ZXing, so callers may pass null and get level
                // M.
                if (errorCorrectionLevel == null)
                    errorCorrectionLevel = ErrorCorrectionLevel.M;
                BarcodeWriter barcodeWriter = new BarcodeWriter
                {
                    Format = BarcodeFormat.QR_CODE,
                    Options = new ZXing.QrCode.QrCodeEncodingOptions
                    {
                        Height = height,
                        Width = width,
                        ErrorCorrection = errorCorrectionLevel
                    }
                };
                Bitmap barcodeBitmap = barcodeWriter.Write(code);

                // The same file is reused on every call, so a caller must finish with it before
                // the next QR code is written.
                string fileName = PodaciOTvrtci.appFolder + "/qrTemp.bmp";
                barcodeBitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
                return fileName;
            }
            return "";
        }

        /// <summary>
        /// Returns a PDF417 Bitmap, or null for an empty code. The text is encoded as ISO-8859-2
        /// with ECI disabled, so no charset marker goes into the symbol and a reader must already
        /// expect that charset. Compact is off and the margin is one module.
        /// </summary>
        public static Bitmap HUB3A_BarCode(string code, int width = 56, int height = 26, PDF417ErrorCorrectionLevel errorCorrectionLevel = PDF417ErrorCorrectionLevel.L4)
        {
            if (!string.IsNullOrEmpty(code))
            {
                
                //VIŠE INFORMACIJA VIDJETI NA: https://github.com/micjahn/ZXing.Net/wiki/Barcode-Formats
                BarcodeWriter barcodeWriter = new BarcodeWriter
                {
                    Format = BarcodeFormat.PDF_417,
                    Options = new PDF417EncodingOptions
                    {
                        Height = height,
                        Width = width,
                        ErrorCorrection = errorCorrectionLevel,
                        CharacterSet = "ISO-8859-2",
                        DisableECI = true,
                        Compact = false,          
                        Margin = 1              
                    }
                };
                Bitmap barcodeBitmap = barcodeWriter.Write(code);
                return barcodeBitmap;
            }
            return null;
        }

        /// <summary>
        /// Saves the output of HUB3A_BarCode to the fixed HUB3A_Temp.bmp and returns its path, or
        /// "" for an empty code.
        /// </summary>
        public static string HUB3A_BarCodeVratiFileName(string code, int width = 56, int height = 26, PDF417ErrorCorrectionLevel errorCorrectionLevel = PDF417ErrorCorrectionLevel.L4)
        {
            if (!string.IsNullOrEmpty(code))
            {
                Bitmap brc = HUB3A_BarCode(code, width, height, errorCorrectionLevel);
                string fileName = PodaciOTvrtci.appFolder + "/HUB3A_Temp.bmp";
                brc.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
                return fileName;
            }
            return "";
        }

        /// <summary>
        /// Builds 14 fields, each ending with "\n", the last one included. The amount must already
        /// carry exactly two decimals, because its separators are only stripped, not parsed:
        /// "1.234,56" becomes "123456", but "12,5" becomes "125".
        /// </summary>
        public static string sastaviHUB3Acode(string iznosSaDvijeDecimale, long strankaId, string ibanCisti, string modelPlacanja, string pozivNaBrojPrimatelja, string opisPlacanja, DateTime datumValute, string sifraNamjene = "COST")
        {
            // Payer name, street and post office come from the customer with strankaId, and the
            // post office is looked up by str.Posta.
            Stranka str = new StrankaManager().vratiFizicku(strankaId);

            string imePrzNaziv = str.ImePrezimeNaziv;
            string ulicaKucnibroj = str.Ulica + " " + str.KucniBroj;
            Posta posta = new PosteManager().vratiPostuPoID(str.Posta);
            string sifraNaziv = posta.Broj.ToString() + " " + posta.Ime;

            string podjela = "\n";

            string HUB3A = "HRVHUB30" + podjela;
            HUB3A = HUB3A + Common.Constants.vratiValutuPoDatumuHub3(datumValute) + podjela; ;
            HUB3A = HUB3A + Konstante.vratiStringsNznakovaSVodecimNulama(iznosSaDvijeDecimale.Replace(".", "").Replace(",", ""), 15) + podjela;
            // Text fields are cut to fixed lengths: 30, 27 and 27 for the payer, then 25, 25 and
            // 27 for the company, 22 for the reference and 35 for the description.
            HUB3A = HUB3A + Konstante.skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(imePrzNaziv, 30) + podjela;
            HUB3A = HUB3A + Konstante.skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(ulicaKucnibroj,27) + podjela;
            HUB3A = HUB3A + Konstante.skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(sifraNaziv, 27) + podjela;            
            HUB3A = HUB3A + Konstante.skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(PodaciOTvrtci.Naziv,25) + podjela;            
            HUB3A = HUB3A + Konstante.skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(PodaciOTvrtci.AdresaIKucniBrojIDodatak,25) + podjela;            
            HUB3A = HUB3A + Konstante.skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(PodaciOTvrtci.Posta+" "+PodaciOTvrtci.Grad, 27) + podjela;            
            // IBAN, payment model and sifraNamjene are added exactly as passed, with no
            // shortening.
            HUB3A = HUB3A + ibanCisti + podjela;
            HUB3A = HUB3A + modelPlacanja + podjela;
            HUB3A = HUB3A + Konstante.skratiStringNaNznakova(pozivNaBrojPrimatelja,22) + podjela;
            HUB3A = HUB3A + sifraNamjene  + podjela;
            HUB3A = HUB3A + Konstante.skratiStringNaNznakovaZaHub3SumniciSeRacunajuKaoDvaZnaka(opisPlacanja,35) + podjela;            
            return HUB3A;
        }


    }
}
