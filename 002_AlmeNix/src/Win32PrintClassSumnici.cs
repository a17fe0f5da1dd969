/*
 * Printer class over Win32PrintClass whose text printing, when PodaciOTvrtci.bixolonEmulacija is
 * set, swaps Č, č, Ć and ć for plain C or c before printing; the other overrides pass straight to
 * the base class.
 */
using PrinterClassDll;
using System;
using System.Linq;
using System.Text;

namespace AlmeNix {
	public class Win32PrintClassSumnici : Win32PrintClass{
        public override object PrintText(string Text) {
            if (PodaciOTvrtci.bixolonEmulacija) {
                // Only these four letters are replaced; other diacritics such as Š or Ž reach the
                // base class unchanged.
                Text = Text.Replace("Č", "C").
                            Replace("č", "c").
                            Replace("Ć", "C").
                            Replace("ć", "c");
            }
            return base.PrintText(Text);
        }
        /// <summary>
        /// Encodes text in the given code page, 852 by default, and turns each byte into one char
        /// of that value.
        /// </summary>
        private string MangleTextForReceiptPrinter(string text, int codePage = 852) {
            return new string(System.Text.Encoding.GetEncoding(codePage).GetBytes(text).Select(b => (char)b).ToArray());
        }
        public override object EndDoc() {
            return base.EndDoc();
        }
        public override object NewPage() {
            return base.NewPage();
        }
        public override object OpenCashdrawer(short PinNumber) {
            return base.OpenCashdrawer(PinNumber);

        }
        public override object PrintImage(string FileName) {
            return base.PrintImage(FileName);
        }
        public override object SetDeviceFont(float FontSize, string FontName, bool BoldType, bool FontColor) {

            return base.SetDeviceFont(FontSize, FontName, BoldType, FontColor);
        }
        public override object SetPrinterName(string PrinterName) {
            return base.SetPrinterName(PrinterName);
        }
    }
}
