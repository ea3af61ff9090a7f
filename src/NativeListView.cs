/*
 * List view subclass that always selects full rows and keeps its selection visible without focus.
 * It filters window messages: focus loss and right-button presses are swallowed before the base
 * control sees them, and double-clicks reach it as single presses. It also declares two
 * SendMessage imports for sending list-view messages directly, one of which takes a native item
 * structure by reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FileTransfer
{
    public sealed class NativeListView : ListView
    {
        #region Constant indexes

        public const int ListViewMsgBase = 0x1000;
        public const int ListViewMsgGetHeader = 0x101F;

        public const int HeaderMsgBase = 0x1200;
        public const int HeaderMsgGetItem = 0x120B;
        public const int HeaderMsgSetItem = 0x120C;

        private const int WM_KILLFOCUS = 0x0008;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;

        #endregion


        #region DLL imports

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, ref ListItemNative lParam);

        #endregion

        public NativeListView()
        {
            FullRowSelect = true;
            HideSelection = false;
        }

        /// <summary>
        /// Shows the sort arrow of the given order on one column header and clears it on the
        /// others, through the header's format flags.
        /// </summary>
        public void SetSortIcon(int columnIndex, SortOrder order)
        {
            IntPtr header = SendMessage(Handle, ListViewMsgGetHeader, IntPtr.Zero, IntPtr.Zero);

            for (int column = 0; column < Columns.Count; column++)
            {
                var item = new ListItemNative { Mask = ListItemNative.ItemMaskFlags.TextFlag };
                SendMessage(header, HeaderMsgGetItem, new IntPtr(column), ref item);

                item.State &= ~(ListItemNative.ItemStateFlags.StateChanged | ListItemNative.ItemStateFlags.StateValid);
                if (column == columnIndex && order == SortOrder.Ascending)
                {
                    item.State |= ListItemNative.ItemStateFlags.StateChanged;
                }
                else if (column == columnIndex && order == SortOrder.Descending)
                {
                    item.State |= ListItemNative.ItemStateFlags.StateValid;
                }

                SendMessage(header, HeaderMsgSetItem, new IntPtr(column), ref item);
            }
        }

        /// <summary>
        /// Setting Result to zero and returning skips base.WndProc, so the native control never
        /// handles focus loss or right-button presses.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_KILLFOCUS || m.Msg == WM_RBUTTONDOWN)
            {
                m.Result = IntPtr.Zero;
                return;
            }

            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                // Rewriting the message number means the base control treats a double-click as a
                // plain left press.
                m.Msg = WM_LBUTTONDOWN;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// The fields are marshaled in declaration order as the lParam of the ref SendMessage
        /// overload, and Text is passed as a native string in the platform character set to match
        /// CharSet.Auto, so the order and types must stay as they are.
        /// </summary>
        public struct ListItemNative
        {
            [Flags]
            public enum ItemMaskFlags { TextFlag = 4 }

            [Flags]
            public enum ItemStateFlags { StateValid = 0x0200, StateChanged = 0x0400 }

            public ItemMaskFlags Mask;
            public int Item;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string Text;
            public IntPtr Image;
            public int Param;

            public ItemStateFlags State;
            public IntPtr StateMask;
            public int Indent;
            public int GroupId;
            public uint Columns;
            public IntPtr ColumnsPtr;
            public uint ColumnsCount;
        }
    }
}
