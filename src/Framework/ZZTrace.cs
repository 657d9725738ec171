/*
 * Writes debug text to the diagnostics trace only while IXLELIN_DEBUG_LOG is on, and always writes
 * error text to standard error.
 */
using System;

namespace Ixlelin.Framework
{
    public static class ZZTrace
    {
        /// <summary>
        /// This is a static field, so turning it on affects every later Debug call in the process.
        /// </summary>
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                System.Diagnostics.Trace.WriteLine(cFile + ": " + cText);
            }
        }

        public static void Error(string cFile, object oError)
        {
            Console.Error.WriteLine(cFile + ": " + oError);
        }
    }
}
