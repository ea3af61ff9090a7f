using System;

namespace FileTransfer
{
    internal static class ai
    {
        /// <summary>
        /// True when the operating system is 64-bit.
        /// </summary>
        public static bool kf()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
