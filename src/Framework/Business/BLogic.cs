/*
 * Holds a database context plus two strings, ZZLiveBlock and ZZLOGON_ID, that start empty.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
    }
}
