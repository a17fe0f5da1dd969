/*
 * Lets the user enter a warehouse number and opens a stock listing form for it. The checkbox,
 * checked by default in the designer, selects the variant that lists only items with a nonzero
 * quantity. Enter takes the same path as the print button and Esc closes the form. The form
 * disposes itself after every attempt.
 */
using System;

using System.Windows.Forms;

namespace AlmeNix
{
  public partial class FormIzaberiSkladiste : FormParent
  {
    public FormIzaberiSkladiste()
    {
      InitializeComponent();
      labelHeader.Text = Text;
      disableResizing();
    }

    private void buttonIspisStanja_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;
      // DoEvents lets the wait cursor be painted before the listing form is built.
      Application.DoEvents();

      try
      {
        // Convert.ToInt32 throws on empty or non-numeric text. The exception is caught and shown
        // in full, and finally still disposes the form.
        if (checkBoxArtikliSKolicinomNijeNula.Checked)
          new FormIspisStanjaSkladistaKocinaNijeNula(Convert.ToInt32(textBoxBrojSkladista.Text)).Show();
        else
          new FormIspisStanjaSkladista(Convert.ToInt32(textBoxBrojSkladista.Text)).Show();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
      finally
      {
        this.Cursor = Cursors.Default;
        // Disposing here closes this chooser whether the listing opened or failed, so the user
        // must reopen it to try again.
        this.Dispose();
      }
    }

    private void FormIzaberiSkladiste_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is set in the designer, so Enter pressed inside the text box reaches this
      // handler first.
      if (Konstante.enterKeyDown(e)) buttonIspisStanja_Click(sender, e);
      else if (Konstante.ESCKeyDown(e)) this.Dispose();
    }
  }
}
