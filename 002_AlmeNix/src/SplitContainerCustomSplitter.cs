/*
 * A SplitContainer that fills its splitter bar with a configurable colour on each paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeNix
{
  public class SplitContainerCustomSplitter : SplitContainer
  {
      [DefaultValue(typeof(Color), "Black")]
      public Color SplitterColor { get; set; } = Color.LightGray;

      protected override void OnPaint(PaintEventArgs pevent)
      {
          // Only the splitter rectangle is filled. base.OnPaint is not called.
          pevent.Graphics.FillRectangle(new SolidBrush(SplitterColor), SplitterRectangle);
      }
  }
}
