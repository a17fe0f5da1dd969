// Stand-in for the RawPrinting library (RawPrinterHelper, CommandHelper): raw strings and ESC/POS
// commands sent straight to a Windows receipt printer through the spooler. There is no printer here:
// what would reach the printer is appended to a file named after the printer (<name>.prn) in the
// folder set by appSettings "PrinterOutputFolder" (default <temp>/AlmeNix/printers). A string reaches
// the spooler as ANSI text, Windows-1250 on a Croatian or Slovenian Windows, so the file holds the
// printer's bytes: text in the code page the caller prepared (Win32PrintClassCustom turns its text
// into code page 852 bytes) and the ESC/POS command bytes as they are.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace RawPrinting
{
    public static class RawPrinterHelper
    {
        internal static readonly Encoding Ansi = Encoding.GetEncoding(1250);

        public static void SendStringToPrinter(string printerName, string text)
        {
            string folder = ConfigurationManager.AppSettings["PrinterOutputFolder"];
            if (string.IsNullOrWhiteSpace(folder))
                folder = Path.Combine(Path.GetTempPath(), "AlmeNix", "printers");
            Directory.CreateDirectory(folder);

            byte[] bytes = Ansi.GetBytes(text ?? "");
            using (var file = new FileStream(Path.Combine(folder, FileName(printerName)), FileMode.Append, FileAccess.Write, FileShare.Read))
                file.Write(bytes, 0, bytes.Length);
        }

        // Network printer names such as \\server\POS hold separators, so they are replaced.
        private static string FileName(string printerName)
        {
            string name = string.IsNullOrWhiteSpace(printerName) ? "default" : printerName.Trim();
            foreach (char c in Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|"))
                name = name.Replace(c, '_');
            return name + ".prn";
        }

        /// <summary>
        /// The bitmap as printer image data; here a note naming the file.
        /// </summary>
        public static string GetImageAsStringData(string fileName)
        {
            return "[slika: " + fileName + (File.Exists(fileName) ? "" : " (datoteka ne postoji)") + "]";
        }
    }

    /// <summary>
    /// ESC/POS commands as strings for SendStringToPrinter. Each takes the codes from the settings
    /// (POS_COMMAND_*_CODE(S)); null gives the usual ESC/POS command.
    /// </summary>
    public static class CommandHelper
    {
        public static string InitializePrinter(int[] codes) => Command(codes, 27, 64);          // ESC @
        public static string SetCharacterSet(int[] codes) => Command(codes, 27, 116, 18);       // ESC t 18: PC852 Latin-2
        public static string CutPaper(int[] codes) => Command(codes, 29, 86, 1);                // GS V 1: partial cut
        public static string OpenCashDrawer(int[] codes) => Command(codes, 27, 112, 0, 25, 250); // ESC p 0: pulse on pin 2

        /// <summary>
        /// Feeds the given number of lines: the feed codes from the settings (ESC d) followed by the line count,
        /// or without codes a line feed per line.
        /// </summary>
        public static string FeedPaper(int lines, int[] codes)
        {
            if (codes != null)
                return Command(codes.Concat(new[] { lines }).ToArray());
            return new string('\n', Math.Max(lines, 0));
        }

        // Decoded with the same code page SendStringToPrinter encodes with, so each code comes back
        // as the same byte.
        private static string Command(int[] codes, params int[] standard)
        {
            return RawPrinterHelper.Ansi.GetString((codes ?? standard).Select(c => (byte)c).ToArray());
        }
    }
}
