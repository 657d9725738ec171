/*
 * Treats a null or empty string, a zero decimal and DateTime's default value as empty, with one
 * overload per type.
 */
using System;

namespace Ixlelin.Framework.Util
{
    public static class Util
    {
        public static bool IsNullOrEmpty(string cValue)
        {
            return string.IsNullOrEmpty(cValue);
        }

        public static bool IsNullOrEmpty(decimal nValue)
        {
            return nValue == 0;
        }

        public static bool IsNullOrEmpty(DateTime dValue)
        {
            return dValue == default(DateTime);
        }
    }
}
