// Stand-in for the PrinterClassDll library (Win32PrintClass: a receipt print job through the Windows
// printer driver, with lines of text in device or Windows fonts, images, the cash drawer and pages).
// There is no printer here: the job is kept as text, with notes in brackets for font changes, images,
// the drawer, new pages and the document end, and EndDoc appends it to the printer's file through
// RawPrinterHelper (folder from appSettings "PrinterOutputFolder", text in Windows-1250).
using System.Globalization;
using System.Text;
using RawPrinting;

namespace PrinterClassDll
{
    /// <summary>
    /// The library's interface of the printer object (IspisUgostiteljstvo takes it as Win32Print).
    /// </summary>
    public interface Win32Print
    {
        object PrintText(string Text);
    }

    public class Win32PrintClass : Win32Print
    {
        private string printerName = "";
        private StringBuilder job = new StringBuilder();

        public virtual object SetPrinterName(string PrinterName)
        {
            printerName = PrinterName;
            return null;
        }

        public virtual object PrintText(string Text)
        {
            job.Append(Text).Append('\n');
            return null;
        }

        // Callers give the font with or without bold and colour. Overloads rather than optional
        // parameters: Win32PrintClassSumnici overrides without defaults, and calls on it bind to
        // its parameter list.
        public object SetDeviceFont(float FontSize, string FontName) => SetDeviceFont(FontSize, FontName, false, false);

        public object SetDeviceFont(float FontSize, string FontName, bool BoldType) => SetDeviceFont(FontSize, FontName, BoldType, false);

        public virtual object SetDeviceFont(float FontSize, string FontName, bool BoldType, bool FontColor)
        {
            job.Append("[font: ").Append(FontName).Append(' ').Append(FontSize.ToString(CultureInfo.InvariantCulture))
               .Append(BoldType ? ", podebljano" : "").Append(FontColor ? ", u boji" : "").Append("]\n");
            return null;
        }

        public virtual object PrintImage(string FileName)
        {
            job.Append(RawPrinterHelper.GetImageAsStringData(FileName)).Append('\n');
            return null;
        }

        // The drawer pulse goes out with the job, at EndDoc.
        public virtual object OpenCashdrawer(short PinNumber)
        {
            job.Append("[ladica: pin ").Append(PinNumber).Append("]\n");
            return null;
        }

        public virtual object NewPage()
        {
            job.Append("[nova stranica]\n");
            return null;
        }

        public virtual object EndDoc()
        {
            job.Append("[kraj dokumenta]\n");
            RawPrinterHelper.SendStringToPrinter(printerName, job.ToString());
            job = new StringBuilder();
            return null;
        }
    }
}
