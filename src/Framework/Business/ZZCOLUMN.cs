using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// A column's definition, read from the database: PK_COLUMN_BIT when it is the table's key.
    public class ZZCOLUMN
    {
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string cTable, string cColumn)
        {
            PK_COLUMN_BIT = false;
            foreach (VContexts objColumn in VContexts.Query(Trans, "PRAGMA table_info(" + VContexts.Quote(cTable) + ")"))
            {
                if (objColumn.getValue("name") == cColumn && objColumn.getInteger("pk") > 0)
                {
                    PK_COLUMN_BIT = true;
                }
            }
        }
    }
}
