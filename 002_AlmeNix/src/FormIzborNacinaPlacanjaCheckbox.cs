/*
 * Shows every payment method from Konstante.naciniPlacanja in a checked list, all checked on load.
 * On OK, the texts of the checked items are copied into the public nacinPlacanja array and
 * DialogResult is set to OK. The master checkbox starts checked, and toggling it sets every item
 * to its new state. Cancel and Escape dispose the form without filling the array, so nacinPlacanja
 * stays null.
 */
using System;
using System.Windows.Forms;
using AlmeNix.Properties;

namespace AlmeNix
{
    public partial class FormIzborNacinaPlacanjaCheckbox : FormParent
    {
        public string[] nacinPlacanja = null;   //NEW - tu se spremaju načini plaćanja

        public FormIzborNacinaPlacanjaCheckbox()
        {
            InitializeComponent();
            
            labelHeader.Text = this.Text;
            
            // The OK and cancel buttons live inside user controls, so their Click events are
            // hooked up here.
            this.userControlButtonOK1.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.userControlButtonCancel1.buttonCancel.Click += new System.EventHandler(this.buttonPrekid_Click);

            disableResizing();
        }

        private void FormIzborNacinaPlacanja_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in the designer, lets the form see these keys before the focused
            // control does.
            if (Konstante.ESCKeyDown(e)) this.Dispose();
            else if (Konstante.enterKeyDown(e)) buttonOK_Click(sender, e);
        }

        private void FormIzborNacinaPlacanjaCheckbox_Load(object sender, EventArgs e)
        {
            checkedListBox1.Items.Clear();

            foreach (string s in Konstante.naciniPlacanja)
            {
                checkedListBox1.Items.Add(s, true);
            }
            Konstante.porukaUpozorenja(Konstante.GetTranslation("IfYouUseTheOptionToPayOneBillInMultipleWays"));
        }

        private void buttonPrekid_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            CheckedListBox.CheckedItemCollection items =  checkedListBox1.CheckedItems;

            // The array is sized to the checked count, so checking 3 of 5 items gives 3 entries in
            // list order. With nothing checked it is empty rather than null, and DialogResult is
            // still OK.
            nacinPlacanja = new string[items.Count];

            int i = 0;
            foreach (object item in items)
            {
                nacinPlacanja[i++] = item.ToString();
            }
            DialogResult = DialogResult.OK;
        }

        private void checkBoxIzaberiPonisti_CheckedChanged(object sender, EventArgs e)
        {
            int count = checkedListBox1.Items.Count;

            for (int i = 0; i < count; i++)
            {
                // Each item takes the master checkbox's new state, so unchecking it clears the
                // whole list.
                checkedListBox1.SetItemCheckState(i, checkBoxIzaberiPonisti.Checked ? CheckState.Checked : CheckState.Unchecked);
            }
        }
    }
}
