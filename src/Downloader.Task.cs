using System;
using System.Threading;

namespace FileTransfer
{
    public sealed partial class Downloader
    {
        /// <summary>
        /// Runs the procedure on the worker; does nothing while it runs. A thread starts only
        /// once, so a used worker is replaced first.
        /// </summary>
        public void Start()
        {
            if (running)
            {
                return;
            }

            if (worker == null || worker.ThreadState != ThreadState.Unstarted)
            {
                worker = new Thread(new ThreadStart(Run));
            }

            worker.IsBackground = true;
            cancelRequested = false;
            done = false;
            running = true;
            worker.Start();
        }

        /// <summary>
        /// Asks the running procedure to stop; it reads IsCancelRequested and returns.
        /// </summary>
        public void Stop()
        {
            if (running)
            {
                cancelRequested = true;
            }
        }

        private void Run()
        {
            Raise(Started, new SyncContextArgs(syncContext));

            taskProcedure();

            bool canceled = cancelRequested;
            running = false;
            done = true;
            Raise(Stopped, new SyncContextCancelArgs(syncContext, canceled));
            Raise(StatusChanged, new SyncContextEndArgs(syncContext));
        }

        /// <summary>
        /// Calls the handlers on the captured context, or directly where there is none.
        /// </summary>
        private void Raise(Delegate handlers, EventArgs e)
        {
            if (handlers == null)
            {
                return;
            }

            if (syncContext != null)
            {
                syncContext.Post(state => handlers.DynamicInvoke(this, e), null);
            }
            else
            {
                handlers.DynamicInvoke(this, e);
            }
        }
    }
}
