/*
 * A DataGridView subclass that paints a 1-based, zero-padded row number in each row header and
 * makes Enter move across the row instead of down. Enter arrives through ProcessDialogKey, which
 * steps with MoveToNextCell, or through ProcessDataGridViewKey, which hands it to ProcessRightKey.
 * At the last column, ProcessRightKey wraps to the next row's first visible cell. On the final row
 * it can also append a record to the bound BindingSource.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AlmeNix
{
    public class DataGridViewWithRowNumbers : DataGridView
    {
        /// <summary>
        /// When true, Enter on the bottom-right cell appends a record to the data source. When
        /// false, it only wraps to that row's first visible cell.
        /// </summary>
        private bool addNewRowOnLastCellEnterKeyDown = true;

        public DataGridViewWithRowNumbers()
        {
        }

        public void setAddNewRowOnLastCellEnterKeyDown(bool value)
        {
            this.addNewRowOnLastCellEnterKeyDown = value;
        }

        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it, and
        /// ProcessDataGridViewKey in this class calls this version. Only Enter, with modifiers
        /// masked off, is handled here; other keys get the base right-arrow handling. Each handled
        /// branch returns true even when no visible cell is found.
        /// </summary>
        public new bool ProcessRightKey(Keys keyData)
        {
            Keys key = (keyData & Keys.KeyCode);

            if (key == Keys.Return)
            {
                if (this.CurrentCell.ColumnIndex == this.ColumnCount - 1 && this.CurrentCell.RowIndex == this.RowCount - 1 && this.addNewRowOnLastCellEnterKeyDown == true)
                {
                    // This assumes the grid is bound through a BindingSource. After AddNew, the
                    // loop selects the first visible cell in the grid's last row.
                    BindingSource ds = (BindingSource)this.DataSource;
                    ds.AddNew();
                    for (int i = 0; i < this.Columns.Count; i++)
                    {
                        if (this.Rows[this.RowCount - 1].Cells[i].Visible == true)
                        {
                            this.CurrentCell = this.Rows[this.RowCount - 1].Cells[i];
                            return true;
                        }
                    }
                    return true;
                }
                else
                    if (this.CurrentCell.ColumnIndex == this.ColumnCount - 1 && this.CurrentCell.RowIndex == this.RowCount - 1 && this.addNewRowOnLastCellEnterKeyDown == false)
                    {
                        // With the flag off, the cursor stays on the last row but wraps to its
                        // first visible cell.
                        for (int i = 0; i < this.Columns.Count; i++)
                        {
                            if (this.Rows[this.RowCount - 1].Cells[i].Visible == true)
                            {
                                this.CurrentCell = this.Rows[this.RowCount - 1].Cells[i];
                                return true;
                            }
                        }
                        return true;
                    }
                    else
                        if (this.CurrentCell.ColumnIndex == this.ColumnCount - 1 && this.CurrentCell.RowIndex + 1 != this.NewRowIndex)
                        {
                            // At the last column of a row whose next row is not the new-row
                            // placeholder, the cursor wraps to the first visible cell of that next
                            // row.
                            for (int i = 0; i < this.Columns.Count; i++)
                            {
                                if (this.Rows[this.CurrentCell.RowIndex + 1].Cells[i].Visible == true)
                                {
                                    this.CurrentCell = this.Rows[this.CurrentCell.RowIndex + 1].Cells[i];
                                    return true;
                                }
                            }
                            return true;
                        }
                        else
                            return base.ProcessRightKey(keyData);
            }
            else

                return base.ProcessRightKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                return this.ProcessRightKey(e.KeyData);
            }
            return base.ProcessDataGridViewKey(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // This is an exact match, so Enter with Shift or Ctrl falls through to the base
            // handling. Returning true marks the key as consumed.
            if (keyData == Keys.Return)
            {
                this.MoveToNextCell();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        public void MoveToNextCell()
        {
            int x = this.CurrentCell.ColumnIndex;
            int y = this.CurrentCell.RowIndex;
            // At the last column of any row but the last, Home then Down wraps to the start of the
            // next row. Everywhere else, including the bottom-right cell, Right is sent, which
            // ProcessDataGridViewKey passes to the base class.
            if (x == this.Columns.Count - 1 && y != this.Rows.Count - 1)
            {
                this.ProcessDataGridViewKey(new KeyEventArgs(Keys.Home));
                this.ProcessDataGridViewKey(new KeyEventArgs(Keys.Down));
            }
            else
                this.ProcessDataGridViewKey(new KeyEventArgs(Keys.Right));
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            // Every number is padded to the digit count of RowCount so labels line up. For
            // example, with 120 rows, row index 4 is drawn as 005.
            int maxIndexLength = this.RowCount.ToString().Length;
            StringBuilder sb = new StringBuilder(maxIndexLength);
            sb.Append(e.RowIndex + 1);
            while (sb.Length < maxIndexLength)
                sb.Insert(0, "0");
            SizeF rowNumberLabelSize = e.Graphics.MeasureString(sb.ToString(), this.Font);

            // The header only ever widens, to the label width plus 20 pixels, so it grows as digit
            // counts increase but never shrinks.
            if (this.RowHeadersWidth < (int)(rowNumberLabelSize.Width + 20))
                this.RowHeadersWidth = (int)(rowNumberLabelSize.Width + 20);

            // The label is drawn 15 pixels in from the row's left edge and centred vertically in
            // the row.
            e.Graphics.DrawString(sb.ToString(), this.Font, SystemBrushes.ControlText, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - rowNumberLabelSize.Height) / 2));
        }
    }
}
