/*
 * Lets the user pick one active employee from up to nine buttons and exposes the choice through
 * the public fields zaposleniId, zaposleniImePrezime and OIB. On the first Load it fetches rows
 * from ZaposleniManager, hides all nine buttons, then shows one button per row with a caption
 * built from columns 0, 1 and 2. A click passes that caption to izvadiIdIzGumba, which splits it
 * back on '-' and looks up column 3 in the stored rows before the form returns OK. Enter acts like
 * the first button, while Escape and an empty list both return No.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlmeNix
{
    public class FormIzborViseKonobaraUSmjeni : FormParent
    {
        #region Public variables
        /// <summary>
        /// Parsed from the caption text before the first '-'; keeps its default of 0 if no button
        /// is clicked.
        /// </summary>
        public Int64 zaposleniId; // javna varijabla koja je odabrana u formi
        /// <summary>
        /// Holds the caption text between the first and second '-', which is columns 1 and 2 joined
        /// by a space when neither of them contains '-'.
        /// </summary>
        public string zaposleniImePrezime; // javna varijabla koja je odabrana u formi
        /// <summary>
        /// Set only when some row's column 0 exactly equals the caption's id text; otherwise it
        /// keeps its previous value, which starts as null.
        /// </summary>
        public string OIB; // javna varijabla koja je odabrana u formi
        #endregion

        #region Private variables
        /// <summary>
        /// Rows from ZaposleniManager, one per employee: column 0 is shown and matched as the id,
        /// columns 1 and 2 are shown, and column 3 is copied to OIB. Kept after Load so
        /// izvadiIdIzGumba can look up column 3 later.
        /// </summary>
        string[,] zaposleni;
        /// <summary>
        /// Makes the body of Load run at most once per form instance, so the data is fetched and
        /// the buttons are filled only once.
        /// </summary>
        bool prviPut = true;
        #endregion

        #region Konstruktor
        public FormIzborViseKonobaraUSmjeni()
        {
            InitializeComponent();
            labelHeader.Text = this.Text;
            disableResizing();
        }
        #endregion

        /// <summary>
        /// Split separator for izvadiIdIzGumba; it matches the '-' that Load puts between column 0
        /// and the rest of each caption.
        /// </summary>
        char[] c = { '-' };

        #region FormIzborNacinaPlacanja_KeyDown
        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused button.
        /// </summary>
        private void FormIzborNacinaPlacanja_KeyDown(object sender, KeyEventArgs e)
        {
            if (Konstante.ESCKeyDown(e))
            {
                // Same result as an empty employee list, so the caller sees both cases as No.
                this.DialogResult = DialogResult.No;
            }
            else if (Konstante.enterKeyDown(e))
            {
                // Enter always uses skinButtonKonobar1's caption, whichever button has focus.
                skinButtonKonobar1_Click(sender, e);
            }
        }
        #endregion

        #region FormIzborViseKonobaraUSmjeni_Load
        private void FormIzborViseKonobaraUSmjeni_Load(object sender, EventArgs e)
        {
            if (prviPut)
            {
                // All nine buttons start hidden, so only rows that exist end up with a visible
                // button.
                this.skinButtonKonobar1.Visible = false;
                this.skinButtonKonobar2.Visible = false;
                this.skinButtonKonobar3.Visible = false;
                this.skinButtonKonobar4.Visible = false;
                this.skinButtonKonobar5.Visible = false;
                this.skinButtonKonobar6.Visible = false;
                this.skinButtonKonobar7.Visible = false;
                this.skinButtonKonobar8.Visible = false;
                this.skinButtonKonobar9.Visible = false;

                ZaposleniManager zm = new ZaposleniManager();
                // Each row needs at least four columns, because column 3 is read later for OIB.
                this.zaposleni = zm.VratiIdIImeIPrezimeOIBAktivinih();

                if (zaposleni.GetLength(0) == 0)
                {
                    // With zero rows the warning is shown and No is returned, and no button is
                    // made visible.
                    Konstante.porukaUpozorenja(Konstante.GetTranslation("YouDontHaveAnyUserInBase"));
                    this.DialogResult = DialogResult.No;
                }
                else if (zaposleni.GetLength(0) == 1)
                {
                    // Caption format is column 0, '-', column 1, a space, then column 2; for
                    // example the row ("12", "A", "B", ...) gives "12-A B", which izvadiIdIzGumba
                    // splits back apart.
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];
                }
                else if (zaposleni.GetLength(0) == 2)
                {
                    // Each branch shows the first n buttons for n rows, filled from rows 0 to n-1;
                    // for example 3 rows make buttons 1–3 visible and leave 4–9 hidden.
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];
                }
                else if (zaposleni.GetLength(0) == 3)
                {
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];

                    this.skinButtonKonobar3.Visible = true;
                    this.skinButtonKonobar3.Text = zaposleni[2, 0] + "-" + zaposleni[2, 1] + " " + zaposleni[2, 2];
                }
                else if (zaposleni.GetLength(0) == 4)
                {
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];

                    this.skinButtonKonobar3.Visible = true;
                    this.skinButtonKonobar3.Text = zaposleni[2, 0] + "-" + zaposleni[2, 1] + " " + zaposleni[2, 2];

                    this.skinButtonKonobar4.Visible = true;
                    this.skinButtonKonobar4.Text = zaposleni[3, 0] + "-" + zaposleni[3, 1] + " " + zaposleni[3, 2];
                }
                else if (zaposleni.GetLength(0) == 5)
                {
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];

                    this.skinButtonKonobar3.Visible = true;
                    this.skinButtonKonobar3.Text = zaposleni[2, 0] + "-" + zaposleni[2, 1] + " " + zaposleni[2, 2];

                    this.skinButtonKonobar4.Visible = true;
                    this.skinButtonKonobar4.Text = zaposleni[3, 0] + "-" + zaposleni[3, 1] + " " + zaposleni[3, 2];

                    this.skinButtonKonobar5.Visible = true;
                    this.skinButtonKonobar5.Text = zaposleni[4, 0] + "-" + zaposleni[4, 1] + " " + zaposleni[4, 2];
                }
                else if (zaposleni.GetLength(0) == 6)
                {
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];

                    this.skinButtonKonobar3.Visible = true;
                    this.skinButtonKonobar3.Text = zaposleni[2, 0] + "-" + zaposleni[2, 1] + " " + zaposleni[2, 2];

                    this.skinButtonKonobar4.Visible = true;
                    this.skinButtonKonobar4.Text = zaposleni[3, 0] + "-" + zaposleni[3, 1] + " " + zaposleni[3, 2];

                    this.skinButtonKonobar5.Visible = true;
                    this.skinButtonKonobar5.Text = zaposleni[4, 0] + "-" + zaposleni[4, 1] + " " + zaposleni[4, 2];

                    this.skinButtonKonobar6.Visible = true;
                    this.skinButtonKonobar6.Text = zaposleni[5, 0] + "-" + zaposleni[5, 1] + " " + zaposleni[5, 2];
                }
                else if (zaposleni.GetLength(0) == 7)
                {
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];

                    this.skinButtonKonobar3.Visible = true;
                    this.skinButtonKonobar3.Text = zaposleni[2, 0] + "-" + zaposleni[2, 1] + " " + zaposleni[2, 2];

                    this.skinButtonKonobar4.Visible = true;
                    this.skinButtonKonobar4.Text = zaposleni[3, 0] + "-" + zaposleni[3, 1] + " " + zaposleni[3, 2];

                    this.skinButtonKonobar5.Visible = true;
                    this.skinButtonKonobar5.Text = zaposleni[4, 0] + "-" + zaposleni[4, 1] + " " + zaposleni[4, 2];

                    this.skinButtonKonobar6.Visible = true;
                    this.skinButtonKonobar6.Text = zaposleni[5, 0] + "-" + zaposleni[5, 1] + " " + zaposleni[5, 2];

                    this.skinButtonKonobar7.Visible = true;
                    this.skinButtonKonobar7.Text = zaposleni[6, 0] + "-" + zaposleni[6, 1] + " " + zaposleni[6, 2];
                }
                else if (zaposleni.GetLength(0) == 8)
                {
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];

                    this.skinButtonKonobar3.Visible = true;
                    this.skinButtonKonobar3.Text = zaposleni[2, 0] + "-" + zaposleni[2, 1] + " " + zaposleni[2, 2];

                    this.skinButtonKonobar4.Visible = true;
                    this.skinButtonKonobar4.Text = zaposleni[3, 0] + "-" + zaposleni[3, 1] + " " + zaposleni[3, 2];

                    this.skinButtonKonobar5.Visible = true;
                    this.skinButtonKonobar5.Text = zaposleni[4, 0] + "-" + zaposleni[4, 1] + " " + zaposleni[4, 2];

                    this.skinButtonKonobar6.Visible = true;
                    this.skinButtonKonobar6.Text = zaposleni[5, 0] + "-" + zaposleni[5, 1] + " " + zaposleni[5, 2];

                    this.skinButtonKonobar7.Visible = true;
                    this.skinButtonKonobar7.Text = zaposleni[6, 0] + "-" + zaposleni[6, 1] + " " + zaposleni[6, 2];

                    this.skinButtonKonobar8.Visible = true;
                    this.skinButtonKonobar8.Text = zaposleni[7, 0] + "-" + zaposleni[7, 1] + " " + zaposleni[7, 2];
                }
                else // ako ima 9 i više
                {
                    // With nine or more rows only rows 0 to 8 get a button, so rows from index 9
                    // on cannot be chosen in this form.
                    this.skinButtonKonobar1.Visible = true;
                    this.skinButtonKonobar1.Text = zaposleni[0, 0] + "-" + zaposleni[0, 1] + " " + zaposleni[0, 2];

                    this.skinButtonKonobar2.Visible = true;
                    this.skinButtonKonobar2.Text = zaposleni[1, 0] + "-" + zaposleni[1, 1] + " " + zaposleni[1, 2];

                    this.skinButtonKonobar3.Visible = true;
                    this.skinButtonKonobar3.Text = zaposleni[2, 0] + "-" + zaposleni[2, 1] + " " + zaposleni[2, 2];

                    this.skinButtonKonobar4.Visible = true;
                    this.skinButtonKonobar4.Text = zaposleni[3, 0] + "-" + zaposleni[3, 1] + " " + zaposleni[3, 2];

                    this.skinButtonKonobar5.Visible = true;
                    this.skinButtonKonobar5.Text = zaposleni[4, 0] + "-" + zaposleni[4, 1] + " " + zaposleni[4, 2];

                    this.skinButtonKonobar6.Visible = true;
                    this.skinButtonKonobar6.Text = zaposleni[5, 0] + "-" + zaposleni[5, 1] + " " + zaposleni[5, 2];

                    this.skinButtonKonobar7.Visible = true;
                    this.skinButtonKonobar7.Text = zaposleni[6, 0] + "-" + zaposleni[6, 1] + " " + zaposleni[6, 2];

                    this.skinButtonKonobar8.Visible = true;
                    this.skinButtonKonobar8.Text = zaposleni[7, 0] + "-" + zaposleni[7, 1] + " " + zaposleni[7, 2];

                    this.skinButtonKonobar9.Visible = true;
                    this.skinButtonKonobar9.Text = zaposleni[8, 0] + "-" + zaposleni[8, 1] + " " + zaposleni[8, 2];
                }

                // Cleared after the buttons are filled, and in the empty-list case as well.
                prviPut = false;
            }
        }
        #endregion

        #region izvadiIdIzGumba
        /// <summary>
        /// Turns a button caption back into the selection fields: it splits on '-', parses part 0
        /// as Int64 for zaposleniId, takes part 1 as the name, then scans the rows for a column 0
        /// equal to part 0 and copies that row's column 3 to OIB. For example "12-A B" gives id 12,
        /// name "A B", and the OIB from the row whose column 0 is "12".
        /// </summary>
        private void izvadiIdIzGumba(string text)
        {
            string[] textSplitan = text.Split(c);

            // Convert.ToInt64 throws FormatException if the text before the first '-' is not an
            // integer.
            zaposleniId = Convert.ToInt64(textSplitan[0]);
            // If the caption has no '-', the split has only one part and indexing [1] throws
            // IndexOutOfRangeException.
            zaposleniImePrezime = textSplitan[1];

            // The loop does not stop at the first match, so with duplicate ids the last matching
            // row's column 3 is kept.
            for (int i = 0; i < zaposleni.GetLength(0); i++)
            {
                if (zaposleni[i,0] == textSplitan[0])
                {
                    OIB = zaposleni[i, 3];
                }
            }
        }
        #endregion

        #region skinButtonKonobar_Click
        /// <summary>
        /// All nine handlers follow this pattern: the fields are filled from the button's own
        /// caption before OK is set, so a caller that sees OK can read the chosen employee.
        /// </summary>
        private void skinButtonKonobar1_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar1.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar2_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar2.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar3_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar3.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar4_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar4.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar5_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar5.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar6_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar6.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar7_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar7.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar8_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar8.Text);
            this.DialogResult = DialogResult.OK;
        }

        private void skinButtonKonobar9_Click(object sender, EventArgs e)
        {
            izvadiIdIzGumba(this.skinButtonKonobar9.Text);
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region Designer
        private Button skinButtonKonobar6;
        private Button skinButtonKonobar5;
        private Button skinButtonKonobar4;
        private Button skinButtonKonobar3;
        private Button skinButtonKonobar9;
        private Button skinButtonKonobar1;
        private Button skinButtonKonobar7;
        private Button skinButtonKonobar8;
        private Button skinButtonKonobar2;
        private IContainer components = null;

        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the nine buttons and wires each Click to its handler, Load to the fill method
        /// and KeyDown to the key handler, with KeyPreview on. skinButtonKonobar1 is given
        /// DialogResult.Cancel here, and its Click handler then sets OK.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormIzborViseKonobaraUSmjeni));
            this.skinButtonKonobar7 = new Button();
            this.skinButtonKonobar8 = new Button();
            this.skinButtonKonobar2 = new Button();
            this.skinButtonKonobar6 = new Button();
            this.skinButtonKonobar5 = new Button();
            this.skinButtonKonobar4 = new Button();
            this.skinButtonKonobar3 = new Button();
            this.skinButtonKonobar9 = new Button();
            this.skinButtonKonobar1 = new Button();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            // 
            // skinButtonKonobar7
            // 
            resources.ApplyResources(this.skinButtonKonobar7, "skinButtonKonobar7");
            this.skinButtonKonobar7.Name = "skinButtonKonobar7";
            this.skinButtonKonobar7.UseVisualStyleBackColor = true;
            this.skinButtonKonobar7.Click += new EventHandler(this.skinButtonKonobar7_Click);
            // 
            // skinButtonKonobar8
            // 
            resources.ApplyResources(this.skinButtonKonobar8, "skinButtonKonobar8");
            this.skinButtonKonobar8.Name = "skinButtonKonobar8";
            this.skinButtonKonobar8.UseVisualStyleBackColor = true;
            this.skinButtonKonobar8.Click += new EventHandler(this.skinButtonKonobar8_Click);
            // 
            // skinButtonKonobar2
            // 
            resources.ApplyResources(this.skinButtonKonobar2, "skinButtonKonobar2");
            this.skinButtonKonobar2.Name = "skinButtonKonobar2";
            this.skinButtonKonobar2.UseVisualStyleBackColor = true;
            this.skinButtonKonobar2.Click += new EventHandler(this.skinButtonKonobar2_Click);
            // 
            // skinButtonKonobar6
            // 
            resources.ApplyResources(this.skinButtonKonobar6, "skinButtonKonobar6");
            this.skinButtonKonobar6.Name = "skinButtonKonobar6";
            this.skinButtonKonobar6.UseVisualStyleBackColor = true;
            this.skinButtonKonobar6.Click += new EventHandler(this.skinButtonKonobar6_Click);
            // 
            // skinButtonKonobar5
            // 
            resources.ApplyResources(this.skinButtonKonobar5, "skinButtonKonobar5");
            this.skinButtonKonobar5.Name = "skinButtonKonobar5";
            this.skinButtonKonobar5.UseVisualStyleBackColor = true;
            this.skinButtonKonobar5.Click += new EventHandler(this.skinButtonKonobar5_Click);
            // 
            // skinButtonKonobar4
            // 
            resources.ApplyResources(this.skinButtonKonobar4, "skinButtonKonobar4");
            this.skinButtonKonobar4.Name = "skinButtonKonobar4";
            this.skinButtonKonobar4.UseVisualStyleBackColor = true;
            this.skinButtonKonobar4.Click += new EventHandler(this.skinButtonKonobar4_Click);
            // 
            // skinButtonKonobar3
            // 
            resources.ApplyResources(this.skinButtonKonobar3, "skinButtonKonobar3");
            this.skinButtonKonobar3.Name = "skinButtonKonobar3";
            this.skinButtonKonobar3.UseVisualStyleBackColor = true;
            this.skinButtonKonobar3.Click += new EventHandler(this.skinButtonKonobar3_Click);
            // 
            // skinButtonKonobar9
            // 
            resources.ApplyResources(this.skinButtonKonobar9, "skinButtonKonobar9");
            this.skinButtonKonobar9.Name = "skinButtonKonobar9";
            this.skinButtonKonobar9.UseVisualStyleBackColor = true;
            this.skinButtonKonobar9.Click += new EventHandler(this.skinButtonKonobar9_Click);
            // 
            // skinButtonKonobar1
            // 
            resources.ApplyResources(this.skinButtonKonobar1, "skinButtonKonobar1");
            this.skinButtonKonobar1.DialogResult = DialogResult.Cancel;
            this.skinButtonKonobar1.Name = "skinButtonKonobar1";
            this.skinButtonKonobar1.UseVisualStyleBackColor = true;
            this.skinButtonKonobar1.Click += new EventHandler(this.skinButtonKonobar1_Click);
            // 
            // FormIzborViseKonobaraUSmjeni
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.skinButtonKonobar7);
            this.Controls.Add(this.skinButtonKonobar8);
            this.Controls.Add(this.skinButtonKonobar2);
            this.Controls.Add(this.skinButtonKonobar6);
            this.Controls.Add(this.skinButtonKonobar5);
            this.Controls.Add(this.skinButtonKonobar4);
            this.Controls.Add(this.skinButtonKonobar3);
            this.Controls.Add(this.skinButtonKonobar9);
            this.Controls.Add(this.skinButtonKonobar1);
            this.KeyPreview = true;
            this.Name = "FormIzborViseKonobaraUSmjeni";
            this.Load += new EventHandler(this.FormIzborViseKonobaraUSmjeni_Load);
            this.KeyDown += new KeyEventHandler(this.FormIzborNacinaPlacanja_KeyDown);
            this.Controls.SetChildIndex(this.skinButtonKonobar1, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar9, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar3, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar4, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar5, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar6, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar2, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar8, 0);
            this.Controls.SetChildIndex(this.skinButtonKonobar7, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
