/*
 * Stores a row as a string map: an absent name reads as "" and a null write is stored as "", so
 * readers never see null. Query runs SQL through QueryRows and copies each column of each row as
 * invariant-culture text. QueryFirst takes the first row, and Quote builds the string literals
 * placed in that SQL.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// A row of named values (string values, "" for a name it lacks).
    public class VContexts
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public string this[string cName]
        {
            // Reading never adds a name; only the setter does, so Count and Names reflect written
            // names only.
            get { return getValue(cName); }
            set { _Values[cName] = value ?? ""; }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        public IEnumerable<string> Names
        {
            get { return _Values.Keys; }
        }

        public string getValue(string cName)
        {
            string cValue;
            return _Values.TryGetValue(cName, out cValue) ? cValue : "";
        }

        public int getInteger(string cName)
        {
            int nValue;
            // A missing or non-integer value gives 0.
            return int.TryParse(getValue(cName), out nValue) ? nValue : 0;
        }

        public bool getBoolean(string cName)
        {
            return IsTrue(getValue(cName));
        }

        public static bool IsTrue(string cValue)
        {
            // Case is ignored after trimming: " yes ", "Y", "true" and "1" are true; anything
            // else, including "", is false.
            cValue = (cValue ?? "").Trim().ToUpperInvariant();
            return cValue == "YES" || cValue == "Y" || cValue == "TRUE" || cValue == "1";
        }

        /// The rows that a SQL statement returns, each as a VContexts.
        public static List<VContexts> Query(StreamContext objTrans, string cSQL)
        {
            List<VContexts> objRows = new List<VContexts>();
            QueryRows objQuery = new QueryRows(objTrans);
            objQuery.CommandText = cSQL;
            objQuery.Open();
            for (; !objQuery.EOF; objQuery.MoveNext())
            {
                VContexts objRow = new VContexts();
                for (int i = 0; i < objQuery.FieldCount; i++)
                {
                    // Values go through Convert.ToString with the invariant culture, so decimals
                    // use a point; a repeated column name keeps the last column's value.
                    objRow[objQuery.GetName(i)] = Convert.ToString(objQuery[i], System.Globalization.CultureInfo.InvariantCulture);
                }
                objRows.Add(objRow);
            }
            objQuery.Close();
            return objRows;
        }

        /// The first row of Query, or an empty VContexts.
        public static VContexts QueryFirst(StreamContext objTrans, string cSQL)
        {
            List<VContexts> objRows = Query(objTrans, cSQL);
            // An empty result gives a new empty row rather than null, so callers can call getValue
            // directly.
            return objRows.Count > 0 ? objRows[0] : new VContexts();
        }

        /// A SQL string literal of a value.
        public static string Quote(string cValue)
        {
            // Each quote is doubled, so it's becomes 'it''s', and null becomes ''.
            return "'" + (cValue ?? "").Replace("'", "''") + "'";
        }
    }
}
