namespace FileTransfer
{
    public sealed partial class DownloadStats
    {
        /// <summary>
        /// Starts with no request or response and an empty buffer of BufferSize bytes.
        /// </summary>
        private void Initialize()
        {
            this.request = null;
            this.response = null;
            this.responseData = new byte[BufferSize];
        }
    }
}
