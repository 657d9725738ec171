using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// Data permissions of a user on a table: the security codes stamped on new rows (ACCESS_AUTH);
    /// a SECURITY_CODE1 also limits the rows the user reaches to those stamped with it.
    public class ZZDataPermission
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";
        public string TABLE_NAME { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
        public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

        private VContexts Permission()
        {
            return VContexts.QueryFirst(Trans, "SELECT * FROM ZZDATAPERM WHERE LOGON_ID = " + VContexts.Quote(ZZLOGON_ID)
                + " AND TABLE_NAME = " + VContexts.Quote(TABLE_NAME));
        }

        private static void Restrict(Condition objCondition, VContexts objPermission)
        {
            if (objPermission.getValue("SECURITY_CODE1") != "")
            {
                objCondition.Equals("ZSECURITY_CODE1", objPermission.getValue("SECURITY_CODE1"));
            }
        }

        public void DataAccessRight()
        {
            ACCESS_AUTH = Permission();
        }

        public void AccessCondition(Condition objCondition)
        {
            Restrict(objCondition, Permission());
        }

        public void UpdateCondition(Condition objCondition)
        {
            Restrict(objCondition, ACCESS_AUTH);
        }

        public void DeleteCondition(Condition objCondition)
        {
            Restrict(objCondition, ACCESS_AUTH);
        }
    }
}
