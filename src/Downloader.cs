/*
 * Wraps a worker thread for a caller-supplied progress callback and remembers the synchronization
 * context of the thread that created it. Volatile flags for running, cancel-requested, finished
 * and disposed can be read from any thread through properties, and the events report the start of
 * the task, its stop (cancelled or not) and its end.
 */
using System;
using System.Threading;

namespace FileTransfer
{
    public sealed partial class Downloader : IDisposable
    {
        #region Events

        public event ProgressHandler Stopped;

        public event StartedHandler Started;

        public event StatusChangedHandler StatusChanged;

        #endregion


        #region Execution context field

        protected SynchronizationContext syncContext;
        protected Thread worker;
        protected ProgressCallback taskProcedure;

        protected volatile bool running;
        protected volatile bool cancelRequested;
        protected volatile bool done;
        protected volatile bool disposed;

        #endregion

        public Downloader(ProgressCallback taskProc)
        {
            if (taskProc == null)
            {
                throw new ArgumentNullException("taskProc");
            }

            // Captured at construction, so create this on the UI thread to get that thread's
            // context; on a thread without a context this is null.
            syncContext = SynchronizationContext.Current;
            // The thread is created here but not started; Start starts it.
            worker = new Thread(new ThreadStart(Run));
            taskProcedure = taskProc;
        }

        public SynchronizationContext SyncContext
        {
            get { return syncContext; }
        }

        public bool IsRunning
        {
            get { return running; }
        }

        public bool IsCancelRequested
        {
            get { return cancelRequested; }
        }

        public bool IsFinished
        {
            get { return done; }
        }

        /// <summary>
        /// Does nothing while running and leaves disposed false, so it can be called again later;
        /// it only drops references and never stops or joins the thread.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                if (!running)
                {
                    cancelRequested = false;

                    if (worker != null) { worker = null; }

                    if (syncContext != null) { syncContext = null; }

                    disposed = true;
                }
            }
        }
    }
}
