/*
 * Collects receipt content as raw printer text and sends it to a named printer. SetPrinter stores
 * the printer name and command code arrays, then sends the initialize and character-set commands
 * at once. PrintText and PrintImage only append to the textToPrint buffer, each followed by a
 * one-line feed. EndDoc adds the cut command, sends the whole buffer in one call and starts a new
 * empty buffer.
 */
using log4net;
using PrinterClassDll;
using RawPrinting;
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace AlmeNix
{
    public class Win32PrintClassCustom : Win32PrintClass
    {
        public override object PrintText(string Text)
        {
            if (RemoveFontWithCarrots)
            {
                // Each listed letter becomes plain ASCII, and Đ/đ become two letters: "Čaj Đak"
                // becomes "Caj DJak".
                Text = Text.Replace("Č", "C").Replace("č", "c").Replace("Ć", "C").Replace("ć", "c").Replace("š", "s").Replace("Š", "S").Replace("Đ", "DJ").Replace("đ", "dj").Replace("ž", "z").Replace("Ž", "Z");
            }
            else
            {
                // Removes the literal "(€)", encodes the text with code page 852, then decodes
                // those bytes as Windows-1250, so each character is replaced by the Windows-1250
                // character that has the same byte value.
                Text = Encoding.GetEncoding("Windows-1250").GetString(Encoding.GetEncoding(852).GetBytes(Text.Replace("(€)", "")));
            }

            textToPrint.Append(Text + CommandHelper.FeedPaper(1, FeedPaperCodes));

            return null;
        }

        /// <summary>
        /// Custom ToPrint text
        /// </summary>
        private string MangleTextForReceiptPrinter(string text, int codePage = 852)
        {
            // Each byte becomes a char with the same numeric value, so for a single-byte code page
            // the result has one char per input character.
            return new string(Encoding.GetEncoding(codePage).GetBytes(text).Select(b => (char)b).ToArray());
        }

        /// <summary>
        /// Detects end of print, this is why you need to run EndDoc
        /// </summary>
        public override object EndDoc()
        {
            textToPrint.Append(CommandHelper.CutPaper(cutPaperCodes));

            RawPrinterHelper.SendStringToPrinter(this.printerName, textToPrint.ToString());
            // Starting a new buffer keeps the next EndDoc from resending text that has already
            // been printed.
            textToPrint = new StringBuilder();
            return null;
        }

        public override object NewPage()
        {
            return null;
        }

        public override object OpenCashdrawer(short PinNumber)
        {
            return base.OpenCashdrawer(PinNumber);
        }

        public void OpenCashDrawer1()
        {
            // Sent straight to the printer, bypassing the buffer, so it does not wait for EndDoc.
            RawPrinterHelper.SendStringToPrinter(this.printerName, CommandHelper.OpenCashDrawer(OpenCashDrawerCodes));
        }

        public override object PrintImage(string FileName)
        {
            this.textToPrint.Append((RawPrinterHelper.GetImageAsStringData(FileName) + CommandHelper.FeedPaper(1, FeedPaperCodes)));
            return null;
        }

        public override object SetDeviceFont(float FontSize, string FontName, bool BoldType, bool FontColor)
        {
            return base.SetDeviceFont(FontSize, FontName, BoldType, FontColor);
        }

        public override object SetPrinterName(string PrinterName)
        {
            // Sets only the name and sends no initialize commands, unlike SetPrinter.
            printerName = PrinterName;

            return null;
        }

        private bool RemoveFontWithCarrots = false;
        private int[] Latin2code = null;
        private int[] cutPaperCodes = null;
        private int[] FeedPaperCodes = null;
        private int[] OpenCashDrawerCodes = null;
        private string printerName = "";
        private StringBuilder textToPrint = new StringBuilder();
        private StringBuilder initCommand = new StringBuilder();
        public void SetPrinter(string PrinterName, int[] initializeCodes, int[] Latin2Code, int[] CutPaperCodes, int[] FeedPaperCodes, int[] OpenCashDrawerCodes, bool removeCarrots = false)
        {
            printerName = PrinterName;
            Latin2code = Latin2Code;
            cutPaperCodes = CutPaperCodes;
            RemoveFontWithCarrots = removeCarrots;
            this.FeedPaperCodes = FeedPaperCodes;
            this.OpenCashDrawerCodes = OpenCashDrawerCodes;

            // Initialize comes before the character set, and both reach the printer before any
            // buffered text.
            initCommand.Append(CommandHelper.InitializePrinter(initializeCodes) + CommandHelper.SetCharacterSet(Latin2code));
            RawPrinterHelper.SendStringToPrinter(this.printerName, initCommand.ToString());
        }
    }
}
