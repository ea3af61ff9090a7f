namespace FileTransfer
{
    public sealed partial class CenteredListBox
    {
        /// <summary>
        /// Index of the item under the client point, or -1 where there is none.
        /// </summary>
        private int ItemIndexAt(int x, int y)
        {
            return base.IndexFromPoint(x, y);
        }
    }
}
