/*
 * Writes a message to the trace listeners under the category Verbose.
 */
using System.Diagnostics;

namespace FASTER.Application.Common
{
    public static class Logger
    {
        public static void Verbose(string message)
        {
            Trace.WriteLine(message, "Verbose");
        }
    }
}
