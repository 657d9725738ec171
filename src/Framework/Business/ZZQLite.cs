/*
 * Assembles a SELECT from a column list, a FROM clause, accumulated filters, an ORDER BY and a row
 * limit. Callers fill AttributeMappings and FROM_CLAUSE, add filters, then call Make, which writes
 * SQLStatement. Filters are only ever appended, and Make joins them with AND.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// Builds the SELECT of a stored statement with the filters added to it.
    public class ZZQLite
    {
        /// <summary>
        /// Each entry is one complete condition, so every added filter narrows the result.
        /// </summary>
        private List<string> _Where = new List<string>();

        public string FROM_CLAUSE { get; set; } = "";
        public string ORDER_BY { get; set; } = "";
        public int Restrict { get; set; }
        public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();
        public string SQLStatement { get; private set; } = "";

        /// <summary>
        /// Quotes a name as an identifier: embedded quotes are doubled and each dot splits it into
        /// parts. For example, PORHDTM.PO_NO becomes "PORHDTM"."PO_NO".
        /// </summary>
        public static string Column(string cColumn)
        {
            return "\"" + cColumn.Replace("\"", "\"\"").Replace(".", "\".\"") + "\"";
        }

        /// Rows whose column equals the value.
        public void AddSimpleWhereClause(string cColumn, string cValue)
        {
            _Where.Add(Column(cColumn) + " = " + VContexts.Quote(cValue));
        }

        /// Rows where any of the columns (";"-separated TABLE.COLUMN) contains the value; an empty value filters nothing.
        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            if (string.IsNullOrEmpty(cValue) || string.IsNullOrEmpty(cColumns))
            {
                return;
            }
            List<string> objAny = new List<string>();
            foreach (string cColumn in cColumns.Split(';'))
            {
                // Empty entries, such as those from a trailing ";", are skipped.
                if (cColumn != "")
                {
                    // The value is wrapped in % on both sides, so "AB" matches any text containing
                    // AB. A % or _ inside the value keeps its LIKE meaning.
                    objAny.Add(Column(cColumn) + " LIKE " + VContexts.Quote("%" + cValue + "%"));
                }
            }
            // With no usable column, nothing is added, rather than an empty "()".
            if (objAny.Count > 0)
            {
                _Where.Add("(" + string.Join(" OR ", objAny) + ")");
            }
        }

        public void Make()
        {
            List<string> objSelect = new List<string>();
            foreach (AttributeMapping objColumn in AttributeMappings)
            {
                objSelect.Add(Column(objColumn.TableName + "." + objColumn.ColumnName));
            }
            // FROM_CLAUSE and ORDER_BY go in verbatim. For example, two columns, one filter,
            // ORDER_BY "1" and Restrict 15 give SELECT "A"."X", "A"."Y" FROM A WHERE (...) ORDER
            // BY 1 LIMIT 15. Restrict 0 adds no LIMIT.
            SQLStatement = "SELECT " + string.Join(", ", objSelect) + " FROM " + FROM_CLAUSE
                + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "")
                + (ORDER_BY != "" ? " ORDER BY " + ORDER_BY : "")
                + (Restrict > 0 ? " LIMIT " + Restrict : "");
        }
    }
}
