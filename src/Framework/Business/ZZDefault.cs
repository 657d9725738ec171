/*
 * Gives the configured default for a panel's column when the current value counts as empty, with
 * one overload per value type. Each overload first decides emptiness for its own type. Only then
 * does it read ZZDEFAULT by UID_CODE and column through Trans and convert the text with XConvert.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// The configured default of a panel's column, given to a field that is still empty.
    public class ZZDefault
    {
        private XConvert _Convert = new XConvert();

        /// <summary>
        /// Together with the column name, it keys the ZZDEFAULT lookup.
        /// </summary>
        public string UID_CODE { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; } = "";

        /// <summary>
        /// Runs one query on each call and caches nothing. Callers reach it only when the current
        /// value is empty.
        /// </summary>
        private string Configured(string cColumn)
        {
            return VContexts.QueryFirst(Trans, "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = " + VContexts.Quote(UID_CODE)
                + " AND COLUMN_NAME = " + VContexts.Quote(cColumn)).getValue("DEFAULT_VALUE");
        }

        public string getDefault(string cColumn, string cCurrent)
        {
            // Only null or "" is replaced, so a current "0" string is kept.
            return string.IsNullOrEmpty(cCurrent) ? Configured(cColumn) : cCurrent;
        }

        public int getDefault(string cColumn, int nCurrent)
        {
            // 0 counts as empty: 0 becomes the configured text converted to int, while 5 stays 5.
            // A deliberate 0 is replaced too.
            return nCurrent == 0 ? _Convert.ToInt(Configured(cColumn)) : nCurrent;
        }

        public decimal getDefault(string cColumn, decimal nCurrent)
        {
            return nCurrent == 0 ? _Convert.ToDecimal(Configured(cColumn)) : nCurrent;
        }

        public DateTime getDefault(string cColumn, DateTime dCurrent)
        {
            // DateTime.MinValue stands for an unset date here.
            return dCurrent == default(DateTime) ? _Convert.ToDateTime(Configured(cColumn)) : dCurrent;
        }
    }
}
