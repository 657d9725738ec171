/*
 * Gives one shared instance that reads a session row of ZZLIVEBLOCK by its LIVE_BLOCK value. Each
 * read opens and closes its own StreamContext on DbName.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// The signed-in sessions (live blocks, table ZZLIVEBLOCK); signing in itself is not this program's.
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName { get; set; } = "";

        public VContexts this[string cLiveBlock]
        {
            get
            {
                StreamContext objTrans = new StreamContext(DbName);
                try
                {
                    // An unknown block yields an empty VContexts rather than null, so getValue on
                    // it returns "" for every name.
                    return VContexts.QueryFirst(objTrans, "SELECT * FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = " + VContexts.Quote(cLiveBlock));
                }
                finally
                {
                    // Closed in finally, so the context is released even when the query throws.
                    objTrans.Close();
                }
            }
        }
    }
}
