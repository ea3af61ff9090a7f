/*
 * Keeps the request, response and received bytes of one web transfer in DownloadStats. JarLauncher
 * builds, once when the type is first used, the path to a Java archive, two candidate java.exe
 * locations and the error texts shown to the user. The runtime folder names and the messages all
 * carry the bit width chosen from Environment.Is64BitOperatingSystem, so every path and message
 * names the same width, 32 or 64.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;

namespace FileTransfer
{
    public sealed partial class DownloadStats
    {
        public DownloadStats()
        {
            this.Initialize();
        }

        public HttpWebRequest Request
        {
            get
            {
                return this.request;
            }
            set
            {
                this.request = value;
            }
        }

        public HttpWebResponse Response
        {
            get
            {
                return this.response;
            }
            set
            {
                this.response = value;
            }
        }

        /// <summary>
        /// Returns the array itself rather than a copy, so callers see and can change the same
        /// bytes.
        /// </summary>
        public byte[] ResponseData
        {
            get
            {
                return this.responseData;
            }
        }

        public const int BufferSize = 1024;

        private HttpWebRequest request;

        private HttpWebResponse response;

        private byte[] responseData;
    }

    public sealed class JarLauncher
    {
        public JarLauncher()
        {
        }

        private static string jarPath = System.IO.Path.Combine(System.Environment.CurrentDirectory, JarFileName);
        private const string JavaExecutable = "java.exe";
        /// <summary>
        /// Declared before the paths and messages that use it, because static initializers run in
        /// textual order; moving it below them would build those strings with a null width.
        /// </summary>
        private static string architectureBits = System.Environment.Is64BitOperatingSystem ? "64" : "32";
        private static string flasherJavaPath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "x10flasher_lib\\winjre" + architectureBits + "\\bin\\" + JavaExecutable);

        /// <summary>
        /// For example, on a 64-bit system this becomes the current directory plus
        /// jre64\bin\java.exe; the directory is read only once, so later changes to it are not
        /// seen.
        /// </summary>
        private static string bundledJavaPath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "jre" + architectureBits + "\\bin\\" + JavaExecutable);

        private const string JarFileName = "XperiFirm.jar";

        private const string JarArguments = "-jar XperiFirm.jar ";

        private const int CopyBufferSize = 4096;

        private static byte[] utilityBytes = Resources.xfutil;

        private static long storedLength = 0L;

        private static string javaMissingMessage = "Java Runtime Environment (" + architectureBits + "-bit) is missing!";

        private static string javaFailedMessage = "ERROR: Java Runtime Environment (" + architectureBits + "-bit) failed to run!";

        private const string AdministratorRequiredMessage = "You need to run XperiFirm as administrator from this location at least once in order to extract a required utilitiy.";

        private const string InitializationFailedMessage = "XperiFirm was unable to initialize! Make sure you don't have a file named 'XperiFirm.jar' in this folder that is being used by another process.";

        private const string CriticalErrorMessage = "The file 'XperiFirm.jar' thrown a critical error!";
    }
}
