/*
 * Event data carrying a synchronization context, readable by anyone but set only at construction.
 */
using System.Threading;

namespace FileTransfer
{
    public sealed class SyncContextArgs : System.EventArgs
    {
        public SyncContextArgs(SynchronizationContext context)
        {
            Context = context;
        }

        public SynchronizationContext Context { get; private set; }
    }
}
