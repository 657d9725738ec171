using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// The rights (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE) a user has on a panel.
    public class ZZDocsPermission
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
        {
            return VContexts.QueryFirst(Trans, "SELECT COUNT(*) AS N FROM ZZDOCSRIGHT WHERE UID_CODE = " + VContexts.Quote(cUID_CODE)
                + " AND LOGON_ID = " + VContexts.Quote(cLOGON_ID) + " AND RIGHT_CODE = " + VContexts.Quote(cRight)).getInteger("N") > 0;
        }
    }
}
