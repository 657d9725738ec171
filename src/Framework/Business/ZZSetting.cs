using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// Settings: the user's own row wins over the global one (LOGON_ID ''), else the default.
    public class ZZSetting
    {
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; } = "";

        public bool getBoolean(string cName, string cDefault)
        {
            VContexts objRow = VContexts.QueryFirst(Trans, "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_NAME = " + VContexts.Quote(cName)
                + " AND LOGON_ID IN ('', " + VContexts.Quote(ZZLOGON_ID) + ") ORDER BY LOGON_ID DESC");
            return VContexts.IsTrue(objRow.Count > 0 ? objRow.getValue("SETTING_VALUE") : cDefault);
        }
    }
}
