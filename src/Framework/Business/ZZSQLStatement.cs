/*
 * Reads a stored statement from ZZUSQL and its ordered columns from ZZUSQLCOL. It builds a fresh
 * ZZQLite from them, ready for callers to add filters and call Make.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// Loads a stored SQL statement (ZZUSQL with its columns ZZUSQLCOL) into oZZQLite.
    public class ZZSQLStatement
    {
        public StreamContext Trans { get; set; }
        public string UID_CODE { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string cUSQL_CODE)
        {
            VContexts objStatement = VContexts.QueryFirst(Trans, "SELECT * FROM ZZUSQL WHERE USQL_CODE = " + VContexts.Quote(cUSQL_CODE));
            // A new ZZQLite on each call, so filters added after an earlier Process are dropped.
            oZZQLite = new ZZQLite();
            oZZQLite.FROM_CLAUSE = objStatement.getValue("FROM_CLAUSE");
            oZZQLite.ORDER_BY = objStatement.getValue("ORDER_BY");
            // Copied at this point, so setting Restrict after Process does not reach oZZQLite.
            oZZQLite.Restrict = Restrict;
            // ORDINAL fixes the column order. WebCellsPanel reads row values by that index.
            foreach (VContexts objColumn in VContexts.Query(Trans, "SELECT * FROM ZZUSQLCOL WHERE USQL_CODE = "
                + VContexts.Quote(cUSQL_CODE) + " ORDER BY ORDINAL"))
            {
                oZZQLite.AttributeMappings.Add(new AttributeMapping
                {
                    TableName = objColumn.getValue("TABLE_NAME"),
                    ColumnName = objColumn.getValue("COLUMN_NAME")
                });
            }
        }
    }
}
