/*
 * A list box that draws each item's text centered in its row and changes selection only when a
 * press and release land on the same item. WndProc records the item under the left button in
 * pressedIndex at press and reads it again at release. OnSelectedIndexChanged then accepts a
 * change only if it matches pressedIndex or follows a key press, and clears the selection
 * otherwise. keyboardSelection is set by OnKeyDown and cleared once a change is accepted.
 */
namespace FileTransfer
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed partial class CenteredListBox : ListBox
    {
        /// <summary>
        /// Index of the item under the left button at press, read again at release; -1 means the
        /// press was not on an item.
        /// </summary>
        private int pressedIndex = -1;
        /// <summary>
        /// Set by any key press so the next selection change passes without a matching mouse press.
        /// </summary>
        private bool keyboardSelection;

        public CenteredListBox()
        {
            // Owner drawing makes OnDrawItem paint every item.
            base.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, and then nothing is painted.
            if (e.Index > -1)
            {
                string text = base.Items[e.Index].ToString();
                e.DrawBackground();
                SizeF textSize = e.Graphics.MeasureString(text, e.Font);
                // Centers the text in the row: with Bounds.Left 0, Width 200 and a text 60 wide,
                // the text starts at x 70, and the same is done vertically.
                TextRenderer.DrawText(e.Graphics, text, e.Font, new Rectangle((int)(e.Bounds.Left + (e.Bounds.Width / 2 - textSize.Width / 2f)), (int)(e.Bounds.Top + (e.Bounds.Height / 2 - textSize.Height / 2f)), (int)textSize.Width, (int)textSize.Height), e.ForeColor);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.keyboardSelection = true;
            base.OnKeyDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (this.keyboardSelection || base.SelectedIndex == this.pressedIndex)
            {
                this.keyboardSelection = false;
                base.OnSelectedIndexChanged(e);
            }
            else
            {
                // pressedIndex is set to -1 before SelectedIndex, so a change event raised by
                // clearing the selection sees two equal values and passes through.
                base.SelectedIndex = this.pressedIndex = -1;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // These are the message numbers DottedTreeView labels: a double click is turned into
            // another left press.
            if (m.Msg == 0x203)
            {
                m.Msg = 0x201;
            }
            switch (m.Msg)
            {
                case 0x201:
                    if (!base.Focused)
                    {
                        base.Focus();
                    }
                    // LParam packs x in its low 16 bits and y in its high 16 bits. A press off any
                    // item returns before base.WndProc, so the native list never sees it.
                    this.pressedIndex = this.ItemIndexAt(((int)m.LParam) & 0xffff, ((int)m.LParam) >> 0x10);
                    if (this.pressedIndex == -1)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    break;

                case 0x202:
                    // A release whose press was off any item is swallowed; otherwise pressedIndex
                    // becomes the item under the release point.
                    if (this.pressedIndex == -1)
                    {
                        m.Result = IntPtr.Zero;
                        return;
                    }
                    this.pressedIndex = this.ItemIndexAt(((int)m.LParam) & 0xffff, ((int)m.LParam) >> 0x10);
                    break;

                case 0x204:
                    // Right presses never reach the native list.
                    m.Result = IntPtr.Zero;
                    return;
            }
            base.WndProc(ref m);
        }
    }
}
