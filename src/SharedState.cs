/*
 * Holds a process-wide text and numeric code in public static fields that any code can read or
 * replace.
 */
namespace FileTransfer
{
    public static class SharedState
    {
        public static string Text = "";
        public static uint Code = 0; 
    }
}
