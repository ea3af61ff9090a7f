using System.Windows.Forms;

namespace FileTransfer
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// Shows the busy or idle picture and the task text; while busy the check button stops the
        /// task.
        /// </summary>
        private void SetTaskStatus(bool busy, string text)
        {
            pbBusy.Image = busy ? Resources.BusyImage : Resources.IdleImage;
            tsLbTask.Text = text;
            btnCheck.Text = busy ? Key_TaskResume : Key_TaskStart;
        }

        /// <summary>
        /// Runs on the UI thread when the current task has ended, and brings the form back to
        /// idle.
        /// </summary>
        private void OnThreadStatusChanged(object sender, SyncContextEndArgs e)
        {
            SetTaskStatus(false, Key_TaskFinish);
        }
    }
}
