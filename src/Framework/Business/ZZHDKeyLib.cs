using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// The next line of a document: LAST_NO is the next serial among the rows linked to the header,
    /// DT_NO the line's key (the header's value and the serial in four digits).
    public class ZZHDKeyLib
    {
        private string _LNK_COLUMN = "";

        public StreamContext Trans { get; set; }
        public string LNK_COLUMN_VALUE { get; set; } = "";
        public string PREFIX_CODE { get; set; } = "";
        public int LAST_NO { get; private set; }
        public string DT_NO { get; private set; } = "";

        public void LNK_COLUMN(string cColumn, string cValue)
        {
            _LNK_COLUMN = cColumn;
            LNK_COLUMN_VALUE = cValue;
        }

        public void getSerial(string cTable)
        {
            LAST_NO = VContexts.QueryFirst(Trans, "SELECT COALESCE(MAX(SERIAL_NO), 0) + 1 AS N FROM \"" + cTable + "\" WHERE \""
                + _LNK_COLUMN + "\" = " + VContexts.Quote(LNK_COLUMN_VALUE)).getInteger("N");
            DT_NO = LNK_COLUMN_VALUE + LAST_NO.ToString("0000");
        }
    }
}
