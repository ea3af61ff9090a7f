/*
 * Static hub holding application-wide events, two string-keyed dictionaries and the one current
 * Downloader. The task properties read that downloader's flags and report false whenever none is
 * set.
 */
using System.Collections.Generic;

namespace FileTransfer
{
    public static class AppEvents
    {
        #region Events

        public static event StartedHandler Started;

        public static event ProgressHandler Stopped;

        public static event StatusChangedHandler Updated;

        #endregion


        #region Private attributes

        /// <summary>
        /// Entries and Models return these same dictionary objects, so changes made by callers are
        /// seen everywhere; volatile covers only the field references, not the dictionaries'
        /// contents.
        /// </summary>
        private static volatile Dictionary<string, ProfileEntry> m_DevDict = new Dictionary<string, ProfileEntry>();
        private static volatile Dictionary<string, DeviceProfile> m_CdfDict = new Dictionary<string, DeviceProfile>();

        private static Downloader m_Task = null;
        #endregion

        public static Dictionary<string, ProfileEntry> Entries
        {
            get { return m_DevDict; }
        }

        public static Dictionary<string, DeviceProfile> Models
        {
            get { return m_CdfDict; }
        }

        public static bool IsTaskRunning
        {
            get
            {
                // The null check lets status be queried before any task exists.
                if (m_Task == null)
                {
                    return false;
                }

                return m_Task.IsRunning;
            }
        }

        /// <summary>
        /// Makes the procedure the one current task, relays its events to Started, Stopped and
        /// Updated, and starts it.
        /// </summary>
        public static void RunTask(ProgressCallback procedure)
        {
            m_Task = new Downloader(procedure);
            m_Task.Started += (sender, e) => Started?.Invoke(sender, e);
            m_Task.Stopped += (sender, e) => Stopped?.Invoke(sender, e);
            m_Task.StatusChanged += (sender, e) => Updated?.Invoke(sender, e);
            m_Task.Start();
        }

        /// <summary>
        /// Asks the current task to stop; its procedure ends at its next check.
        /// </summary>
        public static void StopTask()
        {
            if (m_Task != null)
            {
                m_Task.Stop();
            }
        }

        public static bool IsTaskCancelled
        {
            get
            {
                if (m_Task == null)
                {
                    return false;
                }

                return m_Task.IsCancelRequested;
            }
        }
    }
}
