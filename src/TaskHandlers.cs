/*
 * Signatures of the task events that Downloader raises and AppEvents relays, and of the task
 * procedure that a Downloader runs on its worker thread.
 */
namespace FileTransfer
{
    /// <summary>
    /// Raised when the task's worker starts.
    /// </summary>
    public delegate void StartedHandler(object sender, SyncContextArgs e);

    /// <summary>
    /// Raised when the task procedure has returned; Canceled tells whether a stop was asked for.
    /// </summary>
    public delegate void ProgressHandler(object sender, SyncContextCancelArgs e);

    /// <summary>
    /// Raised last, once the task has ended and its flags are set.
    /// </summary>
    public delegate void StatusChangedHandler(object sender, SyncContextEndArgs e);

    public delegate void ProgressCallback();
}
