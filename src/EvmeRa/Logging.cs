/*
 * Writes each message to System.Diagnostics.Trace with the local time in round-trip format and the
 * log type.
 */
namespace EvmeRa
{
    public static class Logging
    {
        public enum LogType
        {
            Trace,
            Debug,
            Error
        }

        public static void Write(LogType type, string text)
        {
            System.Diagnostics.Trace.WriteLine($"{System.DateTime.Now:O} [{type}] {text}");
        }
    }
}
