/*
 * A grab-bag of static helpers for a WinForms reporting application. It covers number and text
 * conversion, DataGridView, ComboBox and CheckedListBox helpers, ReportViewer rendering to PDF
 * files or in-memory EMF pages, natural-order ("alphanumeric") comparers, and FTP upload and
 * download. The combo helpers work as a pair: setComboBox and setComboBoxString put a BindingList
 * of ComboObject or ComboObjectString into DataSource, and selectComboBoxItem casts DataSource
 * back to that exact list type. The CheckedListBox helpers expect CheckedObject items. The only
 * shared state is m_streams, which CreateStream fills while ExportToImageMstreams renders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Net;
using System.Configuration;

namespace AlmeNix
{
    public static class Utils
    {
        #region konverzije

        /// <summary>
        /// Converts a hexadecimal string of any length to its decimal digits without a fixed-width
        /// integer, so it cannot overflow. dec holds base-10 digits least significant first. For
        /// each hex digit, every decimal digit is multiplied by 16 and the digit is added as the
        /// starting carry. Example "FF": after 'F' dec is [5,1] (15); after the second 'F' it is
        /// [5,5,2], which reverses to "255". An empty input returns "0", and a non-hex character
        /// throws FormatException from Convert.ToInt32.
        /// </summary>
        public static string HexToDecimal(string hex)
        {
            List<int> dec = new List<int> { 0 };

            foreach (char hexDigit in hex)
            {
                // The hex digit enters as the initial carry, so multiplying by 16 and adding it
                // happen in one pass over the decimal digits.
                int carry = Convert.ToInt32(hexDigit.ToString(), 16);

                for (int i = 0; i < dec.Count; i++)
                {
                    int val = dec[i] * 16 + carry;
                    dec[i] = val % 10;
                    carry = val / 10;
                }

                // Any carry left after the top existing digit becomes new, more significant
                // decimal digits.
                while (carry > 0)
                {
                    dec.Add(carry % 10);
                    carry /= 10;
                }
            }

            var result = dec.Select(d => (char)('0' + d)); // convert to char

            // Digits were kept least significant first, so they are reversed to read normally.
            char[] array = result.Reverse().ToArray(); // reverse

            return new string(array);
        }
        #endregion

        /// <summary>
        /// A single Font of the given point size, keeping the grid's current font family, is shared
        /// by the cells, the column headers and the row headers, so all three change size together.
        /// </summary>
        public static void setDefaultDatagGridFont(DataGridView view, int size)
        {
            Font font = new Font(view.DefaultCellStyle.Font.FontFamily, size);
            view.DefaultCellStyle.Font = font;
            view.ColumnHeadersDefaultCellStyle.Font = font;
            view.RowHeadersDefaultCellStyle.Font = font;
        }

        /// <summary>
        /// Uses the fixed size 12 for touch-screen layouts.
        /// </summary>
        public static void setDefaultDatagGridFontTouchScreen(DataGridView view)
        {
            setDefaultDatagGridFont(view, 12);
        }


        /// <summary>
        /// Renders the local report as PDF bytes in memory and writes them to savePath. File.Create
        /// overwrites an existing file.
        /// </summary>
        public static void ExportToPDF(ReportViewer report, string savePath)
        {
            //Setup the report viewer object and get the array of bytes
            byte[] bytes = report.LocalReport.Render("PDF");

            using (FileStream fs = File.Create(savePath))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        public static void ExportToImageMstreams(LocalReport report)
        {

            // Device info for EMF pages of 210 by 297 mm. The left and bottom margins come from
            // the PodaciOTvrtci offsets with ".0mm" appended, so those values are expected to
            // format as whole numbers.
            string deviceInfo = "<DeviceInfo>" +
    "<OutputFormat>EMF</OutputFormat>" +
    "<PageWidth>210mm</PageWidth>" +
    "<PageHeight>297mm</PageHeight>" +
    "<MarginTop>1.0mm</MarginTop>" +
    "<MarginLeft>" + PodaciOTvrtci.HUB3A_MEMO_X_OFFSET_MM_LEFT + ".0mm</MarginLeft>" +
    "<MarginRight>0.0in</MarginRight>" +
    "<MarginBottom>" + PodaciOTvrtci.HUB3A_MEMO_Y_OFFSET_MM_BOTTOM + ".0mm</MarginBottom>" +
"</DeviceInfo>";
            Warning[] warnings;
            // For each rendered page the report calls CreateStream, which appends a new
            // MemoryStream to m_streams. m_streams must be assigned a list before this call,
            // because it is never created here.
            report.Render("Image", deviceInfo, CreateStream, out warnings);
            // Rendering leaves each stream positioned at its end, so all of them are rewound so
            // later readers start from the first byte of each page.
            foreach (Stream stream in m_streams)
                stream.Position = 0;
        }

        /// <summary>
        /// Collects one stream per rendered page during ExportToImageMstreams. It is static and
        /// shared, so it keeps whatever earlier renders added unless the caller replaces or clears
        /// it.
        /// </summary>
        public static IList<Stream> m_streams;
        /// <summary>
        /// Stream factory callback passed to LocalReport.Render. It ignores the name and format
        /// arguments and always hands out a new MemoryStream recorded in m_streams.
        /// </summary>
        static Stream CreateStream(string name, string fileNameExtension, Encoding encoding,
     string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }



        /// <summary>
        /// Serialises the table through an XmlTextWriter into a StringWriter and returns the
        /// accumulated XML text.
        /// </summary>
        public static string exportToXML(DataTable table)
        {
            using (StringWriter swriter = new System.IO.StringWriter())
            {
                using (XmlTextWriter xwriter = new System.Xml.XmlTextWriter(swriter))
                {
                    table.WriteXml(xwriter);
                    xwriter.Flush();
                    xwriter.Close();
                    swriter.Flush();
                    return swriter.ToString();
                }
            }
        }

        /// <summary>
        /// Keeps only the characters char.IsDigit accepts, so "A-12b3" gives "123". Signs and
        /// decimal separators are dropped, and a string with no digits gives an empty string.
        /// </summary>
        public static string extractNumberFromString(string s)
        {
            return new string(s.Where(char.IsDigit).ToArray());
        }


        /// <summary>
        /// Parses with double.TryParse using the current culture. On failure d is 0 and false is
        /// returned.
        /// </summary>
        public static bool isNumeric(string o, out double d)
        {
            d = 0;
            bool bo = double.TryParse(o, out d);
            return bo;
        }

        /// <summary>
        /// Accepts text ending in "%" and parses what precedes it, so "15%" yields true with d =
        /// 15. A lone "%" leaves an empty number and returns false, and text without "%" returns
        /// false with d = 0.
        /// </summary>
        public static bool isPercentage(string o, out double d)
        {
            d = 0;
            if (o.EndsWith("%") && o.Length > 0)
            {
                return isNumeric(o.Substring(0, o.Length - 1), out d);
            }
            else
                return false;
        }

        /// <summary>
        /// True only for values with no fractional part that lie inside the Int32 range, for
        /// example 3.0 gives true and 3.5 gives false.
        /// </summary>
        public static bool isInt(double value)
        {
            return (value == (int)value) && (value >= Int32.MinValue) && (value <= Int32.MaxValue);
        }

        /// <summary>
        /// Splits on commas and converts each part with Convert.ToInt64, so "1,2,3" gives {1,2,3}.
        /// An empty part, as in "" or "1,,2", throws FormatException.
        /// </summary>
        public static long[] vratiLongArrayIzStringOdvojenogZarezom(string s)
        {
            return Array.ConvertAll(s.Split(','), Convert.ToInt64);
        }

        /// <summary>
        /// Naprimjer za lists of ID_KUPCA... returns 1,2,3
        /// </summary>
        public static string returnCommaSplittedArrayAsString(List<string> list, string charBeforeEach = "", string charAfterEach = "")
        {
            // Every element is prefixed with a comma, and the first character is removed
            // afterwards. With charBeforeEach and charAfterEach set to a quote, {"1","2"} becomes
            // '1','2'. An empty list returns an empty string.
            string vrati = "";
            for (int i = 0; i < list.Count; i++)
            {
                vrati = vrati + "," + charBeforeEach + list[i] + charAfterEach;
            }

            if (vrati.Length > 0)
            {
                vrati = vrati.Substring(1);
            }
            return vrati;
        }

        /// <summary>
        /// Same leading-comma-then-strip scheme for numbers, so {4,5} becomes "4,5" and an empty
        /// array becomes "".
        /// </summary>
        public static string returnCommaSplittedArrayAsString(long[] list)
        {
            string vrati = "";
            for (int i = 0; i < list.Length; i++)
            {
                vrati = vrati + "," + list[i];
            }

            if (vrati.Length > 0)
            {
                vrati = vrati.Substring(1);
            }
            return vrati;
        }

        /// <summary>
        /// Keeps only the hour, minute and second of the time. The date and the milliseconds are
        /// discarded.
        /// </summary>
        public static TimeSpan returnTimeSpanFromDateTime(DateTime time)
        {
            TimeSpan vrijemeUInt8 = new TimeSpan(time.Hour, time.Minute, time.Second);
            return vrijemeUInt8;
        }

        /// <summary>
        /// Parses the text with Convert.ToDateTime, which uses the current culture, then takes its
        /// time of day via the DateTime overload. Unparseable text throws FormatException.
        /// </summary>
        public static TimeSpan returnTimeSpanFromDateTime(string time)
        {
            DateTime d = Convert.ToDateTime(time);
            return returnTimeSpanFromDateTime(d);
        }

        /// <summary>
        /// Runs regsvr32 silently ("/s") on the quoted path and waits for it to finish. It returns
        /// an empty string on exit code 0, "regsvr32 exit code N" otherwise, or the exception
        /// message if the process could not start.
        /// </summary>
        public static string Register_Dlls(string filePath)
        {

            try
            {
                string arguments = "/s \"" + filePath + "\"";
                var regsvr32 = new Process();
                // The "runas" verb asks the shell to start regsvr32 elevated. It only takes effect
                // because UseShellExecute is true. Declining the elevation prompt makes Start
                // throw, and that ends in the catch below.
                regsvr32.StartInfo.Verb = "runas";
                regsvr32.StartInfo.FileName = "regsvr32.exe";
                regsvr32.StartInfo.Arguments = arguments;
                regsvr32.StartInfo.UseShellExecute = true;
                regsvr32.StartInfo.CreateNoWindow = true;
                regsvr32.StartInfo.RedirectStandardOutput = false;
                regsvr32.Start();
                regsvr32.WaitForExit();
                int exitCode = regsvr32.ExitCode;
                regsvr32.Close();
                if (exitCode != 0)
                {
                    return "regsvr32 exit code " + exitCode;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Renders the report as PDF into the user's temp folder under reportName, which should
        /// already include the extension. It returns the full path written.
        /// </summary>
        public static string ExportReportToPDF(string reportName, ReportViewer reportViewer)
        {
            string mimeType;
            string encoding;
            string filenameExtension;
            string[] streams;
            Warning[] warnings;

            byte[] buffer = reportViewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streams, out warnings);
            // An existing file of the same name in the temp folder is overwritten because of
            // FileMode.Create.
            string path = Path.Combine(Path.GetTempPath(), reportName);
            using (var fs = new FileStream(path, FileMode.Create))
            {
                fs.Write(buffer, 0, buffer.Length);
                fs.Close();
            }
            return path;

        }


        public static bool IsValidEmail(string strIn)
        {
            return Regex.IsMatch(strIn, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        }


        /// <summary>
        /// Returns the first address found in the text, or null when ExtractEmails finds none.
        /// </summary>
        public static string ExtractEmailFirst(string data)
        {
            return ExtractEmails(data).FirstOrDefault();
        }

        /// <summary>
        /// Returns every substring that looks like an address, in the order it appears. Addresses
        /// may be embedded in other text, and an empty list means none matched.
        /// </summary>
        public static List<string> ExtractEmails(string data)
        {
            Regex regex = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*",
                                                RegexOptions.IgnoreCase);
            MatchCollection mactches = regex.Matches(data);

            //This will loop through every found email and write it out
            List<string> vrati = new List<string>();
            foreach (Match match in mactches)
            {
                //Write out the found email
                vrati.Add(match.Value);
            }
            return vrati;
        }


        /// <summary>
        /// Requires DataSource to be the BindingList&lt;ComboObject&gt; built by setComboBox, or
        /// the cast throws. It selects the first item whose Value equals value, and if no item
        /// matches the current selection is left unchanged.
        /// </summary>
        public static void selectComboBoxItem(ComboBox cb, int value)
        {
            BindingList<ComboObject> list = (BindingList<ComboObject>)cb.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Value == value)
                {
                    cb.SelectedItem = list[i];
                    cb.SelectedValue = value;
                    cb.SelectedText = list[i].Name;
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// String-valued twin of the ComboObject overload. DataSource must be the
        /// BindingList&lt;ComboObjectString&gt; from setComboBoxString, and the match uses ordinal
        /// string equality.
        /// </summary>
        public static void selectComboBoxItem(ComboBox cb, string value)
        {
            BindingList<ComboObjectString> list = (BindingList<ComboObjectString>)cb.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Value == value)
                {
                    cb.SelectedItem = list[i];
                    cb.SelectedValue = value;
                    cb.SelectedText = list[i].Name;
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Display/value pair for string-keyed combo boxes. ToString returns Name so the combo
        /// shows it even without DisplayMember.
        /// </summary>
        public class ComboObjectString
        {
            public string Name { get; set; }
            public string Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Display/value pair for integer-keyed combo boxes, created by setComboBox from the
        /// query's ID and NAZIV columns.
        /// </summary>
        public class ComboObject
        {
            public string Name { get; set; }
            public int Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Item type expected in CheckedListBox controls. The comma-list helpers below read its
        /// Value or Name.
        /// </summary>
        public class CheckedObject
        {
            public string Name { get; set; }
            public string Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Natural-order comparer for DataGridView rows that uses only the first cell's value as
        /// text. It can be used where grid row sorting accepts an IComparer.
        /// </summary>
        public class AlphanumComparatorFastDataGridViewFirstValue : IComparer
        {
            public int Compare(object x1, object y1)
            {
                DataGridViewRow leftRow = (DataGridViewRow)x1;
                DataGridViewRow rightRow = (DataGridViewRow)y1;
                // A null cell value becomes a null string, and a null on either side makes the
                // rows compare as equal.
                string left = leftRow.Cells[0].Value == null ? null : leftRow.Cells[0].Value.ToString();
                string right = rightRow.Cells[0].Value == null ? null : rightRow.Cells[0].Value.ToString();
                if (left == null || right == null)
                {
                    return 0;
                }

                int leftLength = left.Length;
                int rightLength = right.Length;
                int leftIndex = 0;
                int rightIndex = 0;

                // Walks both strings chunk by chunk. A chunk is a maximal run of characters that
                // are either all digits or all non-digits.
                while (leftIndex < leftLength && rightIndex < rightLength)
                {
                    char leftChar = left[leftIndex];
                    char rightChar = right[rightIndex];

                    // Buffers are sized to the whole string, so a chunk always fits. Unused slots
                    // stay as '\0' when the chunk is turned into a string.
                    char[] leftChunk = new char[leftLength];
                    int leftChunkLength = 0;
                    char[] rightChunk = new char[rightLength];
                    int rightChunkLength = 0;

                    // The do-while takes at least one character, then keeps adding while each next
                    // character has the same digit-ness as the chunk's first character.
                    do
                    {
                        leftChunk[leftChunkLength++] = leftChar;
                        leftIndex++;
                        if (leftIndex < leftLength)
                            leftChar = left[leftIndex];
                        else
                            break;
                    } while (char.IsDigit(leftChar) == char.IsDigit(leftChunk[0]));

                    do
                    {
                        rightChunk[rightChunkLength++] = rightChar;
                        rightIndex++;
                        if (rightIndex < rightLength)
                            rightChar = right[rightIndex];
                        else
                            break;
                    } while (char.IsDigit(rightChar) == char.IsDigit(rightChunk[0]));

                    string leftText = new string(leftChunk);
                    string rightText = new string(rightChunk);

                    int result;
                    // When both chunks are digit runs they are compared as int values, so "9"
                    // sorts before "10". Otherwise the chunks are compared as strings with the
                    // current culture.
                    if (char.IsDigit(leftChunk[0]) && char.IsDigit(rightChunk[0]))
                    {
                        int leftNumber = int.Parse(leftText);
                        int rightNumber = int.Parse(rightText);
                        result = leftNumber.CompareTo(rightNumber);
                    }
                    else
                    {
                        result = leftText.CompareTo(rightText);
                    }

                    if (result != 0)
                    {
                        return result;
                    }
                }
                // If every compared chunk was equal, the shorter whole string sorts first.
                return leftLength - rightLength;
            }
        }

        /// <summary>
        /// The same chunked natural-order comparison for plain objects. Non-string arguments arrive
        /// as null through "as string", and the method then returns 0, treating them as equal.
        /// </summary>
        public class AlphanumComparatorFast : IComparer
        {
            public int Compare(object x, object y)
            {
                string left = x as string;
                if (left == null)
                {
                    return 0;
                }
                string right = y as string;
                if (right == null)
                {
                    return 0;
                }

                int leftLength = left.Length;
                int rightLength = right.Length;
                int leftIndex = 0;
                int rightIndex = 0;

                while (leftIndex < leftLength && rightIndex < rightLength)
                {
                    char leftChar = left[leftIndex];
                    char rightChar = right[rightIndex];

                    char[] leftChunk = new char[leftLength];
                    int leftChunkLength = 0;
                    char[] rightChunk = new char[rightLength];
                    int rightChunkLength = 0;

                    do
                    {
                        leftChunk[leftChunkLength++] = leftChar;
                        leftIndex++;
                        if (leftIndex < leftLength)
                            leftChar = left[leftIndex];
                        else
                            break;
                    } while (char.IsDigit(leftChar) == char.IsDigit(leftChunk[0]));

                    do
                    {
                        rightChunk[rightChunkLength++] = rightChar;
                        rightIndex++;
                        if (rightIndex < rightLength)
                            rightChar = right[rightIndex];
                        else
                            break;
                    } while (char.IsDigit(rightChar) == char.IsDigit(rightChunk[0]));

                    string leftText = new string(leftChunk);
                    string rightText = new string(rightChunk);

                    int result;
                    if (char.IsDigit(leftChunk[0]) && char.IsDigit(rightChunk[0]))
                    {
                        int leftNumber = int.Parse(leftText);
                        int rightNumber = int.Parse(rightText);
                        result = leftNumber.CompareTo(rightNumber);
                    }
                    else
                    {
                        result = leftText.CompareTo(rightText);
                    }

                    if (result != 0)
                    {
                        return result;
                    }
                }
                return leftLength - rightLength;
            }
        }

        /// <summary>
        /// Generic IComparer&lt;string&gt; version of the same algorithm, usable with List.Sort and
        /// LINQ ordering. A null argument on either side compares as equal.
        /// </summary>
        public class AlphanumComparatorFastString : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                string left = x;
                if (left == null)
                {
                    return 0;
                }
                string right = y;
                if (right == null)
                {
                    return 0;
                }

                int leftLength = left.Length;
                int rightLength = right.Length;
                int leftIndex = 0;
                int rightIndex = 0;

                while (leftIndex < leftLength && rightIndex < rightLength)
                {
                    char leftChar = left[leftIndex];
                    char rightChar = right[rightIndex];

                    char[] leftChunk = new char[leftLength];
                    int leftChunkLength = 0;
                    char[] rightChunk = new char[rightLength];
                    int rightChunkLength = 0;

                    do
                    {
                        leftChunk[leftChunkLength++] = leftChar;
                        leftIndex++;
                        if (leftIndex < leftLength)
                            leftChar = left[leftIndex];
                        else
                            break;
                    } while (char.IsDigit(leftChar) == char.IsDigit(leftChunk[0]));

                    do
                    {
                        rightChunk[rightChunkLength++] = rightChar;
                        rightIndex++;
                        if (rightIndex < rightLength)
                            rightChar = right[rightIndex];
                        else
                            break;
                    } while (char.IsDigit(rightChar) == char.IsDigit(rightChunk[0]));

                    string leftText = new string(leftChunk);
                    string rightText = new string(rightChunk);

                    int result;
                    if (char.IsDigit(leftChunk[0]) && char.IsDigit(rightChunk[0]))
                    {
                        int leftNumber = int.Parse(leftText);
                        int rightNumber = int.Parse(rightText);
                        result = leftNumber.CompareTo(rightNumber);
                    }
                    else
                    {
                        result = leftText.CompareTo(rightText);
                    }

                    if (result != 0)
                    {
                        return result;
                    }
                }
                return leftLength - rightLength;
            }
        }


        /// <summary>
        /// Runs the query and binds one ComboObject per row. The query must return columns named ID
        /// (convertible to int) and NAZIV. The optional firstDefaultValue is inserted ahead of the
        /// query rows, for example as a "choose" entry.
        /// </summary>
        public static void setComboBox(ComboBox cb, string queryWith_ID_and_NAZIV, ComboObject firstDefaultValue = null)
        {
            DataTable dummy = DataManager.ExecuteQuery(Konstante.connString, queryWith_ID_and_NAZIV, "lista");

            BindingList<ComboObject> dummyBind = new BindingList<ComboObject>();
            if (firstDefaultValue != null)
            {
                dummyBind.Add(firstDefaultValue);
            }
            for (int i = 0; i < dummy.Rows.Count; i++)
            {
                // ID goes through ToString and Convert.ToInt32, so a DBNull or non-numeric ID
                // throws here.
                dummyBind.Add(new ComboObject { Name = dummy.Rows[i]["NAZIV"].ToString(), Value = Convert.ToInt32(dummy.Rows[i]["ID"].ToString()) });
            }

            // ValueMember and DisplayMember are set before DataSource so binding applies them at
            // once. They name the ComboObject properties, which selectComboBoxItem later relies
            // on.
            cb.ValueMember = "Value";
            cb.DisplayMember = "Name";
            cb.DataSource = dummyBind;
        }

        /// <summary>
        /// String-keyed variant: ID is kept as text via ToString, so any ID type works. It pairs
        /// with the string overload of selectComboBoxItem.
        /// </summary>
        public static void setComboBoxString(ComboBox cb, string queryWith_ID_and_NAZIV)
        {
            DataTable dummy = DataManager.ExecuteQuery(Konstante.connString, queryWith_ID_and_NAZIV, "lista");

            BindingList<ComboObjectString> dummyBind = new BindingList<ComboObjectString>();
            for (int i = 0; i < dummy.Rows.Count; i++)
            {
                dummyBind.Add(new ComboObjectString { Name = dummy.Rows[i]["NAZIV"].ToString(), Value = dummy.Rows[i]["ID"].ToString() });
            }

            cb.ValueMember = "Value";
            cb.DisplayMember = "Name";
            cb.DataSource = dummyBind;
        }

        /// <summary>
        /// Value i Name ista vrijednost
        /// </summary>
        public static void setComboBoxString(ComboBox cb, string[] values)
        {


            // Each array entry becomes both Name and Value, so the selected value equals the
            // displayed text.
            BindingList<ComboObjectString> dummyBind = new BindingList<ComboObjectString>();
            for (int i = 0; i < values.Length; i++)
            {
                dummyBind.Add(new ComboObjectString { Name = values[i], Value = values[i] });
            }

            cb.ValueMember = "Value";
            cb.DisplayMember = "Name";
            cb.DataSource = dummyBind;
        }


        /// <summary>
        /// Widens the drop-down so the longest item text fits. It measures with the combo's own
        /// font and never shrinks below the current DropDownWidth.
        /// </summary>
        public static void AdjustWidthComboBoxDropDown(ComboBox cb)
        {
            int maxWidth = cb.DropDownWidth;
            Graphics g = cb.CreateGraphics();
            Font font = cb.Font;
            // A vertical scroll bar appears only when there are more items than MaxDropDownItems,
            // and its width must be added then or the longest text would be clipped.
            int vertScrollBarWidth = (cb.Items.Count > cb.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (object s in cb.Items)
            {
                string textObject = "";
                if (s.GetType() == typeof(ComboObject))
                {
                    textObject = ((ComboObject)s).Name;
                }
                else if (s.GetType() == typeof(ComboObjectString))
                {
                    textObject = ((ComboObjectString)s).Name;
                }
                else
                {
                    // Items that are neither combo pair type are cast to string. Any other type
                    // throws InvalidCastException, which is logged, and the item is measured as
                    // empty text.
                    try
                    {
                        textObject = (string)s;
                    }
                    catch (Exception e)
                    {
                        Konstante.loggerAlmeNix.Error("Utils.AdjustWidthComboBoxDropDown(); Cannot convert combo box item to known value...ex: " + e);
                    };
                }

                newWidth = (int)g.MeasureString(textObject, font).Width
                    + vertScrollBarWidth;
                if (maxWidth < newWidth)
                {
                    maxWidth = newWidth;
                }
            }
            cb.DropDownWidth = maxWidth;
        }

        /// <summary>
        /// Joins the Value of each checked CheckedObject with commas, for example "3,7". By default
        /// it returns an empty string when every item is checked, and also when the list is empty,
        /// so callers can treat "all" as "no filter".
        /// </summary>
        public static string vratiIzabraneValuesOdvojeneZarezom(CheckedListBox clb, bool returnEmptyIfAllSelected = true)
        {
            if (returnEmptyIfAllSelected)
            {
                if (clb.CheckedItems.Count == clb.Items.Count)
                {
                    return string.Empty;
                }
            }
            CheckedListBox.CheckedItemCollection checkedItemsIDs = clb.CheckedItems;

            List<string> izabraniIDSevi_String = new List<string>();

            foreach (object o in checkedItemsIDs)
            {
                // Items must be CheckedObject. Any other type becomes null through "as" and throws
                // NullReferenceException when Value is read.
                izabraniIDSevi_String.Add((o as CheckedObject).Value);
            }

            string vrati = Utils.returnCommaSplittedArrayAsString(izabraniIDSevi_String, "", "");
            return vrati;
        }

        /// <summary>
        /// Like the Values helper but joins Name. It has no "all selected" shortcut, so checking
        /// every item lists them all, and nothing checked gives "".
        /// </summary>
        public static string vratiIzabraneNamesOdvojeneZarezom(CheckedListBox clb)
        {

            CheckedListBox.CheckedItemCollection checkedItemsIDs = clb.CheckedItems;

            List<string> izabraniIDSevi_String = new List<string>();

            foreach (object o in checkedItemsIDs)
            {
                izabraniIDSevi_String.Add((o as CheckedObject).Name);
            }

            string vrati = Utils.returnCommaSplittedArrayAsString(izabraniIDSevi_String, "", "");
            return vrati;
        }


        /// <summary>
        /// Replaces the Croatian letters Č, Ć, Đ, Š and Ž in both cases with ASCII letters. Đ
        /// becomes the two letters DJ, so the result can be longer than the input.
        /// </summary>
        public static string zamijeniSumnike(string saSumnicima)
        {
            string vrati = saSumnicima.Replace("Č", "C").Replace("Ć", "C").Replace("ć", "c").Replace("č", "c").Replace("Đ", "DJ").Replace("đ", "dj").Replace("Š", "S").Replace("š", "s").Replace("Ž", "Z").Replace("ž", "z");
            return vrati;
        }

        public static int vratiBrojSumnika(string text)
        {
            // Upper-casing first means both cases are counted, for example "čaŠ" counts 2.
            string data = text.ToUpper();
            int count = 0;
            foreach (char c in data)
            {
                if (c == 268) count++;   //Č
                else if (c == 262) count++;  //Ć
                else if (c == 272) count++; //Đ
                else if (c == 352) count++;//Š
                else if (c == 381) count++; //Ž
            }
            return count;
        }

        /// <summary>
        /// Zamijeni mjesta dvama retcima u gridu
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row1"></param>
        /// <param name="row2"></param>
        public static void SwapRows(DataGridView grid, int row1, int row2)
        {
            // RowCount includes the new-row placeholder, so the indices are checked here and again
            // against the real rows below.
            if (row1 == row2 || row1 < 0 || row2 < 0 || grid.RowCount <= row1 || grid.RowCount <= row2) return;

            // Only committed rows are copied out. The new-row placeholder cannot be re-added with
            // AddRange.
            DataGridViewRow[] rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
            if (rows.Length <= row1 || rows.Length <= row2) return;
            DataGridViewRow temp = rows[row1];
            rows[row1] = rows[row2];
            rows[row2] = temp;

            // Swapping works by rebuilding the whole row collection in the new order. The same row
            // objects are re-added, so their cell values and styles move with them.
            grid.Rows.Clear();
            grid.Rows.AddRange(rows);
        }

        /// <summary>
        /// Clone retka zajedno s vrijednostima celija
        /// </summary>
        public static DataGridViewRow CloneWithValues(DataGridViewRow row)
        {
            // DataGridViewRow.Clone copies the row and cell settings but not the cell values, so
            // each value is copied by index afterwards.
            DataGridViewRow clonedRow = (DataGridViewRow)row.Clone();
            for (int index = 0; index < row.Cells.Count; index++)
            {
                clonedRow.Cells[index].Value = row.Cells[index].Value;
            }
            return clonedRow;
        }

        /// <summary>
        /// Extension method that serialises to an XML string. It uses the runtime type instead of
        /// T, so a derived object keeps its extra members. A null argument throws at GetType.
        /// </summary>
        public static string SerializeObject<T>(this T toSerialize)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(toSerialize.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, toSerialize);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Starts the recursive collection with a new, empty list.
        /// </summary>
        public static List<T> GetAllControls<T>(Control container)
        {
            return GetAllControls<T>(container, new List<T>());
        }

        /// <summary>
        /// Depth-first walk of all nested controls that appends to the same list and returns it.
        /// The exact-type test skips subclasses of T.
        /// </summary>
        public static List<T> GetAllControls<T>(Control container, List<T> list)
        {
            foreach (Control c in container.Controls)
            {
                // Convert.ChangeType on a control of exactly type T returns the same object, so
                // this acts as a cast to T.
                if (c.GetType() == typeof(T)) list.Add((T)Convert.ChangeType(c, typeof(T)));
                if (c.Controls.Count > 0) list = GetAllControls<T>(c, list);
            }

            return list;
        }



        /// <summary>
        /// Lazy depth-first enumeration. Unlike GetAllControls it yields the root itself when it
        /// matches, and it includes subclasses of T because it uses "as".
        /// </summary>
        public static IEnumerable<T> GetControlsOfType<T>(Control root) where T : Control
        {
            // Check the current control if it's not null and return it if it's the correct type
            T t = root as T;
            if (t != null)
                yield return t;

            // Check if the current control is also a container and iterate
            // through its children.
            if (root != null)
                foreach (Control c in root.Controls)
                    foreach (T i in GetControlsOfType<T>(c))
                        yield return i;
        }
        /// <summary>
        /// FTP helpers: each upload reads the whole file into memory and sends it in one request,
        /// and errors are shown to the user and logged instead of thrown.
        /// </summary>
        public class FTPutils
        {
            /// <summary>
            /// Uploads filePath to ftpServerURL + FileName with the FTP_IMPORT credentials from app
            /// settings, unless explicit ones are passed. It returns true on success and false
            /// after showing and logging the error. silentMode hides only the success message.
            /// </summary>
            public bool UploadCopra(string filePath, string FileName, bool silentMode = false, string ftpServerURL = "ftp://files.example/", string ftpUserName = null, string ftpPassword = null)
            {
                try
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpServerURL + FileName);
                    request.Method = WebRequestMethods.Ftp.UploadFile;

                    // Each explicit argument overrides only its own setting, so a user name can be
                    // passed while the password still comes from configuration.
                    request.Credentials = new NetworkCredential(ftpUserName ?? ConfigurationManager.AppSettings["FTP_IMPORT_USER"], ftpPassword ?? ConfigurationManager.AppSettings["FTP_IMPORT_PASSWORD"]);

                    // The whole file is loaded so ContentLength can be set before the request
                    // stream opens.
                    byte[] fileContents = File.ReadAllBytes(filePath);
                    request.ContentLength = fileContents.Length;

                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(fileContents, 0, fileContents.Length);
                    requestStream.Close();

                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    // GetResponse completes the upload. Its status text appears in the success
                    // message unless silentMode is on.
                    if (!silentMode) Konstante.porukaUpozorenja(String.Format("Upload završen, status {0}", response.StatusDescription));

                    response.Close();
                    return true;
                }
                catch (Exception ex)
                {
                    Konstante.porukaUpozorenja(String.Format("UploadCopra... greška: {0}", ex.Message));
                    Konstante.loggerAlmeNix.Error("Utils.FTP.UploadCopra()", ex);
                    return false;
                }
            }

            /// <summary>
            /// Same upload flow as UploadCopra but with the FTP_EXCHANGE credential settings and
            /// its own log and message labels.
            /// </summary>
            public bool Upload(string filePath, string FileName, bool silentMode = false, string ftpServerURL = "ftp://files.example/", string ftpUserName = null, string ftpPassword = null)
            {
                try
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpServerURL + FileName);
                    request.Method = WebRequestMethods.Ftp.UploadFile;

                    request.Credentials = new NetworkCredential(ftpUserName ?? ConfigurationManager.AppSettings["FTP_EXCHANGE_USER"], ftpPassword ?? ConfigurationManager.AppSettings["FTP_EXCHANGE_PASSWORD"]);

                    byte[] fileContents = File.ReadAllBytes(filePath);
                    request.ContentLength = fileContents.Length;

                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(fileContents, 0, fileContents.Length);
                    requestStream.Close();

                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    if (!silentMode)  Konstante.porukaUpozorenja(String.Format("Upload završen, status {0}", response.StatusDescription));

                    response.Close();
                    return true;
                }
                catch (Exception ex)
                {
                    Konstante.porukaUpozorenja(String.Format("Upload... greška: {0}", ex.Message));
                    Konstante.loggerAlmeNix.Error("Utils.FTP.Upload()", ex);
                    return false;
                }
            }

            /// <summary>
            /// Downloads serverURL + FileName with the FTP_EXCHANGE credentials and returns a
            /// StreamReader over the still-open response stream, so the caller must read and
            /// dispose it. It returns null after showing and logging an error.
            /// </summary>
            public StreamReader Download(string FileName, string serverURL = "ftp://files.example/")
            {
                try
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(serverURL + FileName);
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FTP_EXCHANGE_USER"], ConfigurationManager.AppSettings["FTP_EXCHANGE_PASSWORD"]);
                    // Unlike the uploads, success here always shows a status message because there
                    // is no silent option.
                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    Stream responseStream = response.GetResponseStream();
                    Konstante.porukaUpozorenja(String.Format("Download završen, status {0}", response.StatusDescription));

                    StreamReader reader = new StreamReader(responseStream);
                    return reader;
                }
                catch (Exception ex)
                {
                    Konstante.porukaUpozorenja(String.Format("Download... greška: {0}", ex.Message));
                    Konstante.loggerAlmeNix.Error("Utils.FTP.Download()", ex);
                    return null;
                }
            }
        }
    }
}
