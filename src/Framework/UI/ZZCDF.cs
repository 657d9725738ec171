using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// The custom fields of a panel (table ZZCDF), in ORDINAL order.
    public class ZZCDF
    {
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public List<VContexts> ZZCDFS { get; private set; } = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = VContexts.Query(Trans, "SELECT * FROM ZZCDF WHERE UID_CODE = " + VContexts.Quote(UID_CODE) + " ORDER BY ORDINAL");
        }
    }
}
