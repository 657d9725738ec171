/*
 * An exception carrying a name, a logistic text and a reference, which its message joins as "name:
 * logistic refx".
 */
using System;

namespace Ixlelin.Framework
{
    public class LogisticException : Exception
    {
        public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + ": " + cLogistic + " " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }

        public string Name { get; set; }
        public string Logistic { get; set; }
        public string Refx { get; set; }
    }
}
