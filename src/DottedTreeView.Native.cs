using System.Windows.Forms;

namespace FileTransfer
{
	public sealed partial class DottedTreeView
	{
		private const int GWL_STYLE = -16;
		private const int WS_VSCROLL = 0x00200000;

		private TreeNode NodeFromPoint(int x, int y)
		{
			return GetNodeAt(x, y);
		}

		private bool HasVerticalScrollBar()
		{
			return (GetWindowLong(Handle, GWL_STYLE) & WS_VSCROLL) != 0;
		}
	}
}
