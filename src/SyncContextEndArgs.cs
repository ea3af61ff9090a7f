/*
 * End-of-task event data carrying one synchronization context, fixed at construction.
 */
using System.Threading;

namespace FileTransfer
{
    public sealed class SyncContextEndArgs : System.EventArgs
    {
        public SyncContextEndArgs(SynchronizationContext context)
        {
            Context = context;
        }

        public SynchronizationContext Context { get; private set; }
    }
}
