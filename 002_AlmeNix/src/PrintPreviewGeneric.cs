/*
 * Prints a snapshot of a DataGridView under a header line. PrintPreview shows a preview dialog,
 * then on OK a printer dialog, then prints. Both the preview and the print raise PrintPage.
 * PrintPage draws the grid as it currently looks on screen, so only what fits in the control's
 * visible size is printed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace AlmeNix
{
  public class PrintPreviewGeneric
  {
    Font headerPrintFont = new Font("Arial", 20);
    DataGridView _view = null;
    /// <summary>
    /// One offset, converted by Konstante.normirajInt, is used as both the x and y position of the
    /// header and as the left edge of the grid.
    /// </summary>
    float margin = Konstante.normirajInt(0.7);
    String _headerLabel = "";

    public PrintPreviewGeneric(DataGridView view, String headerLabel)
    {
        _view = view;
        _headerLabel = headerLabel;
    }

    public void PrintPreview()
    {
      try
      {
          PrintDocument pd = new PrintDocument();
          pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
          PrintDialog dialog = new PrintDialog();
          PrintPreviewDialog printPreview = new PrintPreviewDialog();
          printPreview.Document = pd;
          dialog.Document = pd;
          // The preview comes first, and the printer dialog is shown only if the preview returns
          // OK.
          DialogResult result1 = printPreview.ShowDialog();

          if (result1 == DialogResult.OK)
          {
              dialog.Document = pd; //Show the printer dialog and send the document to the printer if required
              DialogResult result = dialog.ShowDialog();

              if (result == DialogResult.OK)
              {
                  pd.Print();
              }
          }
      }
      catch (Exception ex) 
      {
        // Failures in the dialogs or in printing are shown as a warning message instead of
        // propagating to the caller.
        Konstante.porukaUpozorenja(ex.Message);
        return; 
      }
    }

    /// <summary>
    /// The bitmap is sized to the control. HasMorePages is never set, so each job is a single page.
    /// </summary>
    private void pd_PrintPage(Object sender, PrintPageEventArgs e)
    {
        // Create one Bitmap for the whole data grid
        Bitmap bitmap = new Bitmap(_view.Width, _view.Height);

        // Setup and draw
        _view.DrawToBitmap(bitmap, new Rectangle(0, 0,
                _view.Width, _view.Height));
        e.Graphics.DrawString(_headerLabel,
                headerPrintFont, Brushes.DarkBlue, margin,margin);
        // The grid image is placed normirajInt(1) below the header's top, at the same left margin.
        e.Graphics.DrawImage(bitmap, margin, margin + Konstante.normirajInt(1));
    }
  }
}
