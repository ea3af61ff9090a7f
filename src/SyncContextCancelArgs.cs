/*
 * Event data with a synchronization context and a flag that tells handlers whether the task was
 * cancelled; both are fixed at construction.
 */
using System.Threading;

namespace FileTransfer
{
    public sealed class SyncContextCancelArgs : System.EventArgs
    {
        public SyncContextCancelArgs(SynchronizationContext context, bool canceled)
        {
            Context = context;
            Canceled = canceled;
        }

        public SynchronizationContext Context { get; private set; }

        public bool Canceled { get; private set; }
    }
}
